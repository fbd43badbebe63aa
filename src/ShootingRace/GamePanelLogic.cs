/*
 * Drives one match's HUD and network flow. Show calls Restart. In an offline game, Restart hands
 * the panel and score window to GameController. Online, it binds the shoot button to Draw and
 * Shoot, subscribes to scene arrow events and challenge messages, and installs a message handler
 * that calls back into this class. A local shot goes Draw, then Shoot, then the scene events, and
 * each event sends the arrow's data as JSON through ChallengeManager. After a hit, Defrost allows
 * drawing again and consumes the turn once its arrows are spent. Incoming turn messages switch
 * control between the players and advance the round. Hide removes the subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;

namespace ShootingRace
{
    public class GamePanelLogic : PanelBase,ChallengeGameMessageHandlerInterface,ShootInterface
    {
        [SerializeField]
        private GamePanel panel;
        [SerializeField]
        public MultipleScoreWindow scoreWindow;

        
        /// <summary>
        /// One instance is reused across restarts: listeners are added in Restart, removed in Hide,
        /// and the manager is shut down in OnDestroy.
        /// </summary>
        private ChallengeManager challengeManager = new ChallengeManager();



        /// <summary>
        /// curTurnNum is the current round, advanced in OnChallengeTurnTaken; turnArrowNum is the
        /// number of arrows left in this player's turn.
        /// </summary>
        private int curTurnNum = 0;
        private int turnArrowNum = 0;
        /// <summary>
        /// isFrozen blocks Draw from the moment an arrow is drawn until Defrost runs after its hit.
        /// isDrawing is true between Draw and Shoot, so a release without a draw does nothing.
        /// </summary>
        private bool isFrozen=false;
        private bool isDrawing = false;


        string infoText;
        string btnText;


        private void Start()
        {
            panel.Init();
            scoreWindow.Init();
        }


        private void Restart()
        {
            panel.Restart();
            scoreWindow.Restart();
            // If an offline setup exists, the offline path runs, and none of the online callbacks
            // or listeners below are set.
            if (GameController.Instance.GetMultipleOffLine()!=null)
            {
                GameController.Instance.StartGameOffLine(panel,scoreWindow);
            }
            else
            {
                panel.Init(Draw, Shoot, ExitChallenge);
                isFrozen = false;
                curTurnNum = 0;
                turnArrowNum = GameController.Instance.GetTurnArrowNum();
                SetGameEventListener(true);
                SetChallengeEventListener(true);
                challengeManager.SetChatMessageHandler(new ChallengeGameMessageManager(this));
            }
        }


        public override void Show()
        {
            base.Show();
            Restart();

        }

        public override void Hide()
        {
            base.Hide();
            SetGameEventListener(false);
            SetChallengeEventListener(false);
        }


        private void ShowReward(Vector3 pos,int score, int coin)
        {

        }


        private void OnDestroy()
        {
            challengeManager.OnDestory();
        }


        public void Draw()
        {
            // A draw happens only when not frozen, not already drawing, and with arrows left. E.g.
            // with 3 arrows, the first draw leaves 2 and blocks further draws until Defrost.
            if (!isFrozen)
            {
                if (!isDrawing)
                {
                    if (turnArrowNum > 0)
                    {
                        SceneManager.Instance.GenerateArrow(0);
                        AudioController.Instance.PlayDrawSound();
                        turnArrowNum--;
                        isFrozen = true;
                        isDrawing = true;
                        panel.UpdateArrow(turnArrowNum);

                        Debug.Log("turnArrowNum" + turnArrowNum);
                    }
                    else
                    {
                        Debug.Log("该回合弓箭数已用完");
                    }
                }
                

            }
        }

        public void Shoot()
        {
            // Fires only an arrow that was drawn; a pointer-up with no draw in progress is
            // ignored.
            if (isDrawing)
            {
                isDrawing = false;
            SceneManager.Instance.ShootArrow();
                AudioController.Instance.PlayShootSound();
            }
        }

        private void ExitChallenge()
        {
            challengeManager.ExitChallenge(true);
        }

        private void ConsumeTurn()
        {
            challengeManager.ConsumeTurn();
        }

        private void UpdateScore(int score)
        {
            panel.ShowHitText(score);
            // Shows the hit value locally, then passes the score to the challenge manager together
            // with the current round number.
            challengeManager.UpdateScore(score, curTurnNum);

        }

        /// <summary>
        /// Each scene-event handler converts the arrow to ArrowData and sends it as JSON. On the
        /// receiving side, the OnUpdateArrow methods pass such data to the scene.
        /// </summary>
        private void SceneManager_ArrowGenerateEvent(ShootingRaceArrow arrow)
        {
            challengeManager.UpdateArrowGenerate(JsonUtility.ToJson(SceneManager.Instance.ToArrowData(arrow)));
        }

        private void SceneManager_ArrowShootEvent(ShootingRaceArrow arrow)
        {
            Debug.Log("sent arrow:" + arrow.transform.position +","+ arrow.transform.eulerAngles);
            // Keeps drawing blocked from release until the hit is handled in Defrost.
            isFrozen = true;
            challengeManager.UpdateArrowStart(JsonUtility.ToJson(SceneManager.Instance.ToArrowData(arrow)));
        }

        private void SceneManager_ArrowHitEvent(ShootingRaceArrow arrow)
        {
            // For this player's arrow, the end and the score are reported, then Defrost runs after
            // lookatTargetTime. For the opponent's arrow, only the hit value is shown and the
            // scene is restored after the same delay. Invoke finds the method by its string name,
            // so renaming Defrost or RecoverScene breaks this without a compile error.
            if (arrow.isMyArrow)
            {
                challengeManager.UpdateArrowEnd(JsonUtility.ToJson(SceneManager.Instance.ToArrowData(arrow)));
                UpdateScore(arrow.hitCircleId);
                this.Invoke("Defrost", GameController.lookatTargetTime);
            }
            else
            {
                this.Invoke("RecoverScene", GameController.lookatTargetTime);
                panel.ShowHitText(arrow.hitCircleId);
            }
            // A hitCircleId of 0 plays the unhappy crowd sound, for either player's arrow.
            if (arrow.hitCircleId == 0)
            {
                AudioController.Instance.PlayPeopleUnhappySound();
            }
        }

        private void Defrost()
        {
            isFrozen = false;
            RecoverScene();
            // When the turn's last arrow has landed, the turn is handed over; with arrows left,
            // the player may draw again.
            if (turnArrowNum<=0)
            {
                Debug.Log("回合 "+curTurnNum+" 弓箭数已用完");
                ConsumeTurn();
            }
        }

        private void RecoverScene()
        {
            SceneManager.Instance.RecoverScene();
        }

        public void GameEnd(ShootingRaceJsonHelper.PlayerRank rank)
        {
            // CheckWinnerId recomputes winnerId from the round scores before the window compares
            // it with this player's id.
            rank.CheckWinnerId();
            scoreWindow.Show(rank);
            panel.EndGame();
        }


        public void TellScore(ShootingRaceJsonHelper.PlayerRank rank)
        {
            Debug.Log("TellScore curTurn:" + curTurnNum);
            
            // Both values cover only the current round, so the HUD shows the round tally, not the
            // match total.
            var eScore = rank.GetOtherTurnScore(ShootingRaceModel.Instance.myPlayer.id,curTurnNum);
            var mScore = rank.GetTurnScore(ShootingRaceModel.Instance.myPlayer.id,curTurnNum);
            Debug.Log("eScore :" + eScore + "mScore :" + mScore);
            panel.UpdateScore(mScore, eScore);
        }


        public void OnUpdateArrowGenerate(string who,ShootingRaceJsonHelper.ArrowData data)
        {
            SceneManager.Instance.UpdateArrowGenerate(data);
        }


        public void OnUpdateArrowStart(string who, ShootingRaceJsonHelper.ArrowData data)
        {
            SceneManager.Instance.UpdateArrowStart(data);
        }

        public void OnUpdateArrowEnd(string who, ShootingRaceJsonHelper.ArrowData data)
        {
            SceneManager.Instance.UpdateArrowEnd(data);
        }



        private void OnChallengeTurnTaken(ChallengeTurnTakenMessage message)
        {
            Debug.Log("OnChallengeTurnTaken "+message.Challenge.NextPlayer+",curTurnNum"+curTurnNum);
            panel.TurnTaken(message.Challenge.NextPlayer);
            var turnNum = message.Challenge.ScriptData.GetInt("turnNum").Value;
            // Integer halving maps two consecutive turns onto one round. E.g. turnNum 2 gives
            // round 1, which is above curTurnNum 0, so the banner updates and curTurnNum becomes
            // 1; turnNum 3 also gives 1, so nothing changes.
            if (turnNum / 2 > curTurnNum)
            {
                panel.NewTurn(turnNum / 2 );
                curTurnNum++;
            }


            // On this player's turn the arrow count refills and gyro and shooting are enabled;
            // otherwise both are disabled. The scene is restored in either case.
            if (message.Challenge.NextPlayer == ShootingRaceModel.Instance.myPlayer.id)
            {
                turnArrowNum = GameController.Instance.GetTurnArrowNum();
                panel.UpdateArrow(turnArrowNum);

                SceneManager.Instance.EnableGyro(true);
                SceneManager.Instance.EnableShoot(true, null);
                SceneManager.Instance.RecoverScene();

            }
            else
            {
                SceneManager.Instance.EnableGyro(false);
                SceneManager.Instance.EnableShoot(false, null);
                SceneManager.Instance.RecoverScene();
            }
        }

        private void OnChallengeWon(ChallengeWonMessage message)
        {
            Debug.Log("OnChallengeWon 所有玩家退出 自动胜利");
            // Without turns data, the window still shows a forced win, using an empty rank. With
            // forceWin set, Show does not read the winnerId assigned here.
            if (message.Challenge.ScriptData.GetGSData("turns") != null)
            {
                var json = message.Challenge.ScriptData.GetGSData("turns").JSON;
                var rank = ShootingRaceJsonHelper.JsonToPlayerRank(json);
                rank.winnerId = ShootingRaceModel.Instance.myPlayer.displayName;
                scoreWindow.Show(rank, true);
                panel.EndGame();
            }
            else
            {
                Debug.LogError("OnChallengeWon turns = null");
                scoreWindow.Show(new ShootingRaceJsonHelper.PlayerRank(), true);
                panel.EndGame();
            }
        }

        private void OnChallengeLost(ChallengeLostMessage message)
        {
            Debug.Log("OnChallengeLost");
        }

        private void OnChallengeDrawn(ChallengeDrawnMessage message)
        {
            Debug.Log("OnChallengeDraw");
        }


        public void DisconnectChallenge(string who,bool isInitiative)
        {
            Debug.Log("DisconnectChallenge");

            // The dialog appears only when this player was disconnected and did not leave on
            // purpose. For a language other than the two handled, infoText and btnText keep their
            // earlier values.
            if (who == ShootingRaceModel.Instance.myPlayer.displayName && !isInitiative)
            {
                if (ArCher_PlayerState.Instance.Language == "English")
                {
                    infoText = "Network interruption";
                    btnText = "Back game";
                }
                else if (ArCher_PlayerState.Instance.Language == "Chinese")
                {
                    infoText = "网络连接中断";
                    btnText = "回到游戏";
                }
                // Confirming the dialog returns to the multiplayer mode panel and ends the game.
                UIManager.Instance.ShowDefaultWindow(infoText, btnText, () =>
                {
                    UIManager.Instance.ShowMultipleModePanel();
                    GameController.Instance.EndGame();
                    AudioController.Instance.PlayUIBtnSound();
                });
            }
        }



        /// <summary>
        /// Called with true from Restart's online branch and with false from Hide, so the scene
        /// events are subscribed only while the panel is shown.
        /// </summary>
        private void SetGameEventListener(bool add)
        {
            if (add)
            {
                SceneManager.Instance.ArrowShootEvent += SceneManager_ArrowShootEvent;
                SceneManager.Instance.ArrowHitEvent += SceneManager_ArrowHitEvent;
                SceneManager.Instance.ArrowGenerateEvent += SceneManager_ArrowGenerateEvent;
            }
            else
            {
                SceneManager.Instance.ArrowShootEvent -= SceneManager_ArrowShootEvent;
                SceneManager.Instance.ArrowHitEvent -= SceneManager_ArrowHitEvent;
                SceneManager.Instance.ArrowGenerateEvent -= SceneManager_ArrowGenerateEvent;
            }
        }

        /// <summary>
        /// The challenge outcome and turn events are hooked before AddListener and unhooked before
        /// RemoveListener.
        /// </summary>
        private void SetChallengeEventListener(bool add)
        {
            if (add)
            {

                challengeManager.ChallengeWonEvent += OnChallengeWon;
                challengeManager.ChallengeDrawnEvent += OnChallengeDrawn;
                challengeManager.ChallengeLostEvent += OnChallengeLost;
                challengeManager.ChallengeTurnTakenEvent += OnChallengeTurnTaken;
                challengeManager.AddListener();
            }
            else
            {
                challengeManager.ChallengeWonEvent -= OnChallengeWon;
                challengeManager.ChallengeDrawnEvent -= OnChallengeDrawn;
                challengeManager.ChallengeLostEvent -= OnChallengeLost;
                challengeManager.ChallengeTurnTakenEvent -= OnChallengeTurnTaken;
                challengeManager.RemoveListener();
            }
        }


    }
}
