/*
 * Plays the Storm of Arrows tower-defence game through its own scripts. Prefab, Enemy and Pages
 * register enemy and end-page prefabs on an inactive holder; BuildTower assembles the tower scene
 * with HUD texts, enemy factory, camera rig and bow; BuildLoading builds the asset loading scene.
 * Release and Shoot drive the bow through the shoot object's PullDown/PullUp messages and call the
 * hand's clip-event methods directly. Tests then advance EngineLoop and assert on HUD texts,
 * ArcherController's static counters, PlayerPrefs keys and the scenes loaded. Most tests seed
 * Random with 3 before building.
 */
using System.Collections.Generic;
using System.Linq;
using Norritec.UltimateTextDamage;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static LauncherScenes;

public class StormOfArrowsTests : EngineTest
{
    /// <summary>
    /// prefabs is created on the first Prefab call; rig and hand are set by BuildTower.
    /// </summary>
    GameObject prefabs;
    Transform rig;
    HandController hand;

    /// <summary>Prefabs are assets: kept under an inactive holder that scene loads leave alone.</summary>
    GameObject Prefab(string path, params System.Type[] components)
    {
        // DontDestroyOnLoad keeps the holder through the scene loads the tests trigger. Its
        // inactive state keeps the registered prefabs' own scripts from running.
        if (prefabs == null) { prefabs = new GameObject("Prefabs"); prefabs.SetActive(false); Object.DontDestroyOnLoad(prefabs); }
        var go = UI(path.Split('/').Last(), prefabs.transform, components);
        // Registered under the full path, which is what tests later pass to Resources.Load, such
        // as aloncity/ArcherPar or Menu_Restart.
        Resources.Register(path, go);
        return go;
    }

    /// <summary>An enemy as "aloncity/name": the walker under the root, hit parts stacked Leg, Hand, Body, Head (0.5 m each).</summary>
    void Enemy<T>(string name) where T : MonoBehaviour
    {
        var root = Prefab("aloncity/" + name);
        var walker = UI("model", root.transform, typeof(Animator), typeof(AudioSource));
        // The manager T goes on the walker child. Every public Transform field of T is pointed at
        // the root, and every AudioClip[] field gets the single hit clip.
        var m = walker.AddComponent<T>();
        foreach (var f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(Transform)) f.SetValue(m, root.transform);
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(m, new[] { Resources.Load<AudioClip>("hit") });
        }
        string[] parts = { "Leg", "Hand", "Body", "Head" };
        // Parts centred at y 0.25, 0.75, 1.25 and 1.75, each 0.5 high, give bands Leg 0–0.5, Hand
        // 0.5–1, Body 1–1.5 and Head 1.5–2. This is why shots at 0.75, 1.25 and 1.75 hit the hand,
        // body and head.
        for (int i = 0; i < 4; i++)
        {
            var p = UI(parts[i], walker.transform, typeof(BoxCollider), typeof(EnemyDamage));
            p.tag = parts[i];
            p.transform.localPosition = new Vector3(0, 0.25f + 0.5f * i, 0);
            p.GetComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
        }
    }

    /// <summary>The end pages LevelManager and EndPage instantiate under the Canvas.</summary>
    void Pages()
    {
        // Victory and defeat pages get six labelled texts and four buttons. Labels drop CountText,
        // then Text: ShootCountText becomes Shoot:, and AccuracyText becomes Accuracy:.
        foreach (var name in new[] { "EndPageVictory", "EndPageDefeat" })
        {
            var page = Prefab(name, typeof(EndPage));
            foreach (var t in new[] { "ShootCountText", "ShootOnTargetCountText", "AccuracyText", "KillEnemyCountText", "GetCoinCountText", "HPChangeText" })
                UI(t, page.transform, typeof(Text)).GetComponent<Text>().text = t.Replace("CountText", "").Replace("Text", "") + ":";
            foreach (var b in new[] { "BtnFix5", "BtnFix10", "BtnFix25", "BtnNext" }) UI(b, page.transform, typeof(Button));
        }
        // The restart page's text carries a Day X placeholder; T4 later reads Day 1 is coming.
        var restart = Prefab("Menu_Restart", typeof(EndPage));
        UI("MenuRestartText", restart.transform, typeof(Text)).GetComponent<Text>().text = "Day X is coming";
        UI("BtnContinue", restart.transform, typeof(Button));
        UI("BtnReset", restart.transform, typeof(Button));
    }

    /// <summary>The tower scene: HUD, enemy line (spawns at z 30 walking to z -17), the bow on the camera at z -10, "shoot".</summary>
    void BuildTower()
    {
        // The active scene's name is set before any script wakes. One test renames it to
        // archer_tower after building.
        SceneManager.SetActiveSceneName("archer_garlevan24");
        // An empty prefab list stands in for the ResourceMSG object that loading would leave
        // behind.
        new GameObject("ResourceMSG", typeof(AssetBundle_Resource)).GetComponent<AssetBundle_Resource>().gamePrefabs = new List<AssetBundle_Resource.Resource_prefabs>();
        var canvas = UI("Canvas", null, typeof(RectTransform), typeof(Canvas));
        foreach (var n in new[] { "TowerHP", "Coin", "Day" }) UI(n, canvas.transform, typeof(Text));
        new GameObject("EnemyGroups");
        new GameObject("TextDamageManager_SCREENSPACE", typeof(UltimateTextDamageManager));
        var factory = new GameObject("EnemyFactory");
        // The factory stays inactive while its three spawn points are made. All three sit at (0,
        // 0, 30).
        factory.SetActive(false);
        factory.AddComponent<EnemyFactory>().enemyIniPos = Enumerable.Range(0, 3).Select(i => UI("spawn" + i, null).transform).ToArray();
        foreach (var p in factory.GetComponent<EnemyFactory>().enemyIniPos) p.position = new Vector3(0, 0, 30);
        // The rig starts inactive at (0, 1, -10) so its controllers wake only after the camera,
        // hand and bow below exist.
        rig = new GameObject("Player", typeof(PostProcessingBehaviour)).transform;
        rig.gameObject.SetActive(false);
        rig.position = new Vector3(0, 1, -10);
        var cam = UI("Main Camera", rig, typeof(Camera), typeof(LevelManager));
        cam.tag = "MainCamera";
        cam.transform.localEulerAngles = new Vector3(0, -30, 0); // the rig's turn is held at 30° or more
        var skin = UI("hand@skin", cam.transform, typeof(Animator), typeof(AudioSource));
        // The hand's Animator starts in idle.
        skin.GetComponent<Animator>().defaultState = "idle";
        hand = skin.AddComponent<HandController>();
        hand.ropeHandle = UI("rope", skin.transform);
        hand.rightHandPos = UI("rightHand", skin.transform).transform;
        hand.arrow = UI("arrow", skin.transform, typeof(ArrowController));
        // The hand's arrow is held hidden; the cancelled-release test checks it stays so.
        hand.arrow.SetActive(false);
        hand.bow = UI("bow", skin.transform);
        hand.bowAudio = skin.GetComponent<AudioSource>();
        hand.cameraSize = UI("cameraSize", skin.transform);
        hand.shootIcon = UI("shootIcon", skin.transform, typeof(SpriteRenderer));
        var archer = rig.gameObject.AddComponent<ArcherController>();
        archer.gyr = new GameObject("gyro");
        archer.archery = skin.GetComponent<Animator>();
        // The object named shoot carries BLE_AStorm linked to the ArcherController; Release finds
        // it by that name.
        UI("shoot", null, typeof(BLE_AStorm)).GetComponent<BLE_AStorm>().archer_ctrl = archer;
        // The rig is activated before the factory, so the rig's scripts wake first.
        rig.gameObject.SetActive(true);
        factory.SetActive(true);
    }

    /// <summary>Draw and release at height y in lane x through "shoot"; the draw and push clips' events are the engine's part.</summary>
    void Release(float y, float x, bool wait)
    {
        // The rig's position sets where a shot starts: y picks the body band from Enemy's stack,
        // and x picks the lane.
        rig.position = new Vector3(x, y, -10);
        var shoot = GameObject.Find("shoot");
        shoot.SendMessage("PullDown");
        EngineLoop.Step();
        // DrawStart is called by hand in place of the draw clip's event, one step after the press.
        hand.DrawStart();
        // 0.6 s of drawing readies the bow, after which PushStart, the push clip's event, follows
        // the release. With wait false the release follows at once and PushStart is skipped.
        if (wait) EngineLoop.Run(0.6f);
        shoot.SendMessage("PullUp");
        EngineLoop.Step();
        if (wait) hand.PushStart();
    }

    /// <summary>Day one's enemies, the pages and the tower, a tenth of a second in; the first enemy of the day.</summary>
    Transform OpenDay()
    {
        // Seed 3 keeps the day's spawns repeatable. After 0.1 s the first child of EnemyGroups is
        // the day's first enemy.
        Random.InitState(3);
        DayEnemies();
        Pages();
        BuildTower();
        EngineLoop.Run(0.1f);
        return GameObject.Find("EnemyGroups").transform.GetChild(0);
    }

    /// <summary>Release, then the arrow's flight and the idle clip's event.</summary>
    void Shoot(float y, float x = 0, bool wait = true)
    {
        Release(y, x, wait);
        // Half a second covers the arrow's flight. The idle clip and its IdleStart event are then
        // replayed by hand before the next shot.
        EngineLoop.Run(0.5f);
        hand.GetComponent<Animator>().Play("idle");
        hand.IdleStart();
        EngineLoop.Step();
    }

    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    /// <summary>Clicks a page button wired to its EndPage method, as the page prefab wires it.</summary>
    static void Click(string button, string method)
    {
        // Adds a listener that sends the method name to the EndPage above the button, then clicks
        // it.
        var b = GameObject.Find(button).GetComponent<Button>();
        var page = b.GetComponentInParent<EndPage>();
        b.onClick.AddListener(() => page.SendMessage(method));
        b.onClick.Invoke();
    }

    static bool Interactable(string button) { return GameObject.Find(button).GetComponent<Button>().interactable; }

    /// <summary>
    /// Registers the warrior, assassin and city-guard prefabs that the day tests build with.
    /// </summary>
    void DayEnemies()
    {
        Enemy<WarriorManager>("WarriorPar");
        Enemy<AssasinManager>("assasinPar");
        Enemy<CityGuardManager>("City_guardPar");
    }

    /// <summary>The "AssetsLoading" scene: title, bar, percent, next button, the tip page with its back button.</summary>
    LoadingAssetBundle BuildLoading(GameObject msg)
    {
        // The host stays inactive until LoadingAssetBundle's fields are set. The next button
        // starts hidden, and T1 checks that it is shown once loading ends.
        var canvas = UI("Canvas", null, typeof(RectTransform), typeof(Canvas));
        var host = UI("Loading", canvas.transform);
        host.SetActive(false);
        var loading = host.AddComponent<LoadingAssetBundle>();
        loading.image = UI("title", canvas.transform, typeof(Image)).GetComponent<Image>();
        loading.nameE = Resources.Load<Sprite>("title_en");
        loading.loading_image = UI("bar", canvas.transform, typeof(Image)).GetComponent<Image>();
        loading.loading_text = UI("percent", canvas.transform, typeof(Text)).GetComponent<Text>();
        loading.next_button = UI("next", canvas.transform, typeof(Button)).GetComponent<Button>();
        loading.next_button.gameObject.SetActive(false);
        loading.resource_MSG = msg;
        loading.next_SceneName = "archer_garlevan24";
        host.SetActive(true);
        var page = UI("Page", canvas.transform);
        page.SetActive(false);
        // The page stays inactive until its tip text is assigned, and the back button calls its
        // BackToMenu.
        page.AddComponent<LoadAssetsPage>().tipText = UI("Tip", canvas.transform, typeof(Text));
        page.SetActive(true);
        UI("back", canvas.transform, typeof(Button)).GetComponent<Button>().onClick.AddListener(page.GetComponent<LoadAssetsPage>().BackToMenu);
        return loading;
    }

    [Fact]
    public void T1_LoadingReadsTheConfig_LoadsTheListedPrefabs_BackToMenu_GoesOn()
    {
        // The English language setting is what selects the title_en sprite.
        PlayerPrefs.SetString("Archer_Language", "English");
        Enemy<WarriorManager>("WarriorPar");
        Enemy<KnightManager>("KnightPar");
        // The config object starts with an empty prefab list, which loading fills from the
        // registered enemies.
        var msg = Prefab("ResourceMSG", typeof(AssetBundle_Resource));
        msg.GetComponent<AssetBundle_Resource>().gamePrefabs = new List<AssetBundle_Resource.Resource_prefabs>();
        var loading = BuildLoading(msg);
        EngineLoop.Run(1f);

        // After one second: English title, 100%, next shown and a tip. The list holds exactly the
        // two registered enemies, ArcherPar isn't found, and no AssetBundleManager object exists.
        Assert.Equal("title_en", loading.image.sprite.name);
        Assert.Equal("100%", loading.loading_text.text);
        Assert.True(loading.next_button.gameObject.activeSelf);
        Assert.StartsWith("Tip:Download", Text("Tip"));
        var res = AssetBundle_Resource._instance;
        Assert.Equal(new[] { "WarriorPar", "KnightPar" }, res.gamePrefabs.Select(p => p.key));
        Assert.Equal("KnightPar", res.FindPrefabs("KnightPar").name);
        Assert.Null(res.FindPrefabs("ArcherPar"));
        Assert.Null(GameObject.Find("AssetBundleManager"));

        // Back loads only MainLoadingScene, and the ResourceMSG object is gone.
        GameObject.Find("back").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(3f);
        Assert.Equal(new[] { "MainLoadingScene" }, scenesLoaded);
        Assert.Null(GameObject.Find("ResourceMSG"));

        // A second load with the same config: next loads the tower scene, and the list still holds
        // two entries rather than four.
        loading = BuildLoading(msg);
        EngineLoop.Run(1f);
        loading.next_button.onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal("archer_garlevan24", scenesLoaded.Last());
        Assert.Equal(2, AssetBundle_Resource._instance.gamePrefabs.Count);
    }

    [Fact]
    public void T2_ADay_EnemiesWalkInAndCostTowerHP_TheEndSavesAndShowsVictory()
    {
        Random.InitState(3);
        PlayerPrefs.SetInt("TowerHP", 90);
        PlayerPrefs.SetInt("TowerCoin", 30);
        DayEnemies();
        Pages();
        BuildTower();
        // Saved HP 90 and 30 coins show on Day 1 after one step.
        EngineLoop.Step();
        Assert.Equal("Day 1", Text("Day"));
        Assert.Equal("30", Text("Coin"));
        EngineLoop.Run(1f);
        Assert.True(GameObject.Find("EnemyGroups").transform.childCount > 0);
        Assert.Equal(90f, ArcherController.towerHP);
        // After a second enemies have appeared and HP is still 90; eight seconds later it is below
        // 90.
        EngineLoop.Run(8f);
        Assert.True(ArcherController.towerHP < 90);

        // Three minutes in 0.05 s steps end the day: HP between 40 and 80 is shown as hp%, the
        // victory page appears, and day, HP and coins are saved.
        EngineLoop.Run(180f, 0.05f);
        float hp = ArcherController.towerHP;
        Assert.InRange(hp, 40, 80);
        Assert.Equal(hp + "%", Text("TowerHP"));
        Assert.NotNull(GameObject.Find("Canvas/EndPageVictory(Clone)"));
        Assert.Equal(new[] { 1, (int)hp, 30 }, new[] { "TowerLevelDay", "TowerHP", "TowerCoin" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    [Fact]
    public void T3_DrawAndReleaseFireAnArrow_AHeadShotPaysAndKills()
    {
        var enemy = OpenDay();
        // A head shot at 1.75 counts one shot, takes the enemy out of EnemyGroups, pays 10 coins,
        // counts a kill and shows one negative damage text. The arrow object is already gone, and
        // the enemy is destroyed within 15 s.
        Shoot(1.75f);

        Assert.Equal(1, ArcherController.shootCount);
        Assert.Null(enemy.parent);
        Assert.Equal("10", Text("Coin"));
        Assert.Equal(1, ArcherController.killEnemyCount);
        Assert.StartsWith("-", Object.FindObjectOfType<UltimateTextDamageManager>().shownTexts.Single().text);
        Assert.Null(GameObject.Find("arrow(Clone)"));
        EngineLoop.Run(15f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void T4_EndPageFigures_RepairsForCoins_NextDay_Restart()
    {
        // 180 coins plus the head shot's 10 make 190 before the end page.
        PlayerPrefs.SetInt("TowerCoin", 180);
        OpenDay();
        Shoot(1.75f);
        EngineLoop.Run(185f, 0.05f);
        float hp = ArcherController.towerHP;

        // The page shows one shot, one hit, 100.0%, one kill, 10 coins, and the HP change against
        // 100.
        Assert.Equal(new[] { "Shoot:1", "ShootOnTarget:1", "Accuracy:100.0%", "KillEnemy:1", "GetCoin:10", (hp - 100).ToString() },
            new[] { "ShootCountText", "ShootOnTargetCountText", "AccuracyText", "KillEnemyCountText", "GetCoinCountText", "HPChangeText" }.Select(Text));
        // At 190 coins Fix5 and Fix10 are enabled and Fix25 isn't. Fix10 takes 100 coins, leaving
        // 90, and adds 10 HP, after which only Fix5 stays enabled.
        Assert.Equal(new[] { true, true, false }, new[] { "BtnFix5", "BtnFix10", "BtnFix25" }.Select(Interactable));
        Click("BtnFix10", "Fix10Tower");
        Assert.Equal("90", Text("Coin"));
        Assert.Equal((hp + 10) + "%", Text("TowerHP"));
        Assert.Equal(new[] { true, false, false }, new[] { "BtnFix5", "BtnFix10", "BtnFix25" }.Select(Interactable));

        // Next shows the restart page; Continue moves to day 2, saves it and closes that page.
        Click("BtnNext", "BtnNext");
        EngineLoop.Step();
        Assert.Equal("Day 1 is coming", Text("MenuRestartText"));
        Click("BtnContinue", "ContinueShoot");
        EngineLoop.Step();
        Assert.Equal("Day 2", Text("Day"));
        Assert.Equal(2, PlayerPrefs.GetInt("TowerLevelDay"));
        Assert.Null(GameObject.Find("Canvas/Menu_Restart(Clone)"));

        // A new restart page is placed under Canvas by hand. Reset restores day 1, 100 HP and 0
        // coins, and returns to MainLoadingScene.
        Object.Instantiate(Resources.Load("Menu_Restart"), GameObject.Find("Canvas").transform);
        Click("BtnReset", "ResetAllData");
        EngineLoop.Run(1f);
        Assert.Equal(new[] { 1, 100, 0 }, new[] { "TowerLevelDay", "TowerHP", "TowerCoin" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
    }

    [Fact]
    public void AnEnemyWalkingOntoTheArrowsPointIsHit()
    {
        var enemy = OpenDay();
        var head = enemy.GetComponentsInChildren<EnemyDamage>().Single(p => p.tag == "Head").transform;
        // The arrow is released in lane -5 while the enemy walks in lane 0. One step later the
        // enemy is moved so its Head part sits on the arrow's position, and the next step must
        // count the hit: arrow gone, 10 coins.
        Release(1.75f, -5, true);
        var arrow = GameObject.Find("arrow(Clone)");
        EngineLoop.Step();
        enemy.position += arrow.transform.position - head.position;
        EngineLoop.Step();

        Assert.True(arrow == null);
        Assert.Equal("10", Text("Coin"));
    }

    [Fact]
    public void HandAndBodyHitsPayTheirOwn_AndAnArcherInTheGameSceneTakesHits()
    {
        Random.InitState(3);
        DayEnemies();
        Enemy<ArcherManager>("ArcherPar");
        Pages();
        BuildTower();
        EngineLoop.Step();
        foreach (float x in new[] { 5f, -5f })
        {
            // Two archers are spawned at x 5 and -5 and handed to the factory with SendEnemyObj.
            var archer = Object.Instantiate(Resources.Load("aloncity/ArcherPar"), new Vector3(x, 0, 30), Quaternion.identity);
            GameObject.Find("EnemyFactory").SendMessage("SendEnemyObj", archer);
        }
        EngineLoop.Step();
        var texts = Object.FindObjectOfType<UltimateTextDamageManager>().shownTexts;
        // A hand shot in lane 5 pays 5 coins and a body shot in lane -5 pays 4 more, making 9.
        // Each shows -150, and the two shots count two kills.
        Shoot(0.75f, 5);
        Assert.Equal("5", Text("Coin"));
        Assert.Equal("-150", texts.Last().text);
        Shoot(1.25f, -5);
        Assert.Equal("9", Text("Coin"));
        Assert.Equal("-150", texts.Last().text);
        Assert.Equal(2, ArcherController.killEnemyCount);
    }

    [Fact]
    public void EveryEnemyTakesHitsAndDiesInATowerSceneOfAnotherName()
    {
        Random.InitState(3);
        DayEnemies();
        Enemy<KnightManager>("KnightPar");
        Enemy<WizardManager>("WizardPar");
        Enemy<Wizard_maleManager>("wizard_malePar");
        Enemy<ArcherManager>("ArcherPar");
        Pages();
        BuildTower();
        // The scene is renamed after building, so the enemies wake in a tower scene of another
        // name.
        SceneManager.SetActiveSceneName("archer_tower");
        EngineLoop.Step();
        // Each of the seven kinds is spawned at x 5 and shot in the head in turn, paying 10 each:
        // 7 kills and 70 coins.
        foreach (var name in new[] { "WarriorPar", "KnightPar", "WizardPar", "wizard_malePar", "assasinPar", "City_guardPar", "ArcherPar" })
        {
            var enemy = Object.Instantiate(Resources.Load("aloncity/" + name), new Vector3(5, 0, 30), Quaternion.identity);
            GameObject.Find("EnemyFactory").SendMessage("SendEnemyObj", enemy);
            EngineLoop.Step();
            Camera.main.transform.localEulerAngles = new Vector3(0, -30, 0); // aims again after the last shot's shakes
            Shoot(1.75f, 5);
        }
        Assert.Equal(7, ArcherController.killEnemyCount);
        Assert.Equal("70", Text("Coin"));
    }

    [Fact]
    public void HPZeroShowsDefeatOnce_SavesZeroWithoutVictory_NextRestartsFromDayOne()
    {
        Random.InitState(3);
        // Starting on day 2 with 2 HP, within 20 s the tower falls to 0% and exactly one EndPage,
        // the defeat page, is shown.
        PlayerPrefs.SetInt("TowerHP", 2);
        PlayerPrefs.SetInt("TowerLevelDay", 2);
        DayEnemies();
        Pages();
        BuildTower();
        EngineLoop.Run(20f);
        Assert.Equal("Day 2", Text("Day"));
        Assert.Equal("0%", Text("TowerHP"));
        Assert.Single(GameObject.Find("Canvas").GetComponentsInChildren<EndPage>());
        Assert.NotNull(GameObject.Find("Canvas/EndPageDefeat(Clone)"));

        // A shot after defeat isn't counted; 0 HP is saved and no victory page appears.
        Shoot(1.75f);
        Assert.Equal(0, ArcherController.shootCount);
        Assert.Equal(0, PlayerPrefs.GetInt("TowerHP"));
        Assert.Null(GameObject.Find("Canvas/EndPageVictory(Clone)"));

        // Next after defeat resets to day 1, 100 HP and 0 coins, and loads MainLoadingScene.
        Click("BtnNext", "BtnNext");
        EngineLoop.Run(1f);
        Assert.Equal(new[] { 1, 100, 0 }, new[] { "TowerLevelDay", "TowerHP", "TowerCoin" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
    }

    [Fact]
    public void ReleaseBeforeTheBowIsReadyCancels_AnArrowHittingAWallGoesAwayUnscored()
    {
        Random.InitState(3);
        DayEnemies();
        Pages();
        BuildTower();
        // The wall sits in lane -5 at z 10, between the bow at z -10 and the spawn line at z 30.
        var wall = new GameObject("wall", typeof(BoxCollider));
        wall.transform.position = new Vector3(-5, 1, 10);
        EngineLoop.Step();
        // Released without waiting: no shot is counted, the hand's arrow stays hidden, and no
        // arrow flies.
        Shoot(1, -5, false);
        Assert.Equal(0, ArcherController.shootCount);
        Assert.False(hand.arrow.activeSelf);
        Assert.Null(GameObject.Find("arrow(Clone)"));

        // A full shot in the same lane meets the wall: it counts as a shot, not as a hit, and the
        // arrow is removed.
        Shoot(1, -5);
        Assert.Equal(1, ArcherController.shootCount);
        Assert.Equal(0, ArcherController.shootOnTargetCount);
        Assert.Null(GameObject.Find("arrow(Clone)"));
    }
}
