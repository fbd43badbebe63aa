/*
 * Serializable pair of an animation name and a play time, the same shape as AnimationPlayStr.
 */
using UnityEngine;
[System.Serializable]
public struct animationStr  {
	/// <summary>
	/// 动画名字
	/// </summary>
	public string animationname;
	/// <summary>
	/// 动画时间
	/// </summary>
	public float playtime;



}
