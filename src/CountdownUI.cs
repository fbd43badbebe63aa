/*
 * A countdown for timed levels. Once opened, it adds frame time to timer, shows the remaining
 * seconds, and calls GameOver when timer reaches endtime; GameOver hides the text and tells
 * GameOverUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownUI : Singleton<CountdownUI> {

    private float endtime;
    private float timer;
    bool Isopen = false;
    public Text timeshow;

    private void Update()
    {
         if(Isopen)
        {
            timer += Time.deltaTime;
            // For example, endtime 30 and timer 12.5 show "17.5s".
            timeshow.text = (endtime-timer).ToString()+"s";
            if(timer>=endtime)
            {
                GameOver();
            }
        }
    }

    public void GameOver()
    {
        Isopen = false;
        timeshow.gameObject.SetActive(false);
        Singleton<GameOverUI>._instance.GameOverCall();
    }

    public void OpenCountdown(float _endltime)
    {
        Isopen = true;
        endtime = _endltime;
        timer = 0;
        timeshow.gameObject.SetActive(true);
    }
}
