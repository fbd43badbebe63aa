/*
 * Bomb shapes: planar, spherical or cylindrical, valued 0 to 2.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum BOMBTYPE
    {
        
        Planar,
        Spherical,
        Cylindrical
    }

}
