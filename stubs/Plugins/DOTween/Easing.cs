// Stand-in for DOTween's ease curves (DG.Tweening): the Ease enum and the Penner ease functions (also used by the iTween stand-in).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }

    /// <summary>Ease functions by name: "Linear" or a mode ("In", "Out", "InOut") followed by a family ("Quad", "Sine", "Back"...).</summary>
    internal static class Easing
    {
        internal static float Evaluate(Ease ease, float t) { return ease == Ease.INTERNAL_Zero ? (t < 1f ? 0f : 1f) : Evaluate(ease.ToString(), t); }

        internal static float Evaluate(string name, float t)
        {
            if (name.StartsWith("InOut", StringComparison.OrdinalIgnoreCase))
            {
                string f = name.Substring(5);
                return t < 0.5f ? In(f, 2f * t) * 0.5f : 1f - In(f, 2f - 2f * t) * 0.5f;
            }
            if (name.StartsWith("In", StringComparison.OrdinalIgnoreCase)) return In(name.Substring(2), t);
            if (name.StartsWith("Out", StringComparison.OrdinalIgnoreCase)) return 1f - In(name.Substring(3), 1f - t);
            return t; // Linear, Unset, Flash and the rest
        }

        /// <summary>The "in" form of a family; "out" and "in-out" are its mirror images.</summary>
        static float In(string family, float t)
        {
            switch (family.ToLowerInvariant())
            {
                case "sine": return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
                case "quad": return t * t;
                case "cubic": return t * t * t;
                case "quart": return t * t * t * t;
                case "quint": return t * t * t * t * t;
                case "expo": return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
                case "circ": return 1f - Mathf.Sqrt(Mathf.Max(0f, 1f - t * t));
                case "back": { const float s = 1.70158f; return t * t * ((s + 1f) * t - s); }
                case "elastic":
                {
                    if (t <= 0f || t >= 1f) return t;
                    const float p = 0.3f;
                    return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1f - p / 4f) * (2f * Mathf.PI) / p);
                }
                case "bounce": return 1f - OutBounce(1f - t);
                default: return t;
            }
        }

        static float OutBounce(float t)
        {
            const float k = 7.5625f;
            if (t < 1f / 2.75f) return k * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return k * t * t + 0.984375f;
        }
    }
}
