/*
 * Picks whether a position value is a 0 to 1 fraction or a distance in world units. Relative is
 * the default 0.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyPositionMode
    {
        /// <summary>
        /// The Unit value must be in 0-1
        /// </summary>
        Relative,
        /// <summary>
        /// The Unit value range is 0-<see cref="CurvySplineBase.Length">Spline.Length</see>
        /// </summary>
        WorldUnits
    }
}
