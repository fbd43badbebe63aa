/*
 * Holds the shared scene state behind a static instance; each scene load starts in pause.
 */
using UnityEngine;

public class DeadAwake_GameState : MonoBehaviour
{
    public static DeadAwake_GameState _instance;
    public DeadAwake_GameSceneState _gameSceneState;
    private void Awake()
    {
        _instance = this;
        _instance._gameSceneState = DeadAwake_GameSceneState.pause;
    }

}
