// Base of every test: a fresh engine and empty PlayerPrefs; tests run one at a time (the engine is static).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected readonly List<string> log = new List<string>();
    protected readonly List<string> scenesLoaded = new List<string>();
    readonly List<string> thrown = new List<string>();
    readonly List<string> knownThrows = new List<string>();
    readonly Application.LogCallback onLog;
    readonly Action<Scene, LoadSceneMode> onScene;

    protected EngineTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        Resources.ClearRegistered();
        BluetoothLEHardwareInterface.Reset();
        BLEController.ble_connet = false;
        Application.openedURL = null;
        onLog = (text, stack, type) => { log.Add(text); if (type == LogType.Exception) thrown.Add(stack.TrimStart().Split('\n')[0] + ": " + text); };
        onScene = (scene, mode) => scenesLoaded.Add(scene.name);
        Application.logMessageReceived += onLog;
        SceneManager.sceneLoaded += onScene;
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= onLog;
        SceneManager.sceneLoaded -= onScene;
        foreach (var a in disposeActions) a();
        foreach (var t in thrown) Assert.True(knownThrows.Exists(k => t.StartsWith("at " + k + "(")), "The game threw " + t);
    }

    /// <summary>Names a method of the first commit's own code that throws in this test and is left alone.</summary>
    protected void KnownThrow(string method) { knownThrows.Add(method); }

    /// <summary>Runs the rest of the test under a locale that writes decimals with a comma (de-DE).</summary>
    protected void CommaDecimals()
    {
        var culture = CultureInfo.CurrentCulture;
        disposeActions.Add(() => CultureInfo.CurrentCulture = culture);
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
    }

    /// <summary>Builds the launcher's scenes as they load.</summary>
    protected void MenuOnLoad()
    {
        SceneManager.sceneLoaded += LauncherScenes.BuildOnLoad;
        disposeActions.Add(() => SceneManager.sceneLoaded -= LauncherScenes.BuildOnLoad);
    }
    protected readonly List<Action> disposeActions = new List<Action>();

    /// <summary>Connects the bow stand-in through the game's BLEController (built with the menu).</summary>
    protected void ConnectBow()
    {
        BluetoothLEHardwareInterface.Bow.Present = true;
        if (BLEController._instace == null) LauncherScenes.BuildController();
        EngineLoop.Run(3f);
        Assert.True(BLEController.ble_connet);
    }
}

/// <summary>A receiver on a scene object that records the messages it is sent.</summary>
public class MessageRecorder : MonoBehaviour
{
    public readonly List<string> received = new List<string>();
    void PullDown() { received.Add("PullDown"); }
    void PullUp() { received.Add("PullUp"); }
}
