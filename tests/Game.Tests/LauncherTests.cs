/*
 * Runs the launcher's scenes inside xUnit tests. Each test builds or loads a scene, advances the
 * engine with single steps or timed runs, and then checks the scenes recorded in scenesLoaded,
 * saved PlayerPrefs, UI text and the URL that was opened. The first class covers the timed advert,
 * pairing the bow, and the menu buttons that behave differently with and without the bow. The
 * second class covers tutorial video playback, language detection, choice and translation, and the
 * loading scenes that sit between the menu and a game. Tests call MenuOnLoad before loading Menu
 * and ConnectBow before they rely on a paired bow.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LauncherTests : EngineTest
{
    [Fact]
    public void L1_AdvertCountsDownThenLoadsMenu_BuyOpensStore()
    {
        // The language is set before BuildAdvert because the advert picks its sprite when it is
        // built: Chinese gives an "adv_cn_" sprite and English (set further down) gives an
        // "adv_en_" one.
        PlayerPrefs.SetString("Archer_Language", "Chinese");
        var advert = LauncherScenes.BuildAdvert();
        Assert.StartsWith("adv_cn_", advert.adv.sprite.name);
        var counts = new System.Collections.Generic.List<string>();
        // The loop runs at most 5 × 50 = 250 steps of 0.02 s, so the countdown gets 5 s of engine
        // time, and it stops as soon as Menu has been loaded.
        for (int i = 0; i < 5 * 50 && !scenesLoaded.Contains("Menu"); i++)
        {
            EngineLoop.Step(0.02f);
            // Each distinct non-empty countdown text is kept in the order it first appears, so the
            // assert below proves the advert showed 3, 2, 1 and 0 once each before handing over to
            // Menu.
            if (advert.t.text != "" && !counts.Contains(advert.t.text)) counts.Add(advert.t.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "0" }, counts);
        Assert.Contains("Menu", scenesLoaded);

        // The loop is reset before the second advert is built, which keeps the first advert's run
        // apart from the store check.
        EngineLoop.Reset();
        PlayerPrefs.SetString("Archer_Language", "English");
        advert = LauncherScenes.BuildAdvert();
        Assert.StartsWith("adv_en_", advert.adv.sprite.name);
        // Pressing the advert's button opens the store page without waiting for the countdown to
        // finish.
        advert.btn.onClick.Invoke();
        Assert.StartsWith("https://store.example/", Application.openedURL);
    }

    [Fact]
    public void L2_BowLinksAndForwardsDrawAndRelease()
    {
        MenuOnLoad();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.Step();
        // The recorder's received list collects the message names that reach "shoot", which is how
        // the bow's draw and release are observed.
        var shoot = GameObject.Find("shoot").AddComponent<MessageRecorder>();
        Assert.False(BLEController.ble_connet);
        ConnectBow();
        Assert.Equal("链接成功", GameObject.Find("Canvas/BLEText").GetComponent<Text>().text);
        // A press followed by a release on the bow must arrive at "shoot" as PullDown and then
        // PullUp, in that order.
        BluetoothLEHardwareInterface.Bow.Press();
        BluetoothLEHardwareInterface.Bow.Release();
        Assert.Equal(new[] { "PullDown", "PullUp" }, shoot.received);
    }

    [Fact]
    public void L3_MenuButtonsLoadGamesWithTheBow_VideoWithout()
    {
        // With no bow present, button 4 plays a tutorial video instead of a game, and button 8
        // loads nothing.
        BluetoothLEHardwareInterface.Bow.Present = false;
        MenuOnLoad();
        OpenMenu();
        var butterflies = GameObject.Find("FX_Butterflies");
        LauncherScenes.gameButtons[4].onClick.Invoke();
        // The chosen tutorial index is saved under "video_v", the Video prefab is spawned, and the
        // butterfly effect is hidden while the video plays.
        Assert.Equal(4, PlayerPrefs.GetInt("video_v"));
        Assert.NotNull(GameObject.Find("Video(Clone)"));
        Assert.False(butterflies.activeSelf);
        LauncherScenes.gameButtons[8].onClick.Invoke();
        EngineLoop.Step();
        // One step after the press, ShootingRace has still not been loaded, so this button does
        // nothing without the bow.
        Assert.DoesNotContain("ShootingRace", scenesLoaded);

        ConnectBow();
        OpenMenu();
        Assert.False(GameObject.Find("menus").transform.Find("LoadingImage").gameObject.activeSelf);
        LauncherScenes.gameButtons[9].onClick.Invoke();
        EngineLoop.Step();
        // Once the bow is paired, button 9 loads StartScene directly, with no loading scene first.
        Assert.Equal("StartScene", scenesLoaded.Last());
        OpenMenu();
        LauncherScenes.gameButtons[3].onClick.Invoke();
        // Button 3 goes through MainLoadingScene: within 3 s the last two scenes loaded are
        // MainLoadingScene and then SelectScene.
        EngineLoop.Run(3f);
        Assert.Equal(new[] { "MainLoadingScene", "SelectScene" }, scenesLoaded.Skip(scenesLoaded.Count - 2));

        OpenMenu();
        var menu = Object.FindObjectOfType<ARcher_Menu_crl>();
        // Game_error shows the error box with its message in the first child's text, and
        // goappstore opens the app store page.
        menu.Game_error();
        Assert.True(menu.erro_box.activeSelf);
        Assert.Equal("Upgrading. Stay Tuned!", menu.erro_box.transform.GetChild(0).GetComponent<Text>().text);
        menu.goappstore();
        Assert.Contains("itunes.apple.com", Application.openedURL);
    }

    /// <summary>
    /// Loads Menu and runs 1 s so the menu's startup has finished before any button in
    /// LauncherScenes.gameButtons is pressed.
    /// </summary>
    static void OpenMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.Run(1f);
    }
}

public class LauncherVideoLanguageLoadingTests : EngineTest
{
    [Fact]
    public void L4_TutorialVideoPlaysTheChosenClipThenGivesTheMenuBack()
    {
        BluetoothLEHardwareInterface.Bow.Present = false;
        MenuOnLoad();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.Run(1f);
        var menus = GameObject.Find("menus");
        var butterflies = GameObject.Find("FX_Butterflies");
        // Button 2 spawns an AVPro MediaPlayer pointed at "tlys.mp4". The timeline below is: at
        // 1.1 s the video plays and the menu is hidden; at 4.1 s the menus and butterflies are
        // back; at 5.3 s the Video clone is gone.
        LauncherScenes.gameButtons[2].onClick.Invoke();
        var player = Object.FindObjectOfType<RenderHeads.Media.AVProVideo.MediaPlayer>();
        Assert.Equal("tlys.mp4", player.m_VideoPath);
        EngineLoop.Run(1.1f);
        Assert.True(player.IsPlaying);
        Assert.False(menus.activeSelf);
        EngineLoop.Run(3f);
        Assert.True(menus.activeSelf);
        Assert.True(butterflies.activeSelf);
        EngineLoop.Run(1.2f);
        Assert.Null(GameObject.Find("Video(Clone)"));

        // A video_v of 6 makes video_play pick clip v6; the 30-frame clip ends within the 2 s of
        // running, after which Menu is loaded.
        PlayerPrefs.SetInt("video_v", 6);
        // The host stays inactive until videoplayer and v6 are assigned, because Unity runs a
        // component's Awake and OnEnable inside AddComponent only on an active object.
        var host = new GameObject("video");
        host.SetActive(false);
        var video = host.AddComponent<video_play>();
        video.videoplayer = host.AddComponent<UnityEngine.Video.VideoPlayer>();
        video.v6 = new UnityEngine.Video.VideoClip { name = "xglx", frameCount = 30 };
        host.SetActive(true);
        EngineLoop.Run(0.5f);
        Assert.Equal("xglx", video.videoplayer.clip.name);
        Assert.True(video.videoplayer.isPlaying);
        EngineLoop.Run(1.5f);
        Assert.Equal("Menu", scenesLoaded.Last());
    }

    [Fact]
    public void L5_LanguageFromSystemThenChosenAndTranslated()
    {
        // InitInfo derives the language from the system setting: Simplified Chinese gives
        // "Chinese", while French gives "English".
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        ArCher_PlayerState.Instance.InitInfo();
        Assert.Equal("Chinese", ArCher_PlayerState.Instance.Language);
        Application.systemLanguage = SystemLanguage.French;
        ArCher_PlayerState.Instance.InitInfo();
        Assert.Equal("English", ArCher_PlayerState.Instance.Language);

        // The saved language is Chinese, yet the English choice made below must win on the next
        // InitInfo.
        PlayerPrefs.SetString("Archer_Language", "Chinese");
        new GameObject("ButtonBGM", typeof(AudioSource));
        // Builds the language list: a selection image plus English and Chinese entries, each with
        // Text, Button and Language_Setting; one step lets them start before the click.
        var options = LauncherScenes.UI("languages", null);
        LauncherScenes.UI("Select_image", options.transform, typeof(Image));
        var english = LauncherScenes.UI("English", options.transform, typeof(Text), typeof(Button), typeof(Language_Setting));
        LauncherScenes.UI("Chinese", options.transform, typeof(Text), typeof(Button), typeof(Language_Setting));
        EngineLoop.Step();
        english.GetComponent<Button>().onClick.Invoke();
        EngineLoop.Step();
        // Clicking English saves that choice, marks the first language choice as done, and reloads
        // Menu through MainLoadingScene.
        Assert.Equal("English", PlayerPrefs.GetString("LanguageStateNun"));
        Assert.Equal(1, PlayerPrefs.GetInt("ArcherLanguageIsfirst"));
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
        Assert.Equal("Menu", MainLoadingScene.LoadName);
        ArCher_PlayerState.Instance.InitInfo();
        Assert.Equal("English", ArCher_PlayerState.Instance.Language);

        var page = LauncherScenes.UI("page", null);
        // The page stays inactive while its translators are wired, so they run with every field
        // already set once it is activated.
        page.SetActive(false);
        var label = LauncherScenes.UI("label", page.transform, typeof(Text)).GetComponent<Text>();
        // The label starts in Chinese; Language_Text for the MainMenu set replaces it with "Start"
        // because English is active.
        label.text = "开始游戏";
        var translate = page.AddComponent<Language_Text>();
        translate.gameName = LanguageGameName.MainMenu;
        translate.textText = new[] { label };
        var chi = page.AddComponent<changeChi>();
        chi.textgo = LauncherScenes.UI("go", page.transform, typeof(Text)).GetComponent<Text>();
        chi.textback = LauncherScenes.UI("back", page.transform, typeof(Text)).GetComponent<Text>();
        var image = LauncherScenes.UI("title", page.transform, typeof(Image));
        var swap = image.AddComponent<Language_ChangeImage>();
        swap.eng_spr = Resources.Load<Sprite>("title_en");
        page.SetActive(true);
        EngineLoop.Step();
        Assert.Equal("Start", label.text);
        Assert.Equal(new[] { "Go", "Back" }, new[] { chi.textgo.text, chi.textback.text });
        Assert.Equal("title_en", image.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ReadLanguage_FallsBackToEnglishForAMissingLanguage()
    {
        // Korean has no table, so reading falls back to entries where index 0 holds the Chinese
        // text and index 1 holds the English one.
        ReadLanguage.Instance.ReadTxt("Dragon_Korean");
        var text = ReadLanguage.Instance.GetText();
        Assert.Equal("开始", text[0]);
        Assert.Equal("Start", text[1]);
    }

    [Fact]
    public void L6_LoadingScreensPassThroughMainLoadingSceneToTheTarget()
    {
        MenuOnLoad();
        // LoadAsyncScene first loads MainLoadingScene, which shows "Loading." at 1 s and reaches
        // the target scene 1.5 s later.
        MainLoadingScene.LoadAsyncScene("DeadAwake_SelectScene");
        EngineLoop.Run(1f);
        Assert.Equal("MainLoadingScene", scenesLoaded.Last());
        Assert.Equal("Loading.", Object.FindObjectOfType<MainLoading>().loading_text.text);
        EngineLoop.Run(1.5f);
        Assert.Equal("DeadAwake_SelectScene", scenesLoaded.Last());

        var host = new GameObject("LoadScenes");
        // The host is kept inactive while loadbar and show are assigned, then one step lets
        // LoadScenes start.
        host.SetActive(false);
        var loader = host.AddComponent<LoadScenes>();
        loader.loadbar = LauncherScenes.UI("bar", null, typeof(Image)).GetComponent<Image>();
        loader.show = new GameObject("show");
        loader.show.SetActive(false);
        host.SetActive(true);
        EngineLoop.Step();
        // LoadMainScenes shows the "show" object and fills the bar at once; the fill of 1 is
        // compared to three decimal places.
        loader.LoadMainScenes();
        Assert.True(loader.show.activeSelf);
        Assert.Equal(1f, loader.loadbar.fillAmount, 3);
        EngineLoop.Run(3f);
        // The main scenes are also reached through MainLoadingScene, within 3 s.
        Assert.Equal(new[] { "MainLoadingScene", "MainScenes" }, scenesLoaded.Skip(scenesLoaded.Count - 2));
    }
}
