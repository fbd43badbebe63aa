// The rest of src/: rope demos, FlyCam/WaypointCam, split screen and image effects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the remaining gameplay scripts by building small scenes in code, stepping the engine loop,
/// and asserting on scene loads, camera positions and viewport rectangles, UI state and the last
/// image blit. Inspector-only fields, including private ones and a private nested camera-pair type,
/// are filled in through reflection before the objects are activated. The split-screen flag is
/// static and so outlives a test, which is why it is cleared on disposal. Input is simulated by
/// toggling keys or touches across engine steps.
/// </summary>
public class RestTests : EngineTest
{
    /// <summary>
    /// Clears the static split-screen flag so that a test that turned it on cannot leave later
    /// tests in split mode.
    /// </summary>
    public override void Dispose()
    {
        SpiltScreenController.NeedSpiltScreen = false;
        base.Dispose();
    }

    /// <summary>Sets an Inspector field (private [SerializeField] ones too).</summary>
    static void Set(object target, string field, object value)
    {
        // GetField returns null for an unknown name, so a misspelt field fails with a
        // NullReferenceException. Fields declared privately on a base class are not found with
        // these flags.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Holds the key down for one frame and releases it on the next, so the press is seen in
    /// exactly one step.
    /// </summary>
    static void Key(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.Step();
        Input.SetKey(key, false);
        EngineLoop.Step();
    }

    [Fact]
    public void RopeDemoKeysLoadLevelsAndShowHelp()
    {
        var logic = new GameObject("Logic");
        logic.AddComponent<LogicGlobal>();
        logic.AddComponent<LogicLamp>();
        // Keeps the logic object alive across scene loads, so each later key press is still
        // handled after the previous one changes the scene.
        UnityEngine.Object.DontDestroyOnLoad(logic);
        EngineLoop.Step();
        Assert.Contains("Press 1-4 to select different sample scenes", GUI.labels);
        Assert.Contains("Lamp rope physics test (procedural rope linked to a dynamic object)", GUI.labels);

        // Alpha5 is outside the 1-4 range in the help text, so nothing is loaded.
        Key(KeyCode.Alpha5);
        Assert.Empty(scenesLoaded);
        Key(KeyCode.Alpha3);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Key(KeyCode.Alpha1);
        Key(KeyCode.Alpha4);
        Key(KeyCode.Alpha2);
        // Each digit loads build index digit minus one: keys 3, 1, 4, 2 give "2", "0", "3", "1".
        Assert.Equal(new[] { "2", "0", "3", "1" }, scenesLoaded);
    }

    [Fact]
    public void FlyCamFliesThroughWaypointsInOrderAndWraps()
    {
        var route = new GameObject("Waypoints");
        var points = new[] { new Vector3(0, 0, 100), new Vector3(100, 0, 100), new Vector3(100, 0, 0) };
        // The children are parented first and only then moved, so the second loop sets their world
        // positions directly.
        foreach (var p in points) new GameObject("P").transform.SetParent(route.transform, false);
        for (int i = 0; i < points.Length; i++) route.transform.GetChild(i).position = points[i];
        route.AddComponent<WaypointCam>();
        var cam = new GameObject("FlyCam");
        cam.transform.position = new Vector3(0, 0, -30);
        var fly = cam.AddComponent<FlyCam>();
        fly.rotateSpeed = 3f;

        // The order in which it comes within reach of each point (entry 0 is the route object itself).
        var visited = new List<int>();
        // Stops after five visits or 3000 frames. A point is recorded only when it differs from
        // the last entry, so staying within reach of one point for several frames counts once.
        for (int f = 0; f < 3000 && visited.Count < 5; f++)
        {
            EngineLoop.Step();
            for (int i = 0; i < WaypointCam.waypoints.Length; i++)
                if (Vector3.Distance(cam.transform.position, WaypointCam.waypoints[i].position) < fly.magnitudeMax
                    && (visited.Count == 0 || visited[visited.Count - 1] != i)) visited.Add(i);
        }
        // The route object sits at the origin, 30 units from the camera's start, so it is reached
        // first; the last entry shows the route wrapping from point 3 back to index 0.
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, visited);
    }

    /// <summary>The split screen controller with one left/right camera pair, a split-only object and a game canvas.</summary>
    SpiltScreenController SplitScene(out Camera left, out Camera right, out GameObject splitOnly, out CanvasGroup canvas)
    {
        left = new GameObject("LeftCamera").AddComponent<Camera>();
        right = new GameObject("RightCamera").AddComponent<Camera>();
        splitOnly = new GameObject("SplitLine");
        canvas = new GameObject("GameCanvas").AddComponent<CanvasGroup>();
        var go = new GameObject("SpiltScreen");
        // Unity defers Awake and OnEnable on an inactive object until SetActive(true), so the
        // controller starts only after every field below is set.
        go.SetActive(false);
        var ctrl = go.AddComponent<SpiltScreenController>();
        // The pair type is private, so both the instance and the typed one-element array have to
        // be created through reflection before the field can be assigned.
        var pairType = typeof(SpiltScreenController).GetNestedType("VRCameraObject", BindingFlags.NonPublic);
        var pair = Activator.CreateInstance(pairType);
        Set(pair, "leftCamera", left);
        Set(pair, "rightCamera", right);
        var pairs = Array.CreateInstance(pairType, 1);
        pairs.SetValue(pair, 0);
        Set(ctrl, "VRCameras", pairs);
        Set(ctrl, "needActiveWhenSplitScreen", new[] { splitOnly });
        Set(ctrl, "gameCanvases", new[] { canvas });
        go.SetActive(true);
        return ctrl;
    }

    [Fact]
    public void SplitScreenOffGivesLeftCameraTheWholeScreen_OnLaysCamerasSideBySideWithSavedPupilDistance()
    {
        PlayerPrefs.SetFloat(SpiltScreenController.PlayerPrefs_PupliDis, 0.1f);
        foreach (bool on in new[] { false, true })
        {
            // The flag is set before a fresh scene is built, so each pass configures its
            // controller from scratch.
            SpiltScreenController.NeedSpiltScreen = on;
            SplitScene(out var left, out var right, out var splitOnly, out var canvas);
            EngineLoop.Step();
            // With a saved distance of 0.1, split mode gives a left width of 0.5 − 0.1 = 0.4 and a
            // right x of 0.5 + 0.1 = 0.6. Without split mode the left camera covers the full
            // width.
            Assert.Equal(on ? 0.4f : 1f, left.rect.width, 4);
            Assert.Equal(on ? 0.6f : 0f, right.rect.x, 4);
            Assert.Equal(on, right.gameObject.activeSelf);
            Assert.Equal(on, splitOnly.activeSelf);
            Assert.Equal(on ? 0.5f : 1f, canvas.alpha);
        }
    }

    /// <summary>The game panel's pupil-distance slider, and a touch that hides the panel while the finger is down.</summary>
    [Fact]
    public void SplitScreenPanelSliderMovesCamerasAndTouchHidesPanel()
    {
        PlayerPrefs.SetFloat(SpiltScreenController.PlayerPrefs_PupliDis, 0.1f);
        SpiltScreenController.NeedSpiltScreen = true;
        SplitScene(out var left, out var right, out _, out _);
        var panel = new GameObject("SpiltScreenGamePanel");
        panel.SetActive(false);
        var slider = new GameObject("Slider").AddComponent<Slider>();
        Set(panel.AddComponent<SpiltScreenGamePanel>(), "pupliDisSlider", slider);
        panel.SetActive(true);
        EngineLoop.Step();
        // The slider starts at the saved distance and is capped at the controller's maximum.
        Assert.Equal(0.1f, slider.value, 4);
        Assert.Equal(SpiltScreenController.PupliMaxDis, slider.maxValue);

        // No engine step follows, so saving the preference and laying out the cameras both take
        // effect on the value change itself: 0.5 − 0.2 = 0.3 and 0.5 + 0.2 = 0.7.
        slider.value = 0.2f;
        Assert.Equal(0.2f, PlayerPrefs.GetFloat(SpiltScreenController.PlayerPrefs_PupliDis), 4);
        Assert.Equal(0.3f, left.rect.width, 4);
        Assert.Equal(0.7f, right.rect.x, 4);

        // A touch that begins hides the panel, and its end shows the panel again.
        Input.SetTouches(new Touch { phase = TouchPhase.Began });
        EngineLoop.Step();
        Assert.False(panel.activeSelf);
        Input.SetTouches(new Touch { phase = TouchPhase.Ended });
        EngineLoop.Step();
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void SplitScreenPanelGoesWhenSplitScreenIsOff()
    {
        var panel = new GameObject("SpiltScreenGamePanel");
        panel.AddComponent<SpiltScreenGamePanel>();
        EngineLoop.Step();
        EngineLoop.Step();
        // Unity's overloaded equality reports a destroyed object as equal to null. The flag is
        // false here because it is reset on disposal.
        Assert.True(panel == null);
        Assert.Null(GameObject.Find("SpiltScreenTouch"));
    }

    [Fact]
    public void TwistEffectPassesCameraImageThroughItsMaterial()
    {
        var cam = new GameObject("Camera").AddComponent<Camera>();
        var twist = cam.gameObject.AddComponent<Ixtanex_Twist>();
        twist.twistMaterial = new Material(Shader.Find("Ixtanex/Twist"));
        EngineLoop.Step();
        Assert.Same(twist.twistMaterial, cam.lastImage.lastBlitMaterial);
        Assert.NotNull(cam.lastImage.lastBlitSource);

        // With no material set, nothing is blitted through a material.
        twist.twistMaterial = null;
        EngineLoop.Step();
        Assert.Null(cam.lastImage.lastBlitMaterial);
    }

    /// <summary>Radial blur: pass 0 blurs an eighth-size copy, pass 1 lays it over the full image; a zero setting copies the image through.</summary>
    [Fact]
    public void RadialBlurBlursAnEighthSizeCopyThenCombines()
    {
        var cam = new GameObject("Camera").AddComponent<Camera>();
        var blur = cam.gameObject.AddComponent<Ixtanex_RadialBlur>();
        blur.stretchEffectShader = Shader.Find("Ixtanex/RadialBlur");
        EngineLoop.Step();
        var image = cam.lastImage;
        Assert.Same(blur.material, image.lastBlitMaterial);
        Assert.Equal(1, image.lastBlitPass);
        var blurred = (RenderTexture)blur.material.GetTexture("_BlurTex");
        // The blur texture uses integer division of the image width: an 800-wide image gives a
        // 100-wide copy.
        Assert.Equal(image.width / 8, blurred.width);

        // A zero strength copies the image through without a material.
        blur.m_SampleStrength = 0f;
        EngineLoop.Step();
        Assert.Null(image.lastBlitMaterial);
    }
}
