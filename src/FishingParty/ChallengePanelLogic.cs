/*
 * Drives the matchmaking flow for the lobby and keeps the shared player model and the
 * ChallengePanel view in step. Showing the panel starts Restart, which subscribes to challenge
 * events, waits for the service and for login, then asks for the nearest open challenge. Replies
 * go to OnFindChallenge, then to OnCreateChallenge or OnJoinChallenge, and a failed join loops
 * back to FindChallenge. Server messages about joins, ready states and disconnects update the
 * model first and the view second. The game panel opens only after both a start message and
 * InitScene have arrived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.RT;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;
using GameSparks.Core;

namespace FishingParty
{
    public class ChallengePanelLogic : PanelBase, ChallengeMatchingMessageHandlerInterface
    {
        /// <summary>
        /// View half of the lobby; Start passes it ReadyChallenge and ExitChallenge as its button
        /// callbacks.
        /// </summary>
        [SerializeField] ChallengePanel panel;

        //管理挑战流程
        ChallengeManager challengeManager = new ChallengeManager();
        bool initScene;

        //isReady:自己已经准备 
        //recievedStart:自己已经收到开始信息
        public bool isReady = false;
        public bool recievedStart = false;

        // Start is called before the first frame update
        void Start()
        {
            panel.Init(ReadyChallenge, ExitChallenge);
        }

        /// <summary>
        /// Pairs every subscription with a matching removal, so Show and Hide can alternate without
        /// stacking duplicate handlers on the manager's events.
        /// </summary>
        private void SetChallengeEventListener(bool add)
        {
            if (add)
            {
                challengeManager.ChallengeStartedEvent += OnChallengeStarted;
                challengeManager.ChallengeJoinEvent += OnChallengeJoined;
                challengeManager.ChallengeWithdrawnEvent += OnChallengewithdrawn;

                challengeManager.AddListener();
                Debug.Log("SetChallengeEventListener    add***************************8");
            }
            else
            {
                challengeManager.ChallengeStartedEvent -= OnChallengeStarted;
                challengeManager.ChallengeJoinEvent -= OnChallengeJoined;
                challengeManager.ChallengeWithdrawnEvent -= OnChallengewithdrawn;

                challengeManager.RemoveListener();
                Debug.Log("SetChallengeEventListener    remove***************************8");
            }
        }

        /// <summary>
        /// Clears the view and hooks the events before waiting, so messages that arrive during the
        /// wait still reach this panel. The search starts only once the service is available and
        /// login has succeeded, checked every frame.
        /// </summary>
        private IEnumerator Restart()
        {
            panel.Restart();
            SetChallengeEventListener(true);
            challengeManager.SetChatMessageHandler(new ChallengeMatchingMessageManager(this));
            while (!GS.Available || !UIManager.Instance.loginPanel.loginSuccess)
            {
                yield return null;
            }

            FindChallenge();
        }

        /// <summary>
        /// Hides the base Show with new instead of overriding it, so this version runs only when it
        /// is called through a ChallengePanelLogic reference. The coroutine is started by its name,
        /// so the string must keep matching the Restart method.
        /// </summary>
        public new void Show()
        {
            base.Show();
            StartCoroutine("Restart");
        }

        /// <summary>
        /// Also hidden with new; a caller holding a PanelBase reference would skip the
        /// unsubscription.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
            //挑战管理.取消监听
            SetChallengeEventListener(false);
        }

        private void OnDestroy()
        {
            challengeManager.OnDestory();
        }

        //寻找/创建挑战，修改界面
        private void FindChallenge()
        {
            // Clears the flags from any earlier round, so a stale ready state or scene flag cannot
            // carry into the next challenge.
            isReady = false;
            recievedStart = false;
            initScene = false;

            panel.Restart();
            FishingPartyGameModel.Instance.Restart();
            challengeManager.FindNearChallenge(OnFindChallenge);
        }

        private void ExitChallenge()
        {
            challengeManager.ExitChallenge(true);
        }

        private void ReadyChallenge(bool toReady)
        {
            isReady = toReady;
            challengeManager.ReadyChallenge(toReady);
        }

        /// <summary>
        /// Spawns one fish per entry after raising initScene; an empty array still counts as a
        /// received scene.
        /// </summary>
        public void InitScene(FishingPartyJsonHelper.FishAndCurvy[] fishAndCurvy)
        {
            initScene = true;

            for (int i = 0; i < fishAndCurvy.Length; i++)
            {
                FishManager.Instance.GenerateFish(fishAndCurvy[i].fishId, fishAndCurvy[i].curvyId);
            }
        }

        private void OnGetChallenge(GetChallengeResponse response)
        {
            GetChallengeResponse._Challenge challege = response.Challenge;
            Debug.Log("GetChallengeRequest id:" + challege.ChallengeId);

            IEnumerator<GetChallengeResponse._Challenge._PlayerDetail> iter = response.Challenge.Accepted.GetEnumerator();
            List<string> playerName = new List<string>();
            // Rebuilds the model's list from the server's accepted players, so players who left
            // are dropped before the view refreshes.
            FishingPartyGameModel.Instance.GetPlayerList().Clear();
            while (iter.MoveNext())
            {
                playerName.Add(iter.Current.Name);
                FishingPartyGameModel.Instance.AddPlayer(iter.Current.Id, iter.Current.Name, false);
            }


            panel.UpdatePlayerList();
        }

        //进入挑战（创建新挑战）
        private void OnCreateChallenge(LogEventResponse response)
        {
            if (response.ScriptData == null)
            {
                return;
            }

            string challengeId = response.ScriptData.GetString("challengeId");

            // The device identifier serves as both the id and the name of the creator, who is
            // added to the model as the local player.
            string selfUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
            string selfName = SystemInfo.deviceUniqueIdentifier;

            //判断player列表有没有self's info,有就设置，没有就添加
            FishingPartyGameModel.Instance.AddPlayer(selfUniqueIdentifier, selfUniqueIdentifier, true);
            panel.CreateChallenge(challengeId);
        }

        private void OnJoinChallenge(LogEventResponse response)
        {
            if (response.ScriptData == null)
            {
                FindChallenge();
                return;
            }
            // The returned id doubles as a status: an empty value, RUNNING, COMPLETE, WITHDRAWN or
            // any error means the join did not hold. The search then starts over, repeating until
            // a join succeeds or a new challenge is created.
            string challengeId = response.ScriptData.GetString("challengeId");

            //加入挑战，如果失败，则继续寻找并加入挑战
            if (challengeId == string.Empty || challengeId == "RUNNING" || challengeId == "COMPLETE" || challengeId == "WITHDRAWN" || response.Errors != null)
            {
                FindChallenge();
            }
            //加入挑战成功，但还没进入游戏，寻找挑战用户
            else
            {
                Debug.Log("(join challengeId):" + challengeId);
                panel.JoinChallenge(challengeId);

                //获取正在等待的用户
                challengeManager.GetChallengeRequest(challengeId, OnGetChallenge);
            }
        }

        private void OnFindChallenge(LogEventResponse response)
        {
            if (response.ScriptData == null)
            {
                return;
            }
            // An empty nearChallenge means no open challenge was found, so a new one is created
            // instead.
            string nearestChallengeId = response.ScriptData.GetString("nearChallenge");


            Debug.Log("(challengeId):" + nearestChallengeId);

            //寻找到挑战
            if (nearestChallengeId != string.Empty)
            {
                panel.FindChallenge(nearestChallengeId);
                challengeManager.JoinChallenge(nearestChallengeId, OnJoinChallenge);
            }
            //未寻找到挑战,则创建
            else
            {
                challengeManager.CreateChallengeEvent(OnCreateChallenge);
            }
        }

        private void OnChallengeStarted(ChallengeStartedMessage message)
        {
            Debug.Log("OnChallengeStarted ");

            //开始挑战，检测有没有InitScene消息
            if (!recievedStart)
            {
                // If InitScene has already run, the game panel opens at once; otherwise the
                // coroutine checks every frame until it has.
                StartCoroutine("waitInitSceneMsg");
            }
        }

        private IEnumerator waitInitSceneMsg()
        {
            while (!initScene)
            {
                yield return null;
            }

            UIManager.Instance.ShowGamePanelWithLoading();
        }

        /// <summary>
        /// Updates the model before the row, so both agree on who is ready.
        /// </summary>
        public void SetReady(string who, bool isReady)
        {
            FishingPartyGameModel.Instance.SetReady(who, isReady);
            panel.UpdateReadyList(who, isReady);
        }

        public void DisconnectChallenge(string who, bool isInitiative)
        {
            FishingPartyGameModel.Instance.DeletePlayer(who);
            panel.DeletePlayer(who);
            
            //被动退出挑战（自己掉线），回到挑战界面，重新寻找挑战
            if(who == FishingPartyGameModel.Instance.myPlayer.displayName && !isInitiative)
            {
                // Only an involuntary drop of the local player shows the disconnect window; its
                // callback leaves the current challenge and starts a new join.
                UIManager.Instance.ShowDefaultWindow(() =>
                {
                    //退出挑战，监听
                    challengeManager.ExitChallenge(true);
                    challengeManager.JoinChallenge(OnJoinChallenge);
                });
            }
        }

        private void OnChallengeJoined(ChallengeJoinedMessage message)
        {
            // Rebuilds the model from the accepted list on each join, then resends this player's
            // ready state so the newcomer sees it.
            IEnumerator<ChallengeJoinedMessage._Challenge._PlayerDetail> iter = message.Challenge.Accepted.GetEnumerator();
            List<string> playerName = new List<string>();
            FishingPartyGameModel.Instance.GetPlayerList().Clear();
            while (iter.MoveNext())
            {
                Debug.Log("OnChallengeJoined:" + iter.Current.Id + iter.Current.Name);
                playerName.Add(iter.Current.Name);
                FishingPartyGameModel.Instance.AddPlayer(iter.Current.Id, iter.Current.Name, false);
            }
            playerName.Add(message.Challenge.Challenger.Name);

            //通知其他玩家自己是否已经准备
            challengeManager.SendReadyToOthers(isReady);
            panel.UpdatePlayerList();
        }

        private void OnChallengewithdrawn(ChallengeWithdrawnMessage message)
        {
            panel.JoinChallenge(message.Message);
        }
    }
}
