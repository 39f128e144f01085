// The host: does for the game what the engine would. It builds the HomePage, Toulanji and
// ThreePoint scenes in code, runs frames, reads the commands of README.md from standard input and
// prints a status line after each.
using System;
using System.Globalization;
using System.Linq;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Static state lives across commands: the Toulanji shooter and the last ball it held. Build clears
/// both for each scene, because LoadLevel has just removed every object.
/// </summary>
public static class Program
{
    /// <summary>
    /// Set only by the Toulanji scene, so in HomePage and ThreePoint Step never records a ball.
    /// </summary>
    static ToulanjiShoot shoot;
    /// <summary>
    /// Keeps the ball the shooter last reported holding, even after it lets go, so the commands
    /// `hit` and `show ball` can still reach the thrown ball.
    /// </summary>
    static GameObject lastBall;

    public static void Main(string[] args)
    {
        // Must be assigned before the first LoadLevel, which invokes it directly with the scene
        // name; invoking a null delegate would throw.
        Application.buildScene = Build;
        // With no argument the game opens on Toulanji, not on HomePage.
        Application.LoadLevel(args.Length > 0 ? args[0] : "Toulanji");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits into at most three words, so the last one keeps its spaces: "pref k a b"
            // gives ["pref", "k", "a b"]. A status line follows every non-blank line, even an
            // unknown command.
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Command(words);
            Console.WriteLine(Status());
        }
    }

    static void Command(string[] words)
    {
        // A command without an argument gets the empty string here. The mouse commands read
        // words[1] and words[2] themselves.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "load": Application.LoadLevel(arg); break;
            case "pref": PlayerPrefs.SetString(arg, words.Length > 2 ? words[2] : ""); break;
            // Converts seconds to frames at 60 per second, rounded: "wait 0.5" runs 30 steps, and
            // zero or negative runs none.
            case "wait": for (int i = (int)Math.Round(Number(arg) * 60); i > 0; i--) Step(); break;
            // press sets down and held, drag sets only held, release sets only up. Each runs
            // exactly one frame.
            case "press": Mouse(words, true, true, false); break;
            case "drag": Mouse(words, false, true, false); break;
            case "release": Mouse(words, false, false, true); break;
            case "key":
                // Only KeyCode names parse. The key counts as down for that single frame and is
                // cleared right after.
                Input.keyDown = Enum.Parse<KeyCode>(arg);
                Step();
                Input.keyDown = KeyCode.None;
                break;
            // Sends OnClick as a tap would. A UIButtonMessage on the object forwards it as
            // UIActive to its target. Find skips inactive objects, so a hidden button prints "not
            // shown".
            case "click": Send(GameObject.Find(arg), "OnClick", null); break;
            case "hit": Hit(GameObject.Find(arg)); break;
            case "ads": ADInterface.loaded = arg; break;
            // Answers the ContinueUI as if the video ad had finished, passing the argument to
            // ContinueCallback. This works only while that panel is shown.
            case "video": Send(GameObject.Find("ContinueUI"), "ContinueCallback", arg); break;
            case "pause":
            case "resume":
                // Takes a snapshot with ToArray before sending, so handlers that create objects
                // don't change the list being walked. Only active objects are told; the flag is
                // true for pause.
                foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
                    go.SendMessage("OnApplicationPause", words[0] == "pause");
                break;
            case "show": Show(arg); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    static float Number(string text)
    {
        // Uses the invariant culture, so "0.5" parses with a dot whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Step()
    {
        Engine.Step();
        // Samples the held ball after each frame. A null answer keeps the earlier one, so lastBall
        // outlives the throw.
        GameObject held = shoot == null ? null : shoot.GetBasketballObj();
        if (held != null) lastBall = held;
    }

    static void Mouse(string[] words, bool down, bool held, bool up)
    {
        Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
        Input.mouseDown = down;
        Input.mouseHeld = held;
        Input.mouseUp = up;
        Step();
        // Down and up last one frame, but held stays as set. After press it stays true through
        // later waits until release clears it.
        Input.mouseDown = Input.mouseUp = false;
    }

    static void Send(GameObject go, string method, object arg)
    {
        if (go == null) Console.WriteLine("not shown");
        else go.SendMessage(method, arg);
    }

    /// <summary>The last ball held meets the object: a trigger on either side makes it a trigger contact.</summary>
    static void Hit(GameObject other)
    {
        // Needs a remembered ball and an object with a Collider. Ball's SphereCollider counts,
        // since GetComponent<Collider> also matches subclasses.
        if (lastBall == null || other == null || other.GetComponent<Collider>() == null)
        {
            Console.WriteLine("no contact");
            return;
        }
        Collider ball = lastBall.GetComponent<Collider>(), collider = other.GetComponent<Collider>();
        // Both sides are told, each getting the other's collider, or a fresh Collision naming the
        // other, as the engine would report a pair.
        if (ball.isTrigger || collider.isTrigger)
        {
            lastBall.SendMessage("OnTriggerEnter", collider);
            other.SendMessage("OnTriggerEnter", ball);
        }
        else
        {
            lastBall.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
            other.SendMessage("OnCollisionEnter", new Collision { gameObject = lastBall });
        }
    }

    static void Show(string name)
    {
        // "ball" is reserved for lastBall, since every pooled ball shares that name. Any other
        // name takes the first match even when inactive, unlike Find.
        GameObject go = name == "ball" ? lastBall : Engine.objects.FirstOrDefault(o => o.name == name);
        if (go == null)
        {
            Console.WriteLine(name + ": none");
            return;
        }
        Transform t = go.transform;
        string text = name + ": active=" + go.activeInHierarchy + " position=" + t.position + " rotation=" + t.rotation.eulerAngles + " scale=" + t.localScale;
        // Extra fields are appended only for components the object has, and each is looked up
        // again.
        if (go.GetComponent<Rigidbody>() != null) text += " velocity=" + go.GetComponent<Rigidbody>().velocity;
        if (go.GetComponent<Collider>() != null) text += " trigger=" + go.GetComponent<Collider>().isTrigger;
        if (go.GetComponent<AudioSource>() != null) text += " volume=" + go.GetComponent<AudioSource>().volume;
        if (go.GetComponent<UILabel>() != null) text += " color=" + go.GetComponent<UILabel>().color;
        Console.WriteLine(text);
    }

    static string Status()
    {
        // Before any game starts, Data.Current is null. The ?. parts then give null, which Format
        // prints as empty.
        Data data = Data.Current;
        // history counts finished games this run. best is their highest highScore, or 0 when there
        // are none, through DefaultIfEmpty.
        string text = string.Format(CultureInfo.InvariantCulture, "t={0:F2} status={1} level={2} second={3} score={4} shots={5} history={6} best={7} |",
            Time.time, Config.CurGameStatusMode, Config.level, data?.second, data?.scoreNum, data?.curNum,
            Config.toulanjiList.Count, Config.toulanjiList.Select(m => m.highScore).DefaultIfEmpty(0).Max());
        // Appends every active label as name:text, in creation order, so shown panels and counters
        // appear in the status.
        foreach (GameObject go in Engine.objects)
            if (go.activeInHierarchy && go.GetComponent<UILabel>() != null) text += " " + go.name + ":" + go.GetComponent<UILabel>().text;
        return text;
    }

    static void Build(string scene)
    {
        // LoadLevel has already cleared the old objects, so references to them are dropped before
        // the new scene is made.
        shoot = null;
        lastBall = null;
        // Every scene gets a camera at (0, 1, -1), tagged so Camera.main finds it.
        GameObject camera = Make("MainCamera", null, new Vector3(0, 1, -1));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        // An unknown name leaves a scene with only the camera.
        if (scene == "HomePage") Make("Cover", null, Vector3.zero).AddComponent<CoverUI>().mCamera = camera;
        else if (scene == "Toulanji") Toulanji(camera);
        else if (scene == "ThreePoint") ThreePoint(camera);
        else Console.WriteLine("no scene " + scene);
    }

    static void Toulanji(GameObject camera)
    {
        // The pool builds a new ball through Ball on each spawn of "ball".
        SpawnPool balls = new SpawnPool();
        balls.prefabs["ball"] = Ball;
        PoolManager.Pools["Balls"] = balls;

        // Rim, trigger and backboard hang under the net so hiding it hides them. Each gets its own
        // world position because the stub transform doesn't add a parent's. Into sits at y 1.15,
        // just under the rim at 1.2.
        GameObject net = Make("lanwang", null, new Vector3(0, 1.2f, 1.5f));
        GameObject rim = Make("lanhuan", net, new Vector3(0, 1.2f, 1.5f));
        rim.AddComponent<Collider>();
        rim.AddComponent<ToulanjiLanHuan>();
        Make("Into", net, new Vector3(0, 1.15f, 1.5f)).AddComponent<Collider>().isTrigger = true;
        Make("dangban", net, new Vector3(0, 1.4f, 1.7f)).AddComponent<Collider>();

        GameObject page = Make("ToulanjiPage", null, Vector3.zero);
        ToulanPageUI pageUI = page.AddComponent<ToulanPageUI>();
        // basketballCount and timeCount take label objects, while nextScore and level take the
        // UILabel components themselves.
        pageUI.basketballCount = Label("score", page);
        pageUI.timeCount = Label("time", page);
        pageUI.nextScore = Label("target", page).GetComponent<UILabel>();
        pageUI.level = Label("level", page).GetComponent<UILabel>();
        pageUI.pauseObj = Panel("pause", page, "Paused");
        pageUI.pauseNativeAD = Panel("pauseNativeAD", page, "Paused, native ad");
        pageUI.mCamera = camera;
        // The pause button sends UIActive to the page itself.
        Button("ToulanjiPause", page, page);

        GameObject manager = Make("ToulanjiManager", null, Vector3.zero);
        manager.AddComponent<AudioSource>();
        shoot = manager.AddComponent<ToulanjiShoot>();
        shoot.netObj = net;
        // Six ball spots, x from -0.3 to 0.3 in steps of 0.12, all at y 0.6 and z 0.2.
        shoot.ballInitPostion = new[] { -0.3f, -0.18f, -0.06f, 0.06f, 0.18f, 0.3f }.Select(x => new Vector3(x, 0.6f, 0.2f)).ToArray();
        shoot.readyObj = Panel("ready", null, "Ready");
        shoot.goObj = Panel("go", null, "Go");
        shoot.timeUpObj = Panel("timeUp", null, "Time up");
        shoot.levelUpObj = Panel("levelUp", null, "Level up");
        // Builds two game-over panels alike, one for the native-ad variant.
        shoot.gameOverObj = GameOverPanel("gameOver");
        shoot.gameOverObjNativeAD = GameOverPanel("gameOverNativeAD");
        shoot.continueUI = Panel("ContinueUI", null, "Continue?");
        shoot.continueUI.AddComponent<ContinueUI>();
        // Both buttons target the ContinueUI panel, which tells them apart by the GameObject sent
        // with UIActive.
        Button("Exit", shoot.continueUI, shoot.continueUI);
        Button("OK", shoot.continueUI, shoot.continueUI);
        shoot.timeupClip = Clip("timeup");
        shoot.timeuprenshengClip = Clip("timeuprensheng");
        shoot.startTimeClip = Clip("startTime");
    }

    static GameObject Ball()
    {
        GameObject ball = Make("ball", null, Vector3.zero);
        ball.tag = "basketball";
        // Layer 10, so a raycast mask needs bit 1 << 10 (1024) to hit the ball.
        ball.layer = 10;
        ball.AddComponent<SphereCollider>().radius = 0.05f;
        // FreezeAll keeps stub gravity off the ball until a script changes its constraints.
        ball.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        ball.AddComponent<AudioSource>();
        ToulanBasketball basketball = ball.AddComponent<ToulanBasketball>();
        basketball.twoPointClip = Clip("twoPoint");
        basketball.lanhuanClip = Clip("lanhuan");
        basketball.lanwangClip = Clip("lanwang");
        return ball;
    }

    static GameObject GameOverPanel(string name)
    {
        GameObject panel = Panel(name, null, "Game over");
        ToulanjiGameOverUI ui = panel.AddComponent<ToulanjiGameOverUI>();
        // Label names follow the panel, e.g. "gameOverScore" and "gameOverNativeADScore", so both
        // panels' labels stay distinct in the status.
        ui.scoreText = Label(name + "Score", panel);
        ui.shootText = Label(name + "Shots", panel);
        ui.ratioText = Label(name + "Ratio", panel);
        ui.highscoreText = Label(name + "High", panel);
        return panel;
    }

    static void ThreePoint(GameObject camera)
    {
        GameObject page = Make("ThreePointPage", null, Vector3.zero);
        ThreePointPageUI pageUI = page.AddComponent<ThreePointPageUI>();
        pageUI.pauseObj = Panel("pause", page, "Paused");
        pageUI.pauseNativeAD = Panel("pauseNativeAD", page, "Paused, native ad");
        pageUI.mCamera = camera;
        Button("Pause", page, page);
        Button("Skip", page, page);

        GameObject over = Panel("threePointGameOver", null, "Round over");
        ThreePoingGameOverUI overUI = over.AddComponent<ThreePoingGameOverUI>();
        overUI.threepointPageObj = page;
        overUI.nextBtn = Button("NextBtn", over, over);
        // Only the next button also gets a UIButton.
        overUI.nextBtn.AddComponent<UIButton>();
        overUI.replayBtn = Button("ReplayBtn", over, over);
        Button("ExitBtn", over, over);

        ThreePointShoot manager = Make("ThreePointBallManager", null, Vector3.zero).AddComponent<ThreePointShoot>();
        // Five spots in an arc around the origin. ThreePointShoot moves the camera to each in
        // turn, and skipping past the fifth ends the round.
        manager.shootPositions = new[] { new Vector3(-1.5f, 1, -0.5f), new Vector3(-0.8f, 1, -1.2f), new Vector3(0, 1, -1.5f), new Vector3(0.8f, 1, -1.2f), new Vector3(1.5f, 1, -0.5f) };
        manager.gameOverObj = over;
        manager.threepointPageObj = page;
    }

    static GameObject Make(string name, GameObject parent, Vector3 position)
    {
        GameObject go = new GameObject(name);
        // The parent only affects visibility; the position given is kept as the world position.
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.position = position;
        return go;
    }

    static GameObject Label(string name, GameObject parent)
    {
        GameObject go = Make(name, parent, Vector3.zero);
        go.AddComponent<UILabel>();
        return go;
    }

    /// <summary>A hidden panel whose label says what it is.</summary>
    static GameObject Panel(string name, GameObject parent, string title)
    {
        GameObject go = Label(name, parent);
        go.GetComponent<UILabel>().text = title;
        // Hidden before any frame runs, so its scripts don't wake until it is shown, and no
        // OnDisable fires now.
        go.SetActive(false);
        return go;
    }

    static GameObject Button(string name, GameObject parent, GameObject target)
    {
        GameObject go = Make(name, parent, Vector3.zero);
        // The target receives UIActive with this button's GameObject as argument.
        go.AddComponent<UIButtonMessage>().target = target;
        return go;
    }

    static AudioClip Clip(string name)
    {
        // A clip is just a name, printed when played.
        return new AudioClip { name = name };
    }
}
