/*
 * Facing modes with an explicit int base: billboard, self billboard, or flat on XZ.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum STYPE : int
    {
        BILLBOARD,
        BILLBOARD_SELF,
        XZ
    }
}
