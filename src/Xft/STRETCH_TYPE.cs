/*
 * Stretch axis: Vertical (0) or Horizontal (1).
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum STRETCH_TYPE
    {
        Vertical,
        Horizontal
    }

}
