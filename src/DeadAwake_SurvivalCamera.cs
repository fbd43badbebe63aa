/*
 * Plays an intro flight: once the state reaches isgaming it switches to camera, moves this object
 * toward the Player with iTween over 7 seconds, and 3.2 seconds later restores isgaming and
 * destroys itself. The camera state keeps the flight from retriggering and holds back scripts that
 * only run in isgaming.
 */
using UnityEngine;

public class DeadAwake_SurvivalCamera : MonoBehaviour
{
    private Transform player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState==DeadAwake_GameSceneState.isgaming)
        {
            DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.camera;
            iTween.MoveTo(this.gameObject, player.position, 7f);
            Invoke("CameraAction",3.2f);
        }
    }
    private void CameraAction()
    {
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.isgaming;
        Destroy(this.gameObject);
    }
}
