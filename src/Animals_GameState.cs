/*
 * Holds a static reference to the scene's game state, which starts paused on Awake.
 */
using UnityEngine;

public class Animals_GameState : MonoBehaviour
{
    //把该类设为一个单例
    public static Animals_GameState _instance;

    public Animals_GameSceneState gameSceneState;

    void Awake()
    {
        _instance = this;
        _instance.gameSceneState = Animals_GameSceneState.pause;
    }
}
