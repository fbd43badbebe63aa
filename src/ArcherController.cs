/*
 * Drives the archer on the tower. Each frame it turns the camera from a gyroscope object's
 * rotation, and it turns press and release input into bow animations. The static fields hold the
 * level's tally (coin, shots, hits, kills, tower HP), which the end-of-level page reads and
 * changes.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;

public class ArcherController : MonoBehaviour {

	public GameObject gyr;
	public Animator archery;

	// Global Record Variable
	public static int coin;
	/// <summary>
	/// Reset to 0 in Start and raised once per released shot in PullUp.
	/// </summary>
	public static int shootCount;
	public static int shootOnTargetCount;
	public static int killEnemyCount;
	public static int getCoinCountInthisLevel;

	public static float towerHP = 100;
	/// <summary>
	/// Snapshot of towerHP taken in Start, so the end page can show how much HP changed this level.
	/// </summary>
	public static float startLevelTowerHP;

	/// <summary>
	/// While true, PullDown and PullUp ignore input.
	/// </summary>
	public static bool onMenuState;

	Vector3 gyroscopeRotation;
	Vector3 lastGyroscopeRotation;

	// Use this for initialization
	void Start () {
		if (QualitySettings.GetQualityLevel () == 1) {
			gameObject.GetComponent<PostProcessingBehaviour> ().enabled = true;
		}

		if (PlayerPrefs.GetInt ("StoneArrow", 0) == 0) {
			PlayerPrefs.SetInt ("StoneArrow", 1);
		}

		onMenuState = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// gyroscopeRotation is still zero here, so the first frame's yaw delta is the gyroscope's
		// full yaw.
		lastGyroscopeRotation = gyroscopeRotation;
		Application.targetFrameRate = 30;
		shootCount = 0;
		startLevelTowerHP = towerHP;
	}
		
	// Update is called once per frame
	void Update () {
		CameraConstrain ();
	}

	public void PullDown () {
		if (!onMenuState) {
			// A draw only starts from the idle state of layer 0, so pressing again mid-shot does
			// nothing.
			if (archery.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
				archery.Play ("draw");
				HandController.cancelArrow = false;
			}
		}
	}

	public void PullUp () {
		if (!onMenuState) {
			// If the arrow is ready it is fired and counted; otherwise the bow goes back to idle
			// and the arrow is cancelled.
			if (HandController.arrowReady) {
				archery.Play ("push");
				shootCount++;
			} else {
				archery.Play ("idle");
				archery.SendMessage ("CancelArrow");
			}
		}
	}

	void CameraConstrain () {
		gyroscopeRotation = gyr.transform.rotation.eulerAngles;
		// Pitch and roll follow the gyroscope directly, but yaw adds only this frame's change. For
		// example, a gyroscope yaw moving from 40 to 45 turns a camera at 100 to 105.
		transform.eulerAngles = new Vector3 (gyroscopeRotation.x, transform.eulerAngles.y + (gyroscopeRotation - lastGyroscopeRotation).y, gyroscopeRotation.z);
		lastGyroscopeRotation = gyroscopeRotation;
		// Limits yaw to between 30 and 170 degrees, so a camera at 168 turning +5 stops at 170.
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Mathf.Clamp(transform.eulerAngles.y, 30, 170), transform.eulerAngles.z);
	}
		
	public void MainBackBtn () {
        AssetBundle_Resource._instance.DestoryResource();
        MainLoadingScene.LoadAsyncScene("Menu");
    }
}
