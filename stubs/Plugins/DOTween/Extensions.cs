// Stand-in for DOTween's extension methods (DG.Tweening): tween settings and control, and the shortcuts the scripts call on Transform, RectTransform and UI Graphic.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Sets the loop count even after the tween has started or while it sits in a sequence;
        /// DOTween ignores SetLoops once a tween has started.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (!t.killed && !t.playing) { t.playing = true; } return t; }
    }

    /// <summary>Shortcuts: each makes a Tweener targeting the component, starting from the value it has when the tween starts.</summary>
    public static class ShortcutExtensions
    {
        internal static Tweener To(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return DOTween.Register(new Tweener(target, duration, tw => { Vector3 s = get(), c = tw.isRelative ? end : end - s; return k => set(s + c * k); }));
        }
        internal static Tweener To(object target, float duration, Func<float> get, Action<float> set, float end)
        {
            return DOTween.Register(new Tweener(target, duration, tw => { float s = get(), c = tw.isRelative ? end : end - s; return k => set(s + c * k); }));
        }
        internal static Tweener To(object target, float duration, Func<Color> get, Action<Color> set, Color end)
        {
            return DOTween.Register(new Tweener(target, duration, tw => { Color s = get(), c = tw.isRelative ? end : end - s; return k => set(s + c * k); }));
        }
        internal static Tweener To(object target, float duration, Func<Quaternion> get, Action<Quaternion> set, Quaternion end)
        {
            return DOTween.Register(new Tweener(target, duration, tw => { Quaternion s = get(), e = tw.isRelative ? s * end : end; return k => set(Quaternion.SlerpUnclamped(s, e, k)); }));
        }
        static float Snap(float v, bool snapping) { return snapping ? Mathf.Round(v) : v; }
        static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v; }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        { return To(t, duration, () => t.position, v => t.position = Snap(v, snapping), endValue); }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        { return To(t, duration, () => t.position.y, v => { var p = t.position; p.y = Snap(v, snapping); t.position = p; }, endValue); }
        public static Tweener DOMoveZ(this Transform t, float endValue, float duration, bool snapping = false)
        { return To(t, duration, () => t.position.z, v => { var p = t.position; p.z = Snap(v, snapping); t.position = p; }, endValue); }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            switch (mode)
            {
                case RotateMode.FastBeyond360: return To(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue);
                case RotateMode.WorldAxisAdd:
                case RotateMode.LocalAxisAdd:
                {
                    Vector3 last = Vector3.zero;
                    return DOTween.Register(new Tweener(t, duration, tw => { last = Vector3.zero; return k => { var cur = endValue * k; t.Rotate(cur - last, mode == RotateMode.WorldAxisAdd ? Space.World : Space.Self); last = cur; }; }));
                }
                default: return To(t, duration, () => t.rotation, q => t.rotation = q, Quaternion.Euler(endValue));
            }
        }
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float duration)
        {
            return DOTween.Register(new Tweener(t, duration, tw =>
            {
                Quaternion s = t.rotation, e = (towards - t.position).sqrMagnitude > 1e-10f ? Quaternion.LookRotation(towards - t.position) : s;
                return k => t.rotation = Quaternion.SlerpUnclamped(s, e, k);
            }));
        }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return To(t, duration, () => t.localScale, v => t.localScale = v, endValue); }
        public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }

        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
        { return To(t, duration, () => t.anchoredPosition.x, v => { var p = t.anchoredPosition; p.x = Snap(v, snapping); t.anchoredPosition = p; }, endValue); }
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        { return To(t, duration, () => t.anchoredPosition.y, v => { var p = t.anchoredPosition; p.y = Snap(v, snapping); t.anchoredPosition = p; }, endValue); }
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        { return To(t, duration, () => (Vector3)t.sizeDelta, v => t.sizeDelta = (Vector2)Snap(v, snapping), (Vector3)endValue); }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        { return To(g, duration, () => g.color.a, a => { var c = g.color; c.a = a; g.color = c; }, endValue); }
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) { return To(g, duration, () => g.color, c => g.color = c, endValue); }

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
