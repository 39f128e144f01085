/*
 * Runs a timed shooting game. Start builds the ball pool, and InitParams spawns six balls, resets
 * the round and plays a ready/go intro that switches the status to Play. While in Play, Update
 * counts the timer down and turns pointer drags into held balls and throws. At zero it levels up,
 * offers a continue through ContinueUI if a video ad is ready, or ends the game. FixedUpdate
 * slides the net side to side once isMove is set by the first level-up. Round state is shared
 * through the static Data.Current and Config, and ContinueUI calls back GameContinue or
 * ShowGameover.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class ToulanjiShoot : MonoBehaviour
{
    /// <summary>
    /// 篮网
    /// </summary>
    public GameObject netObj;

    public GameObject[] basketObjs;

    /// <summary>
    /// InitBall reads indices 0 to 5, so this array needs at least six entries.
    /// </summary>
    public Vector3[] ballInitPostion;

    private Vector3[] oriBasketPositions;

    /// <summary>
    /// 无可用滑动篮球
    /// </summary>
    private GameObject basketballObj;

    /// <summary>
    /// 开始滑动时间
    /// </summary>
    private float startTime = 0f;
    /// <summary>
    /// 结束滑动时间
    /// </summary>
    private float endTime = 0f;
    /// <summary>
    /// 开始滑动时位置
    /// </summary>
    private float startY = 0f;
    /// <summary>
    /// endX and endY are the pointer position at release, and startX and startY are the position at
    /// press.
    /// </summary>
    private float endY = 0f;
    private float startX = 0f;
    private float endX = 0f;
    /// <summary>
    /// Pointer position on the current frame while a ball is held.
    /// </summary>
    private float dragX = 0f;
    private float dragY = 0f;
    private float v = 0f;
    /// <summary>
    /// 篮球在XY轴上的冲量
    /// </summary>
    private float offsetVelocityX = 0f;
    /// <summary>
    /// These first hold the scaled swipe distance and are then turned into the launch velocity in
    /// GetTouchInput.
    /// </summary>
    private float offsetVelocityY = 0f;
    private float offsetVelocityZ = 0f;
    /// <summary>
    /// 投篮显示位置偏移
    /// </summary>
    private float showX = 0f;
    private float showY = 0f;
    private float showZ = 0f;
    /// <summary>
    /// 滑动事件偏移
    /// </summary>
    private float offsetTime = 0f;
    //分辨率适配倍数
    private float scaleX = 0f;
    /// <summary>
    /// scaleX and scaleY are the screen size over a 480 x 800 reference, so pixel limits such as
    /// 140 * scaleY keep the same share of the screen.
    /// </summary>
    private float scaleY = 0f;

    /// <summary>
    /// 是否射篮
    /// </summary>
    private bool isShoot = false;
    /// <summary>
    /// 手指停留抓住篮球超过0.5秒
    /// </summary>
    private bool isGrab = false;

    /// <summary>
    /// 动画时间
    /// </summary>
    private float animTime = 0f;

    /// <summary>
    /// Grows while the pointer holds a ball outside the drag band, and past 0.5 s the ball is
    /// dropped.
    /// </summary>
    private float grabTime = 0f;
    private float shootTime = 0f;
    private float moveTime = 0f;
    /// <summary>
    /// Stays false until the first level-up, and FixedUpdate moves the net only while it is true.
    /// </summary>
    public bool isMove = false;
    private float gameTime = 0f;
    public GameObject readyObj;
    public GameObject goObj;
    public GameObject gameOverObj;
    public GameObject gameOverObjNativeAD;
    public GameObject timeUpObj;
    public GameObject levelUpObj;
    /// <summary>
    /// Must carry a ContinueUI component, which ContinueGame fetches when it shows this object.
    /// </summary>
    public GameObject continueUI;

    private AudioSource audioSource;
    public AudioClip timeupClip;
    public AudioClip timeuprenshengClip;
    public AudioClip startTimeClip;
    /// <summary>
    /// Time of the last countdown beep, used to space beeps at least 1 s apart.
    /// </summary>
    private float audioTime = 0f;
    void Start()
    {
        LeaderboardInterface.LoginGameCenter();
        // ballPool must be set before InitParams, because InitBall spawns from it.
        ballPool = PoolManager.Pools["Balls"];
        audioSource = this.gameObject.GetComponent<AudioSource>();
        InitParams();
    }

    /// <summary>
    /// Resets a game to level 1 with a 60 s timer, a centered net and fresh Data, then starts the
    /// intro. The timer doesn't run until FirstAnimation sets the status to Play.
    /// </summary>
    public void InitParams()
    {
        InitBall();
        new Data();
        isMove = false;
        netObj.transform.position = new Vector3(0, netObj.transform.position.y, netObj.transform.position.z);
        Data.Current.second = 60;
        second = Data.Current.second;
        Config.CurScreenMode = ScreenMode.Toulanji;
        Data.Current.viewIndex = 1;

        Config.level = 1;
        InitScale();
        StartCoroutine(FirstAnimation());
    }

    /// <summary>
    /// 初始化篮球
    /// </summary>
    private void InitBall()
    {
        // Spawns six balls from the "Balls" pool at the first six configured positions.
        for(int i = 0; i < 6; i++)
        {
            GameObject spawned = ballPool.Spawn("ball").gameObject;
            spawned.transform.position = ballInitPostion[i];
        }
    }
    public void ReplayGameTime(float offsetTime)
    {
        gameTime += offsetTime;
    }

    /// <summary>
    /// Pool named "Balls", fetched in Start, from which every "ball" object is spawned.
    /// </summary>
    PathologicalGames.SpawnPool ballPool;

    /// <summary>
    /// 篮球的弹力
    /// </summary>
    private float postionX = 0f;
    private float postionY = 0f;


    /// <summary>
    /// Last position of the held ball inside the drag band, restored while two or more touches are
    /// down.
    /// </summary>
    private Vector3 tempPostion;
    //是否加入这，加入的话，就会出现暂停游戏开始播放全屏广告时，再播放暂停广告
    private bool isShowFullAds = false;



    // Update is called once per frame
    void Update()
    {
        // Input and the timer run only in Play; None, Pause and GameOver stop both.
        if(Config.CurGameStatusMode == GameStatusMode.None || Config.CurGameStatusMode == GameStatusMode.Pause
            || Config.CurGameStatusMode == GameStatusMode.GameOver)
        {
            return;
        }
        // second keeps fractions, and Data.Current.second gets the truncated value, e.g. 9.7
        // becomes 9.
        second -= Time.deltaTime;
        Data.Current.second = (int)second;
        // Beeps at most once a second in the last 10 s. audioTime starts at 0, so the first beep
        // is immediate.
        if (second <= 10 && Time.time - audioTime > 1f)
        {
            PlaySound(0);
            audioTime = Time.time;
        }
        // Each coroutine sets the status to None before its first yield, so the next Update
        // returns early and the coroutine starts only once. Level 1 needs 40 points to go on.
        if (second <= 0)
        {
            if(Data.Current.scoreNum >= GetCompletedLevelScore())
            {
                StartCoroutine(NextRround());
            }else if (ADInterface.VideoADIsReady())
            {
                StartCoroutine(ContinueGame());
            }
            else
            {
                StartCoroutine(NoADGameOver());
            }
        }
        // With two or more touches, input is ignored and the held ball stays at its last valid
        // spot.
        if(Input.touchCount < 2)
        {
            GetTouchInput();
        }
        else
        {
            if (basketballObj != null)
                basketballObj.transform.position = tempPostion;
        }
    }

    void OnApplicationPause(bool isPause)
    {
        // On resume, when no video is showing, the flag isn't already set and Config.isPauseAds is
        // false, isShowFullAds is set for 3 s and then cleared by RecoveryStatus.
        if (!isPause)
        {
            if (!Config.isShowVideo &&!isShowFullAds && !Config.isPauseAds)
            {
                isShowFullAds = true;
                Invoke("RecoveryStatus", 3f);
            }
        }
    }

    private void RecoveryStatus()
    {
        // Logs the flag before and after clearing it.
        print("isShowFullAds==>"+ isShowFullAds);
        isShowFullAds = false;
        print("isShowFullAds11111==>" + isShowFullAds);
    }

    /// <summary>
    /// 移动蓝网
    /// </summary>
    private void FixedUpdate()
    {
        if (isMove)
        {
            MoveLanhuan();
        }
    }
    /// <summary>
    /// 蓝网移动
    /// </summary>
    private void MoveLanhuan()
    {
        ToulanwangAnimation();
    }
    /// <summary>
    /// 根据等级获取页面过关分数
    /// </summary>
    /// <returns></returns>
    int GetCompletedLevelScore()
    {
        // The score needed for the current level is counted on the running score. Level 1 needs
        // 40, level 2 needs 40 + 150 = 190, level 3 needs 40 + 300 + 100 = 440 and level 4 needs
        // 40 + 450 + 200 = 690. Config.level is raised only at the end of NextRround, so the check
        // uses the level just played.
        return 40 + 150 * (Config.level - 1) + 100 * (Config.level > 1 ? (Config.level - 2) : 0);
    }

    /// <summary>
    /// 获取触屏操作
    /// </summary>
    private void GetTouchInput()
    {
        // On press, it records the start point and raycasts 10 units on layer 10 only. Hitting a
        // "basketball" picks that ball up. A miss spawns a new ball if the pointer is inside the
        // band from 140 * scaleY up to Screen.height / 1.7. A hit on another object on that layer
        // picks nothing.
        if (Input.GetMouseButtonDown(0))
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask layer = 1 << 10;
            isShoot = false;
            if (Physics.Raycast(ray, out hit, 10f, layer.value))
            {
                Debug.DrawLine(ray.origin, hit.point, Color.red, 3);
                if (hit.collider.tag == "basketball")
                {
                    basketballObj = hit.collider.gameObject;
                    // A screen point with z 1.2 maps to 1.2 units in front of the camera, so the
                    // ball sits just before the lens under the finger.
                    basketballObj.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1.2f));
                }
            }
            else
            {
                if (Input.mousePosition.y > 140 * scaleY)
                {
                    if (Input.mousePosition.y < Screen.height / 1.7f)
                    {
                        basketballObj = ballPool.Spawn("ball").gameObject;
                        basketballObj.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1.2f));
                    }
                }
            }
        }

        if (Input.GetMouseButton(0) && basketballObj != null)
        {
            dragX = Input.mousePosition.x;
            dragY = Input.mousePosition.y;

            float offsetDragY = dragY - startY;

            // Until the pointer has moved more than 10 px up from the press, startTime keeps being
            // reset to now.
            if (offsetDragY <= 10)
            {
                startTime = Time.time;
            }
            // Inside the band, the ball follows the pointer and its position is saved for the
            // two-touch case.
            if (isShoot == false && dragY > 140 * scaleY && dragY <= Screen.height / 1.7f)
            {
                basketballObj.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1.2f));
                tempPostion = basketballObj.transform.position;
            }
            else
            {
                // Outside the band, the ball still follows the pointer. Holding it there for more
                // than 0.5 s drops it with velocity (x, 0.1, 0.1), and going below the band
                // releases it with no new velocity. Both set isGrab so that the release skips the
                // throw.
                grabTime += Time.deltaTime;
                if (grabTime > 0.5f && isShoot == false && isGrab == false)
                {
                    basketballObj.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1.2f));
                    basketballObj.GetComponent<Rigidbody>().velocity = new Vector3(basketballObj.transform.position.x, 0.1f, 0.1f);
                    isShoot = true;
                    isGrab = true;
                    basketballObj = null;
                    if (grabTime >= 0)
                    {
                        grabTime = 0;
                    }
                }
                else
                {
                    basketballObj.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 1.2f));
                    if (dragY <= 140 * scaleY)
                    {
                        isShoot = true;
                        isGrab = true;
                        basketballObj = null;
                        if (grabTime >= 0)
                        {
                            grabTime = 0;
                        }
                    }
                }
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            // The ball was already dropped while held, so the release only clears the grab state.
            if (isGrab)
            {
                if (grabTime >= 0)
                {
                    grabTime = 0;
                }
                isGrab = false;
                return;
            }
            else
            {
                isShoot = true;
            }
            if (basketballObj != null && isShoot == true)
            {
                endY = Input.mousePosition.y;
                endX = Input.mousePosition.x;
                // Swipe deltas in pixels, multiplied by the screen scale. For example, on an
                // 800-high screen, a swipe from y 200 to 320 gives 120.
                offsetVelocityY = (endY - startY) * scaleY;
                offsetVelocityX = (endX - startX) * scaleX;

                // With offsetTime fixed at 0.16, the forward speed is 1 / 0.16 / 2.4, about 2.6.
                offsetTime = 0.16f;

                // The sideways divisor depends on the ball's x: near the left it is small, so a
                // sideways swipe moves the ball more.
                float offsetDivisor = 1000;
                // The five ranges cover every finite x, so the starting value 1000 is always
                // replaced. For example, x 0 gives 500, x 0.1 gives 300, and x exactly -0.2 gives
                // 200.
                if (basketballObj.transform.position.x <= -0.2f)
                {
                    offsetDivisor = 200;
                }
                else if (basketballObj.transform.position.x > -0.2f && basketballObj.transform.position.x < -0.05f)
                {
                    offsetDivisor = 250;
                }
                else if (basketballObj.transform.position.x >= -0.05f && basketballObj.transform.position.x <= 0.05f)
                {
                    offsetDivisor = 500;
                }
                else if (basketballObj.transform.position.x > 0.05f && basketballObj.transform.position.x < 0.2f)
                {
                    offsetDivisor = 300;
                }
                else if (basketballObj.transform.position.x >= 0.2f)
                {
                    offsetDivisor = 500;
                }

                // For the two left ranges, mid-length sideways swipes are replaced by a fixed ±110
                // or ±160 that is not scaled. For example, with scaleX 1 at x -0.3, a swipe of
                // -180 becomes -110 and then -110 / 200 = -0.55.
                if (Mathf.Abs(offsetVelocityX) > 140 * scaleX && Mathf.Abs(offsetVelocityX) < 240 * scaleX && offsetDivisor == 200)
                {
                    offsetVelocityX = 110 * (offsetVelocityX / Mathf.Abs(offsetVelocityX));
                }
                else if (Mathf.Abs(offsetVelocityX) > 110 * scaleX && Mathf.Abs(offsetVelocityX) < 190 * scaleX && offsetDivisor == 250)
                {
                    offsetVelocityX = 160 * (offsetVelocityX / Mathf.Abs(offsetVelocityX));
                }
                offsetVelocityX = offsetVelocityX / offsetDivisor;
                // Only an upward swipe longer than 50 * scaleY counts as a throw. A shorter
                // release lets the ball go without new velocity and without counting a shot.
                if (offsetVelocityY > 50 * scaleY)
                {
                    Data.Current.curNum++;
                    if (!Config.isContinue)
                    {
                        // continueNum is forced to 1 unless Config.isContinue is set.
                        Data.Current.continueNum = 1;
                    }
                    basketballObj.GetComponent<ToulanBasketball>().isHitButtom = true;
                    basketballObj.GetComponent<ToulanBasketball>().isInLanwang = false;
                    basketballObj.GetComponent<ToulanBasketball>().PlaySound(0);
                    basketballObj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // The collider stays a trigger until ToulanBasketball finds the ball above y
                    // 0.85.
                    basketballObj.GetComponent<SphereCollider>().isTrigger = true;
                    offsetVelocityZ = 1 / offsetTime / 2.4f;
                    // Upward speed has two levels: a swipe over 100 * scaleY gives 240 / 50 = 4.8,
                    // and any other throw gives 150 / 50 = 3.
                    if (offsetVelocityY > 100 * scaleY)
                    {
                        offsetVelocityY = 240;
                    }
                    else
                    {
                        offsetVelocityY = 150;
                    }
                    offsetVelocityY = offsetVelocityY / 50;
                    basketballObj.GetComponent<Rigidbody>().velocity = new Vector3(offsetVelocityX, offsetVelocityY, offsetVelocityZ);
                }
            }
            // Every release that reaches here lets go of the ball and clears isShoot for the next
            // press.
            isShoot = false;
            basketballObj = null;
        }
    }

    public GameObject GetBasketballObj()
    {
        // Returns the ball held right now, or null between presses and after a drop.
        return basketballObj;
    }

    /// <summary>
    /// 初始化分辨率变量
    /// </summary>
    private void InitScale()
    {
        // For example, a 1080 x 1920 screen gives scaleX 2.25 and scaleY 2.4.
        scaleX = Screen.width / 480f;
        scaleY = Screen.height / 800f;
    }

    /// <summary>
    /// Frame time added up by ToulanwangAnimation. A step is taken once it reaches duration / fps,
    /// about 0.0083 s.
    /// </summary>
    private float time;
    private float duration = 0.5f;
    private float fps = 60f;
    /// <summary>
    /// 蓝网动画
    /// </summary>
    private void ToulanwangAnimation()
    {
        // Speed grows by 0.1 per level above 1, and each step is speed / 240. Level 2 moves about
        // 0.00042 units per step, and level 1 doesn't move.
        float speed = 0.1f * (Config.level - 1);//每秒像素
        float step = speed / 240;

        time += Time.deltaTime;
        if(time >= duration / fps)
        {
            // The net turns at x -0.28 and 0.28 and can overshoot the edge by one step before it
            // reverses.
            if (netObj.transform.position.x <= -0.28f)
            {
                isMovingLeft = false;
            }
            else if (netObj.transform.position.x >= 0.28f)
            {
                isMovingLeft = true;
            }
            if (isMovingLeft)
            {
                netObj.transform.position = new Vector3(netObj.transform.position.x - step, netObj.transform.position.y, netObj.transform.position.z);
            }
            else
            {
                netObj.transform.position = new Vector3(netObj.transform.position.x + step, netObj.transform.position.y, netObj.transform.position.z);
            }
            time = 0;
            // animTime only records when the last step happened.
            animTime = Time.time;
        }
    }
    /// <summary>
    /// 第一次移动方向
    /// </summary>
    private bool isMovingLeft = true;
    /// <summary>
    /// 移动间距
    /// </summary>
    private float moveCD = 10f;
    /// <summary>
    /// Seconds left in the round: 60 for the first round, and 45 after a level-up or a continue.
    /// </summary>
    private float second = 60;
    /// <summary>
    /// 第一次入场动画
    /// </summary>
    /// <returns></returns>
    IEnumerator FirstAnimation()
    {
        // The intro lasts about 1.9 s. It plays a sound, shows "ready" and then "go", and only
        // then sets the status to Play. Both banners go back to local position (0, 90, 0) at scale
        // 3, the starting point for their next tween.
        PlaySound(2);
        yield return new WaitForSeconds(0.5f);
        readyObj.SetActive(true);
        TweenScale.Begin(readyObj, 0.3f, Vector3.one);
        TweenPosition.Begin(readyObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(0.7f);
        readyObj.SetActive(false);
        goObj.SetActive(true);
        TweenScale.Begin(goObj, 0.3f, Vector3.one);
        TweenPosition.Begin(goObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(0.7f);
        goObj.SetActive(false);
        Config.CurGameStatusMode = GameStatusMode.Play;
        readyObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        readyObj.transform.localScale = new Vector3(3f, 3f, 3f);
        goObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        goObj.transform.localScale = new Vector3(3f, 3f, 3f);
        gameTime = Time.time;
    }

    /// <summary>
    /// 每次下一关
    /// </summary>
    /// <returns></returns>
    IEnumerator NextRround()
    {
        // Sets the status to None at once so Update stops the timer and input during the 3.3 s of
        // banners.
        Config.CurGameStatusMode = GameStatusMode.None;
        timeUpObj.SetActive(true);
        TweenScale.Begin(timeUpObj, 0.3f, Vector3.one);
        TweenPosition.Begin(timeUpObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(2f);
        timeUpObj.SetActive(false);
        timeUpObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        timeUpObj.transform.localScale = new Vector3(3f, 3f, 3f);
        levelUpObj.SetActive(true);
        TweenScale.Begin(levelUpObj, 0.3f, Vector3.one);
        TweenPosition.Begin(levelUpObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(1.0f);
        levelUpObj.SetActive(false);
        levelUpObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        levelUpObj.transform.localScale = new Vector3(3f, 3f, 3f);
        yield return new WaitForSeconds(0.3f);
        // Score is not reset here, so the next level's target is checked against the running
        // total.
        second = 45;
        Config.CurGameStatusMode = GameStatusMode.Play;
        gameTime = Time.time;
        if (!isMove)
        {
            isMove = true;
        }
        // The level goes up after isMove is set, so the net's first steps already use the new
        // level's speed.
        Config.level++;
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <returns></returns>
    IEnumerator StartGameOver()
    {
        // Waits 2 s, the same time the continue panel uses to scale out and hide.
        yield return new WaitForSeconds(2f);
        Config.CurGameStatusMode = GameStatusMode.GameOver;
        // The native-ad panel is used when an ad for "failed" is loaded, and otherwise the plain
        // panel is used. Both fill their data and scale to 683.
        if (ADInterface.IsNativeADLoaded("failed"))
        {
            gameOverObjNativeAD.SetActive(true);
            gameOverObjNativeAD.GetComponent<ToulanjiGameOverUI>().DataShow();
            ADInterface.ShowGameOverNativeAD();
            TweenScale.Begin(gameOverObjNativeAD, 0.5f, new Vector3(683, 683, 683));
        }
        else
        {
            gameOverObj.SetActive(true);
            gameOverObj.GetComponent<ToulanjiGameOverUI>().DataShow();
            TweenScale.Begin(gameOverObj, 0.5f, new Vector3(683, 683, 683));
        }
        // GameObject.Find only sees active objects, so the page must still be active here.
        GameObject.Find("ToulanjiPage").SetActive(false);
        Config.gameOverTimes++;
        Config.reviewTimes++;
        ADInterface.ShowInterstitialNow("failed");
    }

    IEnumerator NoADGameOver()
    {
        // Used when time runs out below the target score and no video ad is ready. It shows the
        // time-up banner for 2 s, then the same game-over steps as StartGameOver.
        PlaySound(1);
        Config.CurGameStatusMode = GameStatusMode.None;
        yield return new WaitForSeconds(0.8f);
        timeUpObj.SetActive(true);
        TweenScale.Begin(timeUpObj, 0.3f, Vector3.one);
        TweenPosition.Begin(timeUpObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(2f);
        timeUpObj.SetActive(false);
        timeUpObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        timeUpObj.transform.localScale = new Vector3(3f, 3f, 3f);
        Config.CurGameStatusMode = GameStatusMode.GameOver;
        if (ADInterface.IsNativeADLoaded("failed"))
        {
            gameOverObjNativeAD.SetActive(true);
            gameOverObjNativeAD.GetComponent<ToulanjiGameOverUI>().DataShow();
            ADInterface.ShowGameOverNativeAD();
            TweenScale.Begin(gameOverObjNativeAD, 0.5f, new Vector3(683, 683, 683));
        }
        else
        {
            gameOverObj.SetActive(true);
            gameOverObj.GetComponent<ToulanjiGameOverUI>().DataShow();
            TweenScale.Begin(gameOverObj, 0.5f, new Vector3(683, 683, 683));
        }
        GameObject.Find("ToulanjiPage").SetActive(false);
        Config.gameOverTimes++;
        Config.reviewTimes++;
        ADInterface.ShowInterstitialNow("failed");
    }

    IEnumerator ContinueGame()
    {
        // The status goes to None before the 1 s banner, and the continue panel then waits for the
        // player's choice.
        PlaySound(1);
        Config.CurGameStatusMode = GameStatusMode.None;
        timeUpObj.SetActive(true);
        TweenScale.Begin(timeUpObj, 0.3f, Vector3.one);
        TweenPosition.Begin(timeUpObj, 0.3f, Vector3.zero);
        yield return new WaitForSeconds(1f);
        timeUpObj.SetActive(false);
        timeUpObj.transform.localPosition = new Vector3(0f, 90f, 0f);
        timeUpObj.transform.localScale = new Vector3(3f, 3f, 3f);
        continueUI.SetActive(true);
        // The panel's OnEnable runs on SetActive, before this call. gamePlay is only needed later,
        // when a button or callback fires.
        continueUI.GetComponent<ContinueUI>().SetGameObject(this.gameObject);
    }

    public void ShowGameover()
    {
        // Called by ContinueUI when the player chooses Exit.
        StartCoroutine(StartGameOver());
    }

    public void GameContinue()
    {
        // Resumes with 45 s, keeping the same level and score.
        second = 45f;
        Config.CurGameStatusMode = GameStatusMode.Play;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    void PlaySound(int indexClip)
    {
        // Silent unless the saved Sound flag is true. Index 0 is the countdown beep, 1 the time-up
        // sound and 2 the start sound.
        if (GameData.GetBool(DataKey.Sound.ToString(), false))
        {
            switch (indexClip)
            {
                case 0:
                    audioSource.PlayOneShot(timeupClip);
                    break;
                case 1:
                    audioSource.PlayOneShot(timeuprenshengClip);
                    break;
                case 2:
                    audioSource.PlayOneShot(startTimeClip);
                    break;
            }
        }
    }
}
