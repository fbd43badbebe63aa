using UnityEngine;
using System;

/// <summary>
/// 靶子行为
/// </summary>
[Serializable]
public enum TargetBehavior
{
    /// <summary>
    /// 静止
    /// </summary>
    Static,
    /// <summary>
    /// 移动
    /// </summary>
    Moving,
    /// <summary>
    /// 飞行
    /// </summary>
    Flying
}
