/*
 * Runs the archery hunting game end to end on the engine test harness. Each test builds a scene
 * from bare GameObjects, named and nested the way the game's scripts expect. It then drives the
 * scene with EngineLoop steps, simulated bow presses and mouse clicks, and asserts on PlayerPrefs,
 * UI texts, hit points and positions. BuildGame builds the hunting scene for the mission number it
 * writes to PlayerPrefs, BuildArsenal builds the weapon shop, and A1 builds its own level-select
 * canvas. Tests that shoot call ConnectBowFirst before building, so the bow link exists when the
 * scene starts.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AnimalHuntingTests : EngineTest
{
    /// <summary>
    /// Every scene built here gets one "Audio" object carrying both audio manager components,
    /// created before the scene's scripts.
    /// </summary>
    static void Audio() { new GameObject("Audio", typeof(Animal_AudioManager1), typeof(Animal_AudioManager2)); }
    /// <summary>
    /// Go passes the name, optional parent and component types to LauncherScenes.UI; T is a Go that
    /// adds a Text and returns that component.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, params Type[] c) { return LauncherScenes.UI(name, parent, c); }
    static Text T(string name, Transform parent) { return Go(name, parent, typeof(Text)).GetComponent<Text>(); }

    public AnimalHuntingTests()
    {
        // The game's data singletons live for the process; each test starts from fresh PlayerPrefs.
        foreach (var t in new[] { typeof(PlayerModel), typeof(ReadWeapon), typeof(AnimalInfo) })
            t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The texts these tests assert, such as "Damage:", "in the use" and "Equipped", are
        // compared with this language set.
        ArCher_PlayerState.Instance.Language = "English";
    }

    /// <summary>An animal prefab: a "sigh" trigger zone on the root, a body collider, the Text and Mini children.</summary>
    static void Animal(Transform prefabs, string name, params Type[] scripts)
    {
        // The root carries Animation, AnimalModel, the "sigh" tag and a 5x4x5 trigger zone. A5
        // aims 1.6 above a goat so the arrow passes through this zone without hitting the body.
        // The prefab sits under the inactive Prefabs object, and its clones appear as
        // "<name>(Clone)", for example "Goat(Clone)" in A3.
        var a = Go(name, prefabs, typeof(Animation), typeof(AnimalModel));
        a.tag = "sigh";
        var zone = a.AddComponent<BoxCollider>(); zone.isTrigger = true; zone.size = new Vector3(5, 4, 5);
        a.GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
        Go("Text", a.transform); Go("Mini", a.transform); Go("STAG", a.transform, typeof(MeshRenderer));
        // The "body" collider is the hit target; in A4, after a hit, an object named "Arrow" ends
        // up parented two levels below the stag, under this child.
        var body = Go("Body", a.transform, typeof(BoxCollider)); body.tag = "body";
        body.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2);
        foreach (var s in scripts) a.AddComponent(s);
        // Animals are registered under "Animals/" plus the prefab name, e.g. "Animals/Stag".
        Resources.Register("Animals/" + name, a);
    }

    /// <summary>
    /// points and pointPos run in parallel: index i becomes the object
    /// "&lt;points[i]&gt;GeneratePoint" at pointPos[i]. For example, index 2 is LTwo at (0,0,5),
    /// where mission 1 puts its goat. Index 5 is RTwo, where A5's second stag waits.
    /// </summary>
    static readonly string[] points = { "CFour", "LOne", "LTwo", "LThree", "ROne", "RTwo", "RThree", "COne", "CTwo", "CThree", "ZOne", "ZTwo" };
    static readonly Vector3[] pointPos = { new Vector3(0, 0, 20), new Vector3(-12, 0, 12), new Vector3(0, 0, 5), new Vector3(-8, 0, 8), new Vector3(12, 0, 12), new Vector3(6, 0, 5),
        new Vector3(10, 0, 8), new Vector3(0, 0, 14), new Vector3(-4, 0, 16), new Vector3(4, 0, 16), new Vector3(-10, 0, 15), new Vector3(10, 0, 15) };

    /// <summary>The hunting scene ("GameScene") for a mission: prefabs, generate points, UI, task panel, bow, arrow and MSG.</summary>
    Transform BuildGame(int mission)
    {
        // The mission number goes to PlayerPrefs, where A1 shows the level select writing it; the
        // scene's scripts read it from there.
        PlayerPrefs.SetInt("Mission", mission);
        AnimalInfo.Instance.ReadTxt(); // the level select has read the table (SelectMain.Awake)
        Audio();
        // Deactivating Prefabs keeps every template below it idle; only clones run.
        var prefabs = Go("Prefabs").transform; prefabs.gameObject.SetActive(false);
        Animal(prefabs, "Goat", typeof(GoatAnim), typeof(GoatAI));
        Animal(prefabs, "Stag", typeof(StagAnim), typeof(StagAI));
        Animal(prefabs, "Bear", typeof(BearAnim), typeof(BearAI));
        Animal(prefabs, "Zebra", typeof(ZebraAnim), typeof(ZebraAI));
        Animal(prefabs, "Cheetah", typeof(CheetahAnim), typeof(CheetahAI));
        Animal(prefabs, "Dromader", typeof(DromaderAnim), typeof(DromaderAI));
        Animal(prefabs, "Chick", typeof(ChickAnim), typeof(ChickAI));
        Animal(prefabs, "Fox", typeof(FoxAnim), typeof(FoxAI));
        // Bow templates are registered under "Bow/"; the "20101a" template gets an animated
        // "20101" child.
        foreach (var n in new[] { "20101a", "20201", "20301", "20401" }) Resources.Register("Bow/" + n, Go(n, prefabs));
        Go("20101", prefabs.Find("20101a"), typeof(Animation));
        // A4 expects a "Blood(Clone)" after a body hit, instantiated from this registration.
        Resources.Register("FX/BloodSplatterPrefab", Go("Blood", prefabs));
        new GameObject("State", typeof(Animals_GameState));
        new GameObject("EventSystem", typeof(EventSystem));
        // Creates the twelve "...GeneratePoint" markers from the two arrays.
        for (int i = 0; i < points.Length; i++) Go(points[i] + "GeneratePoint").transform.position = pointPos[i];

        // The canvas is built inactive and switched on only after GameUI and GameButtonVoid are
        // added. Their start-up therefore runs once the whole Time, ArrowNum, FinishImage, Wind,
        // Stop, GetHit, Defeat and Victory hierarchy exists.
        var ui = Go("UICanvas", null, typeof(RectTransform)); ui.SetActive(false);
        T("TimeText", Go("Time", ui.transform).transform); T("ArrowText", Go("ArrowNum", ui.transform).transform);
        T("FinishText", Go("FinishImage", ui.transform).transform);
        var wind = Go("WindPanel", ui.transform).transform; T("WindText", wind); Go("BgL", wind); Go("BgR", wind);
        T("NumText", Go("StopPanel", ui.transform).transform);
        var hit = Go("GetHitPanel", ui.transform, typeof(Image));
        Go("red", Go("Hp", hit.transform).transform, typeof(Image));
        // clows and tooth are templates under Prefabs; A5 expects a "clows(Clone)" once a bear has
        // attacked.
        var hitPanel = hit.AddComponent<Animals_GetHitPanel>(); hitPanel.clows = Go("clows", prefabs); hitPanel.tooth = Go("tooth", prefabs);
        // The defeat and victory panels start hidden; A6 checks which one appears.
        Go("DefeatPanel", ui.transform).SetActive(false);
        var win = Go("VictoryPanel", ui.transform); T("CoinText", win.transform); Go("NextButton", win.transform); Go("HomeButton", win.transform);
        win.SetActive(false);
        ui.AddComponent<GameUI>(); ui.AddComponent<GameButtonVoid>();
        ui.SetActive(true);

        // Same pattern as the canvas: the panel stays inactive until its 25 hidden
        // "Task1".."Task25" objects are assigned, with tasks_obg[0] being Task1.
        var task = Go("TaskPanel"); task.SetActive(false); T("Text", task.transform);
        task.AddComponent<Animals_GameTask>().tasks_obg = Enumerable.Range(1, 25).Select(i => { var o = Go("Task" + i, task.transform); o.SetActive(false); return o; }).ToArray();
        task.SetActive(true);

        // The "shoot" object carries BLECtrl_bow, which the simulated bow presses in Shoot reach.
        new GameObject("shoot", typeof(BLECtrl_bow));
        Go("ArrowMoiveMask", Go("CameraCanvas").transform, typeof(RectTransform));
        new GameObject("ArrowMoiveCamera");
        // The arrow template is tagged "arrow", parked at y -5, and given a thin 0.1x0.1x0.5
        // trigger; fired arrows appear as "Arrow(Clone)".
        var arrow = new GameObject("Arrow") { tag = "arrow" };
        arrow.transform.position = new Vector3(0, -5, 0);
        Go("trail", arrow.transform, typeof(TrailRenderer));
        var col = arrow.AddComponent<BoxCollider>(); col.isTrigger = true; col.size = new Vector3(0.1f, 0.1f, 0.5f);
        arrow.AddComponent<ArrowCollion>();
        // "Player/Bow" is the path Shoot aims with LookAt; ShootPos lies one unit above the
        // origin.
        var bow = Go("Bow", Go("Player").transform);
        Go("ShootPos", bow.transform).transform.position = new Vector3(0, 1, 0);
        new GameObject("Weapons", typeof(WeaponGenerate));
        bow.AddComponent<ShootArrow>();
        Go("Desert"); Go("Prairie1"); Go("Boat", Go("Sea").transform);
        // MSG is created last, so its generator, judge and mission scripts start with every object
        // above already in place.
        new GameObject("MSG", typeof(PlaneSelect), typeof(AnimalGenerate), typeof(JudgeGame), typeof(MissionManage));
        // Tests use the returned canvas transform for Find paths such as "ArrowNum/ArrowText".
        return ui.transform;
    }

    /// <summary>
    /// Creates a "Canvas/BLEText" Text, links the simulated bow and runs one second so the
    /// connection is established before any scene is built.
    /// </summary>
    void ConnectBowFirst() { Go("BLEText", Go("Canvas").transform, typeof(Text)); ConnectBow(); EngineLoop.Run(1f); }

    /// <summary>Draws for hold seconds, turns the bow on target (above: how far over it) and releases.</summary>
    static void Shoot(float hold = 1.3f, Transform target = null, float above = 0)
    {
        // Press starts the draw and holds it for hold seconds; the default is 1.3. LookAt runs
        // before Release, so the shot leaves in the new direction. Without a target, the bow keeps
        // its default facing of +z, toward LTwo at (0,0,5). The Step after Release lets the shot
        // be processed, so the arrow count can be asserted at once.
        BluetoothLEHardwareInterface.Bow.Press();
        EngineLoop.Run(hold);
        if (target != null) GameObject.Find("Player/Bow").transform.LookAt(target.position + Vector3.up * above);
        BluetoothLEHardwareInterface.Bow.Release();
        EngineLoop.Step();
    }

    /// <summary>
    /// Reads the scene state from the Animals_GameState singleton held by the "State" object.
    /// </summary>
    static Animals_GameSceneState State { get { return Animals_GameState._instance.gameSceneState; } }

    [Fact]
    public void A1_LevelSelectUnlocksShownMissionsAndStartsOne()
    {
        // ShowMission 3 means missions 1 to 3 are open. The expected result is that Button3 loses
        // "locak" and Button4 loses "quan", while the opposite children remain. Coin 120 should
        // appear as "120" in GoldText.
        PlayerPrefs.SetInt("ShowMission", 3);
        PlayerPrefs.SetInt("Coin", 120);
        Audio();
        var grid = Go("Grid", Go("ScrollRect").transform).transform;
        // Index 0 is null, so buttons[i] is "Button"+i for i from 1 to 25.
        var buttons = Enumerable.Range(0, 26).Select(i => i == 0 ? null : Go("Button" + i, grid, typeof(Image), typeof(Button)).GetComponent<Button>()).ToArray();
        foreach (var b in buttons.Skip(1)) { Go("locak", b.transform); Go("quan", b.transform); }
        // The host stays inactive until SelectMain and its 25 task objects are set, so SelectMain
        // starts with them assigned.
        var host = Go("SelectCanvas"); host.SetActive(false);
        var window = Go("Window", host.transform); T("TaskText", window.transform); var num = T("Text", window.transform);
        window.SetActive(false);
        Go("Task_instruction", host.transform).SetActive(false);
        var gold = T("GoldText", host.transform);
        var select = host.AddComponent<SelectMain>();
        select.tasks_obj = Enumerable.Range(1, 25).Select(i => { var o = Go("Task" + i, host.transform); o.SetActive(false); return o; }).ToArray();
        host.SetActive(true);
        buttons[3].onClick.AddListener(select.Button3); buttons[5].onClick.AddListener(select.Button5);
        EngineLoop.Step();

        Assert.True(grid.Find("Button3/locak") == null && grid.Find("Button4/quan") == null);
        Assert.True(grid.Find("Button3/quan") != null && grid.Find("Button4/locak") != null);
        Assert.Equal("120", gold.text);
        // Mission 5 is locked, so its click must leave the window hidden. Mission 3 opens the
        // window with Task3 (tasks_obj[2]) and the text "3".
        buttons[5].onClick.Invoke();
        Assert.False(window.activeSelf);
        buttons[3].onClick.Invoke();
        Assert.True(window.activeSelf && select.tasks_obj[2].activeSelf);
        Assert.Equal("3", num.text);
        // Play writes Mission 3 and loads MainLoadingScene, with GameScene as the scene to load
        // next.
        select.ButtonPlay();
        EngineLoop.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("Mission"));
        Assert.Equal("MainLoadingScene", scenesLoaded.Single());
        Assert.Equal("GameScene", MainLoadingScene.LoadName);
    }

    /// <summary>The arsenal ("ArsenalScene"): my weapons canvas with a bow title, the shop canvas with one bow for sale.</summary>
    ButtonFunction BuildArsenal(out GameObject title, out GameObject item, out Transform show, out ArsenMyself mine)
    {
        // Bow templates "20101" to "20401" back the shop list. The shop canvas "Canvas/wuqiku" has
        // one BowItem, and "MyCanvas/myself" holds Bow/Arrow texts 1 to 3. Both the title and the
        // item get TitleSelect, which tests trigger through OnMouseDown. One Step runs start-up
        // before the buttons are returned.
        Audio();
        var prefabs = Go("Prefabs").transform; prefabs.gameObject.SetActive(false);
        foreach (var n in new[] { "20101", "20102", "20201", "20301", "20401" }) Resources.Register("Bow/" + n, Go(n, prefabs));
        Go("wuqikuPos"); Go("ShowPos"); Go("ShowPos1");
        var canvas = Go("Canvas");
        var wuqiku = Go("wuqiku", canvas.transform).transform;
        foreach (var n in new[] { "BowPanel", "Arrow1Panel", "Arrow2Panel", "Arrow3Panel" }) Go(n, wuqiku);
        T("Text", Go("Coin", wuqiku).transform);
        show = Go("ShowPanel", wuqiku).transform;
        T("Text", Go("Buy", show).transform); T("Title", show); T("Detailed1", show); T("Detailed2", show); T("Text", Go("Use", show).transform);
        item = Go("BowItem", wuqiku.Find("BowPanel"));
        // A2 expects PlayerPrefs "bowNum" to equal this item text after UseButton.
        T("Text", item.transform).text = "反曲弓";
        var my = Go("MyCanvas");
        var myself = Go("myself", my.transform).transform;
        foreach (var n in new[] { "Bow", "Arrow1", "Arrow2", "Arrow3" }) for (int i = 1; i <= 3; i++) T(n + "Text" + i, myself);
        T("Text", Go("Coin", myself).transform);
        title = Go("BowTitle", Go("Titles", my.transform).transform);
        T("Text", title.transform).text = "弓";
        show.gameObject.AddComponent<WeaponMessage>();
        new GameObject("MSG", typeof(ArsenalManage));
        mine = my.AddComponent<ArsenMyself>();
        var buttons = canvas.AddComponent<ButtonFunction>(); buttons.myCanvas = my;
        foreach (var t in new[] { title, item }) { var ts = t.AddComponent<TitleSelect>(); ts.myCanvas = my; ts.arsenalCanvas = canvas; }
        EngineLoop.Step();
        return buttons;
    }

    [Fact]
    public void A2_ArsenalBuysAndEquipsABow()
    {
        // With 500 coins, buying the 200-coin bow shown on Buy/Text leaves 300 in both PlayerPrefs
        // and the shop's Coin text. Before the purchase, MyCanvas shows "20" and PlayerModel
        // damage is 25. Equipping sets "in the use" and the PlayerPrefs Damage, Power and
        // precision to 36, 19 and 19. Returning to MyCanvas shows "30".
        PlayerPrefs.SetInt("Coin", 500);
        var buttons = BuildArsenal(out var title, out var item, out var show, out var mine);
        Assert.Equal("20", mine.bowT1.text);
        Assert.Equal(25, PlayerModel.Instance.Damage);
        // Clicking the title should switch from MyCanvas to the arsenal canvas, so BowPanel
        // becomes findable and MyCanvas does not.
        title.SendMessage("OnMouseDown");
        Assert.True(GameObject.Find("BowPanel") != null && GameObject.Find("MyCanvas") == null);
        item.SendMessage("OnMouseDown");
        Assert.True(show.gameObject.activeSelf && show.Find("Buy").gameObject.activeSelf);
        Assert.Equal("200", show.Find("Buy/Text").GetComponent<Text>().text);
        Assert.Equal("Damage:  30\nPower:  15\nAccuracy:  15\n", show.Find("Detailed1").GetComponent<Text>().text);
        buttons.BuyButton();
        Assert.Equal(300, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("300", show.parent.Find("Coin/Text").GetComponent<Text>().text);
        Assert.False(show.Find("Buy").gameObject.activeSelf);
        buttons.UseButton();
        Assert.Equal("in the use", show.Find("Use/Text").GetComponent<Text>().text);
        Assert.Equal("反曲弓", PlayerPrefs.GetString("bowNum"));
        Assert.Equal(new[] { 36, 19, 19 }, new[] { "Damage", "Power", "precision" }.Select(k => PlayerPrefs.GetInt(k)));
        buttons.LastCanvasButton();
        Assert.Equal("30", mine.bowT1.text);
    }

    [Fact]
    public void A2_ShopRefusesABuyWithoutCoinsAndEquipOfAnUnownedBow()
    {
        // 150 coins is below the 200 price, so the buy must fail and the Buy button stays. Use
        // then refuses the unowned bow: the text stays "Equipped", and PlayerModel keeps its
        // starting bow and damage 25.
        PlayerPrefs.SetInt("Coin", 150);
        var buttons = BuildArsenal(out var title, out var item, out var show, out var mine);
        item.SendMessage("OnMouseDown");
        buttons.BuyButton();
        buttons.UseButton();
        Assert.Equal(150, PlayerPrefs.GetInt("Coin"));
        Assert.True(show.Find("Buy").gameObject.activeSelf);
        Assert.Equal("Equipped", show.Find("Use/Text").GetComponent<Text>().text);
        Assert.Equal("木弓", PlayerModel.Instance.BowNum);
        Assert.Equal(25, PlayerModel.Instance.Damage);
    }

    [Fact]
    public void A3_MissionSetsUpItsAnimalsAndTheTaskPanelStartsTheHunt()
    {
        // In mission 1, a goat with Hp 20 and price 10 stands at LTwo, and the tally reads "0 /
        // 1". After 2 s the countdown shows "3s", which means a 5 s countdown. At 5.1 s the state
        // is isgaming and the task panel is gone. Only then does the goat leave its point.
        var ui = BuildGame(1);
        EngineLoop.Step();
        var goat = GameObject.Find("Goat(Clone)");
        Assert.Equal(pointPos[2], goat.transform.position);
        Assert.Equal(20, goat.GetComponent<AnimalModel>().Hp);
        Assert.Equal(10, goat.GetComponent<AnimalModel>().Price);
        Assert.Equal("0 / 1", ui.Find("FinishImage/FinishText").GetComponent<Text>().text);
        Assert.True(GameObject.Find("Task1") != null);
        EngineLoop.Run(2f);
        Assert.Equal("3s", GameObject.Find("TaskPanel/Text").GetComponent<Text>().text);
        Assert.Equal(pointPos[2], goat.transform.position);
        EngineLoop.Run(3.1f);
        Assert.Equal(Animals_GameSceneState.isgaming, State);
        Assert.Null(GameObject.Find("TaskPanel"));
        EngineLoop.Run(1f);
        Assert.NotEqual(pointPos[2], goat.transform.position);
    }

    [Fact]
    public void A3_AHeldBowOrAClickStartsTheHuntEarly()
    {
        // A held bow ends the countdown early: hunting starts by 1.7 s instead of 5. Press returns
        // true only because ConnectBowFirst linked the bow.
        ConnectBowFirst();
        BuildGame(1);
        Assert.True(BluetoothLEHardwareInterface.Bow.Press());
        EngineLoop.Run(1.7f);
        Assert.Equal(Animals_GameSceneState.isgaming, State);

        // Reset clears the scene and the loop; the second half shows that a single mouse click
        // also starts the hunt.
        EngineLoop.Reset();
        BuildGame(1);
        EngineLoop.Step();
        Input.SetMouseButton(0, true);
        EngineLoop.Step();
        Assert.Equal(Animals_GameSceneState.isgaming, State);
    }

    [Fact]
    public void A4_DrawAndReleaseShootAPooledArrowThatWoundsByBodyPart()
    {
        // Mission 4 places stags; the one nearest LTwo is straight ahead of an unaimed shot and
        // starts at Hp 60. The shot takes the arrow text from 20 to "19". One second later the
        // stag has lost 25, the starting PlayerModel damage (60 - 25 = 35). The pooled clone is
        // deactivated, and blood has been spawned.
        ConnectBowFirst();
        var ui = BuildGame(4);
        EngineLoop.Run(5.1f);
        var stag = GameObject.FindObjectsOfType<AnimalModel>().OrderBy(a => (a.transform.position - pointPos[2]).magnitude).First();
        Assert.Equal(60, stag.Hp);
        Shoot();
        var arrow = GameObject.Find("Arrow(Clone)");
        Assert.NotNull(arrow.GetComponent<ArrowAction>());
        Assert.Equal("19", ui.Find("ArrowNum/ArrowText").GetComponent<Text>().text);
        EngineLoop.Run(1f);
        Assert.Equal(60 - 25, stag.Hp);
        Assert.False(arrow.activeSelf);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Equal(stag.transform, GameObject.Find("Arrow").transform.parent.parent);
    }

    [Fact]
    public void A5_AShotStagFleesAndABearAttacksThePlayer()
    {
        ConnectBowFirst();
        BuildGame(4);
        EngineLoop.Run(5.1f);
        var stags = GameObject.FindObjectsOfType<StagAI>().OrderBy(a => (a.transform.position - pointPos[2]).magnitude).ToArray();
        // The struck stag flees along a circle around center: after 2 s it is more than 1 unit
        // from LTwo but at the same distance from center, to 2 decimals. The second stag stays at
        // RTwo.
        Shoot();
        EngineLoop.Run(2f);
        Vector3 center = new Vector3(0, -0.9f, 0), fled = stags[0].transform.position;
        Assert.True((fled - pointPos[2]).magnitude > 1f);
        Assert.Equal((pointPos[2] - center).magnitude, (fled - center).magnitude, 2);
        Assert.Equal(pointPos[5], stags[1].transform.position);

        EngineLoop.Reset();
        // Mission 3 is left alone for 12 s. The bear should by then have brought the player's red
        // bar to at most 0.75, spawned claws and come within 5 units of center.
        var ui = BuildGame(3);
        EngineLoop.Run(12f);
        Assert.True(ui.Find("GetHitPanel/Hp/red").GetComponent<Image>().fillAmount <= 0.75f);
        Assert.NotNull(GameObject.Find("clows(Clone)"));
        Assert.True((GameObject.Find("Bear(Clone)").transform.position - center).magnitude <= 5f);
    }

    [Fact]
    public void A5_AWarningMarkGoesOffThreeSecondsAfterEachScare()
    {
        ConnectBowFirst();
        BuildGame(1);
        EngineLoop.Run(5.1f);
        var goat = GameObject.FindObjectOfType<GoatAI>().transform;
        // Aiming 1.6 above the goat sends the arrow through its trigger zone rather than its body.
        // This scares the goat without damage: its Text mark shows, clears after 3 s, and shows
        // again on a second scare, while Hp stays 20.
        Shoot(1.3f, goat, 1.6f);
        EngineLoop.Run(0.5f);
        Assert.True(goat.Find("Text").gameObject.activeSelf);
        EngineLoop.Run(3f);
        Assert.False(goat.Find("Text").gameObject.activeSelf);
        Shoot(1.3f, goat, 1.6f);
        EngineLoop.Run(1f);
        Assert.True(goat.Find("Text").gameObject.activeSelf);
        Assert.Equal(20, goat.GetComponent<AnimalModel>().Hp);

        EngineLoop.Reset();
        ConnectBowFirst();
        // In mission 21, a body hit on the nearest cheetah leaves it at Hp 25. The cheetah also
        // shows the warning mark, which clears 3 s later.
        BuildGame(21);
        EngineLoop.Run(5.1f);
        var cheetah = GameObject.FindObjectsOfType<CheetahAI>().OrderBy(a => (a.transform.position - pointPos[2]).magnitude).First().transform;
        Shoot(1.3f, cheetah);
        EngineLoop.Run(1.5f);
        Assert.Equal(25, cheetah.GetComponent<AnimalModel>().Hp);
        Assert.True(cheetah.Find("Text").gameObject.activeSelf);
        EngineLoop.Run(3f);
        Assert.False(cheetah.Find("Text").gameObject.activeSelf);
    }

    [Fact]
    public void A5_AnIdleChickWalksOn()
    {
        // A fixed seed makes the chicks' random idle choices repeat run to run. After 65 s in
        // mission 14, at least one chick must move within the next 0.5 s.
        UnityEngine.Random.InitState(1);
        BuildGame(14);
        EngineLoop.Run(65f);
        var chicks = GameObject.FindObjectsOfType<ChickAI>();
        var at = chicks.Select(c => c.transform.position).ToArray();
        EngineLoop.Run(0.5f);
        Assert.Contains(chicks, c => c.transform.position != at[Array.IndexOf(chicks, c)]);
    }

    [Fact]
    public void A6_AWonMissionPaysAndUnlocksTheNext_ALostOneShowsDefeat()
    {
        ConnectBowFirst();
        // Killing mission 1's only goat makes the tally "1 / 1". The victory panel appears between
        // 1 s and 3.5 s after the hit. The reward of 10 takes coins from 5 to 15 and ShowMission
        // from 1 to 2. Next then writes Mission 2 and reloads GameScene.
        PlayerPrefs.SetInt("ShowMission", 1);
        PlayerPrefs.SetInt("Coin", 5);
        var ui = BuildGame(1);
        EngineLoop.Run(5.1f);
        Shoot();
        EngineLoop.Run(1f);
        Assert.Equal("1 / 1", ui.Find("FinishImage/FinishText").GetComponent<Text>().text);
        Assert.False(ui.Find("VictoryPanel").gameObject.activeSelf);
        EngineLoop.Run(2.5f);
        Assert.True(ui.Find("VictoryPanel").gameObject.activeSelf && ui.Find("VictoryPanel/NextButton").gameObject.activeSelf);
        Assert.Equal("+10", ui.Find("VictoryPanel/CoinText").GetComponent<Text>().text);
        Assert.Equal(15, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(2, PlayerPrefs.GetInt("ShowMission"));
        ui.GetComponent<GameButtonVoid>().ButtonNext();
        EngineLoop.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
        Assert.Equal("GameScene", MainLoadingScene.LoadName);

        EngineLoop.Reset();
        // Mission 3 is left for 20 s and ends in gameover with the defeat panel. ShowMission stays
        // at the 2 it was raised to earlier in this test.
        ui = BuildGame(3);
        EngineLoop.Run(20f);
        Assert.Equal(Animals_GameSceneState.gameover, State);
        Assert.True(ui.Find("DefeatPanel").gameObject.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("ShowMission"));
    }

    [Fact]
    public void A6_TheLastArrowSpentLosesAndTheBowStopsShooting()
    {
        ConnectBowFirst();
        // Mission 6 starts with a single arrow, since one shot takes the count to "0". Defeat
        // shows about 2 s later, and a further shot must create no new "Arrow(Clone)".
        var ui = BuildGame(6);
        EngineLoop.Run(5.1f);
        Shoot();
        Assert.Equal("0", ui.Find("ArrowNum/ArrowText").GetComponent<Text>().text);
        EngineLoop.Run(2.1f);
        Assert.True(ui.Find("DefeatPanel").gameObject.activeSelf);
        EngineLoop.Run(2f);
        Shoot();
        Assert.Null(GameObject.Find("Arrow(Clone)"));
    }
}
