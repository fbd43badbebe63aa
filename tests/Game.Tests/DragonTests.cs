using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragonTests : EngineTest
{
    static GameObject UI(string name, Transform parent = null, params System.Type[] components) { return LauncherScenes.UI(name, parent, components); }
    static T Txt<T>(string name, Transform parent) where T : Component { return UI(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>(); }
    /// <summary>A script on an inactive object, so its fields are set before Awake; Wake activates it.</summary>
    static T Add<T>(string name, Transform parent = null) where T : Component { var go = UI(name, parent); go.SetActive(false); return go.AddComponent<T>(); }
    static T Wake<T>(T c) where T : Component { c.gameObject.SetActive(true); return c; }
    /// <summary>A prefab: an active object kept under an inactive holder, so it neither runs nor is found.</summary>
    static GameObject Prefab(string name, params System.Type[] components)
    {
        var holder = GameObject.Find("prefabs") ?? UI("prefabs");
        holder.SetActive(false);
        return UI(name, holder.transform, components);
    }
    static TextAsset Table(string name) { return Resources.Load<TextAsset>("DragonData/" + name); }

    [Fact]
    public void D1_HomeShowsCoins_RepairsCastle_BuysProp()
    {
        PlayerPrefs.SetInt("Coin", 1500);
        PlayerPrefs.SetInt("Dragon_CastleHpF", 1);
        new GameObject("ButtonBGM", typeof(AudioSource));
        var gold = UI("Gold");
        var goldText = Txt<Text>("Text", gold.transform);
        gold.AddComponent<Dragon_GoldText>();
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
        Wake(Add<UIMywarehouse>("UIMywarehouse")).DefaultList = new itemstrcu[0];
        var bar = Add<MeunBar>("MeunBar");
        bar.uppoint = UI("up").transform; bar.downpoint = UI("down").transform;
        Wake(bar);
        var loader = Add<LoadScenes>("LoadScenes");
        loader.loadbar = Txt<Image>("bar", null); loader.show = UI("show");
        Wake(loader);
        var item = Prefab("lelevItem", typeof(RectTransform)).AddComponent<lelevItem>();
        item.mtext = Txt<Text>("Text", item.transform);
        var ui = Add<LelevUI>("LelevUI");
        ui.levlevUIshow = UI("levels"); ui.levlevUIshow.SetActive(false);
        ui.mapgrad = UI("grid", ui.levlevUIshow.transform).transform;
        ui.pafbelevItem = item.gameObject;
        ui.mapidlist = new[] { 100, 101, 102, 103, 104, 105 };
        Wake(ui);
        EngineLoop.Step();
        return ui;
    }

    static string[] MapTexts(LelevUI ui) { return ui.mapgrad.GetComponentsInChildren<lelevItem>(true).Select(i => i.mtext.text).ToArray(); }

    [Fact]
    public void D2_MapListUnlocksFromSavedProgress_ChosenMapLoadsBattle()
    {
        PlayerPrefs.SetString("levlev", "100*1,101*1,102*0,103*0,104*0,105*0,");
        var ui = BuildMapPanel();
        MeunBar._instance.On_Btn_level();
        EngineLoop.Run(0.5f);
        Assert.True(ui.levlevUIshow.activeSelf);
        Assert.Equal(new[] { "龙谷小镇", "风车平原", "未开放", "未开放", "未开放", "未开放" }, MapTexts(ui));

        var items = ui.mapgrad.GetComponentsInChildren<lelevItem>();
        items[2].MouseDown();
        EngineLoop.Step();
        Assert.Empty(scenesLoaded);
        items[1].MouseDown();
        EngineLoop.Step();
        Assert.Equal(101, PlayerPrefs.GetInt("currentmapid"));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
        Assert.Equal("MainScenes", MainLoadingScene.LoadName);
    }

    [Fact]
    public void MapList_FirstRunUnlocksOnlyTheFirstMap()
    {
        var ui = BuildMapPanel();
        Assert.Equal(new[] { "龙谷小镇", "未开放", "未开放", "未开放", "未开放", "未开放" }, MapTexts(ui));
        Assert.Equal("100*1,101*0,102*0,103*0,104*0,105*0,", PlayerPrefs.GetString("levlev"));
    }
}
