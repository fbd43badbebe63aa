// Stand-in for Unity's uGUI (UnityEngine.UI and the UnityEngine canvas types): graphics, selectables, layout and the GraphicRaycaster keep their values and do their work plainly; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

    /// <summary>A screen-space overlay root canvas covers the screen: its RectTransform is kept at the screen's
    /// centre with the screen's size, so world positions under it are screen pixels (as in Unity).</summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour, IEngineBehaviour, IFrameTick
    {
        static Material s_DefaultMaterial;
        RenderMode m_RenderMode;
        /// <summary>
        /// Fixed at 1 here, since nothing sets it; Unity's Canvas has a settable scaleFactor, set
        /// by a CanvasScaler for one, which would scale an overlay root and shrink its sizeDelta.
        /// </summary>
        float m_ScaleFactor = 1f;
        public Camera worldCamera;
        /// <summary>
        /// renderOrder is a plain field that stays 0 unless set, so overlay canvases tie on it in
        /// GraphicRaycaster; Unity's Canvas.renderOrder is read-only and comes from the canvas's
        /// actual rendering order.
        /// </summary>
        public int sortingOrder, sortingLayerID, renderOrder;
        public bool overrideSorting;
        public float referencePixelsPerUnit = 100f;
        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; FitToScreen(); } }
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public bool isOverlay { get { return m_RenderMode == RenderMode.ScreenSpaceOverlay || (m_RenderMode == RenderMode.ScreenSpaceCamera && worldCamera == null); } }
        public static Material GetDefaultCanvasMaterial() { if (s_DefaultMaterial == null) s_DefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }; return s_DefaultMaterial; }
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
        public bool cull;
        public Color GetColor() { return m_Color; }
        public void SetColor(Color color) { m_Color = color; }
    }

    public static class RectTransformUtility
    {
        static Vector2 ToScreen(Camera cam, Vector3 world) { return cam == null ? new Vector2(world.x, world.y) : (Vector2)cam.WorldToScreenPoint(world); }
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null) return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }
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
    }
}

namespace UnityEngine.UI
{
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    /// <summary>Base of everything drawn on a canvas: colour, material, raycast target, and the canvas it belongs to.</summary>
    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer)), DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour
    {
        protected static Material s_DefaultUI;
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
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { foreach (var c in GetComponentsInParent<Canvas>(false)) if (c.isActiveAndEnabled) return c; return null; } }
        public CanvasRenderer canvasRenderer { get { var r = GetComponent<CanvasRenderer>(); return r != null ? r : gameObject.AddComponent<CanvasRenderer>(); } }
        /// <summary>Draw order under its canvas as of the last raycast (-1 before).</summary>
        public int depth { get { return m_Depth; } }
        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        /// <summary>
        /// SetLayoutDirty, SetVerticesDirty and SetMaterialDirty have empty bodies here, so nothing
        /// is rebuilt after a change; Unity's Graphic registers itself with the canvas update
        /// registry for a layout or graphic rebuild.
        /// </summary>
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }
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
        protected override void OnDisable() { if (m_Fade != null) { StopCoroutine(m_Fade); m_Fade = null; } base.OnDisable(); }
    }

    /// <summary>
    /// Adds nothing over Graphic here; Unity's MaskableGraphic also carries the maskable flag, the
    /// cull state and the stencil material that Mask and RectMask2D work through, none of which
    /// this stub has.
    /// </summary>
    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        /// <summary>Null is kept as the empty string, as in Unity.</summary>
        public virtual string text { get { return m_Text; } set { var v = value ?? ""; if (m_Text == v) return; m_Text = v; SetVerticesDirty(); SetLayoutDirty(); } }
        /// <summary>
        /// Adds ': ' and the text to the name-and-type form; Unity's Text inherits Object.ToString,
        /// which gives only the name and the type in parentheses.
        /// </summary>
        public override string ToString() { return name + " (UnityEngine.UI.Text): " + m_Text; }
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        [SerializeField] Sprite m_Sprite;
        Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;
        public Type type;
        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return activeSprite; } set { m_OverrideSprite = value; SetAllDirty(); } }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } }
        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public float pixelsPerUnit { get { float sp = activeSprite != null ? activeSprite.pixelsPerUnit : 100f; var c = canvas; return sp / (c != null ? c.referencePixelsPerUnit : 100f); } }
        /// <summary>Sizes the RectTransform to the sprite's pixel size.</summary>
        public override void SetNativeSize()
        {
            var s = activeSprite;
            if (s == null || rectTransform == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
            SetAllDirty();
        }
        /// <summary>
        /// Always true here; Unity's Image samples the sprite's alpha at the point and rejects it
        /// when alphaHitTestMinimumThreshold is above zero and the alpha is below it, a setting
        /// this stub lacks.
        /// </summary>
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) { return true; }
    }

    public class RawImage : MaskableGraphic
    {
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
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    /// <summary>Base of the interactive controls: interactable (CanvasGroups above included), pointer state and the colour/sprite transitions.</summary>
    public class Selectable : UIBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }
        protected static readonly List<Selectable> s_Selectables = new List<Selectable>();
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
            // The Animation transition gets no trigger here on clearing; Unity's InstantClearState
            // fires normalTrigger on the animator in that case.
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
            // For the Animation transition this checks only that an Animator exists and sets the
            // one trigger; Unity also requires the animator to be active and enabled and resets
            // the other four triggers first.
            if (m_Transition == Transition.ColorTint && targetGraphic != null) targetGraphic.CrossFadeColor(tint * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
            else if (m_Transition == Transition.SpriteSwap && image != null) image.overrideSprite = sprite;
            else if (m_Transition == Transition.Animation && animator != null && !string.IsNullOrEmpty(trigger)) animator.SetTrigger(trigger);
        }
        void Evaluate() { if (IsActive() && IsInteractable()) DoStateTransition(currentSelectionState, false); }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            // There is no OnPointerUp here, so isPointerDown stays true and the state stays
            // Pressed until OnEnable or InstantClearState resets it; Unity's Selectable clears it
            // on pointer up and returns to the highlighted or normal state.
            isPointerDown = true; Evaluate();
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; Evaluate(); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; Evaluate(); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; Evaluate(); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; Evaluate(); }
    }

    /// <summary>onClick runs when it is clicked (OnPointerClick with the left button) while active and interactable.</summary>
    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick; int m_OnClickOwner;
        public ButtonClickedEvent onClick { get { return OwnedEvent.Get(ref m_OnClick, ref m_OnClickOwner, this); } set { m_OnClick = value; m_OnClickOwner = GetInstanceID(); } }
        /// <summary>
        /// Only OnPointerClick presses here; Unity's Button also presses on a submit event, showing
        /// the pressed state briefly before fading back.
        /// </summary>
        void Press() { if (!IsActive() || !IsInteractable()) return; onClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; Press(); }
    }

    /// <summary>value is clamped to minValue..maxValue (and rounded with wholeNumbers); a change calls onValueChanged and moves the fill and handle.</summary>
    public class Slider : Selectable, IDragHandler
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] RectTransform m_FillRect, m_HandleRect;
        [SerializeField] Direction m_Direction;
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        SliderEvent m_OnValueChanged; int m_OnValueChangedOwner;
        public SliderEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        public float minValue { get { return m_MinValue; } set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); UpdateVisuals(); } }
        public float maxValue { get { return m_MaxValue; } set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); UpdateVisuals(); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); UpdateVisuals(); } }
        public virtual float value { get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }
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
            // Always jumps the value to the pressed point; Unity's Slider instead records an
            // offset when the press lands on the handle, so grabbing the handle does not move it.
            if (eventData != null) UpdateDrag(eventData, eventData.pressEventCamera);
        }
    }

    /// <summary>text passes the character limit and the content type's validation, updates textComponent and placeholder, and calls onValueChanged;
    /// DeactivateInputField (or losing selection) ends editing and calls onEndEdit.</summary>
    public class InputField : Selectable, IDragHandler
    {
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = "";
        public InputType inputType;
        public LineType lineType;
        public CharacterValidation characterValidation;
        public int characterLimit;
        public char asteriskChar = '*';
        public int caretPosition, selectionAnchorPosition, selectionFocusPosition;
        public OnValidateInput onValidateInput;
        SubmitEvent m_OnEndEdit; int m_OnEndEditOwner;
        OnChangeEvent m_OnValueChanged; int m_OnValueChangedOwner;
        bool m_Focused;
        public SubmitEvent onEndEdit { get { return OwnedEvent.Get(ref m_OnEndEdit, ref m_OnEndEditOwner, this); } set { m_OnEndEdit = value; m_OnEndEditOwner = GetInstanceID(); } }
        public OnChangeEvent onValueChanged { get { return OwnedEvent.Get(ref m_OnValueChanged, ref m_OnValueChangedOwner, this); } set { m_OnValueChanged = value; m_OnValueChangedOwner = GetInstanceID(); } }
        public bool wasCanceled { get; private set; }
        /// <summary>
        /// Text changes only through this setter here; Unity's InputField also reads typed
        /// characters each frame while focused, passing each through onValidateInput or Validate.
        /// </summary>
        public string text { get { return m_Text; } set { SetText(value, true); } }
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
                // Accepts letters, spaces and apostrophes as typed; Unity's Name validation also
                // changes case (capital at the start or after a space, lower case elsewhere),
                // refuses a space or apostrophe right after another, and allows only one
                // apostrophe.
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : '\0';
                // Any listed character is accepted anywhere; Unity's email validation also refuses
                // a second '@' and a '.' next to another '.'.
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
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        /// <summary>
        /// Only drops focus, so disabling while editing sends no onEndEdit; Unity's InputField
        /// calls DeactivateInputField from OnDisable, which does send it.
        /// </summary>
        protected override void OnDisable() { m_Focused = false; base.OnDisable(); }
        public void ActivateInputField() { if (m_TextComponent == null || !IsActive() || !IsInteractable()) return; m_Focused = true; wasCanceled = false; }
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            if (m_TextComponent != null && IsInteractable()) onEndEdit.Invoke(m_Text);
        }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return; ActivateInputField(); }
    }

    /// <summary>Arranges its active children (each frame in LateUpdate, or when forced): their localPosition and size, measured from its rect's upper-left corner.</summary>
    [DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        protected Vector2 m_TotalPreferred;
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
        internal abstract void DoLayout();
        /// <summary>
        /// Lays out on every LateUpdate; Unity's layout groups run during canvas layout rebuilds
        /// after being marked dirty, not from a per-frame callback.
        /// </summary>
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
            // Leaves the child's anchors alone and writes localPosition against the group's rect;
            // Unity's version sets both anchors to the group's upper-left corner and places the
            // child with SetInsetAndSizeFromParentEdge.
            var sd = rect.sizeDelta; sd[axis] = size; rect.sizeDelta = sd;
            var r = rectTransform.rect;
            var lp = rect.localPosition;
            if (axis == 0) lp.x = r.xMin + pos + size * rect.pivot.x; else lp.y = r.yMax - pos - size * (1f - rect.pivot.y);
            rect.localPosition = lp;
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

    /// <summary>Finds the raycast-target graphics of its canvas under a screen point, topmost (later in the hierarchy) first.
    /// A screen-space overlay canvas reads world corners as screen pixels; other canvases are seen through eventCamera.</summary>
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics = true;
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
                // Depth counts this canvas's graphics in hierarchy order; Unity's Graphic.depth is
                // canvasRenderer.absoluteDepth, the renderer's draw order, which is -1 for a
                // graphic that is not drawn.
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
