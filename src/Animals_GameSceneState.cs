/*
 * Play states of the animals scene, valued 0 to 3. Playing is first, so it is the default.
 */
//其它脚本用的状态名都指向 isgaming
global using GameSceneState = Animals_GameSceneState;
using UnityEngine;

/// <summary>
/// Animals_ 地图切换
/// </summary>
public enum Animals_GameSceneState
{
	isgaming,
	pause,
	win,
	gameover,
	Play = isgaming, play = isgaming, playing = isgaming, gamepizza = isgaming, Game = isgaming, STATE_RUN = isgaming
}
