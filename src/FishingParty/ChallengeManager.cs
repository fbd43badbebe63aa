/*
 * Wraps GameSparks challenge calls for the fishing game and narrows the SDK's global challenge
 * messages down to one active challenge. The static currentChallengeId is that filter.
 * CreateChallengeEvent and a successful JoinChallenge set it, the withdrawn handler may replace
 * it, and several requests are skipped while it is empty. AddListener hooks private handlers onto
 * the SDK's static message listeners. Each handler raises its public event only for messages whose
 * challenge id matches currentChallengeId. Chat messages for the current challenge also go to the
 * manager set through SetChatMessageHandler, so that call must come before any chat arrives.
 */
using System;
using System.Globalization;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;

namespace FishingParty
{
    /// <summary>
    /// Every instance shares the static currentChallengeId, so two managers filter on, and
    /// overwrite, the same id.
    /// </summary>
    public class ChallengeManager
    {

        /// <summary>
        /// current challengeId, empty means no challenge
        /// </summary>
        public static String currentChallengeId = string.Empty;

        /// <summary>
        /// There is one delegate type per GameSparks challenge message, each taking that message.
        /// The events below are typed by them and raised from the handlers at the end of the class.
        /// </summary>
        public delegate void OnChallengeChangedDelegate(ChallengeChangedMessage message);

        public delegate void OnChallengeTurnTakenDelegate(ChallengeTurnTakenMessage message);

        public delegate void OnChallengeWonDelegate(ChallengeWonMessage message);

        public delegate void OnChallengeStartedDelegate(ChallengeStartedMessage message);

        public delegate void OnChallengeJoinDelegate(ChallengeJoinedMessage message);

        public delegate void OnChallengeChatDelegate(ChallengeChatMessage message);

        public delegate void OnChallengeDrawnDelegate(ChallengeDrawnMessage message);

        public delegate void OnChallengeLostDelegate(ChallengeLostMessage message);

        public delegate void OnChallengeWithdrawnDelegate(ChallengeWithdrawnMessage message);

        #region Event

        /// <summary>
        /// These events are raised only by the private handlers, and only for messages of the
        /// current challenge. A matching message that arrives with no subscriber is dropped, except
        /// chat, which still reaches msgManager.
        /// </summary>
        public event OnChallengeStartedDelegate ChallengeStartedEvent;

        public event OnChallengeTurnTakenDelegate ChallengeTurnTakenEvent;

        public event OnChallengeWonDelegate ChallengeWonEvent;

        public event OnChallengeLostDelegate ChallengeLostEvent;

        public event OnChallengeDrawnDelegate ChallengeDrawnEvent;

        public event OnChallengeJoinDelegate ChallengeJoinEvent;

        public event OnChallengeChatDelegate ChallengeChatEvent;

        public event OnChallengeWithdrawnDelegate ChallengeWithdrawnEvent;

        public event OnChallengeChangedDelegate ChallengeChangedEvent;

        #endregion

        /// <summary>
        /// Must be assigned through SetChatMessageHandler before a chat message for the current
        /// challenge arrives, because ChallengeChatMessage_Listener calls it directly.
        /// </summary>
        private ChallengeMessageManagerBase msgManager;

        #region Message Listener

        /// <summary>
        /// Each call adds one more subscription to the SDK's static listeners, so calling it twice
        /// makes every handler run twice per message. Pair each call with one RemoveListener.
        /// </summary>
        public void AddListener()
        {
            ChallengeStartedMessage.Listener += OnChallengeStarted_Listener;
            ChallengeTurnTakenMessage.Listener += OnChallengeTurnTaken_Listener;
            ChallengeWonMessage.Listener += OnChallengeWon_Listener;
            ChallengeDrawnMessage.Listener += OnChallengeDrawn_Listener;
            ChallengeLostMessage.Listener += OnChallengeLost_Listener;
            ChallengeJoinedMessage.Listener += ChallengeJoinedMessage_Listener;
            ChallengeChatMessage.Listener += ChallengeChatMessage_Listener;
            ChallengeWithdrawnMessage.Listener += ChallengeWithdrawMessage_Listener;
            ChallengeChangedMessage.Listener += ChallengeChangedMessage_Listener;
        }

        /// <summary>
        /// Removes one subscription per handler. The handlers are instance methods, so only this
        /// instance's subscriptions are removed.
        /// </summary>
        public void RemoveListener()
        {
            Debug.Log("challenge remove listener");
            ChallengeStartedMessage.Listener -= OnChallengeStarted_Listener;
            ChallengeTurnTakenMessage.Listener -= OnChallengeTurnTaken_Listener;
            ChallengeWonMessage.Listener -= OnChallengeWon_Listener;
            ChallengeDrawnMessage.Listener -= OnChallengeDrawn_Listener;
            ChallengeLostMessage.Listener -= OnChallengeLost_Listener;
            ChallengeJoinedMessage.Listener -= ChallengeJoinedMessage_Listener;
            ChallengeChatMessage.Listener -= ChallengeChatMessage_Listener;
            ChallengeWithdrawnMessage.Listener -= ChallengeWithdrawMessage_Listener;
            ChallengeChangedMessage.Listener -= ChallengeChangedMessage_Listener;
        }
        #endregion

        public void SetChatMessageHandler(ChallengeMessageManagerBase managerBase)
        {
            msgManager = managerBase;
        }

        /// <summary>
        /// This class is not a MonoBehaviour, so Unity never calls this method and the owner has to
        /// call it. Until it does, the static listeners keep referencing this instance, and it
        /// keeps handling messages.
        /// </summary>
        public void OnDestory()
        {
            RemoveListener();
        }

        #region  API

        /// <summary>
        /// Gets the challenge request.
        /// </summary>
        /// <param name="challengeId">Challenge identifier.</param>
        /// <param name="getChallengeCallback">Get challenge callback.</param>
        public void GetChallengeRequest(String challengeId, Action<GetChallengeResponse> getChallengeCallback)
        {
            // Passes the response straight to the callback without touching currentChallengeId.
            // Errors are left for the caller to inspect.
            new GetChallengeRequest()
                .SetChallengeInstanceId(challengeId)
                .Send((response) =>
            {
                getChallengeCallback(response);
            });
        }

        /// <summary>
        /// create a challenge
        /// </summary>
        public void CreateChallengeEvent(Action<LogEventResponse> callBack)
        {
            // Coordinates are formatted with the invariant culture, so the server gets a dot
            // decimal separator on every device, e.g. 31.5 rather than "31,5" on a comma locale.
            // Input.location.lastData is whatever the location service last reported.
            new LogEventRequest()
                .SetEventKey("CreateChallenge")
                .SetEventAttribute("latitude", Input.location.lastData.latitude.ToString(CultureInfo.InvariantCulture))
                .SetEventAttribute("longitude", Input.location.lastData.longitude.ToString(CultureInfo.InvariantCulture))

                .Send((response) =>
            {
                // With script data, the returned id becomes the current challenge before the
                // callback runs, so the callback already sees it. Without script data, the
                // previous id stays.
                if (response.ScriptData != null)
                {
                    currentChallengeId = response.ScriptData.GetString("challengeId");
                    Debug.Log("(create challengeId):" + currentChallengeId);
                }
                callBack(response);
            });
        }

        /// <summary>
        /// Withdraws the challenge.
        /// </summary>
        /// <param name="challengeId">Challenge identifier.</param>
        public void WithdrawChallengeRequest(String challengeId)
        {
            // The response is only logged, and currentChallengeId is not cleared here.
            new WithdrawChallengeRequest()
                .SetChallengeInstanceId(challengeId)
                .Send((response) =>
            {
                Debug.Log("withdrawChallenge");
            });
        }

        //find some person's challenge nearby
        public void FindNearChallenge(Action<LogEventResponse> callBack)
        {
            // Sends the device's last coordinates, formatted as in CreateChallengeEvent, and hands
            // the response to the caller without reading it.
            new LogEventRequest()
               .SetEventKey("FindNearChallenge")
               .SetEventAttribute("latitude", Input.location.lastData.latitude.ToString(CultureInfo.InvariantCulture))
               .SetEventAttribute("longitude", Input.location.lastData.longitude.ToString(CultureInfo.InvariantCulture))
               .Send((response) =>
               {
                   callBack(response);
               });
        }

        //join a random challenge or a special instance
        public void JoinChallenge(String challengeId, Action<LogEventResponse> callBack)
        {
            // A reply id that is empty or one of "RUNNING", "COMPLETE" or "WITHDRAWN", or a reply
            // with errors, counts as a failed join and keeps the previous current id. Any other id
            // becomes current. With no script data nothing is checked or changed, and the callback
            // always runs last.
            new LogEventRequest()
               .SetEventKey("JoinChallenge")
               .SetEventAttribute("challengeId", challengeId)
               .Send((response) =>
               {
                   if (response.ScriptData != null)
                   {
                       String retCId = response.ScriptData.GetString("challengeId");
                       // For example, a reply challengeId of "COMPLETE" logs an error and leaves
                       // currentChallengeId unchanged, while "abc123" with no errors makes
                       // "abc123" current. Errors are checked only when script data is present.
                       if (retCId == String.Empty
                           || retCId == "RUNNING"
                           || retCId == "COMPLETE"
                           || retCId == "WITHDRAWN"
                           || response.Errors != null
                          )
                       {
                           Debug.LogError("join fail:" + retCId + response.Errors);
                       }
                       else
                       {
                           Debug.Log("(join challengeId):" + retCId);
                           currentChallengeId = retCId;
                       }
                   }
                   callBack(response);
               });
        }

        //join current challenge
        public void JoinChallenge(Action<LogEventResponse> callBack)
        {
            // With no current challenge nothing is sent and callBack is never invoked, so callers
            // cannot count on it firing.
            if (currentChallengeId != String.Empty)
            {
                new LogEventRequest()
                    .SetEventKey("JoinChallenge")
                    .SetEventAttribute("challengeId", currentChallengeId)
                    .Send((response) =>
                {
                    // Uses the same acceptance rule as the other overload. A successful reply may
                    // replace currentChallengeId with whatever id the server returns.
                    if (response.ScriptData != null)
                    {
                        String retCId = response.ScriptData.GetString("challengeId");
                        if (retCId == String.Empty
                            || retCId == "RUNNING"
                            || retCId == "COMPLETE"
                            || retCId == "WITHDRAWN"
                            || response.Errors != null
                           )
                        {
                            Debug.LogError("join fail:" + retCId + response.Errors);
                        }
                        else
                        {
                            Debug.Log("(join challengeId):" + retCId);
                            currentChallengeId = retCId;
                        }
                    }
                    callBack(response);
                });
            }
        }

        #region in_chall_api
        /// <summary>
        /// disconnect challenge
        /// </summary>
        /// <param name="isInitiative">
        /// true :exit initiative
        /// false :exit with not good quit
        /// </param>
        public void ExitChallenge(bool isInitiative)
        {
            // The server event takes an integer flag: true is sent as 1 and false as 0.
            var isInit = 0;
            if (isInitiative)
            {
                isInit = 1;
            }
            // The response is only logged, and currentChallengeId is left as it is.
            new LogEventRequest()
                .SetEventKey("DisconnectChallenge")
                .SetEventAttribute("isInitiative", isInit)
                .Send((response) => { Debug.Log("exit challenge"); });
        }

        /// <summary>
        /// accept challenge
        /// </summary>
        /// <param name="challengeId"></param>
        public void AcceptChallengeRequest(String challengeId, Action<AcceptChallengeResponse> acceptChallengeCallback)
        {
            // Uses the id argument rather than currentChallengeId and does not set it. The
            // response is passed on after its instance id is logged.
            new AcceptChallengeRequest()
                .SetChallengeInstanceId(challengeId)
                .Send((response) =>
                {
                    Debug.Log("AcceptChallengeRequest call back" + response.ChallengeInstanceId);
                    acceptChallengeCallback(response);
                });
        }

        /// <summary>
        /// player ready 
        /// </summary>
        /// <param name="isReady"></param>
        public void ReadyChallenge(bool isReady)
        {
            // Skipped while no challenge is current. Otherwise isReady is sent as 1 or 0 through
            // Convert.ToInt32, together with the current id.
            if (currentChallengeId != String.Empty)
            {
                new LogEventRequest()
                    .SetEventKey("ReadyChallenge")
                    .SetEventAttribute("isReady", Convert.ToInt32(isReady))
                    .SetEventAttribute("currentChallengeId", currentChallengeId)
                    .Send((response) => { Debug.Log("store ReadyChallenge"); });
            }
        }

        /// <summary>
        /// Logs a challenge-scoped event on the current challenge. Nothing is sent while the id is
        /// empty.
        /// </summary>
        public void CoinUseUp()
        {
            if (currentChallengeId != String.Empty)
            {
                new LogChallengeEventRequest()
                    .SetChallengeInstanceId(currentChallengeId)
                    .SetEventKey("FishingParty_CoinUseUp")
                    .Send((response)=> { Debug.Log("sent CoinUseUp"); });
            }
        }

        /// <summary>
        /// Sends the caller's JSON string unchanged as the fishesList attribute, and only while a
        /// challenge is current.
        /// </summary>
        public void UpdateFishes(String json)
        {
            if (currentChallengeId != String.Empty)
            {
                new LogEventRequest()
                    .SetEventKey("FishingParty_UpdateFishes")
                    .SetEventAttribute("fishesList",json)
                    .Send((response) => { Debug.Log("sent fishesList"); });
            }
        }

        /// <summary>
        /// The chat text is the enum's integer, a '*', then the caller's text, e.g.
        /// "&lt;value&gt;*abc" for info "abc". No empty-id check is made before sending.
        /// </summary>
        public void UpdateFishingNet(String info)
        {
            new ChatOnChallengeRequest()
                .SetChallengeInstanceId(currentChallengeId)
                .SetMessage(((int)ChatMessageType.UpdateFishingNet) + "*" + info)
                .Send((response)=> { Debug.Log("sent UpdateFishingNet"); });
        }

        /// <summary>
        /// send ready to others
        /// </summary>
        /// <param name="ready"></param>
        public void SendReadyToOthers(bool ready)
        {
            // Ready and CancelReady are sent as the bare integer text of their enum value, with no
            // payload, so the two messages differ only in that number.
            int sync;
            if (ready)
            {
                sync = (int)ChatMessageType.Ready;
            }
            else
            {
                sync = (int)ChatMessageType.CancelReady;
            }

            new ChatOnChallengeRequest()
                .SetChallengeInstanceId(currentChallengeId)
                .SetMessage(sync.ToString())
                .Send((response)=> { Debug.Log("sent ReadyToOthers"); });
        }

        /// <summary>
        /// send score
        /// </summary>
        /// <param name="score"></param>
        public void SendScoreToOthers(int score)
        {
            // The score goes as a numeric attribute on a challenge event for the current
            // challenge. Nothing is sent with no current challenge.
            if (currentChallengeId != String.Empty)
            {
                new LogChallengeEventRequest()
                    .SetChallengeInstanceId(currentChallengeId)
                    .SetEventKey("FishingParty_Score")
                    .SetEventAttribute("score", score)
                    .Send((response) =>
                    {
                        Debug.Log("sent ScoreToOthers");
                    });
            }
        }

        /// <summary>
        /// Requests at most 20 leaderboard entries scoped to the current challenge. With no current
        /// challenge, action is never called.
        /// </summary>
        public void AskScore(Action<LeaderboardDataResponse> action)
        {
            if (currentChallengeId != String.Empty)
            {
                new LeaderboardDataRequest()
                   .SetChallengeInstanceId(currentChallengeId)
                   .SetEntryCount(20)
                   .Send((response) =>
                   {
                       Debug.Log("sent AskScore");
                       action(response);
                   });
                   
            }
        }
        #endregion

        #endregion

        #region Message_listener implement

        /// <summary>
        /// Every handler below follows this pattern. It forwards only when its event has
        /// subscribers and the message belongs to currentChallengeId, so messages from other
        /// challenges, or from before a create or join, are ignored.
        /// </summary>
        private void OnChallengeStarted_Listener(ChallengeStartedMessage message)
        {
            if (ChallengeStartedEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeStartedEvent(message);
            }
        }

        private void OnChallengeTurnTaken_Listener(ChallengeTurnTakenMessage message)
        {
            if (ChallengeTurnTakenEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeTurnTakenEvent(message);
            }
        }

        private void OnChallengeWon_Listener(ChallengeWonMessage message)
        {
            if (ChallengeWonEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeWonEvent(message);
            }
        }
        private void OnChallengeLost_Listener(ChallengeLostMessage message)
        {
            if (ChallengeLostEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeLostEvent(message);
            }
        }
        private void OnChallengeDrawn_Listener(ChallengeDrawnMessage message)
        {
            if (ChallengeDrawnEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeDrawnEvent(message);
            }
        }

        private void ChallengeJoinedMessage_Listener(ChallengeJoinedMessage message)
        {
            if (ChallengeJoinEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeJoinEvent(message);
            }
        }

        private void ChallengeChatMessage_Listener(ChallengeChatMessage message)
        {
            if (ChallengeChatEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {

                ChallengeChatEvent(message);
            }
            // This check does not depend on the event, so the message manager handles
            // current-challenge chat even when ChallengeChatEvent has no subscriber.
            if (currentChallengeId == message.Challenge.ChallengeId)
            {
                //handle message
                msgManager.HandleMassage(message);
            }
        }

        private void ChallengeWithdrawMessage_Listener(ChallengeWithdrawnMessage message)
        {
            if (ChallengeWithdrawnEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                Debug.Log("OnChallengewithdrawn:" + message.Message);
                // The current id is replaced with the message text only when the event has
                // subscribers, and before it fires, so subscribers already see the new value. With
                // no subscriber the id is kept.
                currentChallengeId = message.Message;
                ChallengeWithdrawnEvent(message);
            }
        }

        private void ChallengeChangedMessage_Listener(ChallengeChangedMessage message)
        {
            if (ChallengeChangedEvent != null
                && currentChallengeId == message.Challenge.ChallengeId)
            {
                ChallengeChangedEvent(message);
            }
        }
        #endregion
    }
}
