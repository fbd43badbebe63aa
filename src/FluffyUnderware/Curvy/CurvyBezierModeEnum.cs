/*
 * Direction, Length and Connections are the single bits 1, 2 and 4, so they can be OR-combined.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyBezierModeEnum
    {
        None,
        Direction,
        Length,
        Connections=4
    }
}
