/*
 * Three modes, NONE, SIMPLE and CURVE, valued 0 to 2 in order.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum RSTYPE
    {
        
        NONE,
        SIMPLE,
        CURVE

    }
}
