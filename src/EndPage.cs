/*
 * Fills in the end-of-level and restart screens and runs their buttons. What Start does depends on
 * the object's name. It builds the restart caption from the day count, or it adds this level's
 * shot, accuracy, kill, coin and HP figures to the stat labels. The buttons can spend coin on
 * tower repairs, go on to the next day, or wipe the saved tower progress and reload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class EndPage : MonoBehaviour {

	/// <summary>
	/// Makes ContinueShoot go on to the next day only once, even if the button is pressed again
	/// before the page is destroyed.
	/// </summary>
	bool key = true;
    bool keyNextBtn = true;

	// Use this for initialization
	void Start () {
		if (gameObject.name.Contains ("Menu_Restart")) {
			Text restartText;
			restartText = GameObject.Find ("MenuRestartText").GetComponent<Text> ();
			// The caption must contain an 'X'. The day is put in its place, so "Day X" becomes
			// "Day 3" when day is 3.
			string[] _split = restartText.text.Split ('X');
			restartText.text = _split[0] + LevelManager.day + _split[1];
		} else if (gameObject.name.Contains ("EndPage")) {
			Text statText;

			statText = GameObject.Find ("ShootCountText").GetComponent<Text> ();
			// Each label's text in the scene is a caption, and the value is added after it.
			string caption = statText.text;
			Debug.Log (caption);
			statText.text = caption + ArcherController.shootCount.ToString ();

			statText = GameObject.Find ("ShootOnTargetCountText").GetComponent<Text> ();
			caption = statText.text;
			Debug.Log (caption);
			statText.text = caption + ArcherController.shootOnTargetCount.ToString ();

			statText = GameObject.Find ("AccuracyText").GetComponent<Text> ();
			caption = statText.text;
			Debug.Log (caption);
			// Hit percentage with one decimal place. For example, 8 hits out of 10 shots shows
			// "80.0%".
			statText.text = caption + ((float)ArcherController.shootOnTargetCount * 100 / (float)ArcherController.shootCount).ToString ("0.0") + "%";

			statText = GameObject.Find ("KillEnemyCountText").GetComponent<Text> ();
			caption = statText.text;
			Debug.Log (caption);
			statText.text = caption + ArcherController.killEnemyCount.ToString ();

			statText = GameObject.Find ("GetCoinCountText").GetComponent<Text> ();
			caption = statText.text;
			Debug.Log (caption);
			// Coins gained this level: current coin minus the getCoinCountInthisLevel snapshot.
			statText.text = caption + (ArcherController.coin - ArcherController.getCoinCountInthisLevel).ToString ();

			statText = GameObject.Find ("HPChangeText").GetComponent<Text> ();
			// Replaces the label text instead of adding to it. This shows the HP change since the
			// level started, which repairs make positive.
			statText.text = (ArcherController.towerHP - ArcherController.startLevelTowerHP).ToString ();

			CheckFixable ();
		}
	}

	/// <summary>
	/// Repairs cost 75, 100 and 200 coins. A button is disabled when the player can't afford it, so
	/// with 90 coins only BtnFix5 stays usable. This method only disables buttons and never turns
	/// them back on.
	/// </summary>
	void CheckFixable () {
		if (ArcherController.coin < 75) {
			GameObject.Find ("BtnFix5").GetComponent<Button> ().interactable = false;
			GameObject.Find ("BtnFix10").GetComponent<Button> ().interactable = false;
			GameObject.Find ("BtnFix25").GetComponent<Button> ().interactable = false;
		} else if (ArcherController.coin < 100) {
			GameObject.Find ("BtnFix10").GetComponent<Button> ().interactable = false;
			GameObject.Find ("BtnFix25").GetComponent<Button> ().interactable = false;
		} else if (ArcherController.coin < 200) {
			GameObject.Find ("BtnFix25").GetComponent<Button> ().interactable = false;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void ContinueShoot () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
        // A living tower goes on to the next day. A destroyed tower resets the saved day, HP and
        // coin and then reloads.
        if (ArcherController.towerHP > 0) {
			if (key) {
				key = false;
				LevelManager.day++;
				// Tells the main camera's scripts the new day, then clears the menu state so the
				// bow takes input again.
				Camera.main.gameObject.SendMessage ("SetDay", LevelManager.day);
				print ("ContinueShoot Set Day");
				ArcherController.onMenuState = false;
				Destroy (gameObject);
			}
		} else {
            GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
            PlayerPrefs.SetInt ("TowerLevelDay", 1);
			PlayerPrefs.SetInt ("TowerHP", 100);
			PlayerPrefs.SetInt ("TowerCoin", 0);
            MainLoadingScene.LoadAsyncScene("AssetsLoading");
        }
    }

	public void BtnNext () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
        // On the defeat page, Next wipes progress the same way as ContinueShoot. Otherwise it
        // swaps this page for a Menu_Restart page placed under Canvas.
        if (transform.name.Contains("EndPageDefeat"))
        {
            GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
            PlayerPrefs.SetInt("TowerLevelDay", 1);
            PlayerPrefs.SetInt("TowerHP", 100);
            PlayerPrefs.SetInt("TowerCoin", 0);
            MainLoadingScene.LoadAsyncScene("AssetsLoading");
        } else if (keyNextBtn) {
            // Makes sure the restart page is only created once.
            keyNextBtn = false;
            Instantiate(Resources.Load("Menu_Restart"), GameObject.Find("Canvas").transform);
            Destroy(gameObject);
        }
	}

	public void Fix5Tower () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "fix");
        // Spends 75 coins for 5 HP. The HP is capped at 100, so 97 becomes 100 and not 102.
        ArcherController.coin -= 75;
		ArcherController.towerHP += 5;
		if (ArcherController.towerHP >= 100) {
			ArcherController.towerHP = 100;
		}
		GameObject.Find ("Coin").GetComponent<Text> ().text = ArcherController.coin.ToString ();
		GameObject.Find ("TowerHP").GetComponent<Text> ().text = ArcherController.towerHP + "%";
		// Keeps the start-of-level snapshot at 100 or below.
		if (ArcherController.startLevelTowerHP > 100) {
			ArcherController.startLevelTowerHP = 100;
		}
		// Checks the buttons again against the lower coin total.
		CheckFixable ();
	}

	public void Fix10Tower () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "fix");
        // Spends 100 coins for 10 HP, capped at 100.
        ArcherController.coin -= 100;
		ArcherController.towerHP += 10;
		if (ArcherController.towerHP >= 100) {
			ArcherController.towerHP = 100;
		}
		GameObject.Find ("Coin").GetComponent<Text> ().text = ArcherController.coin.ToString ();
		GameObject.Find ("TowerHP").GetComponent<Text> ().text = ArcherController.towerHP + "%";
		if (ArcherController.startLevelTowerHP > 100) {
			ArcherController.startLevelTowerHP = 100;
		}
		CheckFixable ();
	}

	public void Fix25Tower () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "fix");
        // Spends 200 coins for 30 HP, capped at 100.
        ArcherController.coin -= 200;
		ArcherController.towerHP += 30;
		if (ArcherController.towerHP >= 100) {
			ArcherController.towerHP = 100;
		}
		GameObject.Find ("Coin").GetComponent<Text> ().text = ArcherController.coin.ToString ();
		GameObject.Find ("TowerHP").GetComponent<Text> ().text = ArcherController.towerHP + "%";
		if (ArcherController.startLevelTowerHP > 100) {
			ArcherController.startLevelTowerHP = 100;
		}
		CheckFixable ();
	}

	public void GoBackToMenu () {
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
        // Frees the loaded bundle resources before going back to the menu.
        AssetBundle_Resource._instance.DestoryResource();
        MainLoadingScene.LoadAsyncScene("Menu");
    }

	public void ResetAllData () {
		print ("ResetAllData");
        GameObject.Find("hand@skin").SendMessage("PlayAudio", "btn");
        print("ResetAllData");
		// Writes the same starting values as a defeat: day 1, 100 HP and 0 coins.
		PlayerPrefs.SetInt ("TowerLevelDay", 1);
		PlayerPrefs.SetInt ("TowerHP", 100);
		PlayerPrefs.SetInt ("TowerCoin", 0);
        AssetBundle_Resource._instance.DestoryResource();
        MainLoadingScene.LoadAsyncScene("AssetsLoading");
    }
}
