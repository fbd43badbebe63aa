/*
 * Builds the dragon archery game's home menu, map list, shops, bag, skills and battle from scripts
 * in code and checks them through EngineLoop time. Add puts each script on an inactive object so
 * its fields are filled before Awake, and Wake activates it; prefabs hang under a static inactive
 * holder. BuildBattle seeds PlayerPrefs and the UIMywarehouse store, lays out the HUD under
 * "Canvas", wakes the castle player and steps one frame. A test passes in the map's hatch and
 * dragons, then draws the bow with "shoot" messages. Assertions read HUD texts, store counts and
 * saved PlayerPrefs keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragonTests : EngineTest
{
    /// <summary>
    /// Every object here is made through LauncherScenes.UI.
    /// </summary>
    static GameObject UI(string name, Transform parent = null, params System.Type[] components) { return LauncherScenes.UI(name, parent, components); }
    /// <summary>
    /// Makes a child with a RectTransform and one T, returning the T for a field assignment.
    /// </summary>
    static T Txt<T>(string name, Transform parent) where T : Component { return UI(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>(); }
    /// <summary>A script on an inactive object, so its fields are set before Awake; Wake activates it.</summary>
    static T Add<T>(string name, Transform parent = null, params System.Type[] extra) where T : Component
    { var go = UI(name, parent, extra); go.SetActive(false); return go.AddComponent<T>(); }
    /// <summary>
    /// Activating runs the Awake that was held back for scripts added while inactive; returning c
    /// lets calls nest, as in Wake(Add&lt;CircleItem&gt;("c1")).
    /// </summary>
    static T Wake<T>(T c) where T : Component { c.gameObject.SetActive(true); return c; }
    /// <summary>A prefab: an active object kept under an inactive holder, so it neither runs nor is found.</summary>
    static GameObject prefabs;
    static GameObject Prefab(string name, params System.Type[] components)
    {
        // The holder is made on first use and reused while the static reference is not null, so it
        // can span tests.
        if (prefabs == null) { prefabs = UI("prefabs"); prefabs.SetActive(false); }
        var go = UI(name, prefabs.transform);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
    /// <summary>
    /// Loads a table from Resources under "DragonData/", e.g. "DragonData/MapData".
    /// </summary>
    static TextAsset Table(string name) { return Resources.Load<TextAsset>("DragonData/" + name); }

    [Fact]
    public void D1_HomeShowsCoins_RepairsCastle_BuysProp()
    {
        // With Dragon_CastleHpF 1 and no castle hp saved, the castle shows "200".
        PlayerPrefs.SetInt("Coin", 1500);
        PlayerPrefs.SetInt("Dragon_CastleHpF", 1);
        new GameObject("ButtonBGM", typeof(AudioSource));
        var gold = UI("Gold");
        var goldText = Txt<Text>("Text", gold.transform);
        gold.AddComponent<Dragon_GoldText>();
        // Inactive at first, so the text and image fields are set before the castle wakes.
        var castle = Add<Dragon_Castle>("Castle");
        castle.castleRed_text = Txt<Text>("hp", null);
        castle.castleRed_image = Txt<Image>("bar", null);
        Wake(castle);
        var prop = UI("prop_ice");
        var buy = UI("btn", prop.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
        var num = Txt<Text>("Num", prop.transform);
        prop.AddComponent<Dragon_MenuProp>();
        EngineLoop.Step();
        Assert.Equal("1500", goldText.text);
        Assert.Equal("200", castle.castleRed_text.text);

        castle.RepairCastle();
        buy.onClick.Invoke();
        EngineLoop.Step();
        // Repair and one ice prop take the text to "250", Num to "1" and the coins from 1500 to
        // 900, a combined 600.
        Assert.Equal("250", castle.castleRed_text.text);
        Assert.Equal("1", num.text);
        Assert.Equal("900", goldText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Dragon_PropIce"));
    }

    /// <summary>The menu scene's map panel: MapDataCol, MeunBar's points, LelevUI and the loader.</summary>
    LelevUI BuildMapPanel()
    {
        var data = Add<MapDataCol>("MapDataCol");
        data.mText = Table("MapData");
        Wake(data);
        var store = Add<UIMywarehouse>("UIMywarehouse");
        // The map panel needs the store awake, with an empty default list.
        store.DefaultList = new itemstrcu[0];
        Wake(store);
        var bar = Add<MeunBar>("MeunBar");
        bar.uppoint = UI("up").transform; bar.downpoint = UI("down").transform;
        Wake(bar);
        var loader = Add<LoadScenes>("LoadScenes");
        loader.loadbar = Txt<Image>("bar", null); loader.show = UI("show");
        Wake(loader);
        var item = Prefab("lelevItem", typeof(RectTransform)).AddComponent<lelevItem>();
        item.mtext = Txt<Text>("Text", item.transform);
        var ui = Add<LelevUI>("LelevUI");
        // The levels panel starts hidden; D2 expects it open 0.5 s after On_Btn_level.
        ui.levlevUIshow = UI("levels"); ui.levlevUIshow.SetActive(false);
        ui.mapgrad = UI("grid", ui.levlevUIshow.transform).transform;
        ui.pafbelevItem = item.gameObject;
        // Six map ids 100 to 105, matching the six item texts the tests read.
        ui.mapidlist = new[] { 100, 101, 102, 103, 104, 105 };
        Wake(ui);
        EngineLoop.Step();
        return ui;
    }

    /// <summary>
    /// Includes inactive items and keeps hierarchy order, so index 0 is map 100.
    /// </summary>
    static string[] MapTexts(LelevUI ui) { return ui.mapgrad.GetComponentsInChildren<lelevItem>(true).Select(i => i.mtext.text).ToArray(); }

    [Fact]
    public void D2_MapListUnlocksFromSavedProgress_ChosenMapLoadsBattle()
    {
        // "levlev" holds "id*flag," pairs, 1 meaning unlocked; here 100 and 101 are open.
        PlayerPrefs.SetString("levlev", "100*1,101*1,102*0,103*0,104*0,105*0,");
        var ui = BuildMapPanel();
        MeunBar._instance.On_Btn_level();
        EngineLoop.Run(0.5f);
        Assert.True(ui.levlevUIshow.activeSelf);
        Assert.Equal(new[] { "龙谷小镇", "风车平原", "未开放", "未开放", "未开放", "未开放" }, MapTexts(ui));

        var items = ui.mapgrad.GetComponentsInChildren<lelevItem>();
        // Item 2 is map 102, still locked, so no scene loads.
        items[2].MouseDown();
        EngineLoop.Step();
        Assert.Empty(scenesLoaded);
        items[1].MouseDown();
        EngineLoop.Step();
        // Map 101 is saved as current and loading goes through MainLoadingScene to MainScenes.
        Assert.Equal(101, PlayerPrefs.GetInt("currentmapid"));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
        Assert.Equal("MainScenes", MainLoadingScene.LoadName);
    }

    [Fact]
    public void MapList_FirstRunUnlocksOnlyTheFirstMap()
    {
        var ui = BuildMapPanel();
        Assert.Equal(new[] { "龙谷小镇", "未开放", "未开放", "未开放", "未开放", "未开放" }, MapTexts(ui));
        // With no saved "levlev", only map 100 unlocks and the full list is written back.
        Assert.Equal("100*1,101*0,102*0,103*0,104*0,105*0,", PlayerPrefs.GetString("levlev"));
    }

    static itemstrcu Item(int id, int num) { return new itemstrcu { id = id, num = num }; }
    static T Body<T>(GameObject go, Vector3 size, bool trigger) where T : Collider
    {
        // Reuses a collider already on the object; only a BoxCollider gets the size.
        var c = go.GetComponent<T>() ?? go.AddComponent<T>();
        if (c is BoxCollider box) box.size = size;
        c.isTrigger = trigger;
        var rb = go.GetComponent<Rigidbody>();
        // A kinematic body without gravity moves only when scripts move it.
        if (rb != null) { rb.useGravity = false; rb.isKinematic = true; }
        return c;
    }

    /// <summary>The arrow prefab a bow fires.</summary>
    static GameObject Arrow()
    {
        var arrow = Prefab("arrow", typeof(Rigidbody), typeof(BowMov));
        // The tag keeps the spelling "Bullete".
        arrow.tag = "Bullete";
        Body<BoxCollider>(arrow, new Vector3(1, 1, 2), true);
        return arrow;
    }

    /// <summary>A dragon prefab: flight, AI, a fire ball it spits at the castle and its kill reward.</summary>
    static GameObject Dragon(float hp, int attack, bool boss = false)
    {
        var fire = Prefab("fire", typeof(Rigidbody)).AddComponent<FireCol>();
        // The fire ball is tagged Enemy, flies at 0.5 and keeps its boom child hidden until hit.
        fire.tag = "Enemy"; fire.speed = 0.5f; fire.boom = UI("boom", fire.transform);
        fire.boom.SetActive(false);
        Body<BoxCollider>(fire.gameObject, Vector3.one, true);
        var go = Prefab("dragon", typeof(Animation), typeof(Rigidbody), typeof(MussicAudioPlay), typeof(NetFighter_FlightSystem), typeof(NetFighter_AIController));
        go.tag = "Enemy";
        go.GetComponent<NetFighter_FlightSystem>().Speed = 0;
        Body<BoxCollider>(go, new Vector3(3, 3, 3), false);
        // The cast works for both types, so boos derives from KlFlyCol and the boss flag changes
        // only the component type.
        var kl = (KlFlyCol)go.AddComponent(boss ? typeof(boos) : typeof(KlFlyCol));
        kl.attacktarget = "Player"; kl.mname = "毒龙"; kl.mdragontype = DragonType.normal;
        kl.FlyAnimationName = "fly"; kl.FireAnimationAttackName = "attack"; kl.BehitAnimtionName = "hit"; kl.DethAnimtionName = "death";
        kl.FlyReadTime = 0.2f; kl.FireAnimationTime = 0.5f; kl.BeHitAnimationTime = 0.1f; kl.minAttackDistance = 30; kl.KoLPhCD = 10;
        // Max and current hp both start at hp; the kill reward of 20 takes coins from 1000 to 1020
        // in D4.
        kl.attack = attack; kl.m_maxhp = kl.m_rehp = hp; kl.m_gaingrade = 20;
        kl.firePafb = fire.gameObject; kl.fireRay = UI("fireRay", go.transform).transform; kl.frazionePafbe = Prefab("fragment");
        return go;
    }

    /// <summary>A map's hatch prefab: the nest that hatches its dragons at a point 10 ahead of the castle.</summary>
    static NeskKongLong Hatch(int maxNum, int total, params GameObject[] dragons)
    {
        var nest = Prefab("Hatch", typeof(LeveL1)).AddComponent<NeskKongLong>();
        nest.mIncubatedMode = IncubatedMode.deltaTime; nest.KlPabfes = dragons;
        // A 0.5 s hatch cooldown with at most one spit of fire at once; Hatch(0, 0) yields a
        // battle with no dragons.
        nest.maxNum = maxNum; nest.nesDragonMax = total; nest.NesTimeCd = 0.5f; nest.maxDisposableSpitfire = 1; nest.PhCD = 0.5f;
        var point = UI("point", nest.transform);
        // The hatch point is 10 ahead of the hatch; Dragon_FarFromTheCastleIsClearedAndPaysOnce
        // moves it to 1200.
        point.transform.localPosition = new Vector3(0, 0, 10);
        nest.NesPoint = new[] { point.transform };
        return nest;
    }

    /// <summary>The "MainScenes" battle: stores and tables, the castle (Player) with its bow, the HUD on "Canvas", "shoot", and the map's hatch.</summary>
    static PlayerColax BuildBattle(int mapid, NeskKongLong hatch)
    {
        // A fixed seed makes every random draw repeat from run to run.
        Random.InitState(7);
        PlayerPrefs.SetInt("currentmapid", mapid);
        // The castle starts at 1000 unless the test saved a value first, as D5 does with 500.
        if (!PlayerPrefs.HasKey("Dragon_CastleHp")) PlayerPrefs.SetInt("Dragon_CastleHp", 1000);
        // The hatch path uses the last digit of the map id: 101 gives "HatchPafbe/Hatch_01", 103
        // gives "Hatch_03".
        Resources.Register("HatchPafbe/Hatch_0" + mapid % 10, hatch.gameObject);
        var cam = new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" };
        var map = Add<MapDataCol>("MapDataCol"); map.mText = Table("MapData"); Wake(map);
        var store = Add<UIMywarehouse>("UIMywarehouse");
        // Id 0 holds the coins (1000) and 1001 holds 10 arrows; 1006 and skills 2001 and 2003
        // start at 0.
        store.DefaultList = new[] { Item(0, 1000), Item(10, 2000), Item(11, 2000), Item(1001, 10), Item(1006, 0), Item(2001, 0), Item(2003, 0) };
        Wake(store);
        var bows = Add<BowDataCol>("BowDataCol"); bows.m_Asstext = Table("BowData"); Wake(bows);
        var skills = Add<SkillData>("SkillData"); skills.mtextasset = Table("SkillData"); Wake(skills);
        var music = Add<MussicCol>("MussicCol"); music.beHitAudio = new[] { Resources.Load<AudioClip>("hit") }; Wake(music);
        new GameObject("DragonGetHitAudio", typeof(AudioSource));
        new GameObject("BGM", typeof(AudioSource));
        new GameObject("shoot", typeof(DragonBLE));
        new GameObject("SkillCol", typeof(SkillCol));
        new GameObject("TimeCol", typeof(TimeCol));
        // An existing Canvas is reused, so D6's level 3 test can put AngelHp under it before
        // calling.
        var canvas = (GameObject.Find("Canvas") ?? UI("Canvas", null, typeof(RectTransform), typeof(Canvas))).transform;
        var win = Add<levlevCol>("levlevCol", canvas);
        Txt<Text>("Text", win.transform); UI("NButton", win.transform);
        var over = Add<GameOverUI>("GameOverUI", canvas);
        over.bg = Txt<Image>("bg", over.transform); over.bg.gameObject.SetActive(false);
        Wake(over);
        Txt<Image>("GetHitImage", canvas).gameObject.AddComponent<Dragon_MainGetHit>();
        var skillUI = UI("SkillUI", canvas).transform;
        // Slots Image1 to Image3 pair ids 2001 to 2003 with these keys; D5's saved
        // Dragon_PropArrow 2 shows as "2" on Image1.
        string[] keys = { "Dragon_PropArrow", "Dragon_PropIce", "Dragon_PropHp" };
        for (int i = 0; i < 3; i++)
        {
            var slot = Txt<Image>("Image" + (i + 1), skillUI);
            slot.gameObject.SetActive(false);
            var item = slot.gameObject.AddComponent<SkillItem>();
            item.id = 2001 + i; item.keyName = keys[i];
            item.synumshow = Txt<Text>("num", slot.transform); item.mimagecd = Txt<Image>("cd", slot.transform);
            // Select stays hidden until the slot is chosen, as D5 checks after Space.
            UI("Select", slot.transform, typeof(Animator)).SetActive(false);
            Wake(item);
        }
        var hp = Add<HPbarShow>("HPbar", canvas);
        hp.HpbarShow = Txt<Image>("fill", UI("bar", hp.transform).transform); hp.textShow = Txt<Text>("hp", hp.transform);
        hp.nameshow = Txt<Text>("name", hp.transform); hp.stateshow = Txt<Text>("state", hp.transform); hp.zchruntshow = Txt<Text>("hurt", hp.transform);
        hp.deathShow = UI("death", hp.transform); hp.headtimecd = hp.deathhandcd = 3;
        Wake(hp);
        var anger = Add<Anger>("Anger", canvas); anger.angerShow = UI("gauge", anger.transform); anger.angerFill = Txt<Image>("fill", anger.angerShow.transform); Wake(anger);
        var star = Add<DoStar>("Star", canvas); star.mmaxStar = Txt<Image>("max", star.transform); star.minStar = Txt<Image>("min", star.transform); Wake(star);
        var count = Add<CountdownUI>("Countdown", canvas); count.timeshow = Txt<Text>("time", count.transform); count.timeshow.gameObject.SetActive(false); Wake(count);
        var hatcher = Add<DragonhatcherCol>("Hatcher", canvas); hatcher.mimageshow = Txt<Image>("cover", canvas); hatcher.mmmapnameshow = Txt<Text>("mapname", canvas); Wake(hatcher);

        // The player stays inactive until its fields are set; tagged Player so dragons target it.
        var playerGo = UI("Player", null, typeof(Animation), typeof(AudioSource), typeof(playerStates));
        playerGo.SetActive(false);
        playerGo.tag = "Player";
        Body<BoxCollider>(playerGo, new Vector3(2, 2, 2), false);
        // 1000 max hp, which HeroBar shows as "1000/1000".
        playerGo.GetComponent<playerStates>().maxhp = 1000;
        var player = playerGo.AddComponent<PlayerColax>();
        player.RayPoint = UI("RayPoint", playerGo.transform).transform; player.gongjinaPafbs = Arrow();
        player.camraInfo = cam.transform; player.DeathTransPoint = UI("deathPoint").transform; player.angerMax = 10;
        Wake(player);
        var hero = Add<HeroBar>("HeroBar", canvas); hero.m_hpbarshow = Txt<Image>("fill", hero.transform); hero.m_text = Txt<Text>("hp", hero.transform); Wake(hero);

        var digit = Prefab("digit", typeof(RectTransform), typeof(Image));
        // Digit sprites are loaded by the names "0" to "9", and Digits reads those names back.
        var digits = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>(i.ToString())).ToArray();
        var grode = Add<GrodeCol>("Grade", canvas); grode.SpriteLists = digits; grode.GradPafbes = digit; grode.gradTrans = UI("digits", grode.transform).transform; Wake(grode);
        var popup = Prefab("gradePopup").AddComponent<GrodShowTx>();
        popup.SpriteLists = digits; popup.GradPafbes = digit; popup.gradTrans = popup.transform;
        var game = Add<GameCol>("GameCol"); game.gradePafbes = popup.gameObject; game._canvas = new[] { canvas }; Wake(game);
        var bag = Add<BagCol>("Bag", canvas);
        // The bag lists bows 1001 and 1006, the two the bag tests switch between.
        bag.BowItemLists = new[] { new BowMes { m_id = 1001 }, new BowMes { m_id = 1006 } };
        bag.textshow = Txt<Text>("bow", bag.transform); bag.itemimage = Txt<Image>("bowImage", bag.transform);
        bag.bowUIrect = UI("bowInfo", bag.transform, typeof(RectTransform)); bag.bowUIrect.SetActive(false); bag.bowUItext = Txt<Text>("text", bag.bowUIrect.transform);
        bag.bowPos = UI("bowList", bag.transform, typeof(RectTransform)).transform; bag.bowPos.gameObject.SetActive(false);
        var slotPrefab = Prefab("bowItem", typeof(RectTransform), typeof(Image)).AddComponent<BowItem>();
        slotPrefab._textnumshow = Txt<Text>("num", slotPrefab.transform); bag.bowitemPafbe = slotPrefab;
        Wake(bag);
        // One frame runs before the test starts acting on the battle.
        EngineLoop.Step();
        return player;
    }

    /// <summary>A draw held for some seconds and released, as the bow sends it to "shoot".</summary>
    static void Shoot(float hold)
    {
        GameObject.Find("shoot").SendMessage("PullDown");
        EngineLoop.Run(hold);
        GameObject.Find("shoot").SendMessage("PullUp");
        EngineLoop.Run(0.5f);
    }
    /// <summary>
    /// Joins the sprite names of the grade digits in order, so 1020 coins read "1020".
    /// </summary>
    static string Digits(GrodeCol g) { return string.Concat(g.gradTrans.GetComponentsInChildren<Image>().Select(i => i.sprite.name)); }
    /// <summary>
    /// HeroBar's text, as "current/max", e.g. "1000/1000".
    /// </summary>
    static Text HeroHp() { return HeroBar._instance.m_text; }

    [Fact]
    public void D4_NestHatches_ArrowsKillADragonThatPays_FireEndsTheGame()
    {
        // A hatch with maxNum 1 and two dragons in total, each with hp 60 and attack 600.
        BuildBattle(101, Hatch(1, 2, Dragon(60, 600)));
        EngineLoop.Run(1f);
        Assert.Equal("风车平原", DragonhatcherCol._instance.mmmapnameshow.text);
        var dragon = Object.FindObjectOfType<KlFlyCol>();
        Assert.NotNull(dragon);
        Assert.Equal("1000", Digits(GrodeCol._instance));
        for (int i = 0; i < 6 && dragon.m_klKlstate != KlState.death; i++) Shoot(2f);
        Assert.Equal(KlState.death, dragon.m_klKlstate);
        Assert.Equal("毒龙", HPbarShow._instance.nameshow.text);
        Assert.True(HPbarShow._instance.deathShow.activeSelf);
        // The kill adds the reward 20: 1000 becomes 1020 in both the digits and store id 0.
        Assert.Equal("1020", Digits(GrodeCol._instance));
        Assert.Equal(1020, UIMywarehouse._instance.TryIdNum(0));
        Assert.Equal(10, PlayerPrefs.GetInt("WalMarScore_dragon"));
        Assert.Contains("剩余数量：" + UIMywarehouse._instance.TryIdNum(1001), BagCol._instance.textshow.text);
        Assert.True(UIMywarehouse._instance.TryIdNum(1001) < 10);

        // Up to 3000 frames, until the first fire ball lands.
        for (int i = 0; i < 3000 && HeroHp().text == "1000/1000"; i++) EngineLoop.Step();
        // One fire hit of attack 600 takes 1000 to 400, also saved as Dragon_CastleHp.
        Assert.Equal("400/1000", HeroHp().text);
        Assert.Equal(400, PlayerPrefs.GetInt("Dragon_CastleHp"));
        var over = GameOverUI._instance.bg.gameObject;
        for (int i = 0; i < 3000 && !over.activeSelf; i++) EngineLoop.Step();
        Assert.True(over.activeSelf);
        // Game over freezes time at scale 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(200, PlayerPrefs.GetInt("Dragon_CastleHp"));
        Assert.DoesNotContain(log, l => l.Contains("Exception"));
    }

    [Fact]
    public void Dragon_FarFromTheCastleIsClearedAndPaysOnce()
    {
        var nest = Hatch(1, 1, Dragon(60, 0));
        // Hatched 1200 ahead, the dragon is cleared within 2 s without being shot.
        nest.NesPoint[0].localPosition = new Vector3(0, 0, 1200);
        BuildBattle(101, nest);
        EngineLoop.Run(2f);
        Assert.Equal(10, PlayerPrefs.GetInt("WalMarScore_dragon"));
        // Paid once: score 10, and coins 1000 + 20 = 1020.
        Assert.Equal("1020", Digits(GrodeCol._instance));
    }

    [Fact]
    public void D3_HomeShopsBuySkillAndArrows_RepairHome_BagShopBuysBows()
    {
        new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" };
        Wake(Add<MussicCol>("MussicCol"));
        // Coins 1000; home item 11 holds 1990 of its 2000 durability.
        var store = Add<UIMywarehouse>("UIMywarehouse"); store.DefaultList = new[] { Item(0, 1000), Item(11, 1990) }; Wake(store);
        var bows = Add<BowDataCol>("BowDataCol"); bows.m_Asstext = Table("BowData"); Wake(bows);
        var skills = Add<SkillData>("SkillData"); skills.mtextasset = Table("SkillData"); Wake(skills);
        var bar = Add<MeunBar>("MeunBar"); bar.uppoint = UI("up").transform; bar.downpoint = UI("down").transform; Wake(bar);
        var gold = Add<UIGradeCol>("Gold"); gold.gradeshow = Txt<Text>("num", gold.transform); Wake(gold);
        var skillShop = Add<UISkillCol>("SkillShop");
        skillShop.ArsenalUIshow = UI("panel", skillShop.transform); skillShop.buyWindows = UI("buy", skillShop.transform);
        skillShop.minputfield = UI("input", skillShop.transform, typeof(InputField)).GetComponent<InputField>();
        skillShop.mexmtext = Txt<Text>("exp", skillShop.transform); skillShop.mname = Txt<Text>("name", skillShop.transform); skillShop.mgrde = Txt<Text>("grade", skillShop.transform);
        skillShop.maxgrod = Txt<Text>("cost", skillShop.transform); skillShop.Thecurrentholdshow = Txt<Text>("hold", skillShop.transform);
        Wake(skillShop);
        var skillItem = Add<UISkillItem>("skill"); skillItem.id = 2001; skillItem.micoshow = Txt<Image>("ico", null); skillItem.mnameshow = Txt<Text>("name", null); Wake(skillItem);
        var arsenal = Add<ArsenalUI>("Arsenal");
        arsenal.ArsenalUIshow = UI("panel", arsenal.transform); arsenal.buymes = UI("buy", arsenal.transform);
        arsenal.minputfield = UI("input", arsenal.transform, typeof(InputField)).GetComponent<InputField>();
        arsenal.bowexplainshow = Txt<Text>("exp", arsenal.transform); arsenal.bownameshow = Txt<Text>("name", arsenal.transform); arsenal.bowgra = Txt<Text>("grade", arsenal.transform);
        arsenal.gradeshow = Txt<Text>("cost", arsenal.transform); arsenal.Thecurrentholdshow = Txt<Text>("hold", arsenal.transform);
        Wake(arsenal);
        var arrowItem = Add<ShopItem>("arrow"); arrowItem.id = 1006; arrowItem.mimage = Txt<Image>("ico", null); arrowItem.bowname = Txt<Text>("name", null); Wake(arrowItem);
        var home = Add<UIHoomeItem>("school"); home.HomeID = 11; home.Maxdurability = 2000; home.pointrepairGrade = 1;
        home.stripshow = Txt<Image>("bar", home.transform); home.numshow = Txt<Text>("num", home.transform); Wake(home);
        var equip = Add<EquipmentUI>("Equipment"); equip.EquipmentUIshow = UI("panel", equip.transform); Wake(equip);
        EngineLoop.Step();
        Assert.Equal("1000", gold.gradeshow.text);
        Assert.Equal("万箭齐发", skillItem.mnameshow.text);
        Assert.Equal("1990/2000", home.numshow.text);

        // Repairing 10 points at 1 coin each gives "2000/2000" and leaves 990 coins.
        home.Btn10Click();
        Assert.Equal("2000/2000", home.numshow.text);
        bar.On_Btn_Arsenal();
        equip.OnBtnProp();
        skillItem.MouseDown();
        skillShop.BuyBtnClickShow();
        skillShop.minputfield.text = "3";
        skillShop.OnValueChanged();
        // Three skills cost 300, so one costs 100.
        Assert.Equal("需要300金币", skillShop.maxgrod.text);
        skillShop.BuyBtnClick();
        Assert.Equal("当前持有X3", skillShop.Thecurrentholdshow.text);
        equip.OnBtnArrow();
        arrowItem.OnBtnClick();
        Assert.Equal("冰冻箭", arsenal.bownameshow.text);
        arsenal.On_Btn_Buy();
        arsenal.minputfield.text = "50";
        arsenal.On_ValueChanged();
        // 50 arrows were typed, but 690 coins buy only 11 at 60 each, 660 in all.
        Assert.Equal("花费660金币", arsenal.gradeshow.text);
        arsenal.On_Buy_BtnClick();
        EngineLoop.Run(0.5f);
        Assert.Equal("仓库剩余11支", arsenal.Thecurrentholdshow.text);
        // 1000 − 10 − 300 − 660 = 30.
        Assert.Equal("30", gold.gradeshow.text);
        Assert.True(arsenal.ArsenalUIshow.activeSelf);
        Assert.Equal(new[] { 3, 11, 30 }, new[] { 2001, 1006, 0 }.Select(UIMywarehouse._instance.TryIdNum));
        // With less gold than one costs, a typed quantity settles on one in both shops.
        arsenal.minputfield.onValueChanged.AddListener(s => arsenal.On_ValueChanged());
        arrowItem.OnBtnClick(); arsenal.On_Btn_Buy();
        arsenal.minputfield.text = "5";
        Assert.Equal("花费60金币", arsenal.gradeshow.text);
        skillShop.minputfield.onValueChanged.AddListener(s => skillShop.OnValueChanged());
        skillItem.MouseDown(); skillShop.BuyBtnClickShow();
        skillShop.minputfield.text = "2";
        Assert.Equal("需要100金币", skillShop.maxgrod.text);

        // The battle's bag: the bow shop buys arrows with the bag's coins, and the bag picks the new ones.
        EngineLoop.Reset();
        // A fresh scene and empty saves, so the battle seeds its own store.
        PlayerPrefs.DeleteAll();
        BuildBattle(100, Hatch(0, 0));
        var shop = Add<ShopUI>("Shop");
        shop.shopUI = UI("panel", shop.transform, typeof(RectTransform)); shop.buymesUI = UI("buy", shop.transform, typeof(RectTransform));
        shop.btn_ok = UI("ok", shop.transform, typeof(Image), typeof(Button)); shop.mtext = Txt<Text>("text", shop.transform);
        shop.inpFidInfo = UI("input", shop.transform, typeof(InputField)).GetComponent<InputField>();
        Wake(shop);
        var shopItem = Add<shopbowitem>("bow", null, typeof(RectTransform)); shopItem.bowid = 1006; shopItem.m_imagespr = Txt<Image>("ico", null); shopItem.m_textstr = Txt<Text>("text", null); Wake(shopItem);
        EngineLoop.Step();
        shop.Btn_TransState();
        shopItem.Btn_Item();
        shop.inpFidInfo.text = "4";
        shop.OnValueChanged();
        EngineLoop.Run(1.2f);
        // Four arrows for 120 make 30 each in the battle shop; coins go from 1000 to 880.
        Assert.Equal("请问是否要购买4支 120金币", shop.mtext.text);
        shop.Btn_buyClick();
        EngineLoop.Run(2f);
        Assert.False(shop.shopUI.activeSelf);
        Assert.Equal("880", Digits(GrodeCol._instance));
        Assert.Equal(4, UIMywarehouse._instance.TryIdNum(1006));

        var bag = BagCol._instance;
        bag.Btn_TransState();
        EngineLoop.Run(1f);
        var slots = bag.bowPos.GetComponentsInChildren<BowItem>();
        // Slots show 10 of bow 1001 and the 4 just bought of 1006.
        Assert.Equal(new[] { "10", "4" }, slots.Select(b => b._textnumshow.text));
        slots[1].Btn_On();
        EngineLoop.Run(1f);
        bag.BtnEnter();
        EngineLoop.Run(2f);
        Assert.Equal(1006, PlayerColax._instance.m_bowid);
        Assert.Contains("冰冻箭", bag.textshow.text);
        Assert.False(bag.bowPos.gameObject.activeSelf);
    }

    [Fact]
    public void Bag_QSwitchesToTheNextArrows_TheSwitcherClosesOnce()
    {
        // Seeds the store in "id*count," form: 1000 coins, 10 of bow 1001, 5 of bow 1006.
        PlayerPrefs.SetString("BLP_ItemMessage", "0*1000,1001*10,1006*5,");
        BuildBattle(100, Hatch(0, 0));
        var sw = Add<AutoSwitch>("AutoSwitch", GameObject.Find("Canvas").transform);
        sw.gradTrans = UI("bows", sw.transform, typeof(RectTransform)).transform;
        sw.gridgroup = sw.gradTrans.gameObject.AddComponent<GridLayoutGroup>();
        sw.imagePafbe = Prefab("bowImage", typeof(RectTransform), typeof(Image)); sw.showtime = 1;
        Wake(sw);
        // Each press holds Q one frame, then releases it for 0.2 s, so the two presses count
        // apart.
        for (int i = 0; i < 2; i++) { Input.SetKey(KeyCode.Q, true); EngineLoop.Step(); Input.SetKey(KeyCode.Q, false); EngineLoop.Run(0.2f); }
        EngineLoop.Run(3f);
        Assert.Equal(1006, PlayerColax._instance.m_bowid);
        Assert.Contains("冰冻箭", BagCol._instance.textshow.text);
        // After showtime 1 and 3 s, the switcher's grid has no children left.
        Assert.Equal(0, sw.gradTrans.childCount);
    }

    [Fact]
    public void D5_SkillsCastFromTheSlots_ArrowRainAndHealing()
    {
        PlayerPrefs.SetInt("Dragon_PropArrow", 2);
        PlayerPrefs.SetInt("Dragon_PropHp", 1);
        PlayerPrefs.SetInt("Dragon_CastleHp", 500);
        // The rain prefab fires arrow prefabs of bow 1001 from one point 5 above it.
        var rain = Prefab("rain").AddComponent<SkillThousandarrowsshot>();
        rain.bowlists = new[] { 1001 }; rain.bowPafbe = Arrow();
        var from = UI("from", rain.transform); from.transform.localPosition = new Vector3(0, 5, 0);
        rain.shoottrans = new[] { from.transform };
        Resources.Register("SkillPabe/Skill_Thousandarrows", rain.gameObject);
        Resources.Register("SkillPabe/Skill_Blessing", Prefab("blessing", typeof(Lovetheblessingofgod)));
        BuildBattle(100, Hatch(0, 0));
        var slot = GameObject.Find("Canvas/SkillUI/Image1").GetComponent<SkillItem>();
        Assert.Equal("2", slot.synumshow.text);

        // Space held one frame selects the first slot.
        Input.SetKey(KeyCode.Space, true); EngineLoop.Step();
        Input.SetKey(KeyCode.Space, false); EngineLoop.Step();
        Assert.True(slot.transform.Find("Select").gameObject.activeSelf);
        // A draw with the slot selected casts it: count 2 to 1, the cd image shown, two or more
        // arrows flying.
        GameObject.Find("shoot").SendMessage("PullDown");
        EngineLoop.Run(1.2f);
        Assert.Equal("1", slot.synumshow.text);
        Assert.True(slot.mimagecd.gameObject.activeSelf);
        Assert.True(Object.FindObjectsOfType<BowMov>().Count(b => b.isFly) >= 2);
        EngineLoop.Run(3f);
        Assert.Null(GameObject.Find("rain(Clone)"));

        GameObject.Find("Canvas/SkillUI/Image3").GetComponent<SkillItem>().On_BtnClick();
        EngineLoop.Run(3.5f);
        // Healing takes the castle from 500 to 650 within 3.5 s and uses up the only
        // Dragon_PropHp.
        Assert.Equal("650/1000", HeroHp().text);
        Assert.Equal(0, PlayerPrefs.GetInt("Dragon_PropHp"));
    }

    [Fact]
    public void Skills_SeaGodAddsToTheCastlesAttackBonus_AndTakesOnlyItsOwnBack()
    {
        PlayerPrefs.SetInt("Dragon_PropIce", 1);
        Resources.Register("SkillPabe/Skill_Poseidon", Prefab("poseidon", typeof(PoseidonSpr)));
        BuildBattle(100, Hatch(0, 0));
        UIMywarehouse._instance.AddItemNum(2002, 1);
        var states = PlayerColax._instance.GetComponent<playerStates>();
        states.extraattack = 2;
        GameObject.Find("Canvas/SkillUI/Image2").GetComponent<SkillItem>().On_BtnClick();
        // The preset 2 becomes 7, so the skill adds 5, and after 10.5 s only those 5 come off,
        // leaving 2.
        Assert.Equal(7, states.extraattack);
        EngineLoop.Run(10.5f);
        Assert.Equal(2, states.extraattack);
    }

    [Fact]
    public void D6_BossDeathShowsVictoryRewardAndNextLevel()
    {
        PlayerPrefs.SetString("levlev", "100*1,101*1,102*1,103*1,104*0,105*0,");
        // A hp 20 dragon, then the boss with hp 40 as the last one.
        var nest = Hatch(1, 1, Dragon(20, 0));
        nest.thelastoneDragon = Dragon(40, 0, true);
        BuildBattle(103, nest);
        EngineLoop.Run(1f);
        KlFlyCol boss = null;
        // Up to 10 draws; the boss is looked up again each time, as it exists only once hatched.
        for (int i = 0; i < 10 && (boss == null || boss.m_klKlstate != KlState.death); i++)
        {
            Shoot(2f);
            boss = Object.FindObjectOfType<boos>();
        }
        Assert.Equal(KlState.death, boss.m_klKlstate);
        // No win panel at the boss's death; it appears within 3 s.
        Assert.False(GameObject.Find("Canvas/levlevCol"));
        EngineLoop.Run(3f);
        var win = GameObject.Find("Canvas/levlevCol");
        Assert.Equal("+1000", win.transform.Find("Text").GetComponent<Text>().text);
        // Coin was unset, so the reward of 1000 leaves exactly 1000.
        Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("104*1", PlayerPrefs.GetString("levlev"));
        // Next level saves 104 and loads MainScenes directly.
        win.GetComponent<levlevCol>().OnLoadNextLevel();
        EngineLoop.Step();
        Assert.Equal(104, PlayerPrefs.GetInt("currentmapid"));
        Assert.Equal("MainScenes", scenesLoaded.Last());
    }

    [Fact]
    public void D6_Level3StatuesAndTheAngelEscort()
    {
        var a = Wake(Add<CircleItem>("c1")); var b = Wake(Add<CircleItem>("c2"));
        a.transform.position = new Vector3(0, 0, 10); b.transform.position = new Vector3(5, 0, 10);
        // Two circle points at x 0 and 5, z 10, each linked to the other, form a loop.
        a.nextnode = b; b.nextnode = a;
        var circle = Add<circleRoto>("circle"); circle.headTrans = a; Wake(circle);
        new GameObject("CardboardHead");
        var angel = Prefab("angel", typeof(Animator)).AddComponent<Levl3Anger>();
        angel.mmaxhp = 300; angel.movspeed = 0.05f; angel.mname = "天使"; angel.squirtBlood = Prefab("blood");
        UI("Hp", angel.transform);
        var statue = Prefab("statue", typeof(Animation), typeof(Rigidbody)).AddComponent<StatuesMonster>();
        Body<BoxCollider>(statue.gameObject, new Vector3(3, 3, 3), false);
        statue.attackTag = "Player"; statue.mmaxhp = 30; statue.mname = "石像怪"; statue.squirtBlood = angel.squirtBlood;
        statue.boolds = new[] { UI("b1", statue.transform), UI("b2", statue.transform), UI("b3", statue.transform) };
        var nest = Hatch(0, 0);
        var level = nest.gameObject.AddComponent<levl3>();
        level.angerpafbe = angel.gameObject; level.mpfb = statue.gameObject; level.creatnum = 1;
        // AngelHp starts hidden under a Canvas made here, which BuildBattle reuses; the test
        // expects it shown after 1 s.
        var hp = UI("AngelHp", UI("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform, typeof(RectTransform));
        Txt<Image>("Angelfill", hp.transform);
        hp.SetActive(false);
        BuildBattle(102, nest);
        EngineLoop.Run(1f);
        Assert.True(hp.activeSelf);
        Assert.True(CountdownUI._instance.timeshow.gameObject.activeSelf);
        Assert.EndsWith("s", CountdownUI._instance.timeshow.text);
        var escort = Object.FindObjectOfType<Levl3Anger>();
        Assert.NotEqual(Vector3.zero, escort.transform.position);

        // Draws until the first kill scores 10; the statue with hp 30 is the last target named in
        // the hp bar.
        for (int i = 0; i < 6 && PlayerPrefs.GetInt("WalMarScore_dragon") == 0; i++) Shoot(2f);
        Assert.Equal(10, PlayerPrefs.GetInt("WalMarScore_dragon"));
        Assert.Equal("石像怪", HPbarShow._instance.nameshow.text);
        Assert.DoesNotContain(log, l => l.Contains("Exception"));
    }

    [Fact]
    public void Home_RepairAndPropRefusedWithoutCoins_FirstRefillIsFull()
    {
        // No Dragon_CastleHpF saved yet, so the first refill is full: "1000", and the flag is
        // saved as 1.
        PlayerPrefs.SetInt("Coin", 90);
        new GameObject("ButtonBGM", typeof(AudioSource));
        var gold = UI("Gold");
        Txt<Text>("Text", gold.transform);
        gold.AddComponent<Dragon_GoldText>();
        var castle = Add<Dragon_Castle>("Castle");
        castle.castleRed_text = Txt<Text>("hp", null); castle.castleRed_image = Txt<Image>("bar", null);
        Wake(castle);
        var prop = UI("prop_arrow");
        var buy = UI("btn", prop.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
        var num = Txt<Text>("Num", prop.transform);
        prop.AddComponent<Dragon_MenuProp>();
        EngineLoop.Step();
        Assert.Equal("1000", castle.castleRed_text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Dragon_CastleHpF"));
        PlayerPrefs.SetInt("Coin", 500);
        castle.RepairCastle();
        buy.onClick.Invoke();
        // Neither repair nor buy changes the saves: castle 1000, coins 500, arrow props 0.
        Assert.Equal(new[] { 1000, 500, 0 }, new[] { "Dragon_CastleHp", "Coin", "Dragon_PropArrow" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("0", num.text);
    }

    [Fact]
    public void Bow_ShortDrawFiresNothing_LongDrawSpendsOneArrow()
    {
        BuildBattle(100, Hatch(0, 0));
        // A 0.3 s draw fires nothing, keeps all 10 arrows and leaves the anger gauge hidden.
        Shoot(0.3f);
        Assert.Empty(Object.FindObjectsOfType<BowMov>());
        Assert.Equal(10, UIMywarehouse._instance.TryIdNum(1001));
        Assert.False(Anger._instance.angerShow.activeSelf);
        GameObject.Find("shoot").SendMessage("PullDown");
        EngineLoop.Run(2f);
        // A 2 s draw shows the gauge in red.
        Assert.True(Anger._instance.angerShow.activeSelf);
        Assert.Equal(Color.red, Anger._instance.angerFill.color);
        GameObject.Find("shoot").SendMessage("PullUp");
        EngineLoop.Step(); EngineLoop.Step();
        Assert.Single(Object.FindObjectsOfType<BowMov>());
        // Release plus two frames give one flying arrow and take the 1001 count from 10 to 9.
        Assert.Equal(9, UIMywarehouse._instance.TryIdNum(1001));
    }
}
