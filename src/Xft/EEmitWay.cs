/*
 * Emission trigger choice. ByRate is 0, the default for an unset field.
 */
using UnityEngine;

namespace Xft
{
    [System.Serializable()]
    public enum EEmitWay
    {
        ByRate, //根据速率发射
        ByDistance, //根据单位移动的距离发射
        ByCurve, //根据特效轨迹的移动发射
    }
}
