/*
 * Two field shapes: planar (0) or spherical (1).
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum GAFTTYPE
    {
            
        Planar,
        Spherical
    }

}
