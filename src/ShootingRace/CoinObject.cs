/*
 * Keeps the player's coin balance and a cooldown timer for a free coin reward, both stored in
 * PlayerPrefs. On enable it loads the balance and the last claim time, writing defaults on first
 * run. It then disables the claim button and starts a once-per-second coroutine that shows the
 * time left until the configured cooldown has passed. At that point the button becomes clickable;
 * clicking adds GameController.cdCoinNum, stores the new time and restarts the countdown. Other
 * panels change the balance through Cost and Add, and each writes the new value to PlayerPrefs and
 * the label at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ShootingRace
{
    public class CoinObject : MonoBehaviour
    {
        [SerializeField] private Text timeText;
        [SerializeField] private Text coinText;
        [SerializeField] private Text addText;
        [SerializeField] private Button getCoinBtn;
        [SerializeField] private Animator coinAnim;

        /// <summary>
        /// Cooldown length split into parts; CheckTimeSpan compares elapsed time against them from
        /// days down to seconds.
        /// </summary>
        public int cdTimeDays;
        public int cdTimeHours;
        public int cdTimeMins;
        public int cdTimeSecs;

        public float addTextFadeSpeed = 1;


        /// <summary>
        /// Balance held in memory; every change is also written to the ShootingRace_Coin key.
        /// </summary>
        public int curCoin;
        private DateTime time_last;
        private DateTime time_new = DateTime.Now;
        private TimeSpan ts1;

        void Start()
        {
            getCoinBtn.onClick.AddListener(OnCoinGot);
        }

        private void OnEnable()
        {
            int coinNum = 0;
            // GetCoinNum returns false when no balance is stored, so the starting balance and the
            // current time are both saved and the first cooldown begins now.
            if (!GetCoinNum(ref coinNum))
            {
                SaveCoinNum(coinNum);
                time_last = DateTime.Now;
                SaveLastCoinTime(DateTime.Now);
            }
            else
            {
                // A stored balance exists, so the saved claim time under ShootingRace_CoinTime
                // becomes the cooldown start.
                time_last = (DateTime)GetLastCoinTime();
            }
            curCoin = coinNum;
            getCoinBtn.interactable = false;
            coinText.text = coinNum.ToString();
            addText.gameObject.SetActive(false);
            // The claim button is only enabled again when this coroutine finishes.
            StartCoroutine("ShowCurCDTime");
        }

        IEnumerator ShowCurCDTime()
        {
            int curMins = 0;
            int curSecs = 0;
            TimeSpan ts;
            // Loops until the time since time_last reaches the cooldown; ts carries the elapsed
            // span into the display below.
            while (!CheckTimeSpan(DateTime.Now,time_last, out ts))
            {
                // Remaining time is cooldown minus elapsed, borrowing a minute when needed: with
                // cdTimeMins 5, cdTimeSecs 0 and 1:20 elapsed, 0 < 20, so minutes = 5 - 1 - 1 = 3
                // and seconds = 60 + 0 - 20 = 40, shown as 03:40.
                if (cdTimeSecs < ts.Seconds)
                {
                    curMins = cdTimeMins - ts.Minutes - 1;
                    curSecs = 60 + cdTimeSecs - ts.Seconds;
                }
                else
                {
                    curMins = cdTimeMins - ts.Minutes;
                    curSecs = cdTimeSecs - ts.Seconds;
                }
                timeText.text = string.Format("{0}:{1}", curMins.ToString("00"), curSecs.ToString("00"));
                yield return new WaitForSeconds(1f);
            }
            OnCoinWaitToGet();
        }

        /// <summary>
        /// Runs once the cooldown has passed: enables claiming, triggers the waiting animation and
        /// pins the display at 00:00.
        /// </summary>
        private void OnCoinWaitToGet()
        {
            getCoinBtn.interactable = true;
            Debug.Log("OnCoinWaitToGet");
            coinAnim.SetTrigger("CoinWaitToGet");
            timeText.text = string.Format("{0}:{1}", "00", "00");
        }

        private void OnCoinGot()
        {
            getCoinBtn.interactable = false;
            // Add updates the balance, label and fading "+n" text and returns the new total, which
            // is saved again here.
            SaveCoinNum(Add(GameController.cdCoinNum));
            time_last = DateTime.Now;
            coinAnim.SetTrigger("CoinGot");
            // time_last is reset before the coroutine restarts, so the new countdown begins from
            // the full cooldown.
            SaveLastCoinTime(DateTime.Now);
            AudioController.Instance.PlayCoinSound();
            StartCoroutine("ShowCurCDTime");
        }
        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="cost"></param>
        /// <returns></returns>
        public bool Cost(int cost)
        {
            // Deducts only when the balance covers the cost; with balance 3 and cost 5 it returns
            // false and nothing changes.
            if(curCoin < cost)
            {
                return false;
            }
            curCoin = curCoin - cost;
            SaveCoinNum(curCoin);
            coinText.text = curCoin.ToString();
            return true;
        }
        /// <summary>
        /// Adds to the balance, saves it, shows "+add" and starts fading that label out; returns
        /// the new total.
        /// </summary>
        public int Add(int add)
        {
            curCoin = curCoin + add;
            SaveCoinNum(curCoin);
            addText.text = "+" + add.ToString();
            coinText.text = curCoin.ToString();
            StartCoroutine("AddTextFade");
            return curCoin;
        }

        /// <summary>
        /// Compares time1 - time2 with the cooldown part by part from days to seconds: the first
        /// unequal part decides, and equality down to seconds counts as elapsed. With a 0d 0h 5m 0s
        /// cooldown, 4m 59s returns false at the minutes check and 5m 0s returns true at the
        /// seconds check.
        /// </summary>
        private bool CheckTimeSpan(DateTime time1,DateTime time2,out TimeSpan ts)
        {
            ts = time1 - time2;
            if (ts.Days == cdTimeDays)
            {
                if (ts.Hours == cdTimeHours)
                {
                    if (ts.Minutes == cdTimeMins)
                    {
                        return ts.Seconds < cdTimeSecs ? false : true;
                    }
                    else
                    {
                        return ts.Minutes < cdTimeMins ? false : true;
                    }
                }
                else
                {
                    return ts.Hours < cdTimeHours ? false : true;
                }
            }
            else
            {
                return ts.Days < cdTimeDays ? false : true;
            }
        }

        /// <summary>
        /// Returns true with the stored balance, or false with GameController.initCoinNum when no
        /// balance is stored.
        /// </summary>
        private bool GetCoinNum(ref int num)
        {
            if (PlayerPrefs.HasKey("ShootingRace_Coin"))
            {
                num = PlayerPrefs.GetInt("ShootingRace_Coin");
                return true;
            }
            else
            {
                num = GameController.initCoinNum;
                return false;
            }
        }

        private void SaveCoinNum(int num)
        {
            PlayerPrefs.SetInt("ShootingRace_Coin", num);
        }

        private DateTime? GetLastCoinTime()
        {
            if (PlayerPrefs.HasKey("ShootingRace_CoinTime"))
            {
                string time = PlayerPrefs.GetString("ShootingRace_CoinTime");
                DateTime lastTime = Convert.ToDateTime(time);
                Debug.Log("GetLastCoinTime:" + lastTime.ToString());
                return lastTime;
            }
            else
                return null;
       }

        private void SaveLastCoinTime(DateTime time)
        {
            // The time is saved as text in this fixed pattern and parsed back by
            // Convert.ToDateTime in GetLastCoinTime.
            string dtFormat = "yyyy-MM-dd HH:mm:ss";
            string time_str = time.ToString(dtFormat);
            Debug.Log("SaveLastCoinTime:" + time_str);
            PlayerPrefs.SetString("ShootingRace_CoinTime", time_str);
        }

        /// <summary>
        /// Lowers alpha by deltaTime * addTextFadeSpeed each frame until it reaches zero, then
        /// hides the label and restores its starting color so the next Add shows it fully opaque;
        /// at speed 1 the fade takes about one second.
        /// </summary>
        private IEnumerator AddTextFade()
        {
            addText.gameObject.SetActive(true);
            Color originColor = addText.color;
            Color fadeColor = addText.color;
            while (fadeColor.a > 0)
            {
                fadeColor.a -= Time.deltaTime * addTextFadeSpeed;
                addText.color = fadeColor;
                yield return null;
            }
            addText.gameObject.SetActive(false);
            addText.color = originColor;
        }
    }
}
