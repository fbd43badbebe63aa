/*
 * Emit direction shapes: planar, cone, sphere or cylindrical, valued 0 to 3.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum DIRECTION_TYPE
    {
        
        Planar,
        Cone,
        Sphere,
        Cylindrical
    }

}
