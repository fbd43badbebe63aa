/*
 * Axes a random move may change. None (0) allows no axis, XYZ allows all three.
 */
using UnityEngine;

public enum RandomMoveCoordinates
{
    None,
    XY,
    XZ,
    YZ,
    XYZ
}
