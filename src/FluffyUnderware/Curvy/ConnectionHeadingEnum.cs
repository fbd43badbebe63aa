/*
 * Heading choice for a spline connection. Minus and Plus hold -1 and 1 as their own values, so
 * casting either to a number gives that heading. Sharp is 0, and Auto, 2, asks for a computed
 * smooth heading instead of a fixed number.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum ConnectionHeadingEnum
    {
        /// <summary>
        /// Use -1.0 as heading specifier
        /// </summary>
        Minus = -1,
        /// <summary>
        /// Create a sharp connection (Between two <see cref="CurvySplineSegment"/>s that are connected to the same <see cref="CurvyConnection"/> and have Heading values that are the exact reversal of each other.
        /// </summary>
        Sharp = 0,
        /// <summary>
        /// Use 1.0 as heading specifier
        /// </summary>
        Plus = 1,
        /// <summary>
        /// Calculate a smooth connection
        /// </summary>
        Auto = 2
    }
}
