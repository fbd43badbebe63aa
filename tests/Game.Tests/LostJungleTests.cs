// Lost Jungle: the start menu, the game scene with the hunter, "shoot", the monster manager, and the prefabs its scripts load from "TheLostJungle/".
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LostJungleTests : EngineTest
{
    /// <summary>
    /// Inactive root for every prefab template, so the templates never run their own scripts while
    /// their clones, placed elsewhere, do.
    /// </summary>
    GameObject prefabs;
    LostJungle_PlayerController player;

    public LostJungleTests()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        // CardboardHead's pose is static, so each test starts facing straight ahead from the
        // origin; English makes the shown texts match the asserts.
        CardboardHead.headRotation = Quaternion.identity;
        CardboardHead.headPosition = Vector3.zero;
        PlayerPrefs.SetString("Archer_Language", "English");
    }

    /// <summary>
    /// Parenting without keeping the world position means any position set afterwards is local to
    /// the parent.
    /// </summary>
    static GameObject Obj(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
    static GameObject At(GameObject go, float x, float y, float z) { go.transform.localPosition = new Vector3(x, y, z); return go; }
    /// <summary>
    /// Registering under "TheLostJungle/" + name lets the game scripts' Resources.Load calls find
    /// the object as a prefab.
    /// </summary>
    GameObject Prefab(string name, params System.Type[] components)
    {
        var go = Obj(name, prefabs.transform, components);
        Resources.Register("TheLostJungle/" + name, go);
        return go;
    }
    /// <summary>
    /// Pickups are triggers, so the hunter walks through them and their trigger handlers fire.
    /// </summary>
    static GameObject Trigger(GameObject go) { go.GetComponent<BoxCollider>().isTrigger = true; return go; }

    /// <summary>An arrow prefab: held kinematic on the Weapon layer, with its Trails and blast children.</summary>
    GameObject Arrow(string name, System.Type script)
    {
        var arrow = Prefab(name, typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
        arrow.layer = LayerMask.NameToLayer("Weapon");
        arrow.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.6f);
        // The arrow is kinematic while held, so it rides the bow instead of falling before it is
        // released.
        arrow.GetComponent<Rigidbody>().isKinematic = true;
        Obj("line", arrow.transform, typeof(LineRenderer));
        Obj("Trails", arrow.transform).SetActive(false);
        Obj("blast", arrow.transform).SetActive(false);
        arrow.AddComponent(script);
        return arrow;
    }

    /// <summary>The game scene: camera under the gyro, crosshair lines, the hunter with bow, cameras and thought text, and "shoot".</summary>
    void BuildGame()
    {
        Arrow("arrow_normal", typeof(LostJungle_ArrowNormal));
        Arrow("arrow_fly", typeof(LostJungle_ArrowFly));
        Prefab("boom");
        Trigger(Prefab("crystal", typeof(BoxCollider), typeof(LostJungle_Crystal)));
        Trigger(Prefab("HP_rune", typeof(BoxCollider), typeof(AudioSource), typeof(LostJungle_ElixirOfHP)));
        Trigger(Prefab("MP_rune", typeof(BoxCollider), typeof(LostJungle_ElixirOfMP)));
        Prefab("HP_rune_explode", typeof(LostJungle_Rune));
        Obj("gameManageObj", null);
        Obj("show_line", null);
        At(Obj("icon_hp", null), 40, 40, 0);
        // The ground is a unit box centred at y -1.5 and scaled 100 × 1 × 100, so its top surface
        // lies at y -1.
        At(Obj("ground", null, typeof(BoxCollider)), 0, -1.5f, 0).transform.localScale = new Vector3(100, 1, 100);
        var gyro = Obj("gyro", null, typeof(CardboardHead));
        // The camera sits 0.6 above the gyro, so targets at y 0.6 are straight ahead when the head
        // rotation is identity.
        var cam = At(Obj("Main Camera", gyro.transform, typeof(Camera), typeof(Ixtanex_RadialBlur)), 0, 0.6f, 0);
        cam.tag = "MainCamera";
        // The radial blur starts off; only the rope arrow's flight turns it on.
        cam.GetComponent<Ixtanex_RadialBlur>().enabled = false;
        foreach (var line in new[] { "center", "left", "right", "up", "down" }) Obj(line, null, typeof(RectTransform));

        var p = new GameObject("player");
        // The hunter stays inactive while its components and fields are set, so its scripts wake
        // up with the cameras and spine already assigned.
        p.SetActive(false);
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("Player");
        var draw = At(Obj("bowDrawPoint", p.transform), 0, 0.5f, 1);
        for (int i = 0; i < 3; i++) Obj("p" + i, draw.transform);
        var text = Obj("floatingText", p.transform, typeof(TextMesh), typeof(MeshRenderer));
        text.SetActive(false);
        foreach (var c in new System.Type[] { typeof(CharacterController), typeof(Animator), typeof(AudioSource), typeof(LostJungle_Crosshair), typeof(LostJungle_PlayerObserve) }) p.AddComponent(c);
        var first = Obj("CMVcam_FirstView", p.transform, typeof(Cinemachine.CinemachineVirtualCamera)).GetComponent<Cinemachine.CinemachineVirtualCamera>();
        // The crosshair's first-person camera field is private, so reflection sets it to the same
        // virtual camera the controller holds; J2 reads that camera's field of view.
        typeof(LostJungle_Crosshair).GetField("m_vCamFirstView", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p.GetComponent<LostJungle_Crosshair>(), first);
        player = p.AddComponent<LostJungle_PlayerController>();
        player.m_spine = Obj("spine", p.transform).transform;
        player.m_vCamFirstView = first;
        player.m_vCamFreeLookView = Obj("CMFreeLook", p.transform, typeof(Cinemachine.CinemachineFreeLook)).GetComponent<Cinemachine.CinemachineFreeLook>();
        p.SetActive(true);

        var shoot = new GameObject("shoot");
        shoot.SetActive(false);
        var go = Obj("Go", null, typeof(Button));
        Obj("Text", go.transform, typeof(Text));
        shoot.AddComponent<LostJungle_BleCtrl>().go_btn = go.GetComponent<Button>();
        shoot.SetActive(true);
        // One step runs the new objects' startup before any test sends messages.
        EngineLoop.Step();
    }

    /// <summary>The monster manager with its battle music and spawn points, and the three beast prefabs.</summary>
    LostJungle_MonsterWave Wave(params Vector3[] points)
    {
        // Each beast template gets bare children c0..c4, a rendered c5, and under c0 the children
        // m0 and a rendered m1, all before its script is added.
        foreach (var kind in new[] { ("tiger", typeof(LostJungle_Tiger)), ("wolf", typeof(LostJungle_Wolf)), ("bear", typeof(LostJungle_Bear)) })
        {
            var beast = Prefab(kind.Item1, typeof(Animator), typeof(NavMeshAgent), typeof(BoxCollider));
            beast.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1.5f);
            for (int i = 0; i < 5; i++) Obj("c" + i, beast.transform);
            Obj("c5", beast.transform, typeof(MeshRenderer));
            Obj("m0", beast.transform.GetChild(0));
            Obj("m1", beast.transform.GetChild(0), typeof(MeshRenderer));
            beast.AddComponent(kind.Item2);
        }
        var manager = Obj("monsterManager", null, typeof(AudioSource));
        manager.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("TheLostJungle/Audio/battle");
        var spawn = Obj("spawnPoints", manager.transform);
        // One spawn point is created per argument; J3 passes two points and gets two beasts.
        foreach (var pt in points) Obj("point", spawn.transform).transform.position = pt;
        return new GameObject("wave").AddComponent<LostJungle_MonsterWave>();
    }

    /// <summary>Turns the head to the aim, draws (the animator's draw-start and hold events), lets go (its shot events).</summary>
    void Shoot(Vector3 aim)
    {
        // The head rotation turns the camera from its own position toward the aim point.
        CardboardHead.headRotation = Quaternion.LookRotation(aim - GameObject.Find("Main Camera").transform.position);
        var shoot = GameObject.Find("shoot");
        // The messages follow a draw in order: bow pulled down, the animator's draw-start and hold
        // events, 0.4 s of holding, then the release and shot events, and finally 0.6 s for the
        // arrow to land.
        shoot.SendMessage("PullDown");
        player.SendMessage("AnimOnDrawStart");
        player.SendMessage("AnimOnHold");
        EngineLoop.Run(0.4f);
        shoot.SendMessage("PullUp");
        player.SendMessage("AnimOnShoot");
        player.SendMessage("AnimOnShootFinished");
        EngineLoop.Run(0.6f);
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so this returns null while the floating text is
    /// hidden.
    /// </summary>
    static string Thought() { return GameObject.Find("player/floatingText")?.GetComponent<TextMesh>().text; }

    [Fact]
    public void J1_StartMenuShowsRecordsInTheChosenLanguage_ExitGoesHome()
    {
        PlayerPrefs.SetInt("totalKilledMonsterNum", 7);
        PlayerPrefs.SetInt("maxLiveDayCount", 3);
        // With "yes" the menu shows its loading panel and resets the flag to "no".
        PlayerPrefs.SetString("loading", "yes");
        foreach (var n in new[] { "maxLiveDayCount", "totalKilledMonsterNum", "Text_1", "Text_2", "Text_3", "Text_4", "Text_5", "Text_8", "Text_9", "Text_10" }) Obj(n, null, typeof(Text));
        Obj("Text_6", null, typeof(Text), typeof(LostJungle_WaitGame));
        new GameObject("ResourceMSG").AddComponent<AssetBundle_Resource>().gamePrefabs = new System.Collections.Generic.List<AssetBundle_Resource.Resource_prefabs>();
        var menu = new GameObject("menu");
        // The menu stays inactive while its loading panel and language scripts are added, so they
        // all start together when it is activated.
        menu.SetActive(false);
        var loading = Obj("loading", null);
        loading.SetActive(false);
        menu.AddComponent<LostJungle_tart_menu_crl>().loading = loading;
        menu.AddComponent<LostJungle_StartLanguage>();
        menu.AddComponent<LostJungle_LoadingLanguage>();
        menu.AddComponent<LostJungle_DeathLanguage>();
        menu.SetActive(true);
        EngineLoop.Step();
        Assert.Equal("Longest survival: 3 days", GameObject.Find("maxLiveDayCount").GetComponent<Text>().text);
        Assert.Equal("Beasts killed: 7", GameObject.Find("totalKilledMonsterNum").GetComponent<Text>().text);
        foreach (var (n, text) in new[] { ("Text_4", "Start"), ("Text_1", "Loading resources, keep the network on..."), ("Text_9", "Restart"), ("Text_6", "Loading...") })
            Assert.Equal(text, GameObject.Find(n).GetComponent<Text>().text);
        Assert.True(loading.activeSelf);
        Assert.Equal("no", PlayerPrefs.GetString("loading"));

        menu.GetComponent<LostJungle_tart_menu_crl>().ExitToMenu();
        EngineLoop.Step();
        Assert.Null(GameObject.Find("ResourceMSG"));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
        Assert.Equal("Menu", MainLoadingScene.LoadName);
    }

    [Fact]
    public void J2_DrawTightensTheCrosshair_ShotFliesToItsTarget()
    {
        BuildGame();
        // The target is 20 m ahead at camera height and 2 × 2 in size, so the straight-ahead aim
        // hits it.
        At(Obj("target", null, typeof(BoxCollider)), 0, 0.6f, 20).transform.localScale = new Vector3(2, 2, 1);
        GameObject.Find("shoot").SendMessage("PullDown");
        player.SendMessage("AnimOnDrawStart");
        player.SendMessage("AnimOnHold");
        var arrow = GameObject.Find("player/bowDrawPoint/arrow_normal(Clone)");
        Assert.NotNull(arrow);
        EngineLoop.Run(0.4f);
        // After 0.4 s of drawing, the first-person field of view has narrowed from 50 to 35.
        Assert.Equal(35f, player.m_vCamFirstView.m_Lens.FieldOfView);
        Assert.NotNull(GameObject.Find("center"));

        GameObject.Find("shoot").SendMessage("PullUp");
        player.SendMessage("AnimOnShoot");
        Assert.Contains("Arrow target: target", log);
        // On release the arrow is moved under gameManageObj and its target is logged.
        Assert.Equal("gameManageObj", arrow.transform.parent.name);
        EngineLoop.Run(0.6f);
        Assert.Contains("Arrow hit target", log);
        // Unity's == treats a destroyed object as null while the C# reference is not, so
        // Assert.Null could not check this.
        Assert.True(arrow == null);
        Assert.Equal(50f, player.m_vCamFirstView.m_Lens.FieldOfView);
    }

    [Fact]
    public void AHunterOffTheGroundFallsAsGravityPulls()
    {
        BuildGame();
        // Starting at y 5 keeps the hunter clear of the ground's top at y -1 for the whole 0.5 s.
        player.transform.position = new Vector3(0, 5, 0);
        EngineLoop.Run(0.5f);
        // 0.5 s 自由落体约 1.2 米
        Assert.InRange(player.transform.position.y, 3.6f, 3.9f);
    }

    [Fact]
    public void J3_WaveBeastsChaseAndBite_DieFromArrows_SaveKillsAndDrop()
    {
        // Probabilities of 1 make every kill drop a crystal, an HP rune and an MP rune.
        LostJungle_GlobalThings.crystalProbability = LostJungle_GlobalThings.hpElixirProbability = LostJungle_GlobalThings.mpElixirProbability = 1f;
        PlayerPrefs.SetInt("totalKilledMonsterNum", 4);
        BuildGame();
        var wave = Wave(new Vector3(-4, 0, 9), new Vector3(4, 0, 9));
        EngineLoop.Step();
        var beasts = GameObject.Find("monsterManager").GetComponentsInChildren<LostJungle_Monster>();
        Assert.Equal(2, beasts.Length);
        Assert.Equal(2, LostJungle_GlobalThings.monsterNeeded);
        EngineLoop.Run(3f);
        // After 3 s both beasts have stopped about 3 m from the hunter.
        foreach (var b in beasts) Assert.InRange(Vector3.Distance(b.transform.position, player.transform.position), 2.9f, 3.1f);

        // 扑咬：动画机进入 Attack 状态时咬一口
        foreach (var b in beasts) b.GetComponent<Animator>().Play("Attack");
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.True(player.m_currentHP < 100);
        Assert.True(GameObject.Find("monsterManager").GetComponent<AudioSource>().isPlaying);

        // Fires up to four shots, stopping as soon as the beast is dead.
        for (int i = 0; i < 4 && beasts[0].IsAlive(); i++) Shoot(beasts[0].transform.position);
        Assert.False(beasts[0].IsAlive());
        // Each kill raises the saved total, which was 4 before the fight, and raises
        // monsterKilled.
        Assert.Equal(5, PlayerPrefs.GetInt("totalKilledMonsterNum"));
        Assert.Equal(1, LostJungle_GlobalThings.monsterKilled);
        foreach (var drop in new[] { "crystal(Clone)", "HP_rune(Clone)", "MP_rune(Clone)" }) Assert.NotNull(GameObject.Find("gameManageObj/" + drop));
        for (int i = 0; i < 4 && beasts[1].IsAlive(); i++) Shoot(beasts[1].transform.position);
        EngineLoop.Step();
        Assert.Equal(6, PlayerPrefs.GetInt("totalKilledMonsterNum"));
        Assert.True(wave.m_isFinished);
    }

    [Fact]
    public void J4_WalkingIntoPickUpsCountsThem_OneBeastLeftTip()
    {
        BuildGame();
        int crystals = LostJungle_GlobalThings.crystalNum;
        // Mana and HP start below their limits so that the MP and HP pickups show up as gains.
        player.m_currentMana = 500;
        player.m_currentHP = 50;
        var drops = GameObject.Find("gameManageObj").transform;
        foreach (var (name, z) in new[] { ("crystal", 3f), ("MP_rune", 5f), ("HP_rune", 7f) })
            Object.Instantiate(Resources.Load("TheLostJungle/" + name), new Vector3(0, 0, z), Quaternion.identity, drops);
        // Between LowerNock and MakeUp the hunter moves forward for 1.6 s, far enough to pass the
        // pickups at z 3, 5 and 7.
        GameObject.Find("shoot").SendMessage("LowerNock");
        EngineLoop.Run(1.6f);
        GameObject.Find("shoot").SendMessage("MakeUp");
        Assert.Equal(crystals + 1, LostJungle_GlobalThings.crystalNum);
        // The MP rune adds between 20 and 39 mana and is removed; the HP rune leaves an explode
        // object, and HP reaches 65 to 74 from 50 by the time that object is gone.
        Assert.InRange(player.m_currentMana, 520, 539);
        Assert.Null(GameObject.Find("gameManageObj/MP_rune(Clone)"));
        Assert.NotNull(GameObject.Find("gameManageObj/HP_rune_explode(Clone)"));
        EngineLoop.Run(6f);
        Assert.Null(GameObject.Find("gameManageObj/HP_rune_explode(Clone)"));
        Assert.InRange(player.m_currentHP, 65, 74);

        // A single beast far away at z 60 prompts the "Only one left" thought.
        var wave = Wave(new Vector3(0, 0, 60));
        EngineLoop.Run(0.2f);
        Assert.Equal("Only one left", Thought());
        // Shortening the day to 2 s makes it time out within the 2.5 s run.
        wave.m_timeOfOneDay = 2f;
        EngineLoop.Run(2.5f);
        Assert.True(wave.m_timeOut);
        Assert.Equal("Night is coming, kill all the beasts soon", Thought());
    }

    [Fact]
    public void RopeArrow_SwappedOnAPlatform_CarriesTheHunterThere()
    {
        BuildGame();
        // The platform is 15 m ahead at camera height and 2 × 2 in size, so the straight-ahead aim
        // falls on it.
        At(Trigger(Obj("Platform", null, typeof(BoxCollider))), 0, 0.6f, 15).transform.localScale = new Vector3(2, 2, 1);
        GameObject.Find("shoot").SendMessage("PullDown");
        player.SendMessage("AnimOnDrawStart");
        player.SendMessage("AnimOnHold");
        // Holding in the Hold state while aiming at the platform swaps the normal arrow for the
        // rope arrow.
        player.GetComponent<Animator>().Play("Hold");
        EngineLoop.Run(0.4f);
        Assert.Null(GameObject.Find("player/bowDrawPoint/arrow_normal(Clone)"));
        Assert.NotNull(GameObject.Find("player/bowDrawPoint/arrow_fly(Clone)"));

        GameObject.Find("shoot").SendMessage("PullUp");
        player.SendMessage("AnimOnShoot");
        EngineLoop.Run(0.5f);
        var blur = Camera.main.GetComponent<Ixtanex_RadialBlur>();
        Assert.Contains("FlyToPlatform", log);
        // During the flight the radial blur is on and head tracking is off; after 2 s both are
        // restored, the hunter is past z 12 and the rope arrow is gone.
        Assert.True(blur.enabled);
        Assert.False(GameObject.Find("gyro").GetComponent<CardboardHead>().enabled);
        EngineLoop.Run(2f);
        Assert.False(blur.enabled);
        Assert.True(GameObject.Find("gyro").GetComponent<CardboardHead>().enabled);
        Assert.True(player.transform.position.z > 12f);
        Assert.Null(GameObject.Find("gameManageObj/arrow_fly(Clone)"));
    }

    [Fact]
    public void HunterHP_OverMaxRaisesMax_ZeroKillsAndBeastsTurnBack()
    {
        BuildGame();
        // One beast 9 m ahead reaches ATTACK within 3 s.
        Wave(new Vector3(0, 0, 9));
        EngineLoop.Run(3f);
        var beast = GameObject.Find("monsterManager").GetComponentInChildren<LostJungle_Monster>();
        Assert.Equal(LostJungle_Monster.MONSTER_STATE.ATTACK, beast.GetState());
        // A gain past the maximum raises m_maxHP together with the current HP, both to 106 here.
        player.SendMessage("ChangeHP", 30);
        Assert.Equal(106, player.m_maxHP);
        Assert.Equal(106, player.m_currentHP);

        // A loss larger than the remaining HP stops at 0 and kills the hunter; within 2 s the
        // beast is back to PATROL and more than 5 m away.
        player.SendMessage("ChangeHP", -200);
        Assert.Equal(0, player.m_currentHP);
        Assert.False(player.m_isAlive);
        EngineLoop.Run(2f);
        Assert.Equal(LostJungle_Monster.MONSTER_STATE.PATROL, beast.GetState());
        Assert.True(Vector3.Distance(beast.transform.position, player.transform.position) > 5f);
    }
}
