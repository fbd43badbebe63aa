// Zombie survival (DeadAwake): the select screen, the "DeadAwake_Fixed" game scene and the mission and enemy prefabs its scripts load.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class DeadAwakeTests : EngineTest
{
    GameObject prefabs;

    /// <summary>
    /// xUnit builds a new instance of this class for each test, so the singleton reset and a fresh
    /// prefab holder come before every test.
    /// </summary>
    public DeadAwakeTests()
    {
        // A fresh start: the data object reads PlayerPrefs anew.
        typeof(DeadAwake_PlayerDataCtrl).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Every prefab made by Enemy, Mission and BuildGame goes under this holder, so a test must
        // build it before registering any of them.
        Holder();
    }

    /// <summary>Prefabs sit under an inactive holder: they do not run, their clones do.</summary>
    void Holder()
    {
        // Replaces the field, so the later call in PlayerOrHostageKilledLosesTheMission hangs
        // mission 4's prefabs on a new holder.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
    }

    /// <summary>An object placed under its parent before its scripts are added, so their Awake sees the hierarchy.</summary>
    static GameObject Obj(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
    /// <summary>
    /// Sets the world position and returns the same object, so calls nest as in Obj(...) inside
    /// At(...); prefabs sit under the holder at the origin, so world and local values match here.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); return go; }
    /// <summary>
    /// The path follows the five nested bones B0 to B4 that Enemy builds, so Head sits six levels
    /// under the enemy root.
    /// </summary>
    static Transform Head(GameObject enemy) { return enemy.transform.Find("B0/B1/B2/B3/B4/Head"); }

    /// <summary>An enemy prefab: AI on the root, a Body collider below it and the Head collider six bones down, as the arrow looks them up.</summary>
    void Enemy(string name, System.Type ai)
    {
        // Zombie1's prefab gets the Zombie2 AI script and the other two get Zombie1's, as
        // BuildGame passes them; Z3 checks the components by these types.
        var e = Obj(name, prefabs.transform, typeof(Animator), typeof(NavMeshAgent), ai);
        Obj("Mini", e.transform);
        // The body box is 1.2 high, centred at 0.8, so it spans heights 0.2 to 1.4 on the zombie.
        var body = At(Obj("Body", e.transform, typeof(BoxCollider)), 0, 0.8f, 0);
        body.tag = "Body";
        body.transform.localScale = new Vector3(0.6f, 1.2f, 0.6f);
        var bone = e.transform;
        // Each pass parents the new bone to the previous one, giving the chain B0/B1/B2/B3/B4.
        for (int i = 0; i < 5; i++) bone = Obj("B" + i, bone).transform;
        // A 0.5 box at 1.75 spans 1.5 to 2.0, and the player's ShootPos is also at 1.75, so a head
        // shot flies nearly level.
        var head = At(Obj("Head", bone, typeof(BoxCollider)), 0, 1.75f, 0);
        head.tag = "Head";
        head.transform.localScale = Vector3.one * 0.5f;
        // Registered under "DeadAwake_EnemyPrefabs/" plus the name, the path the scene's scripts
        // load enemies by.
        Resources.Register("DeadAwake_EnemyPrefabs/" + name, e);
    }

    /// <summary>A mission prefab with the player's place and the enemies' places.</summary>
    GameObject Mission(int n, System.Type script, params Vector3[] enemies)
    {
        var ms = Obj("Ms" + n, prefabs.transform, typeof(DeadAwake_OverConditions), script);
        Obj("PlayerPos", ms.transform);
        // Enemy children are numbered from 1 and take the given points as world positions, e.g.
        // two points give Enemy1 and Enemy2.
        for (int i = 0; i < enemies.Length; i++) Obj("Enemy" + (i + 1), ms.transform).transform.position = enemies[i];
        Resources.Register("DeadAwake_MsPrefabs/Ms" + n, ms);
        return ms;
    }

    /// <summary>The "DeadAwake_Fixed" scene: state, sounds, canvas panels, the player with bow and camera, the arrow, "shoot", the mission loader.</summary>
    void BuildGame()
    {
        Enemy("Zombie1", typeof(DeadAwake_Zombie2_AI));
        Enemy("Zombie2", typeof(DeadAwake_Zombie1_AI));
        Enemy("Zombie3", typeof(DeadAwake_Zombie1_AI));
        Resources.Register("DeadAwake_NeedFX/BloodFountain", Obj("BloodFountain", prefabs.transform));
        Resources.Register("DeadAwake_NeedFX/BloodSplatter", Obj("BloodSplatter", prefabs.transform));
        // Game state and both audio scripts share one object named "GameState".
        new GameObject("GameState", typeof(DeadAwake_GameState), typeof(DeadAwake_PlayerAudio), typeof(DeadAwake_EnemyAudio));
        // The object named "shoot" receives the PullDown and PullUp messages that Shoot sends.
        new GameObject("shoot", typeof(DeadAwake_BLECtrl));
        new GameObject("MiniCamera");
        var canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas));
        canvas.SetActive(false);
        var notice = Obj("Notice", canvas.transform);
        // Children "2" to "5" under Notice; Z4 finds "Notice/2" after two quick kills.
        for (int i = 2; i <= 5; i++) Obj(i.ToString(), notice.transform);
        Obj("NextButton", Obj("WinPanel", canvas.transform).transform, typeof(Button));
        Obj("GameOverPanel", canvas.transform);
        Obj("StopPanel", canvas.transform);
        // Panels are hidden before the canvas wakes; Shown relies on GameObject.Find skipping
        // inactive objects.
        foreach (var p in new[] { "Notice", "WinPanel", "GameOverPanel", "StopPanel" }) canvas.transform.Find(p).gameObject.SetActive(false);
        var hit = Obj("GetHit", canvas.transform, typeof(Image));
        Obj("red", Obj("Hp", hit.transform).transform, typeof(Image));
        // Added while the canvas is inactive, so clows and tooth are set before its Awake.
        var hitPanel = hit.AddComponent<DeadAwake_GetHitPanel>();
        hitPanel.clows = Obj("clows", prefabs.transform);
        hitPanel.tooth = Obj("tooth", prefabs.transform);
        Obj("Text", Obj("Before", canvas.transform, typeof(RectTransform), typeof(DeadAwake_BeforeCtrl)).transform, typeof(Text));
        canvas.AddComponent<DeadAwake_NoticeUI>();
        canvas.AddComponent<DeadAwake_GameBttonOn>();
        canvas.SetActive(true);

        var player = new GameObject("Player");
        // The player stays inactive until every child exists, so FriendState and ShootArrow wake
        // with ShootPos, Bow and Eye in place.
        player.SetActive(false);
        At(Obj("ShootPos", player.transform), 0, 1.75f, 0);
        Obj("Bow", player.transform, typeof(Animation));
        At(Obj("BowIdlePos", player.transform), 0.3f, 1.2f, 0.3f);
        At(Obj("BowShootPos", player.transform), 0, 1.6f, 0.5f);
        // The inner Camera starts inactive; Z3 finds it after the first PullUp.
        Obj("Camera", Obj("Eye", player.transform, typeof(Camera), typeof(DeadAwake_CameraMovie)).transform).SetActive(false);
        player.AddComponent<DeadAwake_FriendState>();
        player.AddComponent<DeadAwake_ShootArrow>();
        player.SetActive(true);
        // The arrow's trigger box is 0.1 by 0.1 by 0.6; Z3 later finds a clone stuck under a
        // zombie's Body.
        var arrow = new GameObject("Arrow", typeof(BoxCollider), typeof(DeadAwake_ArrowCollion));
        arrow.GetComponent<BoxCollider>().isTrigger = true;
        arrow.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.6f);
        new GameObject("MissionCol", typeof(DeadAwake_MissionCol));
    }

    /// <summary>Mission 1 in the game scene, past the intro (4 s).</summary>
    void PlayMission1()
    {
        // Two zombies 12 ahead of the origin, 4 apart across it.
        Mission(1, typeof(DeadAwake_Mission1), new Vector3(-2, 0, 12), new Vector3(2, 0, 12));
        BuildGame();
        // 4.2 s passes the 4 s intro with a 0.2 s margin.
        EngineLoop.Run(4.2f);
    }

    /// <summary>Draws the bow, aims at the target (a little high for the drop) and lets go, as a player does.</summary>
    static void Shoot(Transform target)
    {
        var shoot = GameObject.Find("shoot");
        shoot.SendMessage("PullDown");
        EngineLoop.Run(1.1f);
        var pos = GameObject.Find("Player/ShootPos").transform;
        // t is the distance plus 1, over 45; for a target 12 away, t = 13/45 ≈ 0.289.
        float t = (Vector3.Distance(pos.position, target.position) + 1f) / 45f;
        // The aim point is raised by 4.4·t²; with t ≈ 0.289 that is about 0.37 above the target.
        pos.rotation = Quaternion.LookRotation(target.position + Vector3.up * 4.4f * t * t - pos.position);
        shoot.SendMessage("PullUp");
        EngineLoop.Run(0.5f);
    }

    /// <summary>
    /// Finds only active objects, so a hidden panel or a hidden ancestor makes this false.
    /// </summary>
    static bool Shown(string path) { return GameObject.Find("Canvas/" + path) != null; }

    [Fact]
    public void Z1_SelectUnlocksShownMissions_AndLoadsTheChosenOne()
    {
        // With _showMission 2, M1 and M2 unlock (lock child gone, colour white) and M3 stays gray
        // and locked.
        PlayerPrefs.SetInt("_showMission", 2);
        new GameObject("Audio", typeof(DeadAwake_PlayerAudio));
        var panel = new GameObject("SelectPanel");
        var select = panel.AddComponent<DeadAwake_SelectButton>();
        var buttons = new Button[6];
        for (int i = 1; i <= 5; i++)
        {
            // Buttons sit at x = 100·i, y = 200, so M2 is at 200 and M3 at 300.
            buttons[i] = At(Obj("M" + i + "Btn", panel.transform, typeof(Image), typeof(Button)), 100 * i, 200, 0).GetComponent<Button>();
            buttons[i].GetComponent<Image>().color = Color.gray;
            Obj("lock", buttons[i].transform);
            buttons[i].onClick.AddListener(select.ButtonToGame);
        }
        EngineLoop.Step();
        Assert.Null(GameObject.Find("SelectPanel/M2Btn/lock"));
        Assert.NotNull(GameObject.Find("SelectPanel/M3Btn/lock"));
        Assert.Equal(Color.white, buttons[2].GetComponent<Image>().color);
        Assert.Equal(Color.gray, buttons[3].GetComponent<Image>().color);

        // All buttons share one listener; the mouse is put near the button about to be clicked,
        // here M3 at x 300.
        Input.mousePosition = new Vector3(305, 190, 0);
        buttons[3].onClick.Invoke();
        EngineLoop.Step();
        // The locked M3 loads nothing.
        Assert.Empty(scenesLoaded);

        Input.mousePosition = new Vector3(190, 210, 0);
        buttons[2].onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal(2, PlayerPrefs.GetInt("_newMission"));
        Assert.Equal(new[] { "MainLoadingScene" }, scenesLoaded);
        // Choosing M2 saves it as _newMission and goes through the loading scene with
        // DeadAwake_Fixed as its target.
        Assert.Equal("DeadAwake_Fixed", MainLoadingScene.LoadName);
    }

    [Fact]
    public void Z2_MissionOne_IntroThenZombiesBite_AllKilledWinsAndUnlocks()
    {
        Mission(1, typeof(DeadAwake_Mission1), new Vector3(-2, 0, 12), new Vector3(2, 0, 12));
        BuildGame();
        EngineLoop.Step();
        Assert.Equal("尽量射击头部", GameObject.Find("Canvas/Before/Text").GetComponent<Text>().text);
        var z1 = GameObject.Find("Zombie1(Clone)");
        var z2 = GameObject.Find("Zombie2(Clone)");
        Assert.Equal(2, GameObject.Find("MsCtrl").GetComponent<DeadAwake_OverConditions>().enemys.Count);
        // After 3.5 s the intro still holds: zombies at spawn, state pause.
        EngineLoop.Run(3.5f);
        Assert.Equal(new Vector3(-2, 0, 12), z1.transform.position);
        Assert.Equal(DeadAwake_GameSceneState.pause, DeadAwake_GameState._instance._gameSceneState);

        EngineLoop.Run(8f);
        Assert.Equal(DeadAwake_GameSceneState.isgaming, DeadAwake_GameState._instance._gameSceneState);
        // After 8 more seconds the zombie stands within 2.1 of the origin and the red fill has
        // dropped, so it has bitten.
        Assert.True(z1.transform.position.magnitude < 2.1f);
        Assert.True(GameObject.Find("Canvas/GetHit/Hp/red").GetComponent<Image>().fillAmount < 1f);

        Shoot(Head(z1));
        Shoot(Head(z2));
        EngineLoop.Run(1.5f);
        Assert.True(Shown("WinPanel/NextButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("_showMission"));
        // Two kills leave the walker score at 20 and _showMission at 2.
        Assert.Equal(20, PlayerPrefs.GetInt("WalMarScore_walker"));
    }

    [Fact]
    public void Z3_HeadShotKills_BodyShotWounds_BarrelBlastKillsNearby()
    {
        PlayMission1();
        // The barrel stands at z 9, between the player and the zombies at z 12.
        var barrel = At(new GameObject("Barrel", typeof(BoxCollider)), 0, 0.5f, 9);
        barrel.tag = "Barrel";
        Obj("Boom", barrel.transform).SetActive(false);
        barrel.AddComponent<DeadAwake_BarrelBoom>();
        var z1 = GameObject.Find("Zombie1(Clone)");
        var z2 = GameObject.Find("Zombie2(Clone)");

        GameObject.Find("shoot").SendMessage("PullDown");
        EngineLoop.Step();
        Assert.True(GameObject.Find("Player/Bow").GetComponent<Animation>().IsPlaying("open"));
        GameObject.Find("shoot").SendMessage("PullUp");
        EngineLoop.Step();
        Assert.True(GameObject.Find("Player/Eye/Camera") != null);

        // A body shot leaves z2 alive, with its AI, in the hit state and with the arrow stuck in
        // Body.
        Shoot(z2.transform.Find("Body"));
        Assert.Equal("hit", z2.GetComponent<Animator>().currentStateName);
        Assert.True(z2.GetComponent<DeadAwake_Zombie1_AI>() != null);
        Assert.NotNull(z2.transform.Find("Body/Arrow(Clone)"));

        // A head shot kills z1: death state, AI removed, tag cleared, while z2 returns to walk.
        Shoot(Head(z1));
        Assert.Equal("death", z1.GetComponent<Animator>().currentStateName);
        Assert.True(z1.GetComponent<DeadAwake_Zombie2_AI>() == null);
        Assert.Equal("Untagged", z1.tag);
        Assert.Equal("walk", z2.GetComponent<Animator>().currentStateName);

        // Shooting the barrel shows Boom and kills z2 nearby with the death02 state.
        Shoot(barrel.transform);
        Assert.True(barrel.transform.Find("Boom").gameObject.activeSelf);
        Assert.Equal("death02", z2.GetComponent<Animator>().currentStateName);
        EngineLoop.Run(7f);
        // After 7 s the dead zombies and the barrel are destroyed and the mission is won.
        Assert.True(z1 == null && z2 == null && barrel == null);
        Assert.True(Shown("WinPanel"));
    }

    [Fact]
    public void Z4_TwoQuickKillsShowTheStreak_PauseContinueAgainMenuNext()
    {
        PlayMission1();
        var canvas = GameObject.Find("Canvas").GetComponent<DeadAwake_GameBttonOn>();
        canvas.ButtonStop();
        Assert.True(Shown("StopPanel"));
        // Stop freezes time at scale 0; Continue brings back isgaming.
        Assert.Equal(0f, Time.timeScale);
        canvas.ButtonContinue();
        Assert.False(Shown("StopPanel"));
        Assert.Equal(DeadAwake_GameSceneState.isgaming, DeadAwake_GameState._instance._gameSceneState);

        Shoot(Head(GameObject.Find("Zombie1(Clone)")));
        // One kill shows no notice; a second kill soon after shows "Notice/2", gone 2.5 s later.
        Assert.False(Shown("Notice"));
        Shoot(Head(GameObject.Find("Zombie2(Clone)")));
        Assert.True(Shown("Notice/2"));
        EngineLoop.Run(2.5f);
        Assert.False(Shown("Notice"));

        canvas.ButtonAgain();
        Assert.Equal("DeadAwake_Fixed", MainLoadingScene.LoadName);
        canvas.ButtonMenu();
        Assert.Equal("DeadAwake_SelectScene", MainLoadingScene.LoadName);
        canvas.ButtonNext();
        Assert.Equal("DeadAwake_Fixed", MainLoadingScene.LoadName);
        // Next saves mission 2 as _newMission; the scene load is seen one frame later.
        Assert.Equal(2, PlayerPrefs.GetInt("_newMission"));
        EngineLoop.Step();
        Assert.Contains("MainLoadingScene", scenesLoaded);
    }

    [Fact]
    public void PlayerOrHostageKilledLosesTheMission()
    {
        // Zombies start 6 away instead of 12, so over 20 s they kill the player: red fill 0, game
        // over, no win.
        Mission(1, typeof(DeadAwake_Mission1), new Vector3(-2, 0, 6), new Vector3(2, 0, 6));
        BuildGame();
        EngineLoop.Run(20f);
        Assert.Equal(0f, GameObject.Find("Canvas/GetHit/Hp/red").GetComponent<Image>().fillAmount);
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("WinPanel"));

        // A reset scene is rebuilt from scratch, with mission 4 picked through _newMission.
        EngineLoop.Reset();
        PlayerPrefs.SetInt("_newMission", 4);
        Holder();
        var ms = Mission(4, typeof(DeadAwake_Mission4), new Vector3(-3, 0, 8), new Vector3(-2, 0, 8), new Vector3(-1, 0, 8), new Vector3(1, 0, 8), new Vector3(2, 0, 8), new Vector3(3, 0, 8));
        // The hostage's place, 4 ahead of the origin, with six zombies at z 8.
        At(Obj("SurvivalPos", ms.transform), 0, 0, 4);
        Resources.Register("DeadAwake_EnemyPrefabs/Survival1", Obj("Survival1", prefabs.transform, typeof(Animation), typeof(DeadAwake_FriendState), typeof(DeadAwake_Survival1_AI)));
        BuildGame();
        EngineLoop.Run(15f);
        Assert.True(Shown("GameOverPanel"));
        // Game over while the player's red fill stays at 1, so the loss comes through the hostage.
        Assert.Equal(1f, GameObject.Find("Canvas/GetHit/Hp/red").GetComponent<Image>().fillAmount);
    }
}
