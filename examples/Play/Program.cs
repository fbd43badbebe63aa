// The start: runs the launcher headless. It builds the advert screen, and the menu when "Menu"
// loads, runs frames and prints the log, the texts and each scene load. An argument 1-9 presses
// that game's menu button once the bow is connected.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        int game = args.Length > 0 && int.TryParse(args[0], out var n) && n >= 1 && n <= 9 ? n : 0;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("== scene loaded: " + scene.name);
            LauncherScenes.BuildOnLoad(scene, mode);
        };
        var advert = LauncherScenes.BuildAdvert();
        string shown = null;
        bool pressed = false;
        for (int frame = 0; frame < 50 * 12; frame++)
        {
            EngineLoop.Step(0.02f);
            var label = advert != null ? advert.t.text : GameObject.Find("Canvas/BLEText")?.GetComponent<Text>().text;
            if (!string.IsNullOrEmpty(label) && label != shown) Console.WriteLine("text: " + (shown = label));
            if (SceneManager.GetActiveScene().name == "Menu") advert = null;
            if (game > 0 && !pressed && BLEController.ble_connet && LauncherScenes.gameButtons[game] != null && Time.timeSinceLevelLoad > 2f)
            {
                Console.WriteLine("press game button " + game);
                LauncherScenes.gameButtons[game].onClick.Invoke();
                pressed = true;
            }
        }
        Console.WriteLine("bow connected: " + BLEController.ble_connet + ", scene: " + SceneManager.GetActiveScene().name);
    }
}
