using UnityEngine;
using System.Collections;namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Online Help: http://www.fluffyunderware.com/curvy/help/CurvyOrientationSwirl
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// Orientation will not be applied and TF (0,0,1) is used on each point.
        /// </summary>
        None,
        /// <summary>
        /// The segments' TFs are calculated for continuous TFs.
        /// </summary>
        Segment,
        /// <summary>
        ///  The anchors forming the orientation pattern (e.g. between Cinematic Camera anchors) are not modified. The builder will calculate symmetrical TFs between the center of this anchor segment to the end/start of this segment. E.g. For camera movement an orientation pattern consists of two anchors and even if one is set at 100 units and the other one at 60 units and they have 20 units in between, the builder aligns TFs between one to the middle and from the middle to the border.
        /// </summary>
        AnchorGroup,
        /// <summary>
        /// Uses the curve relative TF position to calculate absolute TFs for the entire anchor group. If one end of an orientation pattern has an absolute TF position of 0.12 and the other has 0.24, all anchors in between are stretched so they will start where the spline is at 12% and will end where the spline is at 24% and they have all the same distance within this range.
        /// </summary>
        AnchorGroupAbs
    }
}
