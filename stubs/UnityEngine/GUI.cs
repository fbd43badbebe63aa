// Stand-in for Unity's Screen and immediate-mode GUI (UnityEngine): Screen values a host sets, and GUI/GUILayout calls that keep what they were given; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

    public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    /// <summary>The screen: 1920x1080 landscape by default; width, height and dpi have stand-in setters for hosts and tests.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 96f;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static bool fullScreen = true, showCursor = true;
        public static FullScreenMode fullScreenMode = FullScreenMode.FullScreenWindow;
        [Obsolete("Use Cursor.lockState and Cursor.visible instead.")] public static bool lockCursor;
        /// <summary>Back to the defaults (stand-in only; for whoever resets the engine).</summary>
        internal static void Reset()
        {
            width = 1920; height = 1080; dpi = 96f; sleepTimeout = SleepTimeout.SystemSetting; orientation = ScreenOrientation.LandscapeLeft;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
            fullScreen = true; showCursor = true; fullScreenMode = FullScreenMode.FullScreenWindow;
#pragma warning disable 618
            lockCursor = false;
#pragma warning restore 618
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public bool wordWrap;
        public GUIStyle() { }
        public override string ToString() { return "GUIStyle '" + name + "'"; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label", wordWrap = true }, button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
        public GUISkin() { label.normal.textColor = Color.white; button.normal.textColor = Color.white; box.normal.textColor = Color.white; }
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>Immediate-mode GUI: calls keep what they were given (the last label, the last drawn texture and its rect) so a
    /// host or test can read them; a button returns true once when pressedButton (stand-in setter) names its text.</summary>
    public class GUI
    {
        static GUISkin s_Skin;
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true, changed;
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin { get { if (s_Skin == null) s_Skin = new GUISkin { name = "GameSkin" }; return s_Skin; } set { s_Skin = value; } }
        /// <summary>Stand-in only: the text of the last label or box drawn by GUI or GUILayout.</summary>
        public static string lastLabel;
        /// <summary>Stand-in only: the label texts drawn lately, in order (the latest 500 to 1000; a host may clear it).</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>Stand-in only: the last texture GUI.DrawTexture drew, and where.</summary>
        public static Texture lastDrawnTexture;
        public static Rect lastDrawnRect;
        public static ScaleMode lastScaleMode;
        /// <summary>Stand-in only: the next GUI or GUILayout button whose text equals this returns true (once).</summary>
        public static string pressedButton;

        internal static void RecordLabel(string text) { lastLabel = text; labels.Add(text); if (labels.Count > 1000) labels.RemoveRange(0, 500); }
        internal static bool Pressed(string text)
        {
            if (pressedButton == null || text != pressedButton || !enabled) return false;
            pressedButton = null; changed = true; return true;
        }
        /// <summary>Back to the defaults (stand-in only; for whoever resets the engine).</summary>
        internal static void Reset()
        {
            s_Skin = null; color = backgroundColor = contentColor = Color.white; enabled = true; changed = false; depth = 0; matrix = Matrix4x4.identity;
            lastLabel = null; labels.Clear(); lastDrawnTexture = null; lastDrawnRect = new Rect(); pressedButton = null;
        }

        public static void Label(Rect position, string text) { RecordLabel(text); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { lastDrawnTexture = image; lastDrawnRect = position; lastScaleMode = scaleMode; }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { GUI.RecordLabel(text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
    }
}
