/*
 * Decodes chat messages sent during a running shooting-race challenge and forwards them to a game
 * handler. Each message text is an integer message type, optionally followed by '*' and a payload;
 * the text is split apart and the type is switched on. Arrow updates carry JSON parsed into
 * ArrowData. Score and end-of-game messages ignore the payload and read the "turns" entry from the
 * challenge's script data instead. Message ids already processed are remembered, so a repeated
 * delivery is logged and dropped, and Stop clears that memory.
 */
using GameSparks.Api.Messages;
using GameSparks.Core;
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{
    public class ChallengeGameMessageManager : ChallengeMessageManagerBase
    {
        public ChallengeGameMessageHandlerInterface handler;
        /// <summary>
        /// Ids of every chat message already handled; the list only grows until Stop clears it, and
        /// each lookup scans the whole list.
        /// </summary>
        private List<string> handledMsgId = new List<string>();

        /// <summary>
        /// The handler may be null; HandleMassage then logs an error and drops each message instead
        /// of throwing.
        /// </summary>
        public ChallengeGameMessageManager(ChallengeGameMessageHandlerInterface handler)
        {
            this.handler = handler;
        }

        public override void HandleMassage(ChallengeChatMessage message)
        {
            if (this.handler == null)
            {
                Debug.LogError("handler is null");
            }
            else if (this.handledMsgId.Contains(message.MessageId))
            {
                Debug.LogError("message " + message.MessageId + " has handled");
            }
            else
            {
                // The id is recorded before decoding, so a message that fails to parse or has an
                // unknown type still counts as handled, and a resend with the same id is ignored.
                this.handledMsgId.Add(message.MessageId);
                Debug.Log(message.Who + "  says:  " + message.Message);
                // Splitting on '*' puts the type in parts[0] and the payload in parts[1]; text
                // after any second '*' lands in parts[2] and is never read.
                string[] parts = message.Message.Split(new char[] { '*' });
                int messageType;
                // A message whose first part is not an integer is logged as wrong and skipped; any
                // integer is cast to ChatMessageType, and values matching no case below fall to
                // the default branch.
                if ((parts.Length > 0) && int.TryParse(parts[0], out messageType))
                {
                    switch (((ChatMessageType)messageType))
                    {
                        // Scene generation is decoded by ChallengeMatchingMessageManager; here it
                        // is accepted and ignored.
                        case ChatMessageType.GenerateScene:
                            break;

                        case ChatMessageType.UpdateArrowGenerate:
                            // Needs a payload and skips messages whose sender equals the local
                            // player's display name, so only other players' arrows reach the
                            // handler; the start and end updates below use the same guard.
                            if ((parts.Length > 1) && (message.Who != ShootingRaceModel.Instance.myPlayer.displayName))
                            {
                                ShootingRaceJsonHelper.ArrowData arrowData = JsonUtility.FromJson<ShootingRaceJsonHelper.ArrowData>(parts[1]);
                                this.handler.OnUpdateArrowGenerate(message.Who, arrowData);
                            }
                            break;

                        case ChatMessageType.UpdateArrowStart:
                            if ((parts.Length > 1) && (message.Who != ShootingRaceModel.Instance.myPlayer.displayName))
                            {
                                ShootingRaceJsonHelper.ArrowData arrowData = JsonUtility.FromJson<ShootingRaceJsonHelper.ArrowData>(parts[1]);
                                this.handler.OnUpdateArrowStart(message.Who, arrowData);
                            }
                            break;

                        case ChatMessageType.UpdateArrowEnd:
                            if ((parts.Length > 1) && (message.Who != ShootingRaceModel.Instance.myPlayer.displayName))
                            {
                                this.handler.OnUpdateArrowEnd(message.Who, JsonUtility.FromJson<ShootingRaceJsonHelper.ArrowData>(parts[1]));
                            }
                            break;

                        case ChatMessageType.UpdateScore:
                            // Score updates ignore the chat payload and read the challenge's
                            // "turns" script data; if that entry is missing, the update is logged
                            // and dropped.
                            if (message.Challenge.ScriptData.GetGSData("turns") == null)
                            {
                                Debug.LogError("scriptData turns== null");
                                break;
                            }
                            string turns = message.Challenge.ScriptData.GetGSData("turns").JSON;
                            // The raw JSON of "turns" is converted to player ranks before the
                            // handler sees it.
                            this.handler.TellScore(ShootingRaceJsonHelper.JsonToPlayerRank(turns));
                            break;
                        // Game end reads the same "turns" data as a score update but reports it
                        // through GameEnd.
                        case ChatMessageType.GameEnd:
                            Debug.Log("game end");
                            if (message.Challenge.ScriptData.GetGSData("turns") == null)
                            {
                                Debug.LogError("scriptData turns== null");
                                break;
                            }
                            string turns2 = message.Challenge.ScriptData.GetGSData("turns").JSON;
                            this.handler.GameEnd(ShootingRaceJsonHelper.JsonToPlayerRank(turns2));
                            break;

                        case ChatMessageType.DisconnectChallenge:
                            Debug.Log(message.Who + "  disconnectChallenge  ");
                            // The second argument tells the handler whether the player left on
                            // purpose: false for a disconnect here, true for a leave below.
                            this.handler.DisconnectChallenge(message.Who, false);
                            break;
                        case ChatMessageType.LeaveChallenge:
                            Debug.Log(message.Who + "  LeaveChallenge  ");
                            this.handler.DisconnectChallenge(message.Who, true);
                            break;
                        // Known types with no case here, such as ReadyState, end up in this branch
                        // and are only logged.
                        default:
                            Debug.Log("i dont know this msg");
                            break;
                    }
                }
                else
                {
                    Debug.LogError("wrong msg:" + message.Message);
                }
            }
        }

        /// <summary>
        /// Clears the seen-id list so the manager can be reused; after this, a message id seen
        /// before would be handled again.
        /// </summary>
        public override void Stop()
        {
            this.handledMsgId.Clear();
        }
    }
}
