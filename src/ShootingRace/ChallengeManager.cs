/*
 * Wraps the GameSparks challenge requests and messages used by the shooting race: creating,
 * finding, joining, readying, scoring, exiting and withdrawing a challenge, plus sending typed
 * chat messages to the other players. The static currentChallengeId, empty when there is none, is
 * the shared state. CreateChallengeEvent and JoinChallenge set it from the server's script data,
 * many requests send it, and every incoming message listener forwards only messages whose
 * challenge id equals it. AddListener must be called for any event to fire, and RemoveListener or
 * OnDestory undoes it. Chat is sent as the ChatMessageType number, a '*', and a payload, the
 * format the message managers split apart.
 */
using System;
using UnityEngine;

namespace ShootingRace
{
    public class ChallengeManager
    {
        /// <summary>
        /// Static, so every ChallengeManager instance shares one current challenge; string.Empty
        /// means none, and the guarded requests below send nothing in that state.
        /// </summary>
        public static string currentChallengeId = string.Empty;
        /// <summary>
        /// Receives chat for the current challenge; it is set through SetChatMessageHandler and
        /// dereferenced without a null check, so it must be set before such chat arrives.
        /// </summary>
        private ChallengeMessageManagerBase msgManager;

        /// <summary>
        /// Each event is raised only from its matching listener and only for messages about
        /// currentChallengeId; with no subscriber, nothing is raised.
        /// </summary>
        public event OnChallengeChangedDelegate ChallengeChangedEvent;

        public event OnChallengeChatDelegate ChallengeChatEvent;

        public event OnChallengeDrawnDelegate ChallengeDrawnEvent;

        public event OnChallengeJoinDelegate ChallengeJoinEvent;

        public event OnChallengeLostDelegate ChallengeLostEvent;

        public event OnChallengeStartedDelegate ChallengeStartedEvent;

        public event OnChallengeTurnTakenDelegate ChallengeTurnTakenEvent;

        public event OnChallengeWithdrawnDelegate ChallengeWithdrawnEvent;

        public event OnChallengeWonDelegate ChallengeWonEvent;

        /// <summary>
        /// Accepts the given challenge without changing currentChallengeId; the response is passed
        /// on to the callback unchecked.
        /// </summary>
        public void AcceptChallengeRequest(string challengeId, Action<GameSparks.Api.Responses.AcceptChallengeResponse> acceptChallengeCallback)
        {
            new GameSparks.Api.Requests.AcceptChallengeRequest().SetChallengeInstanceId(challengeId).Send(delegate (GameSparks.Api.Responses.AcceptChallengeResponse response) {
                Debug.Log("AcceptChallengeRequest call back" + response.ChallengeInstanceId);
                acceptChallengeCallback(response);
            });
        }

        /// <summary>
        /// Subscribes to the static GameSparks message listeners; calling it twice subscribes twice
        /// and raises each matching event twice, so pair each call with RemoveListener.
        /// </summary>
        public void AddListener()
        {
            GameSparks.Api.Messages.ChallengeStartedMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeStartedMessage>(this.OnChallengeStarted_Listener);
            GameSparks.Api.Messages.ChallengeTurnTakenMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeTurnTakenMessage>(this.OnChallengeTurnTaken_Listener);
            GameSparks.Api.Messages.ChallengeWonMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeWonMessage>(this.OnChallengeWon_Listener);
            GameSparks.Api.Messages.ChallengeDrawnMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeDrawnMessage>(this.OnChallengeDrawn_Listener);
            GameSparks.Api.Messages.ChallengeLostMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeLostMessage>(this.OnChallengeLost_Listener);
            GameSparks.Api.Messages.ChallengeJoinedMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeJoinedMessage>(this.ChallengeJoinedMessage_Listener);
            GameSparks.Api.Messages.ChallengeChatMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeChatMessage>(this.ChallengeChatMessage_Listener);
            GameSparks.Api.Messages.ChallengeWithdrawnMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeWithdrawnMessage>(this.ChallengeWithdrawMessage_Listener);
            GameSparks.Api.Messages.ChallengeChangedMessage.Listener += new Action<GameSparks.Api.Messages.ChallengeChangedMessage>(this.ChallengeChangedMessage_Listener);
        }

        /// <summary>
        /// Requests up to 20 leaderboard entries for the current challenge; with no current
        /// challenge, no request is sent and the action is never called.
        /// </summary>
        public void AskScore(Action<GameSparks.Api.Responses.LeaderboardDataResponse> action)
        {
            if (currentChallengeId != string.Empty)
            {
                new GameSparks.Api.Requests.LeaderboardDataRequest().SetChallengeInstanceId(currentChallengeId).SetEntryCount(20L).Send(delegate (GameSparks.Api.Responses.LeaderboardDataResponse response) {
                    Debug.Log("sent AskScore");
                    action(response);
                });
            }
        }

        private void ChallengeChangedMessage_Listener(GameSparks.Api.Messages.ChallengeChangedMessage message)
        {
            if ((this.ChallengeChangedEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeChangedEvent(message);
            }
        }

        /// <summary>
        /// Chat for the current challenge goes to ChallengeChatEvent subscribers, if there are any,
        /// and then to msgManager, which decodes the message type; the second step runs even
        /// without subscribers.
        /// </summary>
        private void ChallengeChatMessage_Listener(GameSparks.Api.Messages.ChallengeChatMessage message)
        {
            if ((this.ChallengeChatEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeChatEvent(message);
            }
            if (currentChallengeId == message.Challenge.ChallengeId)
            {
                this.msgManager.HandleMassage(message);
            }
        }

        private void ChallengeJoinedMessage_Listener(GameSparks.Api.Messages.ChallengeJoinedMessage message)
        {
            if ((this.ChallengeJoinEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeJoinEvent(message);
            }
        }

        private void ChallengeWithdrawMessage_Listener(GameSparks.Api.Messages.ChallengeWithdrawnMessage message)
        {
            if ((this.ChallengeWithdrawnEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                Debug.Log("OnChallengewithdrawn:" + message.Message);
                // Before the event is raised, the current id is replaced by the withdrawn
                // message's text, so later messages are filtered against that text.
                currentChallengeId = message.Message;
                this.ChallengeWithdrawnEvent(message);
            }
        }

        /// <summary>
        /// Logs the ShootingRace_ConsumeTurn challenge event for the current challenge; the
        /// response is only logged.
        /// </summary>
        public void ConsumeTurn()
        {
            new GameSparks.Api.Requests.LogChallengeEventRequest().SetChallengeInstanceId(currentChallengeId).SetEventKey("ShootingRace_ConsumeTurn").Send(delegate (GameSparks.Api.Responses.LogChallengeEventResponse response) {
                Debug.Log("sent ConsumeTurn");
            });
        }

        public void CreateChallengeEvent(string modeId, Action<GameSparks.Api.Responses.LogEventResponse> callBack)
        {
            // Coordinates are formatted with the invariant culture, so the decimal separator is
            // '.' on every device locale; they come from Input.location.lastData, which needs the
            // location service running to hold a real fix.
            new GameSparks.Api.Requests.LogEventRequest().SetEventKey("CreateChallenge").SetEventAttribute("latitude", Input.location.lastData.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).SetEventAttribute("longitude", Input.location.lastData.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).SetEventAttribute("category", modeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                // Only a response with script data updates currentChallengeId; callBack runs in
                // every case, so callers must check the response themselves.
                if (response.ScriptData != null)
                {
                    currentChallengeId = response.ScriptData.GetString("challengeId");
                    Debug.Log("(create challengeId):" + currentChallengeId);
                }
                callBack(response);
            });
        }

        public void ExitChallenge(bool isInitiative)
        {
            // isInitiative is sent as 1 for true and 0 for false, because the event attribute is
            // numeric; the request names no challenge id.
            int initiative = 0;
            if (isInitiative)
            {
                initiative = 1;
            }
            new GameSparks.Api.Requests.LogEventRequest().SetEventKey("DisconnectChallenge").SetEventAttribute("isInitiative", initiative).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                Debug.Log("exit challenge");
            });
        }

        /// <summary>
        /// Sends the same location and category as CreateChallengeEvent but leaves
        /// currentChallengeId alone; interpreting the result is up to callBack.
        /// </summary>
        public void FindNearChallenge(string modeId, Action<GameSparks.Api.Responses.LogEventResponse> callBack)
        {
            new GameSparks.Api.Requests.LogEventRequest().SetEventKey("FindNearChallenge").SetEventAttribute("latitude", Input.location.lastData.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).SetEventAttribute("longitude", Input.location.lastData.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).SetEventAttribute("category", modeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                callBack(response);
            });
        }

        /// <summary>
        /// Fetches a challenge by the given id and hands the response on unchanged.
        /// </summary>
        public void GetChallengeRequest(string challengeId, Action<GameSparks.Api.Responses.GetChallengeResponse> getChallengeCallback)
        {
            new GameSparks.Api.Requests.GetChallengeRequest().SetChallengeInstanceId(challengeId).Send(delegate (GameSparks.Api.Responses.GetChallengeResponse response) {
                getChallengeCallback(response);
            });
        }

        /// <summary>
        /// Joins the given challenge; on success, the id returned in script data becomes
        /// currentChallengeId.
        /// </summary>
        public void JoinChallenge(string challengeId, string modeId, Action<GameSparks.Api.Responses.LogEventResponse> callBack)
        {
            new GameSparks.Api.Requests.LogEventRequest().SetEventKey("JoinChallenge").SetEventAttribute("challengeId", challengeId).SetEventAttribute("category", modeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                if (response.ScriptData != null)
                {
                    string messagecode = response.ScriptData.GetString("challengeId");
                    // The "challengeId" field holds either the joined id or a status. Empty,
                    // RUNNING, COMPLETE or WITHDRAWN, or any errors, count as failure and keep the
                    // previous currentChallengeId; a reply of COMPLETE, for example, logs "join
                    // fail:COMPLETE" and changes nothing. Errors are only checked when script data
                    // is present.
                    if (((messagecode == string.Empty) || (messagecode == "RUNNING")) || ((messagecode == "COMPLETE") || ((messagecode == "WITHDRAWN") || (response.Errors != null))))
                    {
                        Debug.LogError("join fail:" + messagecode + response.Errors);
                    }
                    else
                    {
                        Debug.Log("(join challengeId):" + messagecode);
                        currentChallengeId = messagecode;
                    }
                }
                // callBack runs whether the join succeeded, failed or returned no script data.
                callBack(response);
            });
        }

        /// <summary>
        /// Rejoins using currentChallengeId; with none set, nothing is sent and callBack is never
        /// called. The reply is judged as in the other overload.
        /// </summary>
        public void JoinChallenge(string modeId, Action<GameSparks.Api.Responses.LogEventResponse> callBack)
        {
            if (currentChallengeId != string.Empty)
            {
                new GameSparks.Api.Requests.LogEventRequest().SetEventKey("JoinChallenge").SetEventAttribute("challengeId", currentChallengeId).SetEventAttribute("category", modeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                    if (response.ScriptData != null)
                    {
                        string challengeId = response.ScriptData.GetString("challengeId");
                        if (((challengeId == string.Empty) || (challengeId == "RUNNING")) || ((challengeId == "COMPLETE") || ((challengeId == "WITHDRAWN") || (response.Errors != null))))
                        {
                            Debug.LogError("join fail:" + challengeId + response.Errors);
                        }
                        else
                        {
                            Debug.Log("(join challengeId):" + challengeId);
                            currentChallengeId = challengeId;
                        }
                    }
                    callBack(response);
                });
            }
        }

        private void OnChallengeDrawn_Listener(GameSparks.Api.Messages.ChallengeDrawnMessage message)
        {
            if ((this.ChallengeDrawnEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeDrawnEvent(message);
            }
        }

        private void OnChallengeLost_Listener(GameSparks.Api.Messages.ChallengeLostMessage message)
        {
            if ((this.ChallengeLostEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeLostEvent(message);
            }
        }

        private void OnChallengeStarted_Listener(GameSparks.Api.Messages.ChallengeStartedMessage message)
        {
            if ((this.ChallengeStartedEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeStartedEvent(message);
            }
        }

        private void OnChallengeTurnTaken_Listener(GameSparks.Api.Messages.ChallengeTurnTakenMessage message)
        {
            if ((this.ChallengeTurnTakenEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                Debug.Log("turn taken");
                this.ChallengeTurnTakenEvent(message);
            }
        }

        private void OnChallengeWon_Listener(GameSparks.Api.Messages.ChallengeWonMessage message)
        {
            if ((this.ChallengeWonEvent != null) && (currentChallengeId == message.Challenge.ChallengeId))
            {
                this.ChallengeWonEvent(message);
            }
        }

        /// <summary>
        /// Detaches every message listener; call it when the owner goes away, so the static
        /// GameSparks listeners stop referencing this instance.
        /// </summary>
        public void OnDestory()
        {
            this.RemoveListener();
        }

        /// <summary>
        /// Stores the ready flag on the server for the current challenge, passing the id as an
        /// event attribute; nothing is sent without a current challenge.
        /// </summary>
        public void ReadyChallenge(int isReady)
        {
            if (currentChallengeId != string.Empty)
            {
                new GameSparks.Api.Requests.LogEventRequest().SetEventKey("ReadyChallenge").SetEventAttribute("isReady", isReady).SetEventAttribute("currentChallengeId", currentChallengeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                    Debug.Log("store ReadyChallenge");
                });
            }
        }

        public void RemoveListener()
        {
            Debug.Log("challenge remove listener");
            // Removal works because delegates built from the same method on the same instance
            // compare equal; removing a handler that is not subscribed has no effect.
            GameSparks.Api.Messages.ChallengeStartedMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeStartedMessage>(this.OnChallengeStarted_Listener);
            GameSparks.Api.Messages.ChallengeTurnTakenMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeTurnTakenMessage>(this.OnChallengeTurnTaken_Listener);
            GameSparks.Api.Messages.ChallengeWonMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeWonMessage>(this.OnChallengeWon_Listener);
            GameSparks.Api.Messages.ChallengeDrawnMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeDrawnMessage>(this.OnChallengeDrawn_Listener);
            GameSparks.Api.Messages.ChallengeLostMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeLostMessage>(this.OnChallengeLost_Listener);
            GameSparks.Api.Messages.ChallengeJoinedMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeJoinedMessage>(this.ChallengeJoinedMessage_Listener);
            GameSparks.Api.Messages.ChallengeChatMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeChatMessage>(this.ChallengeChatMessage_Listener);
            GameSparks.Api.Messages.ChallengeWithdrawnMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeWithdrawnMessage>(this.ChallengeWithdrawMessage_Listener);
            GameSparks.Api.Messages.ChallengeChangedMessage.Listener -= new Action<GameSparks.Api.Messages.ChallengeChangedMessage>(this.ChallengeChangedMessage_Listener);
        }

        /// <summary>
        /// Sends the ReadyState type number, '*', and readySceneId as chat;
        /// ChallengeMatchingMessageManager parses the number after '*' and passes it to SetReady as
        /// the ready value.
        /// </summary>
        public void SendReadyToOthers(int readySceneId)
        {
            new GameSparks.Api.Requests.ChatOnChallengeRequest().SetChallengeInstanceId(currentChallengeId).SetMessage(((int)ChatMessageType.ReadyState).ToString() + "*" + readySceneId.ToString()).Send(delegate (GameSparks.Api.Responses.ChatOnChallengeResponse response) {
                Debug.Log("sent ReadyToOthers");
            });
        }

        /// <summary>
        /// Replaces the chat decoder, for example switching from the matching manager to the game
        /// manager; the previous manager's Stop is not called here.
        /// </summary>
        public void SetChatMessageHandler(ChallengeMessageManagerBase managerBase)
        {
            this.msgManager = managerBase;
        }

        /// <summary>
        /// Chat text is the UpdateArrowEnd type number, '*', then info unchanged; receivers parse
        /// the text after '*' as ArrowData JSON and read only up to any next '*'.
        /// </summary>
        public void UpdateArrowEnd(string info)
        {
            new GameSparks.Api.Requests.ChatOnChallengeRequest().SetChallengeInstanceId(currentChallengeId).SetMessage(((int)ChatMessageType.UpdateArrowEnd).ToString() + "*" + info).Send(delegate (GameSparks.Api.Responses.ChatOnChallengeResponse response) {
                Debug.Log("sent UpdateArrowEnd");
            });
        }

        /// <summary>
        /// Same format as UpdateArrowEnd with the UpdateArrowGenerate type; the game manager skips
        /// it when the sender is the local player.
        /// </summary>
        public void UpdateArrowGenerate(string info)
        {
            new GameSparks.Api.Requests.ChatOnChallengeRequest().SetChallengeInstanceId(currentChallengeId).SetMessage(((int)ChatMessageType.UpdateArrowGenerate).ToString() + "*" + info).Send(delegate (GameSparks.Api.Responses.ChatOnChallengeResponse response) {
                Debug.Log("sent UpdateArrowGenerate");
            });
        }

        /// <summary>
        /// Same format with the UpdateArrowStart type, subject to the same sender check on receipt.
        /// </summary>
        public void UpdateArrowStart(string info)
        {
            new GameSparks.Api.Requests.ChatOnChallengeRequest().SetChallengeInstanceId(currentChallengeId).SetMessage(((int)ChatMessageType.UpdateArrowStart).ToString() + "*" + info).Send(delegate (GameSparks.Api.Responses.ChatOnChallengeResponse response) {
                Debug.Log("sent UpdateArrowStart");
            });
        }

        /// <summary>
        /// Logs score and turn for the current challenge under ShootingRace_UpdateScore; nothing is
        /// sent without a current challenge.
        /// </summary>
        public void UpdateScore(int score, int turn)
        {
            if (currentChallengeId != string.Empty)
            {
                new GameSparks.Api.Requests.LogEventRequest().SetEventKey("ShootingRace_UpdateScore").SetEventAttribute("score", score).SetEventAttribute("turn", turn).SetEventAttribute("challengeId", currentChallengeId).Send(delegate (GameSparks.Api.Responses.LogEventResponse response) {
                    Debug.Log(" sent UpdateScore");
                });
            }
        }

        /// <summary>
        /// Withdraws the given challenge and only logs the reply; currentChallengeId is not cleared
        /// here.
        /// </summary>
        public void WithdrawChallengeRequest(string challengeId)
        {
            new GameSparks.Api.Requests.WithdrawChallengeRequest().SetChallengeInstanceId(challengeId).Send(delegate (GameSparks.Api.Responses.WithdrawChallengeResponse response) {
                Debug.Log("withdrawChallenge");
            });
        }

        /// <summary>
        /// One delegate type per GameSparks challenge message, matching the events declared above.
        /// </summary>
        public delegate void OnChallengeChangedDelegate(GameSparks.Api.Messages.ChallengeChangedMessage message);

        public delegate void OnChallengeChatDelegate(GameSparks.Api.Messages.ChallengeChatMessage message);

        public delegate void OnChallengeDrawnDelegate(GameSparks.Api.Messages.ChallengeDrawnMessage message);

        public delegate void OnChallengeJoinDelegate(GameSparks.Api.Messages.ChallengeJoinedMessage message);

        public delegate void OnChallengeLostDelegate(GameSparks.Api.Messages.ChallengeLostMessage message);

        public delegate void OnChallengeStartedDelegate(GameSparks.Api.Messages.ChallengeStartedMessage message);

        public delegate void OnChallengeTurnTakenDelegate(GameSparks.Api.Messages.ChallengeTurnTakenMessage message);

        public delegate void OnChallengeWithdrawnDelegate(GameSparks.Api.Messages.ChallengeWithdrawnMessage message);

        public delegate void OnChallengeWonDelegate(GameSparks.Api.Messages.ChallengeWonMessage message);
    }
}
