/*
 * Aspect-keeping choices: Off (0), or scaling along U or along V.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// KeepAspect Mode
    /// </summary>
    public enum CGKeepAspectMode
    {
        Off,
        ScaleU,
        ScaleV
    }
}
