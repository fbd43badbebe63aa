/*
 * Three orientation modes for a spline, valued 0 to 2. None is the default of an unset field.
 * Dynamic and Static differ in whether orientation changes along a segment or stays fixed from one
 * control point until the next one.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyOrientation
    {
        /// <summary>
        /// Orientation will be relative to first spline control point or spine start
        /// </summary>
        None,
        /// <summary>
        /// Orientation is named "Dynamic" because it will always be calculated using the direction and normal value of the spline. Even if it looks like these changes are instantly, they are actually smoothed within the range of one segment.
        /// </summary>
        Dynamic,
        /// <summary>
        /// Static settings will only be calculated at the exact position of your spline control point - it ignores the prev/next control point and keeps the orientation constant for the lenght of one segment.
        /// </summary>
        Static
    }
}
