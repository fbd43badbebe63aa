/*
 * Serves as a level-select button. Each button reads the highest unlocked level from the CutRope
 * preference, and a level button parses its own number from its object name. Unlocked buttons are
 * tinted white. Clicking one stores its number in the static level field that the game scene reads
 * and then loads that scene, while BackMenu returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutRope_Loadscene : MonoBehaviour {


    /// <summary>
    /// This value is shared across scenes: the game scene picks its layout from it and the
    /// next-level button advances it.
    /// </summary>
    public static int level=0;
    private int showNum;
    private int thisNum;
	// Use this for initialization
	void Start () {
        Init();
        Button btn = GetComponent<Button>();
        // loads runs on every click of this object's Button.
        btn.onClick.AddListener(loads);
    }
    private void Init()
    {
        // GetInt returns 0 when the key is missing, so a first run unlocks level 1.
        if (PlayerPrefs.GetInt("CutRope") == 0)
        {
            PlayerPrefs.SetInt("CutRope", 1);

        }
		showNum=PlayerPrefs.GetInt("CutRope");
		if(name!="BackMenu")
		{
		   // The name prefix becomes a leading zero before parsing, so level3 gives 03, which is
		   // 3, and level10 gives 010, which is 10.
		   string tempname =name;
			tempname=	tempname.Replace("level","0");
			thisNum=int.Parse(tempname);
		}
        // BackMenu keeps thisNum at 0, which is never above the unlock count of at least 1, so it
        // is always white.
        if (thisNum <= showNum)
        {
            GetComponent<Image>().color = Color.white;
        }

    }
	private void loads()
	{
        // Each branch acts only if the button's level is unlocked; with showNum at 3, for example,
        // clicking level4 does nothing.
        if (name == "level1")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 1;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level2")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 2;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level3")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 3;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }

        else if (name == "level4")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 4;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level5")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 5;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level6")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
				level = 6;
				MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level7")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 7;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }

        else if (name == "level8")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 8;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level9")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 9;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "level10")
        {
            if (thisNum <= showNum)
            {
                GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
                level = 10;
                MainLoadingScene.LoadAsyncScene("CutRope_GameScene");
            }
        }
        else if (name == "BackMenu")
        {
            GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
            MainLoadingScene.LoadAsyncScene("Menu");
        }
    }

}
