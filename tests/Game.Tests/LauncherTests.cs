using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LauncherTests : EngineTest
{
    [Fact]
    public void L1_AdvertCountsDownThenLoadsMenu_BuyOpensStore()
    {
        PlayerPrefs.SetString("Archer_Language", "Chinese");
        var advert = LauncherScenes.BuildAdvert();
        Assert.StartsWith("adv_cn_", advert.adv.sprite.name);
        var counts = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 5 * 50 && !scenesLoaded.Contains("Menu"); i++)
        {
            EngineLoop.Step(0.02f);
            if (advert.t.text != "" && !counts.Contains(advert.t.text)) counts.Add(advert.t.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "0" }, counts);
        Assert.Contains("Menu", scenesLoaded);

        EngineLoop.Reset();
        PlayerPrefs.SetString("Archer_Language", "English");
        advert = LauncherScenes.BuildAdvert();
        Assert.StartsWith("adv_en_", advert.adv.sprite.name);
        advert.btn.onClick.Invoke();
        Assert.StartsWith("https://store.example/", Application.openedURL);
    }

    [Fact]
    public void L2_BowLinksAndForwardsDrawAndRelease()
    {
        MenuOnLoad();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.Step();
        var shoot = GameObject.Find("shoot").AddComponent<MessageRecorder>();
        Assert.False(BLEController.ble_connet);
        ConnectBow();
        Assert.Equal("链接成功", GameObject.Find("Canvas/BLEText").GetComponent<Text>().text);
        BluetoothLEHardwareInterface.Bow.Press();
        BluetoothLEHardwareInterface.Bow.Release();
        Assert.Equal(new[] { "PullDown", "PullUp" }, shoot.received);
    }

    [Fact]
    public void L3_MenuButtonsLoadGamesWithTheBow_VideoWithout()
    {
        BluetoothLEHardwareInterface.Bow.Present = false;
        MenuOnLoad();
        OpenMenu();
        var butterflies = GameObject.Find("FX_Butterflies");
        LauncherScenes.gameButtons[4].onClick.Invoke();
        Assert.Equal(4, PlayerPrefs.GetInt("video_v"));
        Assert.NotNull(GameObject.Find("Video(Clone)"));
        Assert.False(butterflies.activeSelf);
        LauncherScenes.gameButtons[8].onClick.Invoke();
        EngineLoop.Step();
        Assert.DoesNotContain("ShootingRace", scenesLoaded);

        ConnectBow();
        OpenMenu();
        Assert.False(GameObject.Find("menus").transform.Find("LoadingImage").gameObject.activeSelf);
        LauncherScenes.gameButtons[9].onClick.Invoke();
        EngineLoop.Step();
        Assert.Equal("StartScene", scenesLoaded.Last());
        OpenMenu();
        LauncherScenes.gameButtons[3].onClick.Invoke();
        EngineLoop.Run(3f);
        Assert.Equal(new[] { "MainLoadingScene", "SelectScene" }, scenesLoaded.Skip(scenesLoaded.Count - 2));

        OpenMenu();
        var menu = Object.FindObjectOfType<ARcher_Menu_crl>();
        menu.Game_error();
        Assert.True(menu.erro_box.activeSelf);
        Assert.Equal("Upgrading. Stay Tuned!", menu.erro_box.transform.GetChild(0).GetComponent<Text>().text);
        menu.goappstore();
        Assert.Contains("itunes.apple.com", Application.openedURL);
    }

    static void OpenMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        EngineLoop.Run(1f);
    }
}
