/*
 * Decides how a level ends. A level script calls InitFinish and then SetTarget or Setprotect.
 * Other scripts report kills, hits, an empty quiver or a time-out, and each report either advances
 * the goal through GameUI or sets the shared game state. Update then shows the defeat or victory
 * panel once per judgement, with isJudge as the trigger, while isWin and isDefeat stop a delayed
 * victory and a delayed defeat from both showing. Victory also pays out coins and unlocks the next
 * mission in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JudgeGame : MonoBehaviour {
    GameUI ui;
    Animals_GetHitPanel gethitPanel_CScript;
    string[] targetId;
    string[] protectId;
    int targetNum;
    int protectNum;
	int hitAnimalNum;
    int boatNum;
    int bodyNum;
	bool isTarget;
	bool isProtet;
	bool isEndLess;
	bool isSurvival;
	bool isJudge;
	public bool isScore;
    float boatNumMax;
    float bodyNumMax;

    GameObject panel;
    Text coinT;
    int coin;
    bool isWin;
    bool isDefeat;

    void Start () {
        ui = GameObject.Find("UICanvas").GetComponent<GameUI>();
        gethitPanel_CScript = GameObject.Find("UICanvas").transform.Find("GetHitPanel").
            GetComponent<Animals_GetHitPanel>();
        targetNum = 0;
        protectNum = 0;
		hitAnimalNum = 0;
        boatNum = 11;
        bodyNum = 4;
        // The maxima are stored as floats so the health ratios passed to GetHit are fractional:
        // after one body hit, 3 / 4f gives 0.75.
        boatNumMax = boatNum;
        bodyNumMax = bodyNum;
    }


    void Update () {
        if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
        {
            if(isJudge)
            {
                isDefeat = true;
                Animal_AudioManager1.instance.PlayAuio("Defeat");
                panel = GameObject.Find("UICanvas").transform.Find("DefeatPanel").gameObject;
                isJudge = false;
                panel.SetActive(true);
            }
        }
        else if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.win)
        {
            if (isJudge)
            {
                panel = GameObject.Find("UICanvas").transform.Find("VictoryPanel").gameObject ;
                coinT = panel.transform.Find("CoinText").GetComponent<Text>();
                isWin = true;
                isJudge = false;
                // The state goes back to isgaming during the 2.5-second delay, so play continues
                // until GameVictory sets win again and shows the panel.
                Animals_GameState._instance.gameSceneState = Animals_GameSceneState.isgaming;
                Invoke("GameVictory",2.5f);
            }
        }
    }

    void GameVictory()
    {
        // A loss during that delay sets isDefeat and cancels the victory.
        if (!isDefeat)
        {
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.win;
            Animal_AudioManager1.instance.PlayAuio("Victory");
            panel.SetActive(true);
            coinT.text = "+" + coin.ToString();
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + coin);
            if (PlayerPrefs.GetInt("Mission") < 25)
            {
                // Unlocks the next mission only when the player has beaten the highest unlocked
                // one; replaying an earlier mission changes nothing.
                if (PlayerPrefs.GetInt("Mission") == PlayerPrefs.GetInt("ShowMission"))
                {
                    PlayerPrefs.SetInt("ShowMission", PlayerPrefs.GetInt("ShowMission") + 1);
                }
                panel.transform.Find("NextButton").gameObject.SetActive(true);
                panel.transform.Find("HomeButton").gameObject.SetActive(false);
            }
            else
            {
                panel.transform.Find("NextButton").gameObject.SetActive(false);
                panel.transform.Find("HomeButton").gameObject.SetActive(true);
            }
        }
    }

    void GameDefeat()
    {
        // Runs 2 seconds after the last arrow is spent, and is skipped if a win was already
        // judged.
        if (!isWin)
        {
            isDefeat = true;
            Animal_AudioManager1.instance.PlayAuio("Defeat");
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.gameover;
            panel = GameObject.Find("UICanvas").transform.Find("DefeatPanel").gameObject;
            panel.SetActive(true);
        }
    }

    public void InitFinish(int target, int protect, int score)
    {
        if(target != 0)
        {
            isTarget = true;
            targetId = new string[target];
        }else
        {
            isTarget = false;
        }
        if (protect != 0)
        {
            protectId = new string[protect];
            isProtet = true;
        }else
        {
            isProtet = false;
        }
        // Score mode starts the reward at 50 coins and counts goal progress through AnimalScore
        // instead of by kill.
        if(score > 0)
        {
            isScore = true;
            coin = 50;
        }else
        {
            isScore = false;
        }
    }

    public void SetTarget(string id)
    {
        // Fills slots in call order; more calls than the count given to InitFinish throw
        // IndexOutOfRangeException, and calling before InitFinish throws NullReferenceException.
        targetId[targetNum] = id;
        targetNum++;
    }

    public void Setprotect(string id)
    {
        protectId[protectNum] = id;
        protectNum++;
    }

    public void AnimalDie(string id,int diepart,int price)
    {
        // Every kill adds 10 to a stored hunter score and adds the animal's price to this level's
        // coin reward, whatever its id.
        int hunterScore = PlayerPrefs.GetInt("WalMarScore_hunter")+10;
        PlayerPrefs.SetInt("WalMarScore_hunter", hunterScore);
        coin = coin + price;
		if(isTarget && !isSurvival)
        {
            // In survival mode, target kills do not count toward the goal, and in score mode they
            // do not advance it here.
            for(int i = 0;i < targetId.Length;i ++)
            {
                if(id == targetId[i])
                {
                    if (!isScore)
                    {
						ui.SetFinish(1);
                    }
                    break;
                }
            }
        }
        if (isProtet)
        {
            // Killing any protected animal loses the level at once.
            for (int i = 0; i < protectId.Length; i++)
            {
                if (id == protectId[i])
                {
                    Animals_GameState._instance.gameSceneState = Animals_GameSceneState.gameover;
                    isJudge = true;
                    break;
                }
            }
        }
		if(isEndLess)
		{
			hitAnimalNum++;
		}
    }

    public void AnimalScore(int part)
    {
        // Points depend on the body part hit: 0 gives 75, 1 gives 60, 2 gives 50, and any other
        // value gives nothing.
        switch (part) {
            case 0:ui.SetFinish(75);
                break;
            case 1:ui.SetFinish(60);
                break;
            case 2:ui.SetFinish(50);
                break;
            default:
                break;
        }
    }

    public void BoatGetHit()
    {
        Animal_AudioManager1.instance.PlayAuio("Man get hit");
        boatNum--;
        GameObject.Find("Sea").transform.Find("Boat").GetComponent<BoatShaking>().SetShaking();
        // The ratio boatNum / boatNumMax, for example 10 / 11 after the first hit, is the
        // remaining boat health passed to the hit panel.
        gethitPanel_CScript.GetHit(0, boatNum / boatNumMax);
        if (boatNum <= 0)
        {
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.gameover;
            isJudge = true;
        }
    }

    public void BodyGetHit(int hitType)
    {
        Animal_AudioManager1.instance.PlayAuio("Man get hit");
        bodyNum--;
        gethitPanel_CScript.GetHit(hitType, bodyNum / bodyNumMax);

        if (bodyNum <= 0)
        {
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.gameover;
            isJudge = true;
        }
    }

    public void FinishWin()
    {
        isJudge = true;
        Animals_GameState._instance.gameSceneState = Animals_GameSceneState.win;
    }

    public void ArrowGameOver()
    {
        isJudge = true;
        Invoke("GameDefeat",2f);
    }

    public void TimeGameOver()
    {
        // Running out the clock wins a survival level and loses any other.
        if(!isSurvival)
        {
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.gameover;
        }else {
            Animals_GameState._instance.gameSceneState = Animals_GameSceneState.win;
        }
        isJudge = true;
    }

    public void EndLessTrue()
    {
        isEndLess = true;
    }

    public void SurvivalTrue()
    {
        isSurvival = true;
    }

    public int GetHitAnimalNum()
    {
        return hitAnimalNum;
    }
}
