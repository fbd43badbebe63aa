/*
 * Handles the in-game menu buttons: Stop works only while isgaming, showing StopPanel and freezing
 * time, and Continue reverses that. Again, Menu and Next load a scene through MainLoadingScene.
 * Every handler except Stop sets timeScale back to 1 and the state to isgaming, and each one that
 * acts plays the button1 sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_GameBttonOn : MonoBehaviour {

    private GameObject stopPanel;

    private void Start()
    {
        stopPanel = transform.Find("StopPanel").gameObject;
        DeadAwake_PlayerAudio.instance.FindAudio("button1");
    }

    //暂停游戏
    public void ButtonStop()
    {
        if (DeadAwake_GameState._instance._gameSceneState == DeadAwake_GameSceneState.isgaming)
        {
            stopPanel.SetActive(true);
            DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.pause;
            // With timeScale 0, FixedUpdate stops and Time.deltaTime is 0, so arrows, timers and
            // Invoke calls freeze.
            Time.timeScale = 0;
            DeadAwake_PlayerAudio.instance.PlayAuio("button1");
        }
    }

    //继续游戏
    public void ButtonContinue()
    {
        stopPanel.SetActive(false);
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.isgaming;
        Time.timeScale = 1;
        DeadAwake_PlayerAudio.instance.PlayAuio("button1");
    }
    //再来一次
    public void ButtonAgain() 
    {
        MainLoadingScene.LoadAsyncScene("DeadAwake_Fixed");
        DeadAwake_GameState._instance._gameSceneState  = DeadAwake_GameSceneState.isgaming;
        Time.timeScale = 1;
        DeadAwake_PlayerAudio.instance.PlayAuio("button1");
    }
    //选枪界面
    public void ButtonMenu()
    {
        MainLoadingScene.LoadAsyncScene("DeadAwake_SelectScene");
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.isgaming;
        Time.timeScale = 1;
        DeadAwake_PlayerAudio.instance.PlayAuio("button1");
    }

    public void ButtonNext()
    {
        // The next DeadAwake_Fixed load shows the tip for the raised mission number;
        // DeadAwake_BeforeCtrl has tips only for 1 to 5.
        DeadAwake_PlayerDataCtrl._playerMold._newMission++;
        MainLoadingScene.LoadAsyncScene("DeadAwake_Fixed");
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.isgaming;
        Time.timeScale = 1;
        DeadAwake_PlayerAudio.instance.PlayAuio("button1");
    }
}
