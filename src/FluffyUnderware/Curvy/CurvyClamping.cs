using UnityEngine;
namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Clamping Mode
    /// </summary>
    public enum CurvyClamping
    {
        /// <summary>
        /// Stops at eihter edge of the curve.
        /// </summary>
        Clamp,
        /// <summary>
        /// Continues at start/end when reaching the edge.
        /// </summary>
        Loop,
        /// <summary>
        /// Reverses its direction when it reaches the edge of the curve.
        /// </summary>
        PingPong
    }
}
