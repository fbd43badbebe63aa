// Stand-in for Unity's uGUI (UnityEngine.UI and the UnityEngine canvas types): graphics, selectables, layout and the GraphicRaycaster keep their values and do their work plainly; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
    [Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

    /// <summary>A screen-space overlay root canvas covers the screen: its RectTransform is kept at the screen's
    /// centre with the screen's size, so world positions under it are screen pixels (as in Unity).</summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour, IEngineBehaviour, IFrameTick
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
        static Material s_DefaultMaterial;
        RenderMode m_RenderMode;
        float m_ScaleFactor = 1f;
        public Camera worldCamera;
        public int sortingOrder, sortingLayerID, targetDisplay, renderOrder;
        public string sortingLayerName = "Default";
        public bool overrideSorting, pixelPerfect, overridePixelPerfect;
        public float planeDistance = 100f, referencePixelsPerUnit = 100f, normalizedSortingGridSize = 0.1f;
        public AdditionalCanvasShaderChannels additionalShaderChannels;
        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; FitToScreen(); } }
        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Mathf.Max(0.0001f, value); FitToScreen(); } }
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas { get { var list = GetComponentsInParent<Canvas>(true); return list.Length > 0 ? list[list.Length - 1] : this; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        public bool isOverlay { get { return m_RenderMode == RenderMode.ScreenSpaceOverlay || (m_RenderMode == RenderMode.ScreenSpaceCamera && worldCamera == null); } }
        public static Material GetDefaultCanvasMaterial() { if (s_DefaultMaterial == null) s_DefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }; return s_DefaultMaterial; }
        public static Material GetETC1SupportedCanvasMaterial() { return GetDefaultCanvasMaterial(); }
        /// <summary>Runs the layout of every active layout group and fitter now.</summary>
        public static void ForceUpdateCanvases()
        {
            foreach (var c in EngineLoop.Live<Canvas>()) c.FitToScreen();
            foreach (var f in EngineLoop.Live<ContentSizeFitter>()) f.Fit();
            foreach (var g in EngineLoop.Live<LayoutGroup>()) g.DoLayout();
            willRenderCanvases?.Invoke();
        }
        internal void FitToScreen()
        {
            if (destroyed || gameObject == null || !isOverlay || !isRootCanvas || !(transform is RectTransform rt)) return;
            rt.localScale = new Vector3(m_ScaleFactor, m_ScaleFactor, m_ScaleFactor);
            rt.sizeDelta = new Vector2(Screen.width / m_ScaleFactor, Screen.height / m_ScaleFactor);
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.rotation = Quaternion.identity;
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled) { if (activeAndEnabled) FitToScreen(); }
        void IFrameTick.FrameTick(float deltaTime) { FitToScreen(); }
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }
    }

    /// <summary>Keeps the colour and alpha that selectables and cross-fades give a graphic.</summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        public bool cull, cullTransparentMesh, hasPopInstruction;
        public int absoluteDepth, relativeDepth, materialCount = 1;
        public bool hasMoved { get { return false; } }
        public Color GetColor() { return m_Color; }
        public void SetColor(Color color) { m_Color = color; }
        public float GetAlpha() { return m_Color.a; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetInheritedAlpha() { float a = m_Color.a; for (var t = transform; t != null; t = t.parent) foreach (var g in t.GetComponents<CanvasGroup>()) if (g.enabled) a *= g.alpha; return a; }
        public void Clear() { }
        public void SetMaterial(Material material, int index) { }
        public void SetTexture(Texture texture) { }
        public void EnableRectClipping(Rect clipRect) { }
        public void DisableRectClipping() { }
    }

    public static class RectTransformUtility
    {
        static Vector2 ToScreen(Camera cam, Vector3 world) { return cam == null ? new Vector2(world.x, world.y) : (Vector2)cam.WorldToScreenPoint(world); }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return ToScreen(cam, worldPoint); }
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null) return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }
        /// <summary>Whether the point lies inside the rect's four corners as seen on screen (through cam, or as pixels without one).</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            var corners = new Vector3[4];
            rect.GetWorldCorners(corners);
            var s = new Vector2[4];
            for (int i = 0; i < 4; i++)
            {
                if (cam != null && cam.WorldToScreenPoint(corners[i]).z < 0) return false;
                s[i] = ToScreen(cam, corners[i]);
            }
            int sign = 0;
            for (int i = 0; i < 4; i++)
            {
                Vector2 a = s[i], b = s[(i + 1) % 4];
                float cross = (b.x - a.x) * (screenPoint.y - a.y) - (b.y - a.y) * (screenPoint.x - a.x);
                if (Mathf.Abs(cross) < 1e-6f) continue;
                int c = cross > 0 ? 1 : -1;
                if (sign == 0) sign = c; else if (sign != c) return false;
            }
            return sign != 0;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            var ray = ScreenPointToRay(cam, screenPoint);
            var plane = new Plane(rect.rotation * Vector3.back, rect.position);
            if (!plane.Raycast(ray, out float dist)) return false;
            worldPoint = ray.GetPoint(dist);
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) { return rectTransform.rect; }
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) { return point; }
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var rt = child as RectTransform;
            if (rt == null) return new Bounds(Vector3.zero, Vector3.zero);
            var corners = new Vector3[4]; rt.GetWorldCorners(corners);
            var b = new Bounds(root.InverseTransformPoint(corners[0]), Vector3.zero);
            for (int i = 1; i < 4; i++) b.Encapsulate(root.InverseTransformPoint(corners[i]));
            return b;
        }
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) { return CalculateRelativeRectTransformBounds(trans, trans); }
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }
    public interface ICanvasElement { void Rebuild(CanvasUpdate executing); Transform transform { get; } void LayoutComplete(); void GraphicUpdateComplete(); bool IsDestroyed(); }
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal(); void CalculateLayoutInputVertical();
        float minWidth { get; } float preferredWidth { get; } float flexibleWidth { get; }
        float minHeight { get; } float preferredHeight { get; } float flexibleHeight { get; }
        int layoutPriority { get; }
    }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }
    public interface IMaskable { void RecalculateMasking(); }
    public interface IClippable { GameObject gameObject { get; } void RecalculateClipping(); RectTransform rectTransform { get; } }
    public interface IMeshModifier { }

    /// <summary>Base of everything drawn on a canvas: colour, material, raycast target, and the canvas it belongs to.</summary>
    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer)), DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        protected static Material s_DefaultUI;
        protected static Texture2D s_WhiteTexture;
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        internal int m_Depth = -1;
        Coroutine m_Fade;
        public static Material defaultGraphicMaterial { get { if (s_DefaultUI == null) s_DefaultUI = Canvas.GetDefaultCanvasMaterial(); return s_DefaultUI; } }
        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        /// <summary>The material set on it, or the default UI material when none is, as in Unity.</summary>
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { if (s_WhiteTexture == null) s_WhiteTexture = Texture2D.whiteTexture; return s_WhiteTexture; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { foreach (var c in GetComponentsInParent<Canvas>(false)) if (c.isActiveAndEnabled) return c; return null; } }
        public CanvasRenderer canvasRenderer { get { var r = GetComponent<CanvasRenderer>(); return r != null ? r : gameObject.AddComponent<CanvasRenderer>(); } }
        /// <summary>Draw order under its canvas as of the last raycast (-1 before).</summary>
        public int depth { get { return m_Depth; } }
        public bool useLegacyMeshGeneration { get; set; }
        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        public virtual void OnCullingChanged() { }
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }
        public Rect GetPixelAdjustedRect() { return rectTransform != null ? rectTransform.rect : new Rect(); }
        /// <summary>False when a raycast filter (CanvasGroup with blocksRaycasts off, a Mask the point is outside of) above it says so.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            bool ignoreParentGroups = false, continueTraversal = true;
            for (var t = transform; t != null && continueTraversal; t = t.parent)
            {
                foreach (var c in t.GetComponents<Component>())
                {
                    if (c is Canvas cv && cv.overrideSorting) continueTraversal = false;
                    if (!(c is ICanvasRaycastFilter filter)) continue;
                    if (c is Behaviour b && !b.enabled) continue;
                    if (c is CanvasGroup group)
                    {
                        if (ignoreParentGroups) continue;
                        if (group.ignoreParentGroups) ignoreParentGroups = true;
                    }
                    if (!filter.IsRaycastLocationValid(sp, eventCamera)) return false;
                }
            }
            return true;
        }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
        /// <summary>Fades the canvas renderer's colour over duration seconds, advanced by the frame loop.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var cr = canvasRenderer;
            if (!useRGB && !useAlpha) return;
            var start = cr.GetColor();
            var target = new Color(useRGB ? targetColor.r : start.r, useRGB ? targetColor.g : start.g, useRGB ? targetColor.b : start.b, useAlpha ? targetColor.a : start.a);
            if (m_Fade != null) { StopCoroutine(m_Fade); m_Fade = null; }
            if (duration <= 0f || !gameObject.activeInHierarchy || start == target) { cr.SetColor(target); return; }
            m_Fade = StartCoroutine(Fade(cr, start, target, duration, ignoreTimeScale));
        }
        IEnumerator Fade(CanvasRenderer cr, Color start, Color target, float duration, bool ignoreTimeScale)
        {
            float t = 0f;
            while (t < duration)
            {
                t += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                cr.SetColor(Color.Lerp(start, target, Mathf.Clamp01(t / duration)));
                yield return null;
            }
            m_Fade = null;
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false); }
        protected override void OnDisable() { if (m_Fade != null) { StopCoroutine(m_Fade); m_Fade = null; } base.OnDisable(); }
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }
        [SerializeField] bool m_Maskable = true;
        CullStateChangedEvent m_OnCullStateChanged; int m_OnCullOwner;
        public bool isMaskingGraphic;
        public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
        public CullStateChangedEvent onCullStateChanged { get { return OwnedEvent.Get(ref m_OnCullStateChanged, ref m_OnCullOwner, this); } set { m_OnCullStateChanged = value; m_OnCullOwner = GetInstanceID(); } }
        public virtual void RecalculateMasking() { }
        public virtual void RecalculateClipping() { }
        public virtual void SetClipRect(Rect clipRect, bool validRect) { }
        public virtual void Cull(Rect clipRect, bool validRect) { }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] Font m_Font;
        public int fontSize = 14, resizeTextMinSize = 10, resizeTextMaxSize = 40;
        public FontStyle fontStyle;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public bool supportRichText = true, resizeTextForBestFit, alignByGeometry;
        public float lineSpacing = 1f;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public Font font { get { return m_Font; } set { m_Font = value; SetAllDirty(); } }
        /// <summary>Null is kept as the empty string, as in Unity.</summary>
        public virtual string text { get { return m_Text; } set { var v = value ?? ""; if (m_Text == v) return; m_Text = v; SetVerticesDirty(); SetLayoutDirty(); } }
        public override Texture mainTexture { get { return base.mainTexture; } }
        public float pixelsPerUnit { get { var c = canvas; return c != null ? c.scaleFactor : 1f; } }
        string Plain() { return supportRichText ? System.Text.RegularExpressions.Regex.Replace(m_Text, "<[^>]+>", "") : m_Text; }
        /// <summary>Estimated from the characters: half the font size for narrow ones, the full size for CJK and wide ones.</summary>
        public virtual float preferredWidth { get { float w = 0f; foreach (var line in Plain().Split('\n')) w = Mathf.Max(w, line.Sum(ch => ch >= 0x2E80 ? fontSize : fontSize * 0.5f)); return w; } }
        public virtual float preferredHeight { get { return Plain().Split('\n').Length * fontSize * lineSpacing; } }
        public virtual float minWidth { get { return 0f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public override string ToString() { return name + " (UnityEngine.UI.Text): " + m_Text; }
    }

    public class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
        public enum OriginHorizontal { Left = 0, Right = 1 }
        public enum OriginVertical { Bottom = 0, Top = 1 }
        public enum Origin90 { BottomLeft = 0, TopLeft = 1, TopRight = 2, BottomRight = 3 }
        public enum Origin180 { Bottom = 0, Left = 1, Top = 2, Right = 3 }
        public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }
        [SerializeField] Sprite m_Sprite;
        Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;
        public Type type;
        public bool preserveAspect, fillCenter = true, fillClockwise = true, useSpriteMesh;
        public FillMethod fillMethod = FillMethod.Radial360;
        public int fillOrigin;
        public float alphaHitTestMinimumThreshold, pixelsPerUnitMultiplier = 1f;
        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return activeSprite; } set { m_OverrideSprite = value; SetAllDirty(); } }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } }
        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public bool hasBorder { get { return false; } }
        public float pixelsPerUnit { get { float sp = activeSprite != null ? activeSprite.pixelsPerUnit : 100f; var c = canvas; return sp / (c != null ? c.referencePixelsPerUnit : 100f); } }
        public override Texture mainTexture { get { return activeSprite != null && activeSprite.texture != null ? activeSprite.texture : base.mainTexture; } }
        /// <summary>Sizes the RectTransform to the sprite's pixel size.</summary>
        public override void SetNativeSize()
        {
            var s = activeSprite;
            if (s == null || rectTransform == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
            SetAllDirty();
        }
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) { return true; }
        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return activeSprite == null ? 0f : activeSprite.rect.width / pixelsPerUnit; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return activeSprite == null ? 0f : activeSprite.rect.height / pixelsPerUnit; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Texture != null ? m_Texture : base.mainTexture; } }
        public override void SetNativeSize()
        {
            if (m_Texture == null || rectTransform == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
        }
    }

    [Serializable]
    public struct ColorBlock : IEquatable<ColorBlock>
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock { get { return new ColorBlock { normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255), pressedColor = new Color32(200, 200, 200, 255), selectedColor = new Color32(245, 245, 245, 255), disabledColor = new Color32(200, 200, 200, 128), colorMultiplier = 1f, fadeDuration = 0.1f }; } }
        public bool Equals(ColorBlock o) { return normalColor == o.normalColor && highlightedColor == o.highlightedColor && pressedColor == o.pressedColor && selectedColor == o.selectedColor && disabledColor == o.disabledColor && colorMultiplier == o.colorMultiplier && fadeDuration == o.fadeDuration; }
        public override bool Equals(object obj) { return obj is ColorBlock o && Equals(o); }
        public override int GetHashCode() { return normalColor.GetHashCode() ^ pressedColor.GetHashCode(); }
        public static bool operator ==(ColorBlock a, ColorBlock b) { return a.Equals(b); }
        public static bool operator !=(ColorBlock a, ColorBlock b) { return !a.Equals(b); }
    }
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, selectedSprite, disabledSprite;
    }
    [Serializable]
    public class AnimationTriggers
    {
        public string normalTrigger = "Normal", highlightedTrigger = "Highlighted", pressedTrigger = "Pressed", selectedTrigger = "Selected", disabledTrigger = "Disabled";
    }
    [Serializable]
    public struct Navigation
    {
        [Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
        public bool wrapAround;
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    /// <summary>Base of the interactive controls: interactable (CanvasGroups above included), pointer state and the colour/sprite transitions.</summary>
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler, IMoveHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }
        protected static readonly List<Selectable> s_Selectables = new List<Selectable>();
        public static Selectable[] allSelectablesArray { get { return s_Selectables.ToArray(); } }
        public static List<Selectable> allSelectables { get { return s_Selectables.ToList(); } }
        public static int allSelectableCount { get { return s_Selectables.Count; } }
        [SerializeField] Navigation m_Navigation = Navigation.defaultNavigation;
        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] SpriteState m_SpriteState;
        [SerializeField] AnimationTriggers m_AnimationTriggers = new AnimationTriggers();
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        bool m_TargetGraphicSet;
        SelectionState m_LastState = SelectionState.Normal;
        protected bool isPointerInside { get; set; }
        protected bool isPointerDown { get; set; }
        protected bool hasSelection { get; set; }

        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public Transition transition { get { return m_Transition; } set { m_Transition = value; OnSetProperty(); } }
        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; OnSetProperty(); } }
        public SpriteState spriteState { get { return m_SpriteState; } set { m_SpriteState = value; OnSetProperty(); } }
        public AnimationTriggers animationTriggers { get { return m_AnimationTriggers; } set { m_AnimationTriggers = value; OnSetProperty(); } }
        /// <summary>The graphic its transitions act on; when never set, the Graphic on the same object (as the editor wires it).</summary>
        public Graphic targetGraphic
        {
            get { if (m_TargetGraphic == null && !m_TargetGraphicSet && gameObject != null) m_TargetGraphic = GetComponent<Graphic>(); return m_TargetGraphic; }
            set { m_TargetGraphic = value; m_TargetGraphicSet = true; OnSetProperty(); }
        }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public Animator animator { get { return GetComponent<Animator>(); } }
        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!value && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
                OnSetProperty();
            }
        }
        /// <summary>Its own interactable flag and every enabled CanvasGroup above it (up to one that ignores parent groups).</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }
        protected SelectionState currentSelectionState
        {
            get
            {
                if (!IsInteractable()) return SelectionState.Disabled;
                if (isPointerDown) return SelectionState.Pressed;
                if (hasSelection) return SelectionState.Selected;
                if (isPointerInside) return SelectionState.Highlighted;
                return SelectionState.Normal;
            }
        }
        void OnSetProperty() { DoStateTransition(currentSelectionState, false); }
        protected override void OnEnable() { base.OnEnable(); if (!s_Selectables.Contains(this)) s_Selectables.Add(this); if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) hasSelection = true; isPointerDown = false; DoStateTransition(currentSelectionState, true); }
        protected override void OnDisable() { s_Selectables.Remove(this); InstantClearState(); base.OnDisable(); }
        protected virtual void InstantClearState()
        {
            isPointerInside = false; isPointerDown = false; hasSelection = false;
            if (m_Transition == Transition.ColorTint && targetGraphic != null) targetGraphic.CrossFadeColor(Color.white, 0f, true, true);
            else if (m_Transition == Transition.SpriteSwap && image != null) image.overrideSprite = null;
            m_LastState = SelectionState.Normal;
        }
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            m_LastState = state;
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            Color tint; Sprite sprite; string trigger;
            switch (state)
            {
                case SelectionState.Highlighted: tint = m_Colors.highlightedColor; sprite = m_SpriteState.highlightedSprite; trigger = m_AnimationTriggers.highlightedTrigger; break;
                case SelectionState.Pressed: tint = m_Colors.pressedColor; sprite = m_SpriteState.pressedSprite; trigger = m_AnimationTriggers.pressedTrigger; break;
                case SelectionState.Selected: tint = m_Colors.selectedColor; sprite = m_SpriteState.selectedSprite; trigger = m_AnimationTriggers.selectedTrigger; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; sprite = m_SpriteState.disabledSprite; trigger = m_AnimationTriggers.disabledTrigger; break;
                default: tint = m_Colors.normalColor; sprite = null; trigger = m_AnimationTriggers.normalTrigger; break;
            }
            if (m_Transition == Transition.ColorTint && targetGraphic != null) targetGraphic.CrossFadeColor(tint * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
            else if (m_Transition == Transition.SpriteSwap && image != null) image.overrideSprite = sprite;
            else if (m_Transition == Transition.Animation && animator != null && !string.IsNullOrEmpty(trigger)) animator.SetTrigger(trigger);
        }
        protected bool IsHighlighted() { return IsActive() && IsInteractable() && isPointerInside && !isPointerDown && !hasSelection; }
        protected bool IsPressed() { return IsActive() && isPointerDown; }
        void Evaluate() { if (IsActive() && IsInteractable()) DoStateTransition(currentSelectionState, false); }
        public virtual void Select() { if (EventSystem.current == null || EventSystem.current.alreadySelecting) return; EventSystem.current.SetSelectedGameObject(gameObject); }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true; Evaluate();
        }
        public virtual void OnPointerUp(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; isPointerDown = false; Evaluate(); }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; Evaluate(); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; Evaluate(); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; Evaluate(); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; Evaluate(); }
        public virtual void OnMove(AxisEventData eventData) { }
        public virtual Selectable FindSelectableOnLeft() { return m_Navigation.selectOnLeft; }
        public virtual Selectable FindSelectableOnRight() { return m_Navigation.selectOnRight; }
        public virtual Selectable FindSelectableOnUp() { return m_Navigation.selectOnUp; }
        public virtual Selectable FindSelectableOnDown() { return m_Navigation.selectOnDown; }
    }

    /// <summary>onClick runs when it is clicked (OnPointerClick with the left button, or OnSubmit) while active and interactable.</summary>
    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick; int m_OnClickOwner;
        public ButtonClickedEvent onClick { get { return OwnedEvent.Get(ref m_OnClick, ref m_OnClickOwner, this); } set { m_OnClick = value; m_OnClickOwner = GetInstanceID(); } }
        void Press() { if (!IsActive() || !IsInteractable()) return; onClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; Press(); }
        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
            if (!IsActive() || !IsInteractable()) return;
            DoStateTransition(SelectionState.Pressed, false);
            StartCoroutine(OnFinishSubmit());
        }
        IEnumerator OnFinishSubmit()
        {
            float fade = colors.fadeDuration, elapsed = 0f;
            while (elapsed < fade) { elapsed += Time.unscaledDeltaTime; yield return null; }
            DoStateTransition(currentSelectionState, false);
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            if (!m_Toggles.Contains(toggle)) throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
            foreach (var t in m_Toggles.ToArray()) { if (t == toggle) continue; if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
        }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void EnsureValidState()
        {
            if (!allowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0) { m_Toggles[0].isOn = true; NotifyToggleOn(m_Toggles[0]); }
        }
        public bool AnyTogglesOn() { return m_Toggles.Any(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return m_Toggles.Where(t => t.isOn).ToList(); }
        public Toggle GetFirstActiveToggle() { return m_Toggles.FirstOrDefault(t => t.isOn); }
        public void SetAllTogglesOff(bool sendCallback = true)
        {
            bool old = m_AllowSwitchOff; m_AllowSwitchOff = true;
            foreach (var t in m_Toggles.ToArray()) { if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
            m_AllowSwitchOff = old;
        }
    }

    /// <summary>isOn changes (by code or by a click) call onValueChanged; within a group, turning one on turns the others off.</summary>
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ToggleTransition { None = 0, Fade = 1 }
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;
        ToggleEvent m_OnValueChanged; int m_OnValueChangedOwner;
        public ToggleEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        public ToggleGroup group { get { return m_Group; } set { SetToggleGroup(value, true); PlayEffect(true); } }
        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }
        void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            if (setMemberValue) m_Group = newGroup;
            if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
            if (newGroup != null && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
        }
        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)) { m_IsOn = true; m_Group.NotifyToggleOn(this, sendCallback); }
            }
            PlayEffect(toggleTransition == ToggleTransition.None);
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }
        void PlayEffect(bool instant) { if (graphic == null) return; graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true); }
        protected override void OnEnable() { base.OnEnable(); SetToggleGroup(m_Group, false); PlayEffect(true); }
        protected override void OnDisable() { SetToggleGroup(null, false); base.OnDisable(); }
        void InternalToggle() { if (!IsActive() || !IsInteractable()) return; isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }

    /// <summary>value is clamped to minValue..maxValue (and rounded with wholeNumbers); a change calls onValueChanged and moves the fill and handle.</summary>
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] RectTransform m_FillRect, m_HandleRect;
        [SerializeField] Direction m_Direction;
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        SliderEvent m_OnValueChanged; int m_OnValueChangedOwner;
        public SliderEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; UpdateVisuals(); } }
        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; UpdateVisuals(); } }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; UpdateVisuals(); } }
        public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); UpdateVisuals(); } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); UpdateVisuals(); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); UpdateVisuals(); } }
        public virtual float value { get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }
        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }
        bool reverseValue { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }
        int axis { get { return (m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft) ? 0 : 1; } }
        float ClampValue(float input) { float v = Mathf.Clamp(input, minValue, maxValue); if (wholeNumbers) v = Mathf.Round(v); return v; }
        protected virtual void Set(float input, bool sendCallback = true)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue) return;
            m_Value = newValue;
            UpdateVisuals();
            if (sendCallback) onValueChanged.Invoke(newValue);
        }
        protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }
        void UpdateVisuals()
        {
            float n = normalizedValue;
            if (m_FillRect != null)
            {
                var fillImage = m_FillRect.GetComponent<Image>();
                if (fillImage != null && fillImage.type == Image.Type.Filled) fillImage.fillAmount = n;
                else
                {
                    Vector2 min = Vector2.zero, max = Vector2.one;
                    if (reverseValue) min[axis] = 1 - n; else max[axis] = n;
                    m_FillRect.anchorMin = min; m_FillRect.anchorMax = max;
                }
            }
            if (m_HandleRect != null)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                min[axis] = max[axis] = reverseValue ? 1 - n : n;
                m_HandleRect.anchorMin = min; m_HandleRect.anchorMax = max;
            }
        }
        void UpdateDrag(PointerEventData eventData, Camera cam)
        {
            var clickRect = m_HandleRect != null ? m_HandleRect.parent as RectTransform : m_FillRect != null ? m_FillRect.parent as RectTransform : transform as RectTransform;
            if (clickRect == null || clickRect.rect.size[axis] <= 0) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(clickRect, eventData.position, cam, out var local)) return;
            float v = Mathf.Clamp01((local[axis] - clickRect.rect.position[axis]) / clickRect.rect.size[axis]);
            normalizedValue = reverseValue ? 1f - v : v;
        }
        bool MayDrag(PointerEventData e) { return IsActive() && IsInteractable() && (e == null || e.button == PointerEventData.InputButton.Left); }
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            if (eventData != null) UpdateDrag(eventData, eventData.pressEventCamera);
        }
        public virtual void OnDrag(PointerEventData eventData) { if (!MayDrag(eventData) || eventData == null) return; UpdateDrag(eventData, eventData.pressEventCamera); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { if (eventData != null) eventData.useDragThreshold = false; }
    }

    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] RectTransform m_HandleRect;
        [SerializeField] float m_Value, m_Size = 0.2f;
        [SerializeField] int m_NumberOfSteps;
        public Direction direction;
        ScrollEvent m_OnValueChanged; int m_OnValueChangedOwner;
        public ScrollEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public int numberOfSteps { get { return m_NumberOfSteps; } set { m_NumberOfSteps = value; Set(m_Value); } }
        public float value
        {
            get { float v = m_Value; if (m_NumberOfSteps > 1) v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1); return v; }
            set { Set(value); }
        }
        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }
        void Set(float input, bool sendCallback = true)
        {
            float current = m_Value;
            m_Value = Mathf.Clamp01(input);
            if (current == value) return;
            if (sendCallback) onValueChanged.Invoke(value);
        }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { if (eventData != null) eventData.useDragThreshold = false; }
    }

    /// <summary>The normalized positions move its content inside the viewport; dragging moves the content; onValueChanged runs in LateUpdate when the content moved.</summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f, decelerationRate = 0.135f, scrollSensitivity = 1f, horizontalScrollbarSpacing, verticalScrollbarSpacing;
        public Scrollbar horizontalScrollbar, verticalScrollbar;
        public ScrollbarVisibility horizontalScrollbarVisibility, verticalScrollbarVisibility;
        public Vector2 velocity;
        ScrollRectEvent m_OnValueChanged; int m_OnValueChangedOwner;
        Vector2 m_PrevPosition; bool m_HasPrev;
        public ScrollRectEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        RectTransform viewRect { get { return viewport != null ? viewport : transform as RectTransform; } }
        Bounds ViewBounds() { var r = viewRect.rect; return new Bounds(r.center, r.size); }
        Bounds ContentBounds() { return content == null ? new Bounds() : RectTransformUtility.CalculateRelativeRectTransformBounds(viewRect, content); }
        float GetNormalized(int axis)
        {
            if (content == null) return 0f;
            Bounds c = ContentBounds(), v = ViewBounds();
            if (c.size[axis] <= v.size[axis] || Mathf.Approximately(c.size[axis], v.size[axis])) return (v.min[axis] > c.min[axis]) ? 1f : 0f;
            return (v.min[axis] - c.min[axis]) / (c.size[axis] - v.size[axis]);
        }
        void SetNormalized(float value, int axis)
        {
            if (content == null) return;
            Bounds c = ContentBounds(), v = ViewBounds();
            float hidden = c.size[axis] - v.size[axis];
            float contentMin = v.min[axis] - value * hidden;
            var lp = content.localPosition;
            float newPos = lp[axis] + contentMin - c.min[axis];
            if (Mathf.Abs(lp[axis] - newPos) > 0.01f) { lp[axis] = newPos; content.localPosition = lp; velocity[axis] = 0; }
        }
        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1); } }
        public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); } }
        public virtual void StopMovement() { velocity = Vector2.zero; }
        void Move(Vector2 delta)
        {
            if (content == null) return;
            if (!horizontal) delta.x = 0; if (!vertical) delta.y = 0;
            content.anchoredPosition += delta;
            if (movementType == MovementType.Clamped) { if (horizontal) horizontalNormalizedPosition = Mathf.Clamp01(horizontalNormalizedPosition); if (vertical) verticalNormalizedPosition = Mathf.Clamp01(verticalNormalizedPosition); }
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { if (IsActive() && eventData != null && eventData.button == PointerEventData.InputButton.Left) Move(eventData.delta); }
        public virtual void OnScroll(PointerEventData data) { if (!IsActive() || data == null) return; var d = data.scrollDelta; d.y *= -1; if (vertical && !horizontal && Mathf.Abs(d.x) > Mathf.Abs(d.y)) d.y = d.x; if (horizontal && !vertical && Mathf.Abs(d.y) > Mathf.Abs(d.x)) d.x = d.y; Move(-d * scrollSensitivity); }
        protected virtual void LateUpdate()
        {
            if (content == null) return;
            var pos = content.anchoredPosition;
            if (m_HasPrev && pos != m_PrevPosition)
            {
                var n = normalizedPosition;
                if (horizontalScrollbar != null) horizontalScrollbar.SetValueWithoutNotify(n.x);
                if (verticalScrollbar != null) verticalScrollbar.SetValueWithoutNotify(n.y);
                onValueChanged.Invoke(n);
            }
            m_PrevPosition = pos; m_HasPrev = true;
        }
    }

    /// <summary>text passes the character limit and the content type's validation, updates textComponent and placeholder, and calls onValueChanged;
    /// DeactivateInputField (or losing selection) ends editing and calls onEndEdit.</summary>
    public class InputField : Selectable, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, ISubmitHandler, ILayoutElement
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = "";
        [SerializeField] ContentType m_ContentType;
        public InputType inputType;
        public LineType lineType;
        public CharacterValidation characterValidation;
        public int characterLimit;
        public bool readOnly, shouldHideMobileInput, customCaretColor;
        public char asteriskChar = '*';
        public float caretBlinkRate = 0.85f;
        public int caretWidth = 1, caretPosition, selectionAnchorPosition, selectionFocusPosition;
        public Color caretColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f), selectionColor = new Color(168f / 255f, 206f / 255f, 255f / 255f, 192f / 255f);
        public OnValidateInput onValidateInput;
        SubmitEvent m_OnEndEdit; int m_OnEndEditOwner;
        OnChangeEvent m_OnValueChanged; int m_OnValueChangedOwner;
        bool m_Focused;
        public SubmitEvent onEndEdit { get { return OwnedEvent.Get(ref m_OnEndEdit, ref m_OnEndEditOwner, this); } set { m_OnEndEdit = value; m_OnEndEditOwner = GetInstanceID(); } }
        public OnChangeEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        [Obsolete] public OnChangeEvent onValueChange { get { return onValueChanged; } set { onValueChanged = value; } }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
        public bool isFocused { get { return m_Focused; } }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public bool wasCanceled { get; private set; }
        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                switch (value)
                {
                    case ContentType.Standard: case ContentType.Autocorrected: case ContentType.Password: characterValidation = CharacterValidation.None; break;
                    case ContentType.IntegerNumber: case ContentType.Pin: characterValidation = CharacterValidation.Integer; break;
                    case ContentType.DecimalNumber: characterValidation = CharacterValidation.Decimal; break;
                    case ContentType.Alphanumeric: characterValidation = CharacterValidation.Alphanumeric; break;
                    case ContentType.Name: characterValidation = CharacterValidation.Name; break;
                    case ContentType.EmailAddress: characterValidation = CharacterValidation.EmailAddress; break;
                }
                if (value != ContentType.Custom) lineType = LineType.SingleLine;
                if (value == ContentType.Password) inputType = InputType.Password;
            }
        }
        public string text { get { return m_Text; } set { SetText(value, true); } }
        public void SetTextWithoutNotify(string input) { SetText(input, false); }
        void SetText(string value, bool sendCallback)
        {
            if (m_Text == value) return;
            value = (value ?? "").Replace("\0", "");
            if (lineType == LineType.SingleLine) value = value.Replace("\n", "").Replace("\t", "");
            if (onValidateInput != null || characterValidation != CharacterValidation.None)
            {
                var result = "";
                OnValidateInput validator = onValidateInput ?? Validate;
                int toCheck = characterLimit > 0 ? Math.Min(characterLimit, value.Length) : value.Length;
                for (int i = 0; i < toCheck; i++) { char c = validator(result, result.Length, value[i]); if (c != 0) result += c; }
                value = result;
            }
            else if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (m_Text == value) return;
            m_Text = value;
            caretPosition = selectionAnchorPosition = selectionFocusPosition = m_Text.Length;
            UpdateLabel();
            if (sendCallback) onValueChanged.Invoke(m_Text);
        }
        protected char Validate(string text, int pos, char ch)
        {
            switch (characterValidation)
            {
                case CharacterValidation.Integer:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && !text.Contains('-')) return ch;
                    return '\0';
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && !text.Contains('-')) return ch;
                    if ((ch == '.' || ch == ',') && !text.Contains('.') && !text.Contains(',')) return ch;
                    return '\0';
                case CharacterValidation.Alphanumeric:
                    return char.IsLetterOrDigit(ch) && ch < 128 ? ch : '\0';
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : '\0';
                case CharacterValidation.EmailAddress:
                    return char.IsLetterOrDigit(ch) || "@.!#$%&'*+-/=?^_`{|}~".IndexOf(ch) >= 0 ? ch : '\0';
            }
            return ch;
        }
        void UpdateLabel()
        {
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            if (m_TextComponent != null) m_TextComponent.text = inputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
        }
        public void ForceLabelUpdate() { UpdateLabel(); }
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        protected override void OnDisable() { m_Focused = false; base.OnDisable(); }
        public void ActivateInputField() { if (m_TextComponent == null || !IsActive() || !IsInteractable()) return; m_Focused = true; wasCanceled = false; }
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            if (m_TextComponent != null && IsInteractable()) onEndEdit.Invoke(m_Text);
        }
        public void MoveTextEnd(bool shift) { caretPosition = selectionFocusPosition = m_Text.Length; if (!shift) selectionAnchorPosition = caretPosition; }
        public void MoveTextStart(bool shift) { caretPosition = selectionFocusPosition = 0; if (!shift) selectionAnchorPosition = 0; }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { if (!IsActive() || !IsInteractable()) return; if (!m_Focused) ActivateInputField(); }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return m_TextComponent != null ? m_TextComponent.preferredWidth : 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return m_TextComponent != null ? m_TextComponent.preferredHeight : 0f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 1; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    /// <summary>Keeps raycasts to the points inside its rect, for the graphics below it.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour, ICanvasRaycastFilter
    {
        public bool showMaskGraphic = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        public virtual bool MaskEnabled() { return IsActive() && graphic != null; }
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera); }
    }
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour, ICanvasRaycastFilter
    {
        public Vector4 padding;
        public Vector2Int softness;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Rect canvasRect { get { return rectTransform.rect; } }
        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera); }
        public void PerformClipping() { }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
    }
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] bool m_UseGraphicAlpha = true;
        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = new Vector2(Mathf.Clamp(value.x, -600f, 600f), Mathf.Clamp(value.y, -600f, 600f)); } }
        public bool useGraphicAlpha { get { return m_UseGraphicAlpha; } set { m_UseGraphicAlpha = value; } }
    }
    public class Outline : Shadow { }
    public class PositionAsUV1 : BaseMeshEffect { }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] bool m_IgnoreLayout;
        [SerializeField] float m_MinWidth = -1, m_MinHeight = -1, m_PreferredWidth = -1, m_PreferredHeight = -1, m_FlexibleWidth = -1, m_FlexibleHeight = -1;
        [SerializeField] int m_LayoutPriority = 1;
        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; } }
        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
        public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; } }
        public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; } }
        public virtual int layoutPriority { get { return m_LayoutPriority; } set { m_LayoutPriority = value; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public static class LayoutUtility
    {
        /// <summary>The highest-priority value set (>= 0) among the ILayoutElements of the object, else fallback.</summary>
        static float Get(RectTransform rect, Func<ILayoutElement, float> prop, float fallback)
        {
            if (rect == null) return 0f;
            float value = fallback; int priority = int.MinValue;
            foreach (var c in rect.GetComponents<Component>())
            {
                if (!(c is ILayoutElement e) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                float v = prop(e);
                if (v < 0) continue;
                if (e.layoutPriority > priority) { priority = e.layoutPriority; value = v; }
                else if (e.layoutPriority == priority && v > value) value = v;
            }
            return value;
        }
        public static float GetMinWidth(RectTransform rect) { return Get(rect, e => e.minWidth, 0f); }
        public static float GetMinHeight(RectTransform rect) { return Get(rect, e => e.minHeight, 0f); }
        public static float GetPreferredWidth(RectTransform rect) { return Mathf.Max(GetMinWidth(rect), Get(rect, e => e.preferredWidth, 0f)); }
        public static float GetPreferredHeight(RectTransform rect) { return Mathf.Max(GetMinHeight(rect), Get(rect, e => e.preferredHeight, 0f)); }
        public static float GetFlexibleWidth(RectTransform rect) { return Get(rect, e => e.flexibleWidth, 0f); }
        public static float GetFlexibleHeight(RectTransform rect) { return Get(rect, e => e.flexibleHeight, 0f); }
        public static float GetMinSize(RectTransform rect, int axis) { return axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect); }
        public static float GetPreferredSize(RectTransform rect, int axis) { return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect); }
        public static float GetFlexibleSize(RectTransform rect, int axis) { return axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect); }
    }

    public static class LayoutRebuilder
    {
        /// <summary>Lays out the groups and fitters at and below layoutRoot now.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            foreach (var f in layoutRoot.GetComponentsInChildren<ContentSizeFitter>().Reverse()) f.Fit();
            foreach (var g in layoutRoot.GetComponentsInChildren<LayoutGroup>()) g.DoLayout();
        }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    /// <summary>Arranges its active children (each frame in LateUpdate, or when forced): their localPosition and size, measured from its rect's upper-left corner.</summary>
    [DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        protected Vector2 m_TotalPreferred;
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
        protected RectTransform rectTransform { get { return transform as RectTransform; } }
        protected List<RectTransform> rectChildren
        {
            get
            {
                var list = new List<RectTransform>();
                foreach (Transform t in transform)
                {
                    var rt = t as RectTransform;
                    if (rt == null || !rt.gameObject.activeInHierarchy) continue;
                    if (rt.GetComponents<Component>().Any(c => c is ILayoutIgnorer ig && (!(c is Behaviour b) || b.isActiveAndEnabled) && ig.ignoreLayout)) continue;
                    list.Add(rt);
                }
                return list;
            }
        }
        public virtual float minWidth { get { return m_Padding.horizontal; } }
        public virtual float preferredWidth { get { return m_TotalPreferred.x; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return m_Padding.vertical; } }
        public virtual float preferredHeight { get { return m_TotalPreferred.y; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual void SetLayoutHorizontal() { DoLayout(); }
        public virtual void SetLayoutVertical() { }
        internal abstract void DoLayout();
        protected virtual void LateUpdate() { DoLayout(); }
        protected float GetAlignmentOnAxis(int axis) { return axis == 0 ? ((int)m_ChildAlignment % 3) * 0.5f : ((int)m_ChildAlignment / 3) * 0.5f; }
        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float required = requiredSpaceWithoutPadding + (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            float surplus = rectTransform.rect.size[axis] - required;
            return (axis == 0 ? m_Padding.left : m_Padding.top) + surplus * GetAlignmentOnAxis(axis);
        }
        /// <summary>Places the child so its edge lies pos from the group's left (axis 0) or top (axis 1) edge, with the given size.</summary>
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null) return;
            var sd = rect.sizeDelta; sd[axis] = size; rect.sizeDelta = sd;
            var r = rectTransform.rect;
            var lp = rect.localPosition;
            if (axis == 0) lp.x = r.xMin + pos + size * rect.pivot.x; else lp.y = r.yMax - pos - size * (1f - rect.pivot.y);
            rect.localPosition = lp;
        }
        protected void SetChildAlongAxisKeepSize(RectTransform rect, int axis, float pos)
        {
            if (rect == null) return;
            SetChildAlongAxis(rect, axis, pos, rect.sizeDelta[axis]);
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        [SerializeField] Corner m_StartCorner;
        [SerializeField] Axis m_StartAxis;
        [SerializeField] Vector2 m_CellSize = new Vector2(100, 100), m_Spacing;
        [SerializeField] Constraint m_Constraint;
        [SerializeField] int m_ConstraintCount = 2;
        public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
        public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
        internal override void DoLayout()
        {
            var children = rectChildren;
            int n = children.Count;
            var size = rectTransform.rect.size;
            int cellCountX, cellCountY;
            if (m_Constraint == Constraint.FixedColumnCount) { cellCountX = m_ConstraintCount; cellCountY = n > 0 ? Mathf.CeilToInt(n / (float)cellCountX - 0.001f) : 1; }
            else if (m_Constraint == Constraint.FixedRowCount) { cellCountY = m_ConstraintCount; cellCountX = n > 0 ? Mathf.CeilToInt(n / (float)cellCountY - 0.001f) : 1; }
            else
            {
                cellCountX = m_CellSize.x + m_Spacing.x <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.x - m_Padding.horizontal + m_Spacing.x + 0.001f) / (m_CellSize.x + m_Spacing.x)));
                cellCountY = m_CellSize.y + m_Spacing.y <= 0 ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.y - m_Padding.vertical + m_Spacing.y + 0.001f) / (m_CellSize.y + m_Spacing.y)));
            }
            int cornerX = (int)m_StartCorner % 2, cornerY = (int)m_StartCorner / 2;
            int cellsPerMainAxis, actualX, actualY;
            if (m_StartAxis == Axis.Horizontal) { cellsPerMainAxis = cellCountX; actualX = Mathf.Clamp(cellCountX, 1, Mathf.Max(1, n)); actualY = Mathf.Clamp(cellCountY, 1, Mathf.Max(1, Mathf.CeilToInt(n / (float)cellsPerMainAxis))); }
            else { cellsPerMainAxis = cellCountY; actualY = Mathf.Clamp(cellCountY, 1, Mathf.Max(1, n)); actualX = Mathf.Clamp(cellCountX, 1, Mathf.Max(1, Mathf.CeilToInt(n / (float)cellsPerMainAxis))); }
            var required = new Vector2(actualX * m_CellSize.x + (actualX - 1) * m_Spacing.x, actualY * m_CellSize.y + (actualY - 1) * m_Spacing.y);
            m_TotalPreferred = new Vector2(required.x + m_Padding.horizontal, required.y + m_Padding.vertical);
            var start = new Vector2(GetStartOffset(0, required.x), GetStartOffset(1, required.y));
            for (int i = 0; i < n; i++)
            {
                int posX, posY;
                if (m_StartAxis == Axis.Horizontal) { posX = i % cellsPerMainAxis; posY = i / cellsPerMainAxis; }
                else { posX = i / cellsPerMainAxis; posY = i % cellsPerMainAxis; }
                if (cornerX == 1) posX = actualX - 1 - posX;
                if (cornerY == 1) posY = actualY - 1 - posY;
                SetChildAlongAxis(children[i], 0, start.x + (m_CellSize.x + m_Spacing.x) * posX, m_CellSize.x);
                SetChildAlongAxis(children[i], 1, start.y + (m_CellSize.y + m_Spacing.y) * posY, m_CellSize.y);
            }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true, m_ChildForceExpandHeight = true, m_ChildControlWidth = true, m_ChildControlHeight = true, m_ChildScaleWidth, m_ChildScaleHeight, m_ReverseArrangement;
        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
        public bool childControlWidth { get { return m_ChildControlWidth; } set { m_ChildControlWidth = value; } }
        public bool childControlHeight { get { return m_ChildControlHeight; } set { m_ChildControlHeight = value; } }
        public bool childScaleWidth { get { return m_ChildScaleWidth; } set { m_ChildScaleWidth = value; } }
        public bool childScaleHeight { get { return m_ChildScaleHeight; } set { m_ChildScaleHeight = value; } }
        public bool reverseArrangement { get { return m_ReverseArrangement; } set { m_ReverseArrangement = value; } }
        float ChildSize(RectTransform c, int axis, bool control) { return control ? LayoutUtility.GetPreferredSize(c, axis) : c.sizeDelta[axis]; }
        /// <summary>Lays the children out one after another along the main axis (0 horizontal, 1 vertical).</summary>
        protected void Layout(int mainAxis)
        {
            var children = rectChildren;
            if (m_ReverseArrangement) children.Reverse();
            int cross = 1 - mainAxis;
            bool controlMain = mainAxis == 0 ? m_ChildControlWidth : m_ChildControlHeight, controlCross = cross == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expandMain = mainAxis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight, expandCross = cross == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            var size = rectTransform.rect.size;
            float innerMain = size[mainAxis] - (mainAxis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            float innerCross = size[cross] - (cross == 0 ? m_Padding.horizontal : m_Padding.vertical);
            var sizes = children.Select(c => ChildSize(c, mainAxis, controlMain)).ToList();
            float total = sizes.Sum() + m_Spacing * Mathf.Max(0, children.Count - 1);
            float surplus = innerMain - total;
            float share = expandMain && surplus > 0 && children.Count > 0 ? surplus / children.Count : 0f;
            float pos = share > 0 ? (mainAxis == 0 ? m_Padding.left : m_Padding.top) : GetStartOffset(mainAxis, total);
            float maxCross = 0f;
            for (int i = 0; i < children.Count; i++)
            {
                var c = children[i];
                float allotted = sizes[i] + share;
                float childMain = controlMain ? allotted : sizes[i];
                SetChildAlongAxis(c, mainAxis, pos + (allotted - childMain) * GetAlignmentOnAxis(mainAxis), childMain);
                pos += allotted + m_Spacing;
                float childCross = controlCross ? (expandCross ? innerCross : Mathf.Min(innerCross, LayoutUtility.GetPreferredSize(c, cross))) : c.sizeDelta[cross];
                maxCross = Mathf.Max(maxCross, childCross);
                SetChildAlongAxis(c, cross, (cross == 0 ? m_Padding.left : m_Padding.top) + (innerCross - childCross) * GetAlignmentOnAxis(cross), childCross);
            }
            var tp = Vector2.zero;
            tp[mainAxis] = total + (mainAxis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            tp[cross] = maxCross + (cross == 0 ? m_Padding.horizontal : m_Padding.vertical);
            m_TotalPreferred = tp;
        }
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { internal override void DoLayout() { Layout(0); } }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { internal override void DoLayout() { Layout(1); } }

    /// <summary>Sizes its RectTransform to the preferred (or minimum) size of the layout elements on it, in LateUpdate or when forced.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        [SerializeField] protected FitMode m_HorizontalFit, m_VerticalFit;
        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }
        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }
        internal void Fit()
        {
            var rt = transform as RectTransform;
            if (rt == null) return;
            foreach (var g in GetComponents<LayoutGroup>()) if (g.isActiveAndEnabled) g.DoLayout();
            var sd = rt.sizeDelta;
            for (int axis = 0; axis < 2; axis++)
            {
                var mode = axis == 0 ? m_HorizontalFit : m_VerticalFit;
                if (mode == FitMode.MinSize) sd[axis] = LayoutUtility.GetMinSize(rt, axis);
                else if (mode == FitMode.PreferredSize) sd[axis] = LayoutUtility.GetPreferredSize(rt, axis);
            }
            rt.sizeDelta = sd;
        }
        public virtual void SetLayoutHorizontal() { Fit(); }
        public virtual void SetLayoutVertical() { }
        protected virtual void LateUpdate() { Fit(); }
    }

    [RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
    public class AspectRatioFitter : UIBehaviour, ILayoutSelfController
    {
        public enum AspectMode { None = 0, WidthControlsHeight = 1, HeightControlsWidth = 2, FitInParent = 3, EnvelopeParent = 4 }
        public AspectMode aspectMode;
        public float aspectRatio = 1f;
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        protected virtual void LateUpdate()
        {
            var rt = transform as RectTransform;
            if (rt == null || aspectRatio <= 0) return;
            if (aspectMode == AspectMode.WidthControlsHeight) rt.sizeDelta = new Vector2(rt.sizeDelta.x, rt.sizeDelta.x / aspectRatio);
            else if (aspectMode == AspectMode.HeightControlsWidth) rt.sizeDelta = new Vector2(rt.sizeDelta.y * aspectRatio, rt.sizeDelta.y);
        }
    }

    /// <summary>Sets its root canvas's scaleFactor each frame from the screen size (Update), as Unity's does.</summary>
    [RequireComponent(typeof(Canvas)), DisallowMultipleComponent]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }
        public ScaleMode uiScaleMode;
        public float scaleFactor = 1f, referencePixelsPerUnit = 100f, matchWidthOrHeight, fallbackScreenDPI = 96f, defaultSpriteDPI = 96f, dynamicPixelsPerUnit = 1f;
        public Vector2 referenceResolution = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode;
        public Unit physicalUnit = Unit.Points;
        protected override void OnEnable() { base.OnEnable(); Handle(); }
        protected virtual void Update() { Handle(); }
        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace) return;
            float s = scaleFactor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0 && referenceResolution.y > 0)
            {
                float wr = Screen.width / referenceResolution.x, hr = Screen.height / referenceResolution.y;
                if (screenMatchMode == ScreenMatchMode.Expand) s = Mathf.Min(wr, hr);
                else if (screenMatchMode == ScreenMatchMode.Shrink) s = Mathf.Max(wr, hr);
                else s = Mathf.Pow(2f, Mathf.Lerp(Mathf.Log(wr, 2f), Mathf.Log(hr, 2f), matchWidthOrHeight));
            }
            else if (uiScaleMode == ScaleMode.ConstantPhysicalSize)
            {
                float dpi = Screen.dpi > 0 ? Screen.dpi : fallbackScreenDPI;
                float target = physicalUnit == Unit.Centimeters ? 2.54f : physicalUnit == Unit.Millimeters ? 25.4f : physicalUnit == Unit.Inches ? 1f : physicalUnit == Unit.Points ? 72f : 6f;
                s = dpi / target;
            }
            if (canvas.scaleFactor != s) canvas.scaleFactor = s;
            canvas.referencePixelsPerUnit = referencePixelsPerUnit;
        }
    }

    /// <summary>Finds the raycast-target graphics of its canvas under a screen point, topmost (later in the hierarchy) first.
    /// A screen-space overlay canvas reads world corners as screen pixels; other canvases are seen through eventCamera.</summary>
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }
        public bool ignoreReversedGraphics = true;
        public BlockingObjects blockingObjects = BlockingObjects.None;
        public LayerMask blockingMask = -1;
        Canvas canvas { get { return GetComponent<Canvas>(); } }
        public override int sortOrderPriority { get { var c = canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; } }
        public override int renderOrderPriority { get { var c = canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.renderOrder : base.renderOrderPriority; } }
        public override Camera eventCamera
        {
            get
            {
                var c = canvas;
                if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null)) return null;
                return c.worldCamera != null ? c.worldCamera : Camera.main;
            }
        }
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var c = canvas;
            if (c == null || !c.isActiveAndEnabled || eventData == null || !IsActive()) return;
            c.FitToScreen();
            var cam = eventCamera;
            Vector2 pos = eventData.position;
            var hits = new List<Graphic>();
            int depth = 0;
            foreach (var g in c.GetComponentsInChildren<Graphic>())
            {
                if (g.canvas != c) continue;
                g.m_Depth = depth++;
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.canvasRenderer.cull) continue;
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, pos, cam)) continue;
                if (!g.Raycast(pos, cam)) continue;
                hits.Add(g);
            }
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            var camForward = cam != null ? cam.transform.rotation * Vector3.forward : Vector3.forward;
            foreach (var g in hits)
            {
                var go = g.gameObject;
                if (ignoreReversedGraphics && Vector3.Dot(camForward, go.transform.rotation * Vector3.forward) <= 0) continue;
                float distance = 0f;
                Vector3 worldPos;
                if (cam == null || c.renderMode == RenderMode.ScreenSpaceOverlay) worldPos = new Vector3(pos.x, pos.y, go.transform.position.z);
                else
                {
                    var ray = cam.ScreenPointToRay(pos);
                    var fwd = go.transform.rotation * Vector3.forward;
                    float denom = Vector3.Dot(fwd, ray.direction);
                    if (Mathf.Approximately(denom, 0f)) continue;
                    distance = Vector3.Dot(fwd, go.transform.position - ray.origin) / denom;
                    if (distance < 0) continue;
                    worldPos = ray.GetPoint(distance);
                }
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = go, module = this, distance = distance, screenPosition = pos, index = resultAppendList.Count,
                    depth = g.depth, sortingLayer = c.sortingLayerID, sortingOrder = c.sortingOrder, worldPosition = worldPos, worldNormal = -(go.transform.rotation * Vector3.forward)
                });
            }
        }
    }
}
