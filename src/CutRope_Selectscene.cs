/*
 * Sets up the game scene for the chosen level and handles the end-of-round buttons. Start
 * activates levels[level-1], so level 0 or any value outside 1–10 activates nothing. Winning
 * records progress, and the three button handlers play a click and load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class CutRope_Selectscene : MonoBehaviour {
	public GameObject[] levels;
	private AudioSource audios;
	public AudioClip audioBtn;
	// Use this for initialization
	void Start () {
		audios=GetComponent<AudioSource>();
		if(CutRope_Loadscene.level==1)
		{
			levels[0].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 2)
		{
			levels[1].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 3)
		{
			levels[2].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 4)
		{
			levels[3].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 5)
		{
			levels[4].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 6)
		{
			levels[5].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 7)
		{
			levels[6].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 8)
		{
			levels[7].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 9)
		{
			levels[8].SetActive(true);
		}
		else if(CutRope_Loadscene.level == 10)
		{
			levels[9].SetActive(true);
		}


	}
	private void backtomenu() 
	{

		audios.PlayOneShot(audioBtn);
		MainLoadingScene.LoadAsyncScene("CutRope_MenuScene");

		

	}
	private void loadagain()
	{
		audios.PlayOneShot(audioBtn);
		MainLoadingScene.LoadAsyncScene("CutRope_GameScene");

	}
	private void beginnextLevel()
	{
		audios.PlayOneShot(audioBtn);
		// Wraps past the last level: after level 10 the counter becomes 11 and is reset to 1.
		CutRope_Loadscene.level++;
		print(CutRope_Loadscene.level);

		if(CutRope_Loadscene.level == 11)
		{
			CutRope_Loadscene.level=1;
		}
		MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
		
	}
	public void Winning()
	{
		int levelReached = PlayerPrefs.GetInt("CutRope");
		// Progress advances only when the highest unlocked level is beaten, and replaying an
		// earlier level leaves the stored value alone; for example, a stored 4 with level 4 won
		// becomes 5.
		if (CutRope_Loadscene.level == levelReached) {
			if( levelReached!=10)
			{
				levelReached ++;
				PlayerPrefs.SetInt ("CutRope", levelReached);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find("Victory").Find("NextLevel").gameObject.SetActive(false);
			}
		}

	}
}
