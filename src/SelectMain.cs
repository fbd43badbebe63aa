/*
 * Runs the mission-select screen. On Awake it unlocks button icons up to the saved highest
 * mission, ShowMission, out of 25. Picking an unlocked mission saves it as "Mission" and opens a
 * window with that mission's task object. From there the player can play, close, or leave for the
 * menu or the arsenal. Two hidden buttons, each needing five quick presses, either unlock
 * everything or reset the saved progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SelectMain : MonoBehaviour {
    /// <summary>
    /// Highest unlocked mission, from 1 to 25, read once in Awake.
    /// </summary>
    private int maxMission;
    GameObject windon,task_panel;
    Text taskText,missionNum;
    float timer;
    /// <summary>
    /// isQuick, timer and count track a burst of presses on the hidden buttons.
    /// </summary>
    bool isQuick;
    int count;
    public GameObject[] tasks_obj;
    /// <summary>
    /// Index of the task object opened last, so ButtonClose hides the same one.
    /// </summary>
    int task_int;
    void Awake (){
        AnimalInfo.Instance.ReadTxt();
        // A missing or zero value becomes 1, so mission 1 is always unlocked.
        if (PlayerPrefs.GetInt("ShowMission") == 0)
        {
            PlayerPrefs.SetInt("ShowMission", 1);
        }
        maxMission = PlayerPrefs.GetInt("ShowMission");

        // Expects Button1 to Button25 under ScrollRect/Grid. An unlocked button turns white and
        // loses its "locak" child. A locked button loses its "quan" child instead.
        for (int i = 1; i <= 25; i++)
        {
            if (i <= maxMission)
            {
                GameObject.Find("ScrollRect").transform.Find("Grid").Find("Button" + i).GetComponent<Image>().color = Color.white;
                Destroy(GameObject.Find("ScrollRect").transform.Find("Grid").Find("Button" + i).Find("locak").gameObject);
            }
            else
            {
                Destroy(GameObject.Find("ScrollRect").transform.Find("Grid").Find("Button" + i).Find("quan").gameObject);
            }
        }
        windon = transform.Find("Window").gameObject;
        task_panel = transform.Find("Task_instruction").gameObject;
        taskText = windon.transform.Find("TaskText").GetComponent<Text>();
        missionNum = windon.transform.Find("Text").GetComponent<Text>();
    }
    private void Start()
    {
        // Shows the coin total once at start. Later changes by AllShow or AllDelet are not shown
        // here.
        transform.Find("GoldText").GetComponent<Text>().text = PlayerModel.Instance.Coin.ToString();
    }

    
    public void SetectedThis(int i)
    {
        // Locked missions do nothing. Missions are numbered from 1, but tasks_obj starts at 0.
        if (i <= maxMission)
        {
            Animal_AudioManager1.instance.PlayAuio("Button1");
            PlayerPrefs.SetInt("Mission", i);
            tasks_obj[i - 1].SetActive(true);
            task_int = i - 1;
            windon.SetActive(true);
            missionNum.text = i.ToString();
        }
    }

    public void ButtonClose()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        windon.SetActive(false);
        tasks_obj[task_int].SetActive(false);
    }
    public void ButtonPlay()
    {
        MainLoadingScene.LoadAsyncScene("GameScene");
        Animal_AudioManager1.instance.PlayAuio("Button1");
    }
    /// <summary>
    /// 打开关卡任务面板
    /// </summary>
    public void OpenTasklPanel()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        task_panel.SetActive(true);
    }
    /// <summary>
    /// 关闭关卡任务面板
    /// </summary>
    public void closeTaskPanel()
    {
        task_panel.SetActive(false);
    }
    public void ButtonWeapon()
    {
        // Loads the arsenal directly, unlike the other buttons, which go through MainLoadingScene.
        SceneManager.LoadScene("ArsenalScene");
    }
    // Update is called once per frame
    void Update () {
        if (isQuick)
        {
            timer += Time.deltaTime;
            // The window lasts 2.7 seconds from the first press. When it ends, the press count
            // goes back to 0.
            if (timer >= 2.7f)
            {
                isQuick = false;
                count = 0;
                timer = 0;
            }
        }
    }
    public void AllShow()
    {
        // Only the first press starts the window; later presses don't extend it. For example,
        // presses at 0, 0.5, 1, 1.5 and 2 seconds trigger, but four presses followed by one at 3
        // seconds only start a new count.
        if (!isQuick)
        {
            isQuick = true;
            timer = 0;
        }
        count++;
        if (count >= 5)
        {
            count = 0;
            // Sets coin to 99999 and unlocks all 25 missions. The icons only change the next time
            // Awake runs.
            PlayerModel.Instance.Coin = 99999;
            Animal_AudioManager1.instance.PlayAuio("Button1");
            PlayerPrefs.SetInt("ShowMission", 25);
        }
    }
    public void AllDelet()
    {
        if (!isQuick)
        {
            isQuick = true;
            timer = 0;
        }
        // Shares count with AllShow, so presses on either button add up toward the same five.
        count++;
        if (count >= 5)
        {
            count = 0;
            // Resets coin, unlocked missions, six saved keys and the four equipment fields to
            // their starting values.
            PlayerModel.Instance.Coin = 0;
            Animal_AudioManager1.instance.PlayAuio("Button1");
            PlayerPrefs.SetInt("ShowMission", 1);
            PlayerPrefs.SetInt("20102", 0);
            PlayerPrefs.SetInt("20103", 0);
            PlayerPrefs.SetInt("20202", 0);
            PlayerPrefs.SetInt("20203", 0);
            PlayerPrefs.SetInt("20302", 0);
            PlayerPrefs.SetInt("20402", 0);
            PlayerModel.Instance.BowNum = "木弓";
            PlayerModel.Instance.Arrow1 = "直宽箭头";
            PlayerModel.Instance.Arrow2 = "软木";
            PlayerModel.Instance.Arrow3 = "短箭羽";
        }
    }


    public void ButtonBack()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        MainLoadingScene.LoadAsyncScene("Menu");
    }

    /// <summary>
    /// Fixed-argument wrappers, one per mission button, that call SetectedThis.
    /// </summary>
    public void Button1() { SetectedThis(1); }
    public void Button2() { SetectedThis(2); }
    public void Button3() { SetectedThis(3); }
    public void Button4() { SetectedThis(4); }
    public void Button5() { SetectedThis(5); }
    public void Button6() { SetectedThis(6); }
    public void Button7() { SetectedThis(7); }
    public void Button8() { SetectedThis(8); }
    public void Button9() { SetectedThis(9); }
    public void Button10() { SetectedThis(10); }
    public void Button11() { SetectedThis(11); }
    public void Button12() { SetectedThis(12); }
    public void Button13() { SetectedThis(13); }
    public void Button14() { SetectedThis(14); }
    public void Button15() { SetectedThis(15); }
    public void Button16() { SetectedThis(16); }
    public void Button17() { SetectedThis(17); }
    public void Button18() { SetectedThis(18); }
    public void Button19() { SetectedThis(19); }
    public void Button20() { SetectedThis(20); }
    public void Button21() { SetectedThis(21); }
    public void Button22() { SetectedThis(22); }
    public void Button23() { SetectedThis(23); }
    public void Button24() { SetectedThis(24); }
    public void Button25() { SetectedThis(25); }
}
