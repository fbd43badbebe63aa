/*
 * Drives the in-game HUD: a countdown clock, the arrow counter, the goal progress, a wind
 * indicator and a VR or normal view toggle. A level script calls InitInfo to switch on the timer
 * and arrow counter. Update then advances the clock and re-rolls the wind only while the game
 * state is isgaming, so pausing freezes both. When time, arrows or the goal run out, it reports to
 * the JudgeGame on the object named MSG, and isHaveArrow tells the shooting script to stop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour {

    GameObject windPanel;
    GameObject windR;
    GameObject windL;
    Text tmText;
    Text awtText;
    Text finishText;
    Text windText;

    Text numText;

    bool isTime;
    bool isArrow;
    bool isWind;

    int lastTimet;
    int timer;
    int maxTime;
    int arrowNum;
    int maxFinish;
    int newFinish;
    int windPower;
    float countTime;
    float windTime;

    public GameObject eye_vr;
    public GameObject eye_defult;
    
    

    void Awake () {
        tmText = transform.Find("Time").Find("TimeText").GetComponent<Text>();

        awtText = transform.Find("ArrowNum").Find("ArrowText").GetComponent<Text>();

        finishText = transform.Find("FinishImage").Find("FinishText").GetComponent<Text>();

        windPanel = transform.Find("WindPanel").gameObject;

        windText = windPanel.transform.Find("WindText").GetComponent<Text>();

        windL = windPanel.transform.Find("BgL").gameObject;

        windR = windPanel.transform.Find("BgR").gameObject;

        windPanel.SetActive(false);
        windL.SetActive(false);
        windR.SetActive(false);

        numText = transform.Find("StopPanel").Find("NumText").GetComponent<Text>();

        // Shows the current mission number from PlayerPrefs on the pause panel.
        numText.text = PlayerPrefs.GetInt("Mission").ToString();

        isArrow = false;
        isTime = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if(isTime)
            {
                countTime += Time.deltaTime;
                // This is the whole seconds left, truncated: with maxTime 90 the value stays 90
                // until countTime reaches 1.0, then reads 89.
                timer = maxTime - (int)countTime;
                // The clock redraws only when the second changes; the first Timing call in
                // InitInfo has already stored lastTimet.
                if (timer != lastTimet) {
                    Timing(timer);
                }
            }
            if(isWind)
            {
                windTime += Time.deltaTime;
                if(windTime >= 6f)
                {
                    windTime = 0;
                    // This is the int overload, so the result is -6 to 6 inclusive; the sign picks
                    // the left or right arrow, and zero hides both.
                    windPower = Random.Range(-6,7);
                    windText.text = Mathf.Abs(windPower).ToString();
                    if(windPower > 0)
                    {
                        windL.SetActive(false);
                        windR.SetActive(true);
                    }else if(windPower < 0)
                    {
                        windL.SetActive(true);
                        windR.SetActive(false);
                    }else
                    {
                        windL.SetActive(false);
                        windR.SetActive(false);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Formats seconds as four spaced digits, minutes first, then seconds: 89 gives minutes 1 and
    /// seconds 29, shown as 0, 1, 2, 9. At zero or below it shows all zeros, reports the time-out
    /// once and stops the clock.
    /// </summary>
    void Timing (int t) {
        if (t > 0) {
            int seconds = t % 60;
            int minutes = t / 60;

            string minuteTens = "0";
            string minuteOnes = "0";
            string secondTens = "0";
            string secondOnes = "0";

            if (seconds < 10) {
                secondOnes = seconds.ToString ();
            } else {
                secondTens = (seconds / 10).ToString ();
                secondOnes = (seconds % 10).ToString ();
            }
            if (minutes < 10) {
                minuteOnes = minutes.ToString ();
            } else {
                minuteTens = (minutes / 10).ToString ();
                minuteOnes = (minutes % 10).ToString ();
            }
            tmText.text = minuteTens + "   " + minuteOnes + "     " + secondTens + "   " + secondOnes;
            lastTimet = t;
        } else {
            tmText.text = 0 + "   " + 0 + "     " + 0 + "   " + 0;
            GameObject.Find("MSG").GetComponent<JudgeGame> ().TimeGameOver ();
            isTime = false;
        }
    }

    public void InitInfo(string task ,int time, int arrows, int finish)
    {
        // A zero or negative time leaves the clock off, just as a zero or negative arrow count
        // below leaves the counter off.
        if(time > 0)
        {
            countTime = 0;
            maxTime = time;
            isTime = true;
            Timing(maxTime);
        }
        if(arrows > 0)
        {
            arrowNum = arrows;
            isArrow = true;
            awtText.text = arrowNum.ToString();
        }

        maxFinish = finish;
        newFinish = 0;
        finishText.text = newFinish.ToString() + " / " + maxFinish.ToString();
    }

    public void ReduceArrow()
    {
        if(isArrow)
        {
            // Enlarges the count briefly; ArrowNumTextSmall restores the scale 0.8 seconds later.
            awtText.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            Invoke("ArrowNumTextSmall",0.8f);
            arrowNum--;
            awtText.text = arrowNum.ToString();
            if(arrowNum == 0)
            {
                GameObject.Find("MSG").GetComponent<JudgeGame>().ArrowGameOver();
                // ShootArrow checks this flag and stops taking input once it is false.
                isHaveArrow = false;
            }
        }

    }


    void ArrowNumTextSmall()
    {
        awtText.transform.localScale = new Vector3(1, 1, 1);
    }


    public bool isHaveArrow = true;
    public void SetFinish(int amount)
    {
        newFinish += amount;
        finishText.text = newFinish.ToString() + " / " + maxFinish.ToString();
        // This is reached when the running total meets the goal, for example three AnimalScore
        // hits of 50 against a goal of 120.
        if(newFinish >= maxFinish) {
            GameObject.Find("MSG").GetComponent<JudgeGame>().FinishWin();
        }
    }

    public void OpenWindPower()
    {
        isWind = true;
        windPanel.SetActive(true);
        windTime = 0;
        windPower = Random.Range(-6, 7);
        windText.text = Mathf.Abs(windPower).ToString();
        if (windPower > 0) {
            windL.SetActive(false);
            windR.SetActive(true);
        } else if (windPower < 0) {
            windL.SetActive(true);
            windR.SetActive(false);
        }
    }

    public int GetWindPower()
    {
        return windPower;
    }

    int eyeSwitchCount = 0;
    public void change_eye(){
        eyeSwitchCount++;
        // Odd press counts show the VR view and even counts the normal view, so the first press
        // switches to VR.
        if(eyeSwitchCount%2==1){
        eye_vr.SetActive(true);
        eye_defult.SetActive(false);
        }
        else{
        eye_vr.SetActive(false);
        eye_defult.SetActive(true);
        }
    }


}
