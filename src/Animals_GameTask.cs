/*
 * Shows the current mission's task panel during the paused intro and starts the game after five
 * seconds, once the bow's keep flag has been held for 1.5 seconds in total, or on a mouse click.
 * GameGo switches the shared state to isgaming and destroys this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animals_GameTask : MonoBehaviour
{
    //可交付任务，目前只有一个
    public GameObject[] tasks_obg;

    private float taskStartTime;
    private float taskHoldTime;

    private Text time_text;

    // Use this for initialization
    void Start()
    {
        taskStartTime = 0;
        taskHoldTime = 0;

        int i = PlayerPrefs.GetInt("Mission");
        // The saved Mission value is 1-based, so mission 1 activates tasks_obg[0].
        tasks_obg[i - 1].SetActive(true);

        time_text = transform.Find("Text").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.pause)
        {
            taskStartTime += Time.deltaTime;
            // Countdown example: after 2.7 seconds the cast truncates to 2, so the text reads 3s.
            time_text.text = (5 - (int)taskStartTime).ToString() + "s";
            if (taskStartTime >= 5)
            {
                GameGo();
            }

            if (BLECtrl_bow._instance.keep)
            {
                if (taskHoldTime >= 1.5f)
                {
                    GameGo();
                }
                else
                {
                    taskHoldTime += Time.deltaTime;
                }

            }

            //双判定
            if (Input.GetMouseButtonDown(0))
            {
                GameGo();
            }
        }
    }

    void GameGo()
    {
        Animal_AudioManager2.instance.PlayAuio("begin");
        Animals_GameState._instance.gameSceneState = Animals_GameSceneState.isgaming;
        Destroy(gameObject);
    }
}
