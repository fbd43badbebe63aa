using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Interpolation Methods
    /// </summary>
    public enum CurvyInterpolation
    {
        /// <summary>
        /// Straight lines from control point to control point.
        /// </summary>
        Linear,
        /// <summary>
        /// Basic interpolation. Segments are smooth until you modify <see cref="MetaData<T>.Value()"/> - then the segments at each side automatically become angular edges.
        /// </summary>
        CatmullRom,
        /// <summary>
        /// Same as CatmullRom, plus the ability to influcence the form of the curve by setting Bias, Continuity and Tension in the relevant control point's Advanced Values
        /// </summary>
        TCB,
        /// <summary>
        /// Each control point has a front and rear handle. When selected, these two handles will be visible in the <see cref="SceneView"/> and can be dragged around. (Some additional keyboard shortcuts for moving handles can be found at the bottom of this page.) With this mode, the handles are independent: moving one handle will not affect the other. This is useful when you need total control over how the curve interpolates. You can consider the handles as magnets: they pull the curve toward them, strongly influencing the curve shape. You can also force two handles to move in sync by linking them, as described below.
        /// 
        /// Curvy offers 3 different Bezier interpolations, see <see cref="CurvyBezierMode"/> for details. By default, Bezier interpolation is set to "None".
        /// </summary>
        Bezier
    }
}
