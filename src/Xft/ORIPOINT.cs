/*
 * Nine origin points: the center, four corners and four edge centers. CENTER is 0.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum ORIPOINT
    {
        CENTER,
        LEFT_UP,
        LEFT_BOTTOM,
        RIGHT_BOTTOM,
        RIGHT_UP,
        BOTTOM_CENTER,
        TOP_CENTER,
        LEFT_CENTER,
        RIGHT_CENTER,
    }
}
