/*
 * Drives the in-game fishing HUD. Init wires the shoot and exit buttons to callbacks, and the rest
 * reads player, coin and net-level data from the FishingPartyGameModel singleton to refresh texts,
 * the shoot button sprite and a water-level shader value. Restart rebuilds one score entry per
 * player and keeps them in a dictionary keyed like the model's player list. Later score updates
 * and reward popups look entries up by that key, so they only find them once Restart has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FishingParty
{
    [Serializable]
    public class GamePanel
    {
        [SerializeField]
        Button shoot;
        [SerializeField]
        Animator shootAnim;
        [SerializeField]
        Button exitBtn;
        [SerializeField]
        Sprite[] shootBtnSprites;
        [SerializeField]
        Text playerText;
        [SerializeField]
        Text coinText;
        [SerializeField]
        Image waterImage;
        [SerializeField]
        Text levelText;
        [SerializeField]
        PlayerScoreObject scorePrefab;
        [SerializeField]
        Transform scoreRoot;
        [SerializeField]
        GameObject scoreCrown;
        [SerializeField]
        ScoreWindow scoreWindow;
        [SerializeField]
        RewardObject rewardPrefab;
        [SerializeField]
        Transform rewardRoot;

        private Action shootBtnAction;
        private Action exitBtnAction;
        /// <summary>
        /// Holds one score entry per player. Lookups for the local player use myPlayer.displayName,
        /// so that name must match the model's player-list keys.
        /// </summary>
        private Dictionary<string, PlayerScoreObject> scoreList = new Dictionary<string, PlayerScoreObject>();

        public GamePanel()
        {

        }

        public void Init(Action shootBtnAction, Action exitBtnAction)
        {
            this.shootBtnAction = shootBtnAction;
            this.shoot.onClick.AddListener(this.OnShootBtnClick);
            this.exitBtnAction = exitBtnAction;
            this.exitBtn.onClick.AddListener(this.OnExitBtnClick);
        }

        public void Restart()
        {
            // The previous round's objects are destroyed before clearing, so InitScorePanel starts
            // from an empty map and its Add calls do not collide with old keys.
            foreach (var kv in scoreList)
            {
                GameObject.Destroy(kv.Value.gameObject);
            }
            scoreList.Clear();
            scoreCrown.SetActive(false);
            UpdateCoin();
            scoreWindow.Hide();
            InitScorePanel();
            UpdateLevel();
        }

        void InitScorePanel()
        {
            int index = 0;
            var count = FishingPartyGameModel.Instance.GetPlayerList().Count;
            // Each player gets an equal slice of the unit range. With 4 players step is 0.25, so
            // index 2 is initialised with 0.5 and 0.625: the slice start and its midpoint.
            float step = 1.0f / count;
            foreach (var kv in FishingPartyGameModel.Instance.GetPlayerList())
            {
                var go = GameObject.Instantiate(scorePrefab.gameObject, scoreRoot);
                var item = go.GetComponent<PlayerScoreObject>();
                // Only the entry whose key matches the local player's displayName is flagged true.
                if (kv.Key == FishingPartyGameModel.Instance.myPlayer.displayName)
                {
                    item.Init(step * index, step * index + step / 2, true);
                }
                else
                {
                    item.Init(step * index, step * index + step / 2, false);
                }
                scoreList.Add(kv.Key, item);
                index++;
            }
        }

        void OnShootBtnClick()
        {
            // Clicks do nothing when no shoot callback was supplied.
            if (this.shootBtnAction != null)
            {
                this.shootBtnAction();
            }
        }

        public void PlayShootAnim()
        {
            shootAnim.SetTrigger("shoot");
            AudioManager.Instance.PlayShootSound();
        }

        public void PlayDrawAnim()
        {
            shootAnim.SetTrigger("draw");
            AudioManager.Instance.PlayDrawSound();
        }

        void OnExitBtnClick()
        {
            // The caller's exit callback runs first, then the UI switches to the match panel and
            // plays the button sound.
            this.exitBtnAction();
            UIManager.Instance.ShowMatchPanel();
            AudioManager.Instance.PlayBtnSound();
        }

        public void EndGameReady()
        {
            scoreCrown.SetActive(true);
        }

        public void EndGame(int rank)
        {
            scoreWindow.Show(rank);
        }

        public void EndGame(string result)
        {
            // Unlike the rank overload, which only opens the score window, this overload also
            // disables the shoot button.
            playerText.text = "game end:" + result;
            this.shoot.interactable = false;
        }

        public void ShowReward(Vector3 pos, int score, int coin, int fishLevel)
        {
            var go = GameObject.Instantiate(rewardPrefab.gameObject, pos, Quaternion.identity, rewardRoot);
            var reward = go.GetComponent<RewardObject>();
            // The reward decides when to call this lambda; calling it pulses the coin counter
            // through its Animator's scale trigger.
            reward.Init(score, coin, fishLevel, () =>
            {
                coinText.GetComponent<Animator>().SetTrigger("scale");
            });
            var playerId = FishingPartyGameModel.Instance.myPlayer.displayName;
            // Before Restart has built the entries, no score animation plays.
            if (scoreList.ContainsKey(playerId))
            {
                scoreList[playerId].PlayScoreAnim();
            }
        }

        public void UpdateLevel()
        {
            var level = FishingPartyGameModel.Instance.fishingNetLevel;
            Debug.Log("fishing net level:" + level);
            levelText.text = level.ToString();
            // Net levels count from 1 but the sprite array is zero-based, so level 3 selects
            // shootBtnSprites[2].
            shoot.image.sprite = shootBtnSprites[level - 1];
        }

        public void UpdateCoin()
        {
            this.coinText.text = FishingPartyGameModel.Instance.myPlayer.coin.ToString();
            // The float casts avoid integer division, so 250 coins of 1000 give 0.25 rather than
            // 0. Zero coins are raised to 0.01 so the shader never gets exactly 0.
            float value = (float)FishingPartyGameModel.Instance.myPlayer.coin / (float)FishingPartyGameModel.Instance.curMaxCoinValue;
            if(value == 0)
            {
                value = 0.01f;
            }
            this.waterImage.material.SetFloat("_WaterLevel", value);
        }

        public void UpdatePlayerScore(string playerId, int score, int rank)
        {
            if (scoreList.ContainsKey(playerId))
            {
                scoreList[playerId].UpdateScore(score, rank);
            }
            else
            {
                Debug.LogError("scoreList has no " + playerId);
            }
           
        }

        public void UpdatePlayerScore(List<scoreStruct> scores)
        {
            // Entries are placed by rank, starting from 1. Each pass scans for the entry holding
            // the current rank, sets its sibling index to that rank and updates it. With ranks 2,
            // 1, 3, the passes pick them in the order 1, 2, 3. A pass that finds no match leaves
            // currentRank unchanged.
            int currentRank = 1;
            for(int i = 0; i < scores.Count; i++)
            {
                for(int j = 0; j < scores.Count; j++)
                {
                    if(scores[j].rank == currentRank)
                    {
                        if (scoreList.ContainsKey(scores[j].id) == false)
                        {
                            Debug.LogError("scoreList has no " + scores[j].id);
                            // An unknown id stops the whole update. Entries placed by earlier
                            // passes keep their new positions.
                            return;
                        }
                        scoreList[scores[j].id].transform.SetSiblingIndex(currentRank);
                        scoreList[scores[j].id].UpdateScore(scores[j].score, scores[j].rank);
                        currentRank++;
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// 玩家退出
        /// </summary>
        public void DeletePlayer(string playerId)
        {
            // Only a note is appended to the player text. The player's score entry stays in
            // scoreList.
            playerText.text += "delete" + playerId;
        }
    }
}
