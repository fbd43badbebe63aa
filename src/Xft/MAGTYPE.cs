/*
 * Magnitude source: a fixed value (0) or a curve (1).
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum MAGTYPE
    {
        
        Fixed,
        Curve	 
    }

}
