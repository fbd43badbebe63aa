/*
 * How color varies: constant, along a gradient, or random, values 0 to 2.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum COLOR_CHANGE_TYPE
    {
        Constant,
        Gradient,
        Random

    }
}
