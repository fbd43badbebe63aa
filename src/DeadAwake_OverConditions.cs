/*
 * Tracks the mission's live enemies and decides the outcome: mission scripts add each spawned
 * enemy, and each ReduceEnemy call counts one down. At zero it sets the win state, shows the win
 * panel 1.5 seconds later and may unlock the next mission; Failure does the same for game over.
 * Start needs a "Canvas" holding DeadAwake_NoticeUI, WinPanel and GameOverPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeadAwake_OverConditions : MonoBehaviour
{
    public List<Transform> enemys = new List<Transform>();
    /// <summary>
    /// Counted apart from the list, so it drops by one per ReduceEnemy call even when that enemy
    /// was not in enemys.
    /// </summary>
    private int enemyNum;

    private GameObject winPanel;
    private GameObject gameovePanel;
    private DeadAwake_NoticeUI notice;
    private void Awake()
    {
        enemyNum = 0;
    }
    void Start()
    {
        notice = GameObject.Find("Canvas").GetComponent<DeadAwake_NoticeUI>();
        winPanel = GameObject.Find("Canvas").transform.Find("WinPanel").gameObject;
        gameovePanel = GameObject.Find("Canvas").transform.Find("GameOverPanel").gameObject;
    }
    public void AddEnemy(Transform enemy)
    {
        enemys.Add(enemy);
        enemyNum++;
    }
    public List<Transform> GetEnemy()
    {
        return enemys;
    }
    public void ReduceEnemy(Transform enemy)
    {
        enemyNum--;
        enemys.Remove(enemy);
        notice.KillEnemy();
        if (enemyNum <= 0)
        {
            DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.win;
            Invoke("ShowWin", 1.5f);
            // Unlocks only when playing the newest unlocked mission and it is not the last:
            // _newMission 2, _showMission 2 and _maxMission 5 raise _showMission to 3, while
            // replaying mission 1 changes nothing.
            if (DeadAwake_PlayerDataCtrl._playerMold._newMission==DeadAwake_PlayerDataCtrl._playerMold._showMission&& DeadAwake_PlayerDataCtrl._playerMold._newMission< DeadAwake_PlayerDataCtrl._playerMold._maxMission)
            {
                    DeadAwake_PlayerDataCtrl._playerMold._showMission++;
            }
        }
    }
    public void Failure()
    {
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.gameover;
        Invoke("ShowGameOver", 1.5f);
    }
    private void ShowWin()
    {
        winPanel.SetActive(true);
        if (DeadAwake_PlayerDataCtrl._playerMold._newMission == DeadAwake_PlayerDataCtrl._playerMold._maxMission )
        {
            // The last mission has no next one, so its win panel hides NextButton.
            winPanel.transform.Find("NextButton").gameObject.SetActive(false);
        }
    }
    private void ShowGameOver()
    {
        gameovePanel.SetActive(true);
    }
}
