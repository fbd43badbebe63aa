/*
 * A serializable pair of an animation name and a float time, editable wherever a serialized field
 * holds it.
 */
using UnityEngine;

[System.Serializable]
public struct AnimationPlayStr
{
    /// <summary>
    /// 动画名字
    /// </summary>
    public string m_animationName;
    /// <summary>
    /// 动画时间
    /// </summary>
    public float m_animationTime;



}
