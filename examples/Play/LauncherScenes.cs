// Unity's part for the launcher: the scene objects that the advert screen and the main menu's
// scripts look up (scenes are not written; a host builds them). Shared by the start and the tests.
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LauncherScenes
{
    /// <summary>The menu's game buttons, 1-9, as the menu scene wires them.</summary>
    public static Button[] gameButtons = new Button[10];

    public static GameObject UI(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>The first scene: the advert with its counter and buy button.</summary>
    public static begain_crl BuildAdvert()
    {
        SceneManager.SetActiveSceneName("Begain");
        var canvas = UI("Canvas", null, typeof(RectTransform), typeof(Canvas));
        var adv = UI("adv", canvas.transform, typeof(Image)).GetComponent<Image>();
        var t = UI("time", canvas.transform, typeof(Text)).GetComponent<Text>();
        var btn = UI("buy", canvas.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
        var host = new GameObject("begain");
        // Inspector fields are set before Awake in Unity: add the script to an inactive object.
        host.SetActive(false);
        var advert = host.AddComponent<begain_crl>();
        advert.adv = adv; advert.t = t; advert.btn = btn;
        advert.image_cn = new[] { Resources.Load<Sprite>("adv_cn_1"), Resources.Load<Sprite>("adv_cn_2") };
        advert.image_en = new[] { Resources.Load<Sprite>("adv_en_1"), Resources.Load<Sprite>("adv_en_2") };
        btn.onClick.AddListener(advert.go_buy);
        host.SetActive(true);
        return advert;
    }

    /// <summary>The Bluetooth controller that lives across scenes (DontDestroyOnLoad in its Start).</summary>
    public static BLEController BuildController()
    {
        return new GameObject("BLEController").AddComponent<BLEController>();
    }

    /// <summary>The "Menu" scene: menus, buttons, butterflies, the link text, the "shoot" object and,
    /// the first time, the Bluetooth controller.</summary>
    public static ARcher_Menu_crl BuildMenu()
    {
        if (BLEController._instace == null) BuildController();
        var canvas = UI("Canvas", null, typeof(RectTransform), typeof(Canvas));
        UI("BLEText", canvas.transform, typeof(Text));
        new GameObject("FX_Butterflies");
        new GameObject("ButtonBGM", typeof(AudioSource));
        new GameObject("shoot");
        new GameObject("video_load");
        var menus = UI("menus", canvas.transform);
        menus.SetActive(false);
        menus.AddComponent<AudioSource>();
        UI("LoadingImage", menus.transform, typeof(Image));
        var menu = menus.AddComponent<ARcher_Menu_crl>();
        menu.bleicon = UI("bleicon", menus.transform, typeof(Image));
        menu.erro_box = UI("erro_box", canvas.transform, typeof(Image));
        UI("title", menu.erro_box.transform, typeof(Text));
        UI("text", UI("ok", menu.erro_box.transform, typeof(Button)).transform, typeof(Text));
        menu.erro_box.SetActive(false);
        menu.Video = BuildVideoPrefab();
        menu.Video_load = GameObject.Find("video_load");
        menus.AddComponent<MainMenu_Log>();
        var actions = new UnityEngine.Events.UnityAction[] { null, menu.go_game1, menu.go_game2, menu.go_game3, menu.go_game4, menu.go_game5, menu.go_game6, menu.go_game7, menu.go_game8, menu.go_game9 };
        for (int i = 1; i <= 9; i++)
        {
            gameButtons[i] = UI("Game" + i, menus.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
            gameButtons[i].onClick.AddListener(actions[i]);
        }
        menus.SetActive(true);
        return menu;
    }

    /// <summary>The "MainLoadingScene": the loading label that MainLoading animates while it loads the target.</summary>
    public static MainLoading BuildMainLoading()
    {
        var canvas = UI("Canvas", null, typeof(RectTransform), typeof(Canvas));
        var host = UI("MainLoading", canvas.transform);
        host.SetActive(false);
        var loading = host.AddComponent<MainLoading>();
        loading.loading_text = UI("loading_text", canvas.transform, typeof(Text)).GetComponent<Text>();
        host.SetActive(true);
        return loading;
    }

    /// <summary>Builds each launcher scene when it loads, as Unity opens a scene's saved objects.</summary>
    public static void BuildOnLoad(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Menu") BuildMenu();
        else if (scene.name == "MainLoadingScene") BuildMainLoading();
    }

    /// <summary>The tutorial video prefab the menu instantiates: an AVPro player under a parent that SampleApp removes.</summary>
    static GameObject BuildVideoPrefab()
    {
        var prefab = new GameObject("Video");
        prefab.SetActive(false);
        var player = UI("player", prefab.transform);
        var media = player.AddComponent<MediaPlayer>();
        media.m_AutoStart = false;
        var app = player.AddComponent<SampleApp>();
        app._MediaPlayer = media;
        app.video = UI("screen", player.transform, typeof(RawImage));
        Resources.Register("Prefabs/Video", prefab);
        return prefab;
    }
}
