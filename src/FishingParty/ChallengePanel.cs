/*
 * Renders the challenge lobby: one row per player keyed by name, a status line and a loading
 * cover. Rows are built from FishingPartyGameModel's player list, so the model must be updated
 * before UpdatePlayerList runs. The owner calls Init once with the ready and exit callbacks.
 * Restart clears the rows and shows loading, and CreateChallenge or JoinChallenge later refreshes
 * the rows and hides loading. Ready changes and removals find rows by the same key the model uses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    [Serializable]
    public class ChallengePanel 
    {
        [SerializeField] Button exitBtn;
        [SerializeField] Text joinText;
        [SerializeField] Text playerText;
        [SerializeField] Transform playerListRoot;
        [SerializeField] PlayerInfoObject playerPrefab;
        [SerializeField] GameObject loadingObj;

        Action<bool> readyBtnAction;
        Action exitBtnAction;
        /// <summary>
        /// Rows keyed by the model's player key; a key present here means its row object exists
        /// under playerListRoot.
        /// </summary>
        Dictionary<string, PlayerInfoObject> playerList = new Dictionary<string, PlayerInfoObject>();

        public void Init(Action<bool> readyBtnAction, Action exitBtnAction)
        {
            this.readyBtnAction = readyBtnAction;
            this.exitBtnAction = exitBtnAction;

            exitBtn.onClick.AddListener(OnExitBtnClick);
        }

        public void Restart()
        {
            ShowLoading(true);
            //清除玩家列表
            foreach(var item in playerList)
            {
                // Destroys every row before the map is cleared, so a later UpdatePlayerList
                // rebuilds all rows with fresh Init calls.
                GameObject.Destroy(item.Value.gameObject);
            }
            playerList.Clear();
        }

        //更新玩家数据
        public void UpdatePlayerList()
        {
            int index = 0;
            int count = FishingPartyGameModel.Instance.GetPlayerList().Count;
            // Spreads hues evenly: with three players interval is 1/3, so the rows get hues 0,
            // 0.33 and 0.67 and labels 1P, 2P and 3P in the model's iteration order. With no
            // players the loop never runs, so interval is never used.
            float interval = 1f / count;

            PlayerInfoObject player;
            foreach (var item in FishingPartyGameModel.Instance.GetPlayerList())
            {
                //玩家已存在，修改玩家颜色
                if (playerList.ContainsKey(item.Key))
                {
                    player = playerList[item.Key];
                    // Existing rows only get a new hue and number, since a removal can shift every
                    // later index.
                    player.UpdateColor(interval * index, index + 1);
                }
                //添加玩家,初始化玩家
                else
                {
                    GameObject obj = GameObject.Instantiate(playerPrefab.gameObject,playerListRoot);
                    player = obj.GetComponent<PlayerInfoObject>();
                    playerList.Add(item.Key, player);
                    Debug.Log("add playerList" + item.Key);

                    //玩家为自己，则添加按钮事件
                    if (item.Key == FishingPartyGameModel.Instance.myPlayer.displayName)
                    {
                        // Only the row matching the local player's displayName gets the ready
                        // callback and interactive buttons.
                        player.Init(interval * index,readyBtnAction,index+1);
                    }
                    else
                    {
                        player.Init(interval * index,index+1);
                    }
                }

                index++;
            }
        }

        //删除玩家
        public void DeletePlayer(string playerId)
        {
            playerText.text += "delete" + playerId;
            // Unknown ids are ignored; a known one loses its row, and the remaining rows are
            // renumbered and recoloured.
            if (playerList.ContainsKey(playerId))
            {
                //清除UI,清除玩家
                GameObject.Destroy(playerList[playerId].gameObject);
                playerList.Remove(playerId);
                UpdatePlayerList();
            }
        }

        //更新准备状态
        public void UpdateReadyList(string who, bool isReady)
        {
            Debug.Log("UpdateReadyList " + who);
            if (playerList.ContainsKey(who))
            {
                playerList[who].SetReady(isReady);
            }
        }

        public void ShowLoading(bool toShow)
        {
            loadingObj.SetActive(toShow);
        }

        public void CreateChallenge(string id)
        {
            joinText.text = "Create  " + id;
            UpdatePlayerList();

            ShowLoading(false);
        }

        public void FindChallenge(string id)
        {
            joinText.text = "find  " + id;
        }

        public void JoinChallenge(string id)
        {
            joinText.text = "join  " + id;
            
            UpdatePlayerList();
            ShowLoading(false);
        }



        private void OnExitBtnClick()
        {
            exitBtnAction.Invoke();
            UIManager.Instance.ShowLoginPanel();
            AudioManager.Instance.PlayBtnSound();
        }

    }
}
