/*
 * The three axis-aligned planes, XY, XZ and YZ, valued 0 to 2 in order.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Curvy Plane
    /// </summary>
    /// <remarks>
    /// <img src="/img/CurvyPlane.png" alt="Plane directions" />
    /// </remarks>
    public enum CurvyPlane
    {
        XY,
        XZ,
        YZ
    }
}
