/*
 * Play states of the animals scene, valued 0 to 3. Playing is first, so it is the default.
 */
using UnityEngine;

/// <summary>
/// Animals_ 地图切换
/// </summary>
public enum Animals_GameSceneState
{
	isgaming,
	pause,
	win,
	gameover
}
