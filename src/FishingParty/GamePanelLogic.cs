/*
 * Runs the fishing game screen. One panel press draws and shoots; the shot spends coins and
 * launches a projectile whose landing comes back through FishingNetManager, which spawns the net
 * locally and sends it on. FishManager's update and caught events then sync the pond and scores
 * through the ChallengeManager. As the challenge message handler it gets fish spawns, pond syncs,
 * other players' nets and the end of the game. Show restarts state and hooks challenge listeners,
 * and Hide removes them and clears the pond.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;

namespace FishingParty
{
    public class GamePanelLogic : PanelBase, ChallengeGameMessageHandlerInterface
    {
        [SerializeField]
        private GamePanel panel;

        /// <summary>
        /// One manager lives as long as the panel; OnDestroy shuts it down.
        /// </summary>
        private ChallengeManager challengeManager = new ChallengeManager();

        /// <summary>
        /// isDrawing pairs a Draw with the next Shoot; isEnd blocks drawing after the game ends
        /// until Restart.
        /// </summary>
        private bool isDrawing = false;
        private bool isEnd = false;

        private void Start()
        {
            // Draw runs before Shoot, so one press fires at once when drawing is allowed; the
            // second action exits the challenge.
            panel.Init(() => { Draw(); Shoot(); }, ExitChallenge);
            // Subscribed once in Start and not removed here, so all three singletons must exist by
            // then.
            FishingNetManager.Instance.FishingNetUpdateEvent += OnFishingNetHit;
            FishManager.Instance.FishUpdateEvent += OnFishUpdate;
            FishManager.Instance.FishCaughtEvent += OnFishCaught;
        }

        private void Restart()
        {
            isDrawing = false;
            isEnd = false;
            panel.Restart();
            SetChallengeEventListener(true);
            // A fresh message handler is set each time the panel is shown.
            challengeManager.SetChatMessageHandler(new ChallengeGameMessageManager(this));
        }

        public override void Show()
        {
            base.Show();
            Restart();
        }

        /// <summary>
        /// Declared with new, so a call through a PanelBase reference runs only base.Hide and keeps
        /// the listeners and fish.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
            SetChallengeEventListener(false);
            if (FishManager.Instance != null)
            {
                FishManager.Instance.Clear();
            }
        }

        private void OnDestroy()
        {
            challengeManager.OnDestory();
        }

        //拉弓
        public void Draw()
        {
            // A shot's full cost must be available: with a cost of 10, 9 coins cannot draw.
            if (!isEnd && !isDrawing && FishingPartyGameModel.Instance.myPlayer.coin >= FishingPartyGameModel.eachFishingCoinConsume)
            {
                isDrawing = true;
                panel.PlayDrawAnim();
            }
        }

        //射出渔网,每次消耗金币,金币用完则告诉服务器
        public void Shoot()
        {
            if (isDrawing)
            {
                isDrawing = false;
                FishingPartyGameModel.Instance.myPlayer.coin -= FishingPartyGameModel.eachFishingCoinConsume;
                panel.UpdateCoin();
                panel.PlayShootAnim();
                // Levels start at 1 and indexes at 0, so level 1 uses index 0.
                FishingNetManager.Instance.GenerateFishingProjectile(FishingNetManager.Instance.currentLevel - 1);
                // Checked after paying: 25 coins at cost 10 leave 15, then 5, and CoinUseUp is
                // sent after the second shot.
                if (FishingPartyGameModel.Instance.myPlayer.coin < FishingPartyGameModel.eachFishingCoinConsume)
                {
                    challengeManager.CoinUseUp();
                }
            }
        }

        private void ExitChallenge()
        {
            challengeManager.ExitChallenge(true);
        }

        private void OnFishingNetHit(string posJson)
        {
            // posJson is a JsonUtility Vector3; the same text is shown locally at this player's
            // level and forwarded unchanged.
            FishingNetManager.Instance.GenerateFishingNet(FishingNetManager.Instance.currentLevel - 1, JsonUtility.FromJson<Vector3>(posJson), true);
            challengeManager.UpdateFishingNet(posJson);
        }

        private void OnFishUpdate(string fishList)
        {
            challengeManager.UpdateFishes(fishList);
        }

        //捕到鱼:加分加金币,升级渔网,同步分数
        private void OnFishCaught(FishObject fish)
        {
            FishingPartyPlayer me = FishingPartyGameModel.Instance.myPlayer;
            me.score += fish.score;
            me.coin += fish.coin;
            FishingPartyGameModel.Instance.totalFishNum++;
            panel.ShowReward(fish.transform.position, fish.score, fish.coin, fish.typeId);
            panel.UpdateCoin();
            // The level display changes only when CheckFishingNetLevel returns true.
            if (FishingNetManager.Instance.CheckFishingNetLevel())
            {
                panel.UpdateLevel();
            }
            challengeManager.SendScoreToOthers(me.score);
            // After sending its own score it reloads the leaderboard so every player's score is
            // refreshed.
            challengeManager.AskScore(OnAskScore);
        }

        private void OnAskScore(LeaderboardDataResponse response)
        {
            List<scoreStruct> scores = new List<scoreStruct>();
            foreach (var data in response.Data)
            {
                scores.Add(new scoreStruct(data.UserName, (int)data.GetNumberValue("score").Value, (int)data.Rank.Value));
            }
            panel.UpdatePlayerScore(scores);
        }

        public void OnGenerateFish(FishingPartyJsonHelper.FishAndCurvy[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // Spawning in array order sets the ids FishManager gives out.
                FishManager.Instance.GenerateFish(data[i].fishId, data[i].curvyId);
            }
        }

        public void OnUpdateFish(FishingPartyJsonHelper.SimpleFishData[] fishes)
        {
            FishManager.Instance.UpdateFish(fishes);
            challengeManager.AskScore(OnAskScore);
        }

        public void OnUpdateFishingNet(string who, Vector3 pos)
        {
            // Other players' nets always use index 0 and false as the last flag.
            FishingNetManager.Instance.GenerateFishingNet(0, pos, false);
        }

        public void GameEndReady()
        {
            panel.EndGameReady();
        }

        public void GameEnd(FishingPartyJsonHelper.PlayerRank[] data)
        {
            isEnd = true;
            for (int i = 0; i < data.Length; i++)
            {
                // Only this player's entry is used, found by display name; without one no end
                // screen is shown.
                if (data[i].playerName == FishingPartyGameModel.Instance.myPlayer.displayName)
                {
                    panel.EndGame(data[i].rank);
                }
            }
        }

        public void DisconnectChallenge(string who, bool isInitiative)
        {
            //自己掉线,回到挑战界面
            if (who == FishingPartyGameModel.Instance.myPlayer.displayName)
            {
                // A disconnect this player asked for shows nothing; any other shows the default
                // window, which leads to the match panel.
                if (!isInitiative)
                {
                    UIManager.Instance.ShowDefaultWindow(() => { UIManager.Instance.ShowMatchPanel(); });
                }
            }
            else
            {
                FishingPartyGameModel.Instance.DeletePlayer(who);
                panel.DeletePlayer(who);
            }
        }

        //其他玩家都退出了,自己获胜
        private void OnChallengeWon(ChallengeWonMessage message)
        {
            isEnd = true;
            // Shown as rank 1.
            panel.EndGame(1);
        }

        private void SetChallengeEventListener(bool add)
        {
            // Show adds and Hide removes, so they must stay paired for the listener to be attached
            // once.
            if (add)
            {
                challengeManager.ChallengeWonEvent += OnChallengeWon;
                challengeManager.AddListener();
            }
            else
            {
                challengeManager.ChallengeWonEvent -= OnChallengeWon;
                challengeManager.RemoveListener();
            }
        }
    }
}
