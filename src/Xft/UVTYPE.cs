/*
 * UV animation kinds: none, texture-sheet frames, or scrolling, valued 0 to 2.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum UVTYPE
    {
        None,
        TextureSheetAnimation,
        Scroll
    }

}
