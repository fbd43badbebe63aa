/*
 * Scene states for DeadAwake, 0 to 4. Camera comes first, so an unset field starts there.
 */
using UnityEngine;

/// <summary>
/// DeadAwake_ 地图切换
/// </summary>
public enum DeadAwake_GameSceneState
{
    camera,
    isgaming,
    pause,
    win,
    gameover
}
