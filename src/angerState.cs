/*
 * Only two states, idle (0) and death (1), with nothing in between.
 */
using UnityEngine;

public enum angerState
{
    /// <summary>
    /// 待机
    /// </summary>
    idle,
     
    /// <summary>
    /// 死亡
    /// </summary>
    death
}
