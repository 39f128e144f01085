/*
 * Shows the continue prompt, which scales in when enabled and whose buttons lead either to game
 * over or to a rewarded video. Exit scales it out, hides it after 0.5 s and calls ShowGameover on
 * the gameplay object. A ContinueCallback of "OK" resumes play the same way and clears
 * Config.isShowVideo 5 s later. SetGameObject must run before either path, since gamePlay is used
 * without a null check.
 */
using UnityEngine;


public class ContinueUI : MonoBehaviour
{
    public UISprite time;
    private GameObject gamePlay;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {

    }
    void OnEnable()
    {
        TweenScale.Begin(gameObject, 0.5f, Vector3.one);
    }
    private void OnDisable()
    {
    }
    void GameOver()
    {
        TweenScale.Begin(gameObject, 0.5f, Vector3.zero);
        Invoke("Back", 0.5f);
        gamePlay.GetComponent<ToulanjiShoot>().ShowGameover();
    }

    void UIActive(GameObject button)
    {
        // Buttons are matched by object name, and any other name does nothing.
        switch (button.name)
        {
            case "Exit":
                GameOver();
                break;
            case "OK":
                ADInterface.ShowVideoAD();
                Config.isShowVideo = true;

                break;
        }
    }

    void ContinueCallback(string msg)
    {
        if (msg == "OK")
        {
            TweenScale.Begin(gameObject, 0.5f, Vector3.zero);
            Invoke("Back", 0.5f);
            gamePlay.GetComponent<ToulanjiShoot>().GameContinue();
            Invoke("RecoveryStatus", 5f);
        }
    }
    private void RecoveryStatus()
    {
        Config.isShowVideo = false;
    }


    /// <summary>
    /// 退回开始界面
    /// </summary>
    void Back()
    {
        gameObject.SetActive(false);
    }
    public void SetGameObject(GameObject play)
    {
        gamePlay = play;
    }

}
