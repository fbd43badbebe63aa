/*
 * Picks how an object fades: always in, always out, or both, or only once a collision happens.
 * Values run 0 to 6 in declaration order.
 */
using UnityEngine;

public enum FadeInOutStatus {
    /// <summary>
    /// 淡入
    /// </summary>
	In,
    /// <summary>
    /// 淡出
    /// </summary>
    Out,
    /// <summary>
    /// 淡入淡出
    /// </summary>
    InOut,
    /// <summary>
    /// 碰撞的有一淡出就淡入
    /// </summary>
    In_OutAfterCollision,
    /// <summary>
    /// 碰撞的时候淡入
    /// </summary>
    InAfterCollision,
    /// <summary>
    /// 碰撞的时候淡出
    /// </summary>
    OutAfterCollision,
    /// <summary>
    /// 碰撞的就一直来回淡入淡出
    /// </summary>
    InOutAfterCollision

}
