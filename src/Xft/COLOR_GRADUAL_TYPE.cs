/*
 * Gradient playback modes, 0 to 3: clamp, loop, reverse, or driven by a curve.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum COLOR_GRADUAL_TYPE
    {
        CLAMP,
        LOOP,
        REVERSE,
        CURVE
    }

}
