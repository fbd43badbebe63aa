/*
 * Runs one game day. On start it restores tower HP, coins and the reached day from PlayerPrefs and
 * shows them in Text objects found by name. SetDay then resets the per-day counters on
 * ArcherController, fills the public static enemy speed values from a per-day table, and schedules
 * ChangeValue and FinishLevel with Invoke. Each frame, Update checks for defeat, which happens
 * when tower HP reaches zero or below, and spawns the defeat page. It also checks for the end of
 * the day: once finishLevel is set and EnemyGroups has no children, LoadEndPage runs 2 seconds
 * later, saves progress and shows the victory page when HP is above zero.
 * ArcherController.onMenuState is the shared flag that stops the defeat branch from running again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private void Start()
    {
        // With no saved value the tower starts at 100, and the label shows it with a percent sign,
        // for example "100%".
        ArcherController.towerHP = PlayerPrefs.GetInt("TowerHP",100);
        GameObject.Find("TowerHP").GetComponent<Text>().text = ArcherController.towerHP + "%";
        ArcherController.coin = PlayerPrefs.GetInt("TowerCoin", 0);
        GameObject.Find("Coin").GetComponent<Text>().text = ArcherController.coin.ToString();
        // With no saved day the default of 1 sends control to SetDay(1). A saved day of 4 takes
        // the first branch and calls SetDay(4), so the game resumes the day last written to
        // PlayerPrefs.
        if(PlayerPrefs.GetInt("TowerLevelDay",1)!=1)
        {
            SetDay(PlayerPrefs.GetInt("TowerLevelDay"));
        }
        else
        {
            SetDay(1);
        }

    }
    /// <summary>
    /// Current day number: written by SetDay and saved by LoadEndPage.
    /// </summary>
    public static int day = 1;
    /// <summary>
    /// These starting values hold only until SetDay overwrites them in Start. Every branch there
    /// sets wizardMaleSpeed to 6, not 10.
    /// </summary>
    public static float wizardSpeed = 10;
    public static float wizardMaleSpeed = 10;
    public static float warriorSpeed = 10;
    public static float knightSpeed = 7;
    public static float assasinSpeed = 25;
    public static float cityGuardSpeed = 7;
    public static float archerSpeed = 7;

    /// <summary>
    /// Seconds after SetDay before ChangeValue replaces newEnemySpeed with newEnemySpeed2.
    /// </summary>
    public static float changeValueTime = 120f;
    /// <summary>
    /// Takes its per-day starting value in SetDay and later drops to newEnemySpeed2. On day 1 it is
    /// 5 for the first 120 seconds and 3 after that.
    /// </summary>
    public static float newEnemySpeed = 2.5f;
    public static float newEnemySpeed2 = 2.5f;
    /// <summary>
    /// Seconds after SetDay before FinishLevel sets finishLevel.
    /// </summary>
    public static float dayTime = 120f;
    /// <summary>
    /// Starts true, but SetDay in Start clears it. While it is false, the end-of-day check in
    /// Update is skipped.
    /// </summary>
    public static bool finishLevel = true;
    /// <summary>
    /// Per-instance guard so that LoadEndPage is scheduled only once per day. SetDay clears it.
    /// </summary>
    bool onEndState = false;
    private void Update()
    {
        // After the defeat page is spawned, onMenuState is set true, so this branch runs only once
        // instead of spawning a page every frame.
        if (ArcherController.towerHP <= 0 && !ArcherController.onMenuState)
        {
            ArcherController.towerHP = 0;
            // towerHPObject holds the TowerHP object found by name, so the scene search is not repeated.
            if (towerHPObject == null)
                towerHPObject = GameObject.Find("TowerHP");
            towerHPObject.GetComponent<Text>().text = ArcherController.towerHP + "%";

            // Setting finishLevel here lets the end-of-day check also fire once the enemies are
            // gone. LoadEndPage then saves an HP of 0, and because HP is not above zero it spawns
            // no victory page.
            finishLevel = true;
            Instantiate(Resources.Load("EndPageDefeat" ),GameObject.Find("Canvas").transform);
            ArcherController.onMenuState = true;
        }

        // All three conditions must hold: the day's time has run out (or defeat has set
        // finishLevel), no end is already pending, and EnemyGroups has no children. On day 1,
        // finishLevel becomes true at 180 seconds, and the page loads 2 seconds after the last
        // enemy is gone.
        if (finishLevel && !onEndState && GameObject.Find("EnemyGroups").transform.childCount == 0)
        {
            onEndState = true;
            Invoke("LoadEndPage",2f);
        }

        // Number keys 1 to 3 jump straight to days 1 to 3 through the same SetDay path.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            SetDay(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            SetDay(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            SetDay(3);
        }
    }
    GameObject towerHPObject;
    /// <summary>
    /// Scheduled by SetDay to run after dayTime seconds. It marks the day's time as over, which
    /// arms the end check in Update.
    /// </summary>
    void FinishLevel()
    {
        finishLevel = true;
    }

    /// <summary>
    /// Scheduled by SetDay to run after changeValueTime seconds. It switches to the second, lower
    /// enemy speed value.
    /// </summary>
    void ChangeValue()
    {
        newEnemySpeed = newEnemySpeed2;
    }
    /// <summary>
    /// Runs through Invoke 2 seconds after the end-of-day check passes. It saves the current day,
    /// HP and coins, which Start reads back next time. It spawns the victory page only when HP is
    /// above zero, because the defeat page was already spawned in Update.
    /// </summary>
    void LoadEndPage()
    {

        PlayerPrefs.SetInt("TowerLevelDay", day);
        // PlayerPrefs stores integers, so the HP is cast to int before saving.
        PlayerPrefs.SetInt("TowerHP", (int)ArcherController.towerHP);
        PlayerPrefs.SetInt("TowerCoin", ArcherController.coin);
        if (ArcherController.towerHP > 0)
            Instantiate(Resources.Load("EndPageVictory"), GameObject.Find("Canvas").transform);
        else if (ArcherController.towerHP <= 0)
        {
        }
        // Setting onMenuState also keeps the defeat branch in Update from firing while the end
        // page is shown.
        ArcherController.onMenuState = true;
        print("LoadEndPage");

    }
    /// <summary>
    /// Writes the day to PlayerPrefs at once and clears both end flags. It records the HP and coin
    /// total at the start of the day and zeroes the kill and shot counters, then applies one row of
    /// the day table. A day of 0 or less matches no branch: the speeds keep their earlier values,
    /// nothing is scheduled, and finishLevel stays false.
    /// </summary>
    public void SetDay(int dayIndex)
    {
        PlayerPrefs.SetInt("TowerLevelDay", dayIndex);
        finishLevel = false;
        onEndState = false;
        GameObject.Find("Day").GetComponent<Text>().text = "Day " + dayIndex.ToString();
        day = dayIndex;
        // Snapshot of the HP the tower had when this day began.
        ArcherController.startLevelTowerHP = ArcherController.towerHP;
        ArcherController.killEnemyCount = 0;
        ArcherController.shootCount = 0;
        ArcherController.shootOnTargetCount = 0;
        // Set to the coin total at the start of the day.
        ArcherController.getCoinCountInthisLevel = ArcherController.coin;

        // The unit speeds are the same in every row. Only changeValueTime, dayTime and the two
        // newEnemySpeed values differ from day to day. Day 1 switches speed at 120 seconds and
        // ends at 180 seconds. Later days switch at 150 seconds.
        if (dayIndex == 1)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 120;
            dayTime = 180;
            newEnemySpeed = 5;
            newEnemySpeed2 = 3;
            // Both timers count from this call. In every row changeValueTime is less than dayTime,
            // so ChangeValue always runs before FinishLevel.
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 2)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 210f;
            newEnemySpeed = 4.5f;
            newEnemySpeed2 = 2.5f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 3)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 210f;
            newEnemySpeed = 4f;
            newEnemySpeed2 = 2.4f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 4)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 212f;
            newEnemySpeed = 3.9f;
            newEnemySpeed2 = 2.3f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 5)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 213;
            newEnemySpeed = 3.8f;
            newEnemySpeed2 = 2.2f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 6)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 214;
            newEnemySpeed = 3.7f;
            newEnemySpeed2 = 2.1f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 7)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 215;
            newEnemySpeed = 3.6f;
            newEnemySpeed2 = 2f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 8)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 216;
            newEnemySpeed = 3.5f;
            newEnemySpeed2 = 1.9f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 9)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 217;
            newEnemySpeed = 3.4f;
            newEnemySpeed2 = 1.85f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 10)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 218;
            newEnemySpeed = 3.3f;
            newEnemySpeed2 = 1.8f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 11)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 219;
            newEnemySpeed = 3.2f;
            newEnemySpeed2 = 1.75f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 12)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 220;
            newEnemySpeed = 3.1f;
            newEnemySpeed2 = 1.7f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 13)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 221;
            newEnemySpeed = 3.0f;
            newEnemySpeed2 = 1.65f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 14)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 222;
            newEnemySpeed = 2.9f;
            newEnemySpeed2 = 1.6f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 15)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 223;
            newEnemySpeed = 2.8f;
            newEnemySpeed2 = 1.55f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 16)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 224;
            newEnemySpeed = 2.7f;
            newEnemySpeed2 = 1.5f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 17)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 225;
            // On days 16 to 18 newEnemySpeed stays at 2.7, and only newEnemySpeed2 keeps falling
            // (1.5, 1.49, 1.48).
            newEnemySpeed = 2.7f;
            newEnemySpeed2 = 1.49f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 18)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 226;
            newEnemySpeed = 2.7f;
            newEnemySpeed2 = 1.48f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 19)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 227;
            newEnemySpeed = 2.6f;
            newEnemySpeed2 = 1.47f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 20)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 228;
            newEnemySpeed = 2.5f;
            newEnemySpeed2 = 1.46f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 21)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 229;
            newEnemySpeed = 2.4f;
            newEnemySpeed2 = 1.45f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 22)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 230;
            newEnemySpeed = 2.35f;
            newEnemySpeed2 = 1.44f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 23)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 231;
            newEnemySpeed = 2.3f;
            newEnemySpeed2 = 1.43f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex == 24)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 232;
            newEnemySpeed = 2.25f;
            newEnemySpeed2 = 1.42f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
        else if (dayIndex >= 25)
        {
            wizardSpeed = 10;
            wizardMaleSpeed = 6;
            warriorSpeed = 10;
            knightSpeed = 7;
            assasinSpeed = 25;
            cityGuardSpeed = 7;
            archerSpeed = 7;
            changeValueTime = 150;
            dayTime = 233;
            newEnemySpeed = 2.2f;
            newEnemySpeed2 = 1.41f;
            Invoke("ChangeValue", changeValueTime);
            Invoke("FinishLevel", dayTime);
        }
    }
}
