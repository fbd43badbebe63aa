// Stand-in for Unity's Screen and immediate-mode GUI (UnityEngine): Screen values a host sets, and GUI/GUILayout calls that keep what they were given; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
    public enum TextClipping { Overflow = 0, Clip = 1 }
    public enum ImagePosition { ImageLeft = 0, ImageAbove = 1, ImageOnly = 2, TextOnly = 3 }

    public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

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
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
        public static void SetResolution(int width, int height, FullScreenMode mode) { SetResolution(width, height, mode != FullScreenMode.Windowed); fullScreenMode = mode; }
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
        public Texture2D background;
        public Texture2D[] scaledBackgrounds;
    }

    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public static GUIContent none { get { return new GUIContent(""); } }
        public GUIContent() { }
        public GUIContent(string text) { this.text = text ?? ""; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text ?? ""; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text ?? ""; this.tooltip = tooltip ?? ""; }
        public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip ?? ""; }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text ?? ""; this.image = image; this.tooltip = tooltip ?? ""; }
        public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(),
            onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState(), onFocused = new GUIStyleState();
        public RectOffset border = new RectOffset(), margin = new RectOffset(), padding = new RectOffset(), overflow = new RectOffset();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap, richText = true, stretchWidth = true, stretchHeight;
        public TextClipping clipping;
        public ImagePosition imagePosition;
        public Vector2 contentOffset;
        public float fixedWidth, fixedHeight;
        public static GUIStyle none { get { return new GUIStyle(); } }
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
            stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight; clipping = other.clipping; imagePosition = other.imagePosition; contentOffset = other.contentOffset; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
            normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
            onNormal = Copy(other.onNormal); onHover = Copy(other.onHover); onActive = Copy(other.onActive); onFocused = Copy(other.onFocused);
            border = CopyOffset(other.border); margin = CopyOffset(other.margin); padding = CopyOffset(other.padding); overflow = CopyOffset(other.overflow);
        }
        static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background, scaledBackgrounds = s.scaledBackgrounds }; }
        static RectOffset CopyOffset(RectOffset o) { return new RectOffset(o.left, o.right, o.top, o.bottom); }
        public float lineHeight { get { return (fontSize > 0 ? fontSize : 13) * 1.2f; } }
        /// <summary>Estimated: half the font size per narrow character, the full size for CJK and wide ones, plus padding.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            float size = fontSize > 0 ? fontSize : 13, w = 0f; int lines = 1;
            foreach (var ch in content?.text ?? "") { if (ch == '\n') lines++; else w += ch >= 0x2E80 ? size : size * 0.5f; }
            return new Vector2(w + padding.horizontal, lines * lineHeight + padding.vertical);
        }
        public float CalcHeight(GUIContent content, float width) { return CalcSize(content).y; }
        public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }
        public override string ToString() { return "GUIStyle '" + name + "'"; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public Font font;
        public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label", wordWrap = true }, button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter },
            textField = new GUIStyle { name = "textfield" }, textArea = new GUIStyle { name = "textarea" }, toggle = new GUIStyle { name = "toggle" }, window = new GUIStyle { name = "window" },
            horizontalSlider = new GUIStyle { name = "horizontalslider" }, horizontalSliderThumb = new GUIStyle { name = "horizontalsliderthumb" },
            verticalSlider = new GUIStyle { name = "verticalslider" }, verticalSliderThumb = new GUIStyle { name = "verticalsliderthumb" },
            horizontalScrollbar = new GUIStyle { name = "horizontalscrollbar" }, verticalScrollbar = new GUIStyle { name = "verticalscrollbar" }, scrollView = new GUIStyle { name = "scrollview" };
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUISkin() { label.normal.textColor = Color.white; button.normal.textColor = Color.white; box.normal.textColor = Color.white; }
        public GUIStyle FindStyle(string styleName)
        {
            foreach (var s in new[] { box, label, button, textField, textArea, toggle, window, horizontalSlider, horizontalSliderThumb, verticalSlider, verticalSliderThumb, horizontalScrollbar, verticalScrollbar, scrollView })
                if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
            foreach (var s in customStyles) if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }
        public GUIStyle GetStyle(string styleName) { var s = FindStyle(styleName); if (s == null) { Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'"); return GUIStyle.none; } return s; }
    }

    public sealed class GUILayoutOption
    {
        internal enum Type { fixedWidth, fixedHeight, minWidth, maxWidth, minHeight, maxHeight, stretchWidth, stretchHeight }
        internal readonly Type type; internal readonly object value;
        internal GUILayoutOption(Type type, object value) { this.type = type; this.value = value; }
    }

    /// <summary>Immediate-mode GUI: calls keep what they were given (the last label, the last drawn texture and its rect) so a
    /// host or test can read them; a button returns true once when pressedButton (stand-in setter) names its text.</summary>
    public class GUI
    {
        static GUISkin s_Skin;
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true, changed;
        public static int depth;
        public static string tooltip = "";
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
        public static void Label(Rect position, string text, GUIStyle style) { RecordLabel(text); }
        public static void Label(Rect position, GUIContent content) { RecordLabel(content?.text); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { RecordLabel(content?.text); }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { RecordLabel(text); }
        public static void Box(Rect position, string text, GUIStyle style) { RecordLabel(text); }
        public static void Box(Rect position, GUIContent content) { RecordLabel(content?.text); }
        public static void Box(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) { return Pressed(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(text); }
        public static bool Button(Rect position, GUIContent content) { return Pressed(content?.text); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Pressed(content?.text); }
        public static bool Button(Rect position, Texture image) { return false; }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
        public static bool RepeatButton(Rect position, string text) { return Pressed(text); }
        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { lastDrawnTexture = image; lastDrawnRect = position; lastScaleMode = scaleMode; }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image, scaleMode); }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { DrawTexture(position, image, ScaleMode.StretchToFill); }
        public static string TextField(Rect position, string text) { return text; }
        public static string TextField(Rect position, string text, int maxLength) { return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text; }
        public static string TextArea(Rect position, string text) { return text; }
        public static bool Toggle(Rect position, bool value, string text) { return Pressed(text) ? !value : value; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue)); }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return Mathf.Clamp(value, Mathf.Min(topValue, bottomValue), Mathf.Max(topValue, bottomValue)); }
        public static void BeginGroup(Rect position) { }
        public static void BeginGroup(Rect position, GUIStyle style) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() { return ""; }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { GUI.RecordLabel(text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.RecordLabel(text); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.RecordLabel(content?.text); }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.RecordLabel(content?.text); }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.RecordLabel(text); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.RecordLabel(text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Pressed(content?.text); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
        public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text; }
        public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Pressed(text) ? !value : value; }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.HorizontalSlider(new Rect(), value, leftValue, rightValue); }
        public static float VerticalSlider(float value, float topValue, float bottomValue, params GUILayoutOption[] options) { return GUI.VerticalSlider(new Rect(), value, topValue, bottomValue); }
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) { for (int i = 0; i < texts.Length; i++) if (GUI.Pressed(texts[i])) return i; return selected; }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return Toolbar(selected, texts, options); }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(GUILayoutOption.Type.fixedWidth, width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(GUILayoutOption.Type.fixedHeight, height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(GUILayoutOption.Type.minWidth, minWidth); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(GUILayoutOption.Type.maxWidth, maxWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(GUILayoutOption.Type.minHeight, minHeight); }
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption(GUILayoutOption.Type.maxHeight, maxHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(GUILayoutOption.Type.stretchWidth, expand ? 1 : 0); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(GUILayoutOption.Type.stretchHeight, expand ? 1 : 0); }
    }
}
