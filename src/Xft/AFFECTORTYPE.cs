/*
 * Particle affector kinds, 0 to 11 in declaration order. Reordering the members changes any stored
 * numbers.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum AFFECTORTYPE
    {
        RotateAffector,
        UVAffector,
        UVRotAffector,
        ScaleAffector,
        ColorAffector,
        GravityAffector,
        BombAffector,
        AirFieldAffector,
        JetAffector,
        VortexAffector,
        TurbulenceAffector,
        DragAffector
    }
}
