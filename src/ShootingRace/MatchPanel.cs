/*
 * Drives the matchmaking screen as a plain serializable class, so its owner must call Init and
 * Restart. It shows the local player slot, a loading indicator until an opponent appears, and a
 * yes/no prompt for online matching. Player slots are refreshed from the ShootingRaceModel player
 * list when a challenge is created or joined, and the exit button runs an optional callback before
 * returning to the multiple-mode panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ShootingRace
{
    [Serializable]
    public class MatchPanel
    {
        [SerializeField]
        Button exitBtn;

        [SerializeField]
        GameObject player1;
        [SerializeField]
        GameObject player2;
        [SerializeField]
        GameObject loadingObj;
        [SerializeField]
        DefaultWindow askWindow;
        [SerializeField]
        GameObject vsObj;

        DefaultWindow mAskWindow;

        Action exitBtnAction;


        /// <summary>
        /// The two Init overloads do separate work: this one wires the exit button, and the other
        /// stores the exit callback, which runs only if that overload was also called.
        /// </summary>
        public void Init()
        {
            exitBtn.onClick.AddListener(OnExitBtnClick);
        }

        public void Init(Action exitBtnAction)
        {
            this.exitBtnAction = exitBtnAction;
        }

        public void Restart()
        {
            ShowLoading(true);
            player1.SetActive(true);
            player2.SetActive(false);
        }

        public void UpdatePlayerList()
        {
            //多人匹配
            foreach (KeyValuePair<string, ShootingRacePlayer> item in ShootingRaceModel.Instance.GetPlayerList())
            {
                // Dictionary keys are compared with the local player's displayName. Any other key
                // counts as the opponent, which reveals player2 and swaps the loading indicator
                // for the versus graphic.
                if (item.Key==ShootingRaceModel.Instance.myPlayer.displayName)
                {
                    //是自己，显示
                    player1.SetActive(true);
                }
                else
                {
                    //不是自己，显示对方
                    player2.SetActive(true);
                    ShowLoading(false);
                }
            }
        }

        public void DeletePlayer(string playerId)
        {
            if (playerId == ShootingRaceModel.Instance.myPlayer.displayName)
            {
            }
            else
            {
                player2.SetActive(false);
            }
        }

        public void UpdateReadyList(string who, int readyScene)
        {
            Debug.Log("UpdateReadyList " + who + " pick " + readyScene);
        }

        /// <summary>
        /// Keeps the loading indicator and the versus graphic mutually exclusive.
        /// </summary>
        void ShowLoading(bool toShow)
        {
            loadingObj.SetActive(toShow);
            vsObj.SetActive(!toShow);
        }

        public void ShowAskWindow(Action yesAction, Action noAction,Action exitAction)
        {
            // Each call creates a new window from the prefab and keeps only the latest instance
            // for CloseAskWindow.
            mAskWindow = GameObject.Instantiate(askWindow);
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                mAskWindow.Init("Whether to match online", "YES", yesAction, "NO", noAction,exitAction);
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                mAskWindow.Init("是否进行线上匹配", "是", yesAction, "否", noAction, exitAction);
            }            
        }

        public void CloseAskWindow()
        {
            if (mAskWindow!=null)
            {
                GameObject.Destroy(mAskWindow.gameObject);
            }
        }

        #region 回调
        //创建挑战
        public void CreateChallenge(string id)
        {
            UpdatePlayerList();
        }
        //寻找挑战
        public void FindChallenge(string id)
        {

        }
        //加入挑战
        public void JoinChallenge(string id)
        {
            UpdatePlayerList();
        }
        #endregion

        /// <summary>
        /// Runs the owner's callback first, then removes any open prompt before switching panels.
        /// </summary>
        void OnExitBtnClick()
        {
            if (exitBtnAction!=null)
            {
                exitBtnAction();
            }
            CloseAskWindow();
            UIManager.Instance.ShowMultipleModePanel();
            AudioController.Instance.PlayUIBtnSound();
        }
    }
}
