/*
 * Falloff choices for a bomb affector: none, linear or exponential. None is 0.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum BOMBDECAYTYPE
    {
        
        None,
        Linear,
        Exponential
    }
}
