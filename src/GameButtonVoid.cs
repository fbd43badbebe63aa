/*
 * Handles the in-game menu buttons: pausing and resuming by switching the shared game state and
 * the stop panel, and leaving or restarting through MainLoadingScene. Each handler plays the
 * button sound first, except ButtonNext.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameButtonVoid : MonoBehaviour {

	private GameObject stopPanel;

	void Start () {
		stopPanel = transform.Find("StopPanel").gameObject;
		stopPanel.SetActive(false);
	}

	public void ButtonStop()
	{
		// Pausing only works during play, so a second press while paused does nothing.
		if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
		{
            Animal_AudioManager1.instance.PlayAuio("Button1");
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.pause;
			stopPanel.SetActive(true);
		}
	}

	public void ButtonContinue()
	{
        Animal_AudioManager1.instance.PlayAuio("Button1");
        Animals_GameState._instance.gameSceneState = Animals_GameSceneState.isgaming;
		stopPanel.SetActive(false);
	}

	public void ButtonAgain()
	{
        Animal_AudioManager1.instance.PlayAuio("Button1");

        MainLoadingScene.LoadAsyncScene("GameScene");
	}

	public void ButtonNext()
	{
		int i = PlayerPrefs.GetInt("Mission");
		// Missions stop at 25, so at 25 this button does nothing; it also plays no button sound.
		if(i<25)
		{
			PlayerPrefs.SetInt("Mission",i + 1);
            MainLoadingScene.LoadAsyncScene("GameScene");
        }
	}

    public void ButtonExit()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");

        MainLoadingScene.LoadAsyncScene("SelectScene");
    }

    public void ButtonHome()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        MainLoadingScene.LoadAsyncScene("Menu");
    }
}
