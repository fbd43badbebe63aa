/*
 * Shows kill-streak notices: each KillEnemy call counts a kill and restarts a 15 second window,
 * and from the second kill on shows the notice for the current count, capped at 5, hiding it 2.5
 * seconds later. When the window runs out during play the count resets to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_NoticeUI : MonoBehaviour
{
    private GameObject mainBg;
    /// <summary>
    /// Only indices 2 to 5 are filled, since no notice shows before the second kill.
    /// </summary>
    private GameObject[] Notices;
    private int killNum;
    private float killMaxTime = 15;
    private float killTimer;
    private bool timeIsRun;
    // Start is called before the first frame update
    void Start()
    {
        mainBg = transform.Find("Notice").gameObject;
        Notices = new GameObject[6];
        Notices[2] = mainBg.transform.Find("2").gameObject;
        Notices[3] = mainBg.transform.Find("3").gameObject;
        Notices[4] = mainBg.transform.Find("4").gameObject;
        Notices[5] = mainBg.transform.Find("5").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState==DeadAwake_GameSceneState.isgaming&&timeIsRun)
        {
            // The window advances only in the isgaming state, so time in other states does not end
            // a streak.
            killTimer += Time.deltaTime;
            if (killTimer>=killMaxTime)
            {
                timeIsRun = false;
                killNum = 0;
            }
        }
    }
    private void CloseAll()
    {
        mainBg.SetActive(false);
        Notices[2].SetActive(false);
        Notices[3].SetActive(false);
        Notices[4].SetActive(false);
        Notices[5].SetActive(false);
    }
    public void KillEnemy()
    {
        CloseAll();
        killNum++;
        killTimer = 0;
        timeIsRun = true;
        if (killNum>=2)
        {
            mainBg.SetActive(true);
            if (killNum>=5)
            {
                Notices[5].SetActive(true);
            }
            else
            {
                // Kills at 0, 4 and 9 seconds give killNum 3 and show Notices[3]; a sixth kill
                // within the window still shows Notices[5].
                Notices[killNum].SetActive(true);
            }
            // Cancelling first leaves only the latest 2.5 second hide pending, so quick kills
            // don't hide a fresh notice early.
            CancelInvoke("CloseAll");
            Invoke("CloseAll",2.5f);
        }
    }
}
