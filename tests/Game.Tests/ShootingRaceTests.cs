/*
 * Drives the ShootingRace archery game end to end through its own scripts. Build assembles the
 * range, audio, GameController and UI canvas from code, and Wire and Make fill every unset
 * Inspector field by reflection before each root is activated. The engine loop then runs until
 * login completes. Each test presses buttons or sends the bow's PullDown/PullUp messages, advances
 * EngineLoop by steps or seconds, and asserts on panel visibility, on texts read through Get, on
 * PlayerPrefs keys and on GSStandIn's player and challenge records. The constructor resets the
 * static and singleton state that all tests share.
 */
using System;
using System.Linq;
using System.Reflection;
using GameSparks.Core;
using ShootingRace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Range = ShootingRace.SceneManager;

public class ShootingRaceTests : EngineTest
{
    /// <summary>
    /// Set by Build, so they stay null in a test until Build has run.
    /// </summary>
    GameController game;
    UIManager ui;
    Range range;

    /// <summary>
    /// xUnit creates a new instance for each test, so this clears what earlier tests left in shared
    /// state: GSStandIn's records, the model's player list and the current challenge id. Several
    /// tests read that id to tell whether a match was created. The language is fixed so every test
    /// starts from the same setting.
    /// </summary>
    public ShootingRaceTests()
    {
        GSStandIn.Reset();
        ShootingRaceModel.Instance.GetPlayerList().Clear();
        ChallengeManager.currentChallengeId = string.Empty;
        ArCher_PlayerState.Instance.Language = "English";
    }

    // ---- the scene: the range ("shoot", the bow's receiver), audio, game controller and the UI, Inspector fields filled as the scene does ----
    void Build()
    {
        // The arrow prefab sits below the scene at y -100, on layer 8. Collisions between layer-8
        // objects are turned off, so arrows never hit each other. It is kinematic with no gravity,
        // so physics never moves it, and its thin 0.1 x 0.1 x 1 trigger is what meets the ring and
        // stopArrow triggers.
        var arrow = new GameObject("Arrow");
        arrow.transform.position = new Vector3(0, -100, 0);
        arrow.layer = 8;
        Physics.IgnoreLayerCollision(8, 8);
        var body = arrow.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
        Trigger(arrow.transform, new Vector3(0.1f, 0.1f, 1));
        var a = arrow.AddComponent<ShootingRaceArrow>();
        a.normalSpeed = 30;
        Wire(a, arrow.transform);
        // The root stays inactive until it is wired, so the range's Awake and OnEnable see filled
        // fields. arrowPrefabs is set before Wire, and Wire keeps it because it skips fields that
        // already hold a value.
        var rangeRoot = Inactive("shoot");
        range = rangeRoot.AddComponent<Range>();
        range.arrowPrefabs = new[] { a };
        Wire(range, rangeRoot.transform);
        // hand, timeScaleController, breathCtrl, curvyPaths and target exist here only because
        // Wire created them. Each then gets what Wire can't supply: an Animator, a forward
        // shootDir, a time curve rising from 0.5 at t 0 to 1 at t 0.3, and an empty breath curve.
        range.hand.gameObject.AddComponent<Animator>();
        range.hand.shootDir.localPosition = new Vector3(0, 0, 1);
        range.timeScaleController.curve = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(0.3f, 1));
        range.breathCtrl.curve = new AnimationCurve();
        // The first path gets two points 15 units out, 0.5 apart in x. Under the target, circle10
        // is a 2 x 2 trigger, and the 100 x 100 stopArrow trigger sits at z 25 under the range
        // root.
        Child(range.curvyPaths[0], "p0").localPosition = new Vector3(0, 0, 15);
        Child(range.curvyPaths[0], "p1").localPosition = new Vector3(0.5f, 0, 15);
        Trigger(Child(range.target, "circle10"), new Vector3(2, 2, 1));
        Trigger(Child(rangeRoot.transform, "stopArrow"), new Vector3(100, 100, 1)).transform.localPosition = new Vector3(0, 0, 25);
        rangeRoot.SetActive(true);

        // Audio and the GameController follow the same pattern of inactive, wire, activate. The UI
        // canvas is activated last.
        var audio = Inactive("AudioController");
        Wire(audio.AddComponent<AudioController>(), audio.transform);
        audio.SetActive(true);

        var gc = Inactive("GameController");
        game = gc.AddComponent<GameController>();
        Wire(game, gc.transform);
        gc.SetActive(true);

        var uiRoot = Inactive("Canvas");
        ui = uiRoot.AddComponent<UIManager>();
        Wire(ui, uiRoot.transform);
        // Set while the canvas is still inactive, so UIManager starts with these values.
        ui.fadeWaitTime = 0.1f;
        ui.loadingPanel.speed = 2;
        // This Text is not reachable through an Inspector field, so Wire never makes it; it is
        // added by hand as a child named Text under the mode entry.
        Child(Get<ModeObject>(ui.multipleModePanel, "modeObject").transform, "Text").gameObject.AddComponent<Text>();
        uiRoot.SetActive(true);
        // Two seconds of engine time let the automatic login against GSStandIn finish before any
        // test checks loginSuccess or the panels.
        EngineLoop.Run(2f);
    }

    /// <summary>
    /// Created inactive so components added afterwards don't wake until the caller activates the
    /// object.
    /// </summary>
    static GameObject Inactive(string name) { var go = new GameObject(name); go.SetActive(false); return go; }
    /// <summary>
    /// SetParent with false keeps local coordinates, so the localPosition values set on these
    /// children are relative to their parent.
    /// </summary>
    static Transform Child(Transform parent, string name) { var t = new GameObject(name).transform; t.SetParent(parent, false); return t; }
    static BoxCollider Trigger(Transform t, Vector3 size) { var c = t.gameObject.AddComponent<BoxCollider>(); c.size = size; c.isTrigger = true; return c; }
    /// <summary>
    /// Reads an instance field by name, public or private, so tests can reach panel internals. An
    /// unknown name makes GetField return null, and the GetValue call then throws.
    /// </summary>
    static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o); }

    /// <summary>Fills a script's unset Inspector fields: each object field gets a child of its type (arrays three), the game's own types filled in turn.</summary>
    static void Wire(object o, Transform parent)
    {
        foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // && binds tighter than ||, so a field is skipped if it is non-public without
            // [SerializeField], if it has [HideInInspector], or if it already holds a value.
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(HideInInspector)) || f.GetValue(o) != null) continue;
            // For arrays e is the element type, so a Text[] field is judged by Text.
            Type t = f.FieldType, e = t.IsArray ? t.GetElementType() : t;
            // Only Unity objects and the game assembly's [Serializable] classes are filled. Value
            // types, strings and classes from other assemblies are left at their defaults.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(e) && !(e.Assembly == typeof(GameController).Assembly && e.IsDefined(typeof(SerializableAttribute)) && e.IsClass)) continue;
            if (!t.IsArray) { f.SetValue(o, Make(t, f.Name, parent)); continue; }
            // Arrays always get three elements named field name plus index, such as mScores0 to
            // mScores2; S4 and S5 read the first two score texts.
            var arr = Array.CreateInstance(e, 3);
            for (int i = 0; i < 3; i++) arr.SetValue(Make(e, f.Name + i, parent), i);
            f.SetValue(o, arr);
        }
    }
    /// <summary>
    /// Returns a value for a field of type t. The order of checks matters: ScriptableObject is
    /// tested before the general Unity-object cases, and plain serializable classes are created and
    /// wired under the same parent.
    /// </summary>
    static object Make(Type t, string name, Transform parent)
    {
        if (typeof(ScriptableObject).IsAssignableFrom(t)) return ScriptableObject.CreateInstance(t);
        if (!typeof(UnityEngine.Object).IsAssignableFrom(t)) { var plain = Activator.CreateInstance(t); Wire(plain, parent); return plain; }
        // Assets that are neither components nor GameObjects, such as sprites, are loaded by the
        // field's name. For example, titleSprites yields titleSprites0 to titleSprites2.
        if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return Resources.Load(name, t);
        var go = Child(parent, name).gameObject;
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        var c = go.AddComponent(t);
        // A Button gets a child Text, and a Text gets an Animator. The test code adds nothing else
        // to engine components.
        if (c is Button) Child(go.transform, "Text").gameObject.AddComponent<Text>();
        if (c is Text) go.AddComponent<Animator>();
        // Only the game's own components are wired in turn, each under its own new GameObject, so
        // nested panels get their fields too.
        if (t.Assembly == typeof(GameController).Assembly) Wire(c, go.transform);
        return c;
    }

    /// <summary>
    /// One full bow cycle. The step between PullDown and PullUp lets the range see the draw before
    /// the release.
    /// </summary>
    void Bow() { range.SendMessage("PullDown"); EngineLoop.Step(); range.SendMessage("PullUp"); }
    SingleModeObject Level(int i) { return Get<Transform>(ui.singleModePanel, "singleModeObjectRoot").GetChild(i).GetComponent<SingleModeObject>(); }
    CoinObject Coin { get { return Get<CoinObject>(ui.multipleModePanel, "coin"); } }
    /// <summary>
    /// Opens the multiplayer list and presses the first mode's choose button, running one second
    /// after each click. S3 shows the click takes the ticket, and S4 shows a challenge id is set
    /// afterwards.
    /// </summary>
    void ChooseMatch()
    {
        ui.modePanel.multiBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        Get<Button>(Get<Transform>(ui.multipleModePanel, "modeRoot").GetChild(0).GetComponent<ModeObject>(), "chooseBtn").onClick.Invoke();
        EngineLoop.Run(1f);
    }

    [Fact]
    public void S1_LoginRegistersTheDevice_ModesOpen()
    {
        // Build alone logs in: the device id is registered as a player on GSStandIn and becomes
        // myPlayer.
        Build();
        string id = GSStandIn.PlayerId(SystemInfo.deviceUniqueIdentifier);
        Assert.NotNull(id);
        Assert.True(ui.loginPanel.loginSuccess);
        Assert.Equal(id, ShootingRaceModel.Instance.myPlayer.id);
        Assert.True(ui.modePanel.gameObject.activeSelf);
        // Choosing single mode swaps the mode panel for the level list. Exit then loads the Menu
        // scene within one step.
        ui.modePanel.singleBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        Assert.True(ui.singleModePanel.gameObject.activeSelf);
        Assert.False(ui.modePanel.gameObject.activeSelf);
        ui.modePanel.exitBtn.onClick.Invoke();
        EngineLoop.Step();
        Assert.Contains("Menu", scenesLoaded);
    }

    [Fact]
    public void S2_SingleLevel_HitsCountedStarsSaved_NextUnlocked()
    {
        Build();
        ui.modePanel.singleBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        // With no saved stars, only the first level's button is interactable.
        Assert.False(Get<Button>(Level(1), "button").interactable);
        Get<Button>(Level(0), "button").onClick.Invoke();
        EngineLoop.Run(2f);
        Assert.True(ui.singleGamePanel.gameObject.activeSelf);
        Assert.Equal("1 shut", Get<Text>(Get<SingleGamePanel>(ui.singleGamePanel, "panel"), "levelText").text);
        // One arrow fired leaves x1 on the counter. Each 5-second run lets an arrow fly and land.
        Bow();
        Assert.Equal("x1", Get<Text>(Get<SingleGamePanel>(ui.singleGamePanel, "panel"), "arrowText").text);
        EngineLoop.Run(5f);
        Bow();
        EngineLoop.Run(5f);
        // Both arrows hit circle10, counted at ringHit[10]. Three stars are saved under
        // ShootingRace_0, and a ShootingRace_1 key now exists, which makes level 1 interactable
        // back in the list.
        Assert.Equal(2, ui.singleGamePanel.result.ringHit[10]);
        Assert.True(ui.singleGamePanel.scoreWindow.gameObject.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("ShootingRace_0"));
        Assert.True(PlayerPrefs.HasKey("ShootingRace_1"));
        Get<Button>(ui.singleGamePanel.scoreWindow, "exitBtn").onClick.Invoke();
        EngineLoop.Run(2f);
        Assert.True(ui.singleModePanel.gameObject.activeSelf);
        Assert.True(Get<Button>(Level(1), "button").interactable);
    }

    [Fact]
    public void ReplayAfterLeavingMidDraw_DrawsAtOnce_SavedProgressKept()
    {
        // Progress saved before Build: three stars on level 0 and two on level 1, to check that
        // replaying level 0 lowers neither.
        PlayerPrefs.SetInt("ShootingRace_0", 3);
        PlayerPrefs.SetInt("ShootingRace_1", 2);
        Build();
        ui.modePanel.singleBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        Get<Button>(Level(0), "button").onClick.Invoke();
        EngineLoop.Run(2f);
        var panel = Get<SingleGamePanel>(ui.singleGamePanel, "panel");
        // Exit is pressed between PullDown and PullUp, so the game is left mid-draw and the
        // release arrives after the exit.
        range.SendMessage("PullDown");
        EngineLoop.Step();
        Get<Button>(panel, "exitBtn").onClick.Invoke();
        range.SendMessage("PullUp");
        EngineLoop.Run(2f);
        Get<Button>(Level(0), "button").onClick.Invoke();
        EngineLoop.Run(2f);
        // On the replay a single bow cycle fires at once, shown by x1.
        Bow();
        Assert.Equal("x1", Get<Text>(panel, "arrowText").text);
        EngineLoop.Run(5f);
        Bow();
        EngineLoop.Run(5f);
        Assert.True(ui.singleGamePanel.scoreWindow.gameObject.activeSelf);
        // Finishing level 0 again keeps level 1's saved two stars.
        Assert.Equal(2, PlayerPrefs.GetInt("ShootingRace_1"));
        // Holding A for one frame with the score window open still leaves level 0 at three stars.
        Input.SetKey(KeyCode.A, true);
        EngineLoop.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("ShootingRace_0"));
    }

    [Fact]
    public void S3_CoinsRefillOnTime_TicketSpent_TooFewCoinsStay()
    {
        // Start with 100 coins and a refill time 20 minutes ago. With cdTimeMins set to 10 before
        // the panel opens, the refill is due.
        PlayerPrefs.SetInt("ShootingRace_Coin", 100);
        PlayerPrefs.SetString("ShootingRace_CoinTime", DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss"));
        Build();
        Coin.cdTimeMins = 10;
        ui.modePanel.multiBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        Assert.Equal("100", Get<Text>(Coin, "coinText").text);
        var get = Get<Button>(Coin, "getCoinBtn");
        Assert.True(get.interactable);
        // Collecting raises 100 to 900 and disables the button.
        get.onClick.Invoke();
        Assert.Equal("900", Get<Text>(Coin, "coinText").text);
        Assert.False(get.interactable);
        var choose = Get<Button>(Get<Transform>(ui.multipleModePanel, "modeRoot").GetChild(0).GetComponent<ModeObject>(), "chooseBtn");
        // Choosing a mode takes 500 coins at once, 900 to 400, saves the new balance within a
        // second and opens the match panel.
        choose.onClick.Invoke();
        Assert.Equal("400", Get<Text>(Coin, "coinText").text);
        EngineLoop.Run(1f);
        Assert.Equal(400, PlayerPrefs.GetInt("ShootingRace_Coin"));
        Assert.True(ui.matchPanel.gameObject.activeSelf);

        // A second try with 400 coins, below the 500 ticket: nothing is spent and the match panel
        // stays closed.
        ui.ShowMultipleModePanel();
        EngineLoop.Run(1f);
        choose.onClick.Invoke();
        EngineLoop.Run(1f);
        Assert.Equal(400, PlayerPrefs.GetInt("ShootingRace_Coin"));
        Assert.False(ui.matchPanel.gameObject.activeSelf);
    }

    [Fact]
    public void S4_OnlineMatch_TurnsAgainstSecondPlayer_ResultAndReward()
    {
        Build();
        ChooseMatch();
        string cid = ChallengeManager.currentChallengeId;
        Assert.NotEqual("", cid);
        // A second player joins the same challenge through GSStandIn. Three seconds later the
        // match's game panel is shown.
        string rival = GSStandIn.RegisterPlayer("Rival");
        Assert.Equal(cid, GSStandIn.JoinAs(rival, cid));
        EngineLoop.Run(3f);
        Assert.True(ui.multipleGamePanel.gameObject.activeSelf);
        var panel = Get<GamePanel>(ui.multipleGamePanel, "panel");
        for (int turn = 0; turn < 2; turn++)
        {
            // Each turn, my arrow hits ring 10. The rival's turn then arrives as a chat message,
            // the 7* prefix followed by the JSON of an ArrowData with circle 8 at (3, 0, 15), plus
            // a score event carrying the turn number.
            Bow();
            EngineLoop.Run(5f);
            Assert.Equal("10", Get<Text>(panel, "mScoreText").text);
            GSStandIn.ChatAs(rival, cid, "7*" + JsonUtility.ToJson(new ShootingRaceJsonHelper.ArrowData(0, new Vector3(3, 0, 15), Vector3.zero, Vector3.zero, new Vector3(0, 0, 15), 8)));
            GSStandIn.LogEventAs(rival, "ShootingRace_UpdateScore", "score", 8, "turn", turn, "challengeId", cid);
            EngineLoop.Run(0.5f);
            // The rival's arrows are rebuilt from the messages and stay in the scene: one after
            // turn 0, two after turn 1.
            Assert.Equal(turn + 1, UnityEngine.Object.FindObjectsOfType<ShootingRaceArrow>().Count(x => x.hitCircleId == 8 && x.transform.position == new Vector3(3, 0, 15)));
            Assert.Equal("8", Get<Text>(panel, "eScoreText").text);
            // Consuming the turn hands play back; four seconds cover the switch.
            GSStandIn.LogChallengeEventAs(rival, cid, "ShootingRace_ConsumeTurn");
            EngineLoop.Run(4f);
        }
        var window = ui.multipleGamePanel.scoreWindow;
        Assert.True(window.gameObject.activeSelf);
        // After two turns both rows show the per-turn scores. The win pays 1000, so the saved
        // total is 3000 minus the 500 ticket plus 1000, which is 3500.
        Assert.Equal(new[] { "10", "10" }, Get<Text[]>(window, "mScores").Take(2).Select(t => t.text));
        Assert.Equal(new[] { "8", "8" }, Get<Text[]>(window, "eScores").Take(2).Select(t => t.text));
        Assert.Equal("1000", Get<Text>(window, "rewardText").text);
        Assert.Equal(3000 - 500 + 1000, PlayerPrefs.GetInt("ShootingRace_Coin"));
    }

    [Fact]
    public void JoinFailing_MatchSearchesAgain_AndJoinsTheWaitingRival()
    {
        Build();
        // The server is down while the mode is chosen, so the first attempt fails.
        GSStandIn.online = false;
        ChooseMatch();
        GSStandIn.online = true;
        string rival = GSStandIn.RegisterPlayer("Rival");
        // Back online, a rival creates a challenge in the chosen category. The server then drops
        // for exactly one step, and the game must still end up in that challenge.
        GSStandIn.LogEventAs(rival, "CreateChallenge", "category", ui.multipleModePanel.GetChosenId().ToString());
        EngineLoop.Step();
        GSStandIn.online = false;
        EngineLoop.Step();
        GSStandIn.online = true;
        EngineLoop.Run(3f);
        Assert.NotEqual("", ChallengeManager.currentChallengeId);
        Assert.True(ui.multipleGamePanel.gameObject.activeSelf);
    }

    [Fact]
    public void CommaDecimalLocale_ANearbyPlayerFindsMyChallenge()
    {
        // Under CommaDecimals the device reports location 50.5, 8.5 before ChooseMatch creates my
        // challenge.
        CommaDecimals();
        Input.location.lastData = new LocationInfo { latitude = 50.5f, longitude = 8.5f };
        Build();
        ChooseMatch();
        string cid = ChallengeManager.currentChallengeId, mode = ui.multipleModePanel.GetChosenId().ToString();
        // A far player at 10, 10 creates another challenge in the same mode. A near player's
        // FindNearChallenge at my coordinates must return my challenge in
        // scriptData.nearChallenge.
        GSStandIn.LogEventAs(GSStandIn.RegisterPlayer("Far"), "CreateChallenge", "latitude", 10, "longitude", 10, "category", mode);
        var found = GSStandIn.LogEventAs(GSStandIn.RegisterPlayer("Near"), "FindNearChallenge", "latitude", 50.5, "longitude", 8.5, "category", mode);
        Assert.Equal(cid, found.GetGSData("scriptData").GetString("nearChallenge"));
    }

    [Fact]
    public void S5_OfflineRobotMatch_PlayedToItsResult()
    {
        Build();
        ChooseMatch();
        // Eleven seconds without a rival bring up a cloned DefaultWindow. Its first button starts
        // the offline match.
        EngineLoop.Run(11f);
        var ask = UnityEngine.Object.FindObjectsOfType<DefaultWindow>().Single(w => w.name.Contains("(Clone)"));
        ask.btn1.onClick.Invoke();
        EngineLoop.Run(4f);
        Assert.NotNull(game.GetMultipleOffLine());
        Assert.True(ui.multipleGamePanel.gameObject.activeSelf);
        // Two turns against the robot, nine seconds each. My scores are 10, and the robot's fall
        // anywhere from 5 to 10.
        for (int turn = 0; turn < 2; turn++)
        {
            Bow();
            EngineLoop.Run(9f);
        }
        var window = ui.multipleGamePanel.scoreWindow;
        Assert.True(window.gameObject.activeSelf);
        Assert.Equal(new[] { "10", "10" }, Get<Text[]>(window, "mScores").Take(2).Select(t => t.text));
        Assert.All(Get<Text[]>(window, "eScores").Take(2), t => Assert.InRange(int.Parse(t.text), 5, 10));
    }

    [Fact]
    public void LoginOfAnAlreadyRegisteredDeviceSignsIntoItsAccount()
    {
        // The device is registered before Build, so login must sign into that existing account.
        string id = GSStandIn.RegisterPlayer(SystemInfo.deviceUniqueIdentifier);
        Build();
        Assert.True(ui.loginPanel.loginSuccess);
        Assert.Equal(id, ShootingRaceModel.Instance.myPlayer.id);
    }

    [Fact]
    public void LoginFailingWhileTheServerIsDown_RetriedAtAPace_SignsInOnceItIsBack()
    {
        // Login starts offline, gets one online step, then stays offline for two seconds. One to
        // three authentication errors show retries are spaced out; back online, login succeeds
        // within two seconds.
        GSStandIn.online = false;
        Build();
        GSStandIn.online = true;
        EngineLoop.Step();
        GSStandIn.online = false;
        EngineLoop.Run(2f);
        Assert.InRange(log.Count(l => l.Contains("Error Authenticating")), 1, 3);
        GSStandIn.online = true;
        EngineLoop.Run(2f);
        Assert.True(ui.loginPanel.loginSuccess);
    }

    [Fact]
    public void MissedLevelKeepsTheBestStars_NextStaysLocked_Lost()
    {
        // Level 1 is unlocked with one star saved.
        PlayerPrefs.SetInt("ShootingRace_1", 1);
        Build();
        ui.modePanel.singleBtn.onClick.Invoke();
        EngineLoop.Run(1f);
        Get<Button>(Level(1), "button").onClick.Invoke();
        EngineLoop.Run(2f);
        // The gyro is turned 30° to the side, so all three arrows miss; misses are counted at
        // ringHit[0].
        Input.gyro.attitude = Quaternion.Euler(0, 30, 0);
        for (int i = 0; i < 3; i++)
        {
            Bow();
            EngineLoop.Run(5f);
        }
        Assert.Equal(3, ui.singleGamePanel.result.ringHit[0]);
        var window = ui.singleGamePanel.scoreWindow;
        Assert.True(window.gameObject.activeSelf);
        // The score window shows title sprite 1. The saved one star is kept, and no key for level
        // 2 is written.
        Assert.Same(Get<Sprite[]>(window, "titleSprites")[1], Get<Image>(window, "titlePic").sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("ShootingRace_1"));
        Assert.False(PlayerPrefs.HasKey("ShootingRace_2"));
    }

    [Fact]
    public void RivalLeavingTheMatchMakesThePlayerWin()
    {
        Build();
        ChooseMatch();
        string cid = ChallengeManager.currentChallengeId, rival = GSStandIn.RegisterPlayer("Rival");
        GSStandIn.JoinAs(rival, cid);
        EngineLoop.Run(3f);
        // The rival disconnects with isInitiative 1. Within a second the score window shows
        // titleSprites[0] and the shoot button is disabled.
        GSStandIn.LogEventAs(rival, "DisconnectChallenge", "isInitiative", 1);
        EngineLoop.Run(1f);
        var window = ui.multipleGamePanel.scoreWindow;
        Assert.True(window.gameObject.activeSelf);
        Assert.Same(Get<Sprite[]>(window, "titleSprites")[0], Get<Image>(window, "titlePic").sprite);
        Assert.False(Get<Button>(Get<GamePanel>(ui.multipleGamePanel, "panel"), "shoot").interactable);
    }
}
