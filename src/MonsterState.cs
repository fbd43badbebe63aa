using UnityEngine;
/// <summary>
/// 怪物的状态
/// </summary>
public enum MonsterState
{
    /// <summary>
    /// 飞行状态
    /// </summary>
    fly,
    /// <summary>
    /// 攻击状态
    /// </summary>
    attack,
    /// <summary>
    /// 死亡状态
    /// </summary>
    death

}
