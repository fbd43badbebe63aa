/*
 * Drives the main menu around the BLEController.ble_connet flag. Start sets up two polling loops
 * that each stop themselves once the flag turns true: shreach_ts retries every 0.5 s and then
 * hides the loading image, and changebleaicon pulses the Bluetooth icon every 0.6 s. Each game
 * button either loads a scene (connected) or spawns the Video prefab (disconnected). Most go_game
 * methods first stop the butterfly effect through MainMenu_Log, then branch on the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ARcher_Menu_crl : MonoBehaviour
{
	private GameObject fx_butterflies;

	void Awake()
	{
		// Looked up once here so Start can switch it on later. GameObject.Find only returns active
		// objects, so FX_Butterflies must be active at Awake or this stays null.
		fx_butterflies = GameObject.Find ("FX_Butterflies");
	}

	public GameObject bleicon;
	/// <summary>
	/// Pulse counter for changebleaicon: odd values scale the icon up and even values scale it back
	/// down.
	/// </summary>
	private int i;
	// Use this for initialization
	void Start () {
		// While disconnected, shreach_ts keeps polling. When already connected, the loading image
		// is hidden at once and the butterflies are shown.
		if (!BLEController.ble_connet)
		{
			shreach_ts ();
		}
		else
		{
			transform.Find("LoadingImage").gameObject.SetActive(false);
			fx_butterflies.SetActive(true);
		}
		
     	// Keeps the device screen awake while the menu waits for the connection.
     	Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// First call comes after 0.6 s, then every 0.6 s. Each tween also lasts 0.6 s, so the grow
		// and shrink steps follow each other without a pause.
		InvokeRepeating("changebleaicon",0.6f,0.6f);
		
	}

	void changebleaicon()
	{
		if (!BLEController.ble_connet)
		{
			i++;
			// With i=1 the icon grows to 1.5, with i=2 it returns to 1, and with i=3 it grows
			// again.
			if (i%2==1)
			{
				iTween.ScaleTo(bleicon,new Vector3(1.5f,1.5f,1.5f),0.6f);
			}
			else
			{
				iTween.ScaleTo(bleicon,new Vector3(1f,1f,1f),0.6f);
			}
		}
		else
		{
			// Once connected, the icon is reset to normal size and the repeating call is
			// cancelled.
			iTween.ScaleTo(bleicon,new Vector3(1f,1f,1f),0.6f);
			CancelInvoke("changebleaicon");
		}
	}

	/// <summary>
	/// Re-invokes itself every 0.5 s until the flag is true, then hides the loading image and plays
	/// this object's AudioSource once.
	/// </summary>
	void shreach_ts ()
	{
		if (BLEController.ble_connet)
		{
			transform.Find("LoadingImage").gameObject.SetActive(false);
			transform.GetComponent<AudioSource>().Play();
		}
		else
		{
			Invoke ("shreach_ts",0.5f);
		}
	}

	public GameObject erro_box;
	public void Game_error()
	{
		GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
		erro_box.SetActive (true);
		// The box keeps its scene-authored texts unless the language is not Chinese. Child 0 holds
		// the message and the first child of child 1 holds the button label.
		if (ArCher_PlayerState.Instance.Language != "Chinese")
        {
            erro_box.transform.GetChild(0).GetComponent<Text>().text = "Upgrading. Stay Tuned!";
            erro_box.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "OK";
        }
	}

	public void close_erro_box()
	{
		erro_box.SetActive (false);
	}

    public GameObject Video;
    public GameObject Video_load;

	/// <summary>
	/// Reached through Invoke with zero delay from the disconnected branch of the go_game methods.
	/// </summary>
	private void close_menu()
	{
        Video_load.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void go_game1()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		// Disconnected: the game's own video_v value is saved before Video is instantiated. Games
		// 1 to 6 use 1, 5, 3, 4, 6 and 2.
		if (!BLEController.ble_connet) {
            PlayerPrefs.SetInt("video_v",1);
			GameObject V=Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			// Connected: plays the shared button sound, then loads the scene directly. Games 2 to
			// 5 go through MainLoadingScene.LoadAsyncScene instead.
			SceneManager.LoadScene ("AssetsLoading");
		}
	}

	public void go_game2()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		if (!BLEController.ble_connet) {
            PlayerPrefs.SetInt("video_v",5);
            GameObject V = Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			MainLoadingScene.LoadAsyncScene("MenuScenes");
		}
	}

	public void go_game3()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		if (!BLEController.ble_connet) {
            PlayerPrefs.SetInt("video_v",3);
            GameObject V = Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			MainLoadingScene.LoadAsyncScene("SelectScene");
		}
	}

	public void go_game4()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		if (!BLEController.ble_connet) {
            PlayerPrefs.SetInt("video_v",4);
            GameObject V = Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			MainLoadingScene.LoadAsyncScene("DeadAwake_SelectScene");
		}
	}

	public void go_game5()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		if (!BLEController.ble_connet) {
            PlayerPrefs.SetInt("video_v",6);
            GameObject V = Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			MainLoadingScene.LoadAsyncScene("CutRope_MenuScene");
		}
	}

	public void go_game6()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
        if (!BLEController.ble_connet)
        {
            PlayerPrefs.SetInt("video_v", 2);
            GameObject V = Instantiate(Video);
            Invoke("close_menu", 0f);
        }
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource> ().Play ();
			SceneManager.LoadScene ("JungleGameStart");
		}

	}

	public void go_game7()
	{
		MainMenu_Log._instance.Close_fx_butterflies();
		// Games 7 to 9 take no action while disconnected.
		if (!BLEController.ble_connet) {
		}
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			SceneManager.LoadScene ("FishingPartyScene");
		}
	}

	/// <summary>
	/// Unlike games 1 to 7, this does not stop the butterfly effect before loading.
	/// </summary>
	public void go_game8()
	{
		if (!BLEController.ble_connet) {
		}
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource>().Play ();
			SceneManager.LoadScene ("ShootingRace");
		}
	}

	public void go_game9()
	{
		if (!BLEController.ble_connet) {
		}
		else 
		{
			GameObject.Find ("ButtonBGM").GetComponent<AudioSource> ().Play ();
			SceneManager.LoadScene ("StartScene");
		}
	}


	public void goappstore(){
		Application.OpenURL("https://itunes.apple.com/app/example-app/id0000000000?mt=8");
	}




}
