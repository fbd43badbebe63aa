/*
 * Drives the online matchmaking panel over GameSparks through ChallengeManager. Show starts a
 * coroutine that resets the panel, reads the chosen mode id and registers challenge handlers. It
 * then waits for GameSparks and login before searching: a challenge that is found gets joined,
 * otherwise a new one is created, and a failed join searches again. While no other player is
 * present, Update counts time and after aloneWaitTime offers an offline match. When the challenge
 * starts, the first-turn flag is recorded and the game begins once InitScene has supplied scene
 * data.
 */
#region Namespace

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks;
using GameSparks.Api;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
#endregion

namespace ShootingRace
{
    public class MatchPanelLogic : PanelBase, ChallengeMatchingMessageHandlerInterface
    {
        [SerializeField] private MatchPanel panel;
        /// <summary>
        /// -1 means no scene chosen yet; ReadyChallenge sets it.
        /// </summary>
        public int readySceneId;
        public bool recievedStart;

        /// <summary>
        /// isAlone is true while no other player is known in the room; isTimeToAsk keeps the
        /// offline prompt from reopening while it is up.
        /// </summary>
        public bool isAlone;
        public bool isTimeToAsk;
        public float curWaitTime;
        /// <summary>
        /// Seconds spent alone before the offline-match prompt appears.
        /// </summary>
        public float aloneWaitTime = 10f;

        private ChallengeManager challengeManager = new ChallengeManager();
        private bool initScene;
        private bool isNextPlayer;
        private ShootingRaceJsonHelper.ShootingRaceScene sceneData;
        /// <summary>
        /// Replaced in Restart by the id chosen on the multiple mode panel.
        /// </summary>
        private string modeId = "bee";

        public void Init()
        {
            panel.Init();
        }

        private IEnumerator Restart()
        {
            panel.Restart();
            // The exit callback leaves the challenge and ends the match.
            panel.Init(ExitChallenge);
            modeId = UIManager.Instance.multipleModePanel.GetChosenId().ToString();
            SetChallengeEventListener(true);
            challengeManager.SetChatMessageHandler(new ChallengeMatchingMessageManager(this));
            // Searching is held back until GameSparks is available and login has succeeded.
            while (!GS.Available || !UIManager.Instance.loginPanel.loginSuccess)
            {
                yield return null;
            }
            FindChallenge();
        }
        public override void Show()
        {
            base.Show();
            StartCoroutine("Restart");
        }
        public override void Hide()
        {
            base.Hide();
            SetChallengeEventListener(false);
        }

        private void Update()
        {
            // Counts time only while alone and not already asking; any other frame resets it to
            // zero, so a player joining restarts the count. With aloneWaitTime 10 the prompt opens
            // once after 10 seconds alone.
            if (isAlone && !isTimeToAsk)
            {
                curWaitTime += Time.deltaTime;
                if (curWaitTime >= aloneWaitTime)
                {
                    isTimeToAsk = true;
                    AskMatchOffLine();
                }
            }
            else
            {
                curWaitTime = 0;
            }
        }

        private void OnDestroy()
        {
            challengeManager.OnDestory();
        }

        #region ViewLogic

        /// <summary>
        /// Resets all match state before each search, because this also runs again after a failed
        /// join.
        /// </summary>
        private void FindChallenge()
        {
            isAlone = true;
            isTimeToAsk = false;
            readySceneId = -1;
            recievedStart = false;
            initScene = false;
            panel.Restart();
            ShootingRaceModel.Instance.Restart();
            challengeManager.FindNearChallenge(modeId, OnFindChallenge);
        }

        private void ExitChallenge()
        {
            challengeManager.ExitChallenge(true);
            GameController.Instance.EndMatch();
        }

        private void ReadyChallenge(int sceneId)
        {
            readySceneId = sceneId;
            challengeManager.ReadyChallenge(readySceneId);
        }

        private void AskMatchOffLine()
        {
            Debug.Log("是否匹配机器人");
            // All three outcomes clear isTimeToAsk. The first leaves the online challenge and
            // starts the offline match; the others just close the prompt, and since Update zeroed
            // the counter while asking, the count starts again from zero.
            panel.ShowAskWindow(() => { ExitChallenge(); StartMatchOffLine(); isTimeToAsk = false; }, () => { isTimeToAsk = false; }, () => { isTimeToAsk = false; });
        }

        private void CancelAskMatchOffLine()
        {
            Debug.Log("关闭窗口");
            panel.CloseAskWindow();
        }

        private void StartMatchOffLine()
        {
            Debug.Log("匹配机器人");
            GameController.Instance.StartMatchOffLine(panel);
        }

        /// <summary>
        /// Stores the scene data that waitInitSceneMsg waits for before starting the game.
        /// </summary>
        public void InitScene(ShootingRaceJsonHelper.ShootingRaceScene sceneData)
        {
            this.sceneData = sceneData;
            initScene = true;
        }
        #endregion

        #region  GsRequest

        private void OnGetChallenge(GetChallengeResponse response)
        {
            GetChallengeResponse._Challenge challenge = response.Challenge;
            Debug.Log("GetChallengeRequest id:" + challenge.ChallengeId);
            // Rebuilds the player list from the accepted players; any name other than the local
            // display name marks the player as not alone.
            IEnumerator<GetChallengeResponse._Challenge._PlayerDetail> iterator = response.Challenge.Accepted.GetEnumerator();
            ShootingRaceModel.Instance.GetPlayerList().Clear();
            while (iterator.MoveNext())
            {
                if (iterator.Current.Name != ShootingRaceModel.Instance.myPlayer.displayName)
                {
                    isAlone = false;
                }
                ShootingRaceModel.Instance.AddPlayer(iterator.Current.Id, iterator.Current.Name,false);
            }
            panel.UpdatePlayerList();
        }

        private void OnCreateChallenge(LogEventResponse response)
        {
            if (response.ScriptData == null)
            {
                Debug.Log("OnCreateChallenge ScriptData = null");
                return;
            }
            string challengeId = response.ScriptData.GetString("challengeId");
            string deviceId = SystemInfo.deviceUniqueIdentifier;
            string deviceName = SystemInfo.deviceUniqueIdentifier;
            panel.CreateChallenge(challengeId);
        }

        private void OnJoinChallenge(LogEventResponse response)
        {
            string challengeId = response.ScriptData != null ? response.ScriptData.GetString("challengeId") : string.Empty;
            // An empty id, a state word in place of an id, or any errors restart the search.
            if (challengeId == string.Empty || challengeId == "RUNNING" || challengeId == "COMPLETE" || challengeId == "WITHDRAWN" || response.Errors != null)
            {
                FindChallenge();
            }
            else
            {
                Debug.Log("(join challengeId):" + challengeId);
                panel.JoinChallenge(challengeId);
                challengeManager.GetChallengeRequest(challengeId, OnGetChallenge);
            }
        }

        private void OnFindChallenge(LogEventResponse response)
        {
            // Responses arriving while the panel is inactive are dropped.
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (response.ScriptData == null)
            {
                Debug.Log("OnFindChallenge ScriptData = null");
                return;
            }
            string challengeId = response.ScriptData.GetString("nearChallenge");
            Debug.Log("(challengeId):" + challengeId);
            // A non-empty nearChallenge id is joined; an empty one leads to creating a new
            // challenge.
            if (challengeId != string.Empty)
            {
                panel.FindChallenge(challengeId);
                challengeManager.JoinChallenge(challengeId, modeId, OnJoinChallenge);
            }
            else
            {
                challengeManager.CreateChallengeEvent(modeId, OnCreateChallenge);
            }
        }

        private void OnChallengeStarted(ChallengeStartedMessage message)
        {
            Debug.Log("OnChallengeStarted " + message.Challenge.NextPlayer);
            // Whether the server's next player is this player decides who takes the first turn in
            // StartGame.
            if(message.Challenge.NextPlayer == ShootingRaceModel.Instance.myPlayer.id)
            {
                Debug.Log("i take first turn");
                isNextPlayer = true;
            }
            else
            {
                isNextPlayer = false;
            }
            // recievedStart is cleared in FindChallenge; the coroutine starts the game only after
            // InitScene has run.
            if(recievedStart == false)
                StartCoroutine("waitInitSceneMsg");
        }

        private IEnumerator waitInitSceneMsg()
        {
            while(!initScene)
            {
                yield return null;
            }
            GameController.Instance.StartGame(sceneData, isNextPlayer);
        }

        public void SetReady(string who,int readyScene)
        {
            panel.UpdateReadyList(who,readyScene);
        }

        public void DisconnectChallenge(string who, bool isInitiative)
        {
            // Removes the player from model and panel; losing anyone other than the local player
            // makes the panel count alone time again.
            ShootingRaceModel.Instance.DeletePlayer(who);
            panel.DeletePlayer(who);
            if (who != ShootingRaceModel.Instance.myPlayer.displayName)
            {
                isAlone = true;
            }
        }

        private void OnChallengeJoined(ChallengeJoinedMessage message)
        {
            // A joining player rebuilds the list, clears the alone state and closes any open
            // offline prompt.
            IEnumerator<ChallengeJoinedMessage._Challenge._PlayerDetail> iterator = message.Challenge.Accepted.GetEnumerator();
            ShootingRaceModel.Instance.GetPlayerList().Clear();
            while (iterator.MoveNext())
            {
                Debug.Log("OnChallengeJoined:" + iterator.Current.Id + iterator.Current.Name);
                ShootingRaceModel.Instance.AddPlayer(iterator.Current.Id, iterator.Current.Name,false);
            }
            panel.UpdatePlayerList();
            isAlone = false;
            CancelAskMatchOffLine();
        }

        private void OnChallengewithdrawn(ChallengeWithdrawnMessage message)
        {
            panel.JoinChallenge(message.Message);
        }

        private void SetChallengeEventListener(bool add)
        {
            // Handlers are added from Restart on each Show and removed on Hide, so each Show is
            // paired with a Hide.
            if (add)
            {
                challengeManager.ChallengeStartedEvent += OnChallengeStarted;
                challengeManager.ChallengeJoinEvent += OnChallengeJoined;
                challengeManager.ChallengeWithdrawnEvent += OnChallengewithdrawn;
                challengeManager.AddListener();
            }
            else
            {
                challengeManager.ChallengeStartedEvent -= OnChallengeStarted;
                challengeManager.ChallengeJoinEvent -= OnChallengeJoined;
                challengeManager.ChallengeWithdrawnEvent -= OnChallengewithdrawn;
                challengeManager.RemoveListener();
            }
        }
        #endregion
    }
}
