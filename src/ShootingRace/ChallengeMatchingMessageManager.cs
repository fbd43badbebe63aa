/*
 * Decodes challenge chat about player readiness, scene setup and departures and passes it to a
 * matching handler. Messages are dropped when no handler is set, and message ids already seen are
 * ignored until Stop clears them. Text is split on '*' into an integer type and a payload. Ready
 * states carry an integer, scene generation carries scene JSON, and disconnect or leave notices
 * carry nothing beyond the sender.
 */
using GameSparks.Api.Messages;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{
    public class ChallengeMatchingMessageManager : ChallengeMessageManagerBase
    {
        public ChallengeMatchingMessageHandlerInterface handler;
        /// <summary>
        /// Message ids already handled, kept until Stop clears them.
        /// </summary>
        private List<string> handledMsgId = new List<string>();

        public ChallengeMatchingMessageManager(ChallengeMatchingMessageHandlerInterface handler)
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
                // Recorded before parsing, so a malformed message is not retried under the same
                // id.
                this.handledMsgId.Add(message.MessageId);
                Debug.Log(message.Who + "  says:  " + message.Message);
                string[] parts = message.Message.Split(new char[] { '*' });
                int messageType;
                if ((parts.Length > 0) && int.TryParse(parts[0], out messageType))
                {
                    switch (((ChatMessageType)messageType))
                    {
                        case ChatMessageType.ReadyState:
                            {
                                int ready;
                                // The payload must be an integer: a payload of 2 calls SetReady
                                // with the sender and 2, while a missing or non-numeric payload is
                                // logged as wrong. ChallengeManager.SendReadyToOthers sends a
                                // scene id in this position.
                                if ((parts.Length > 1) && int.TryParse(parts[1], out ready))
                                {
                                    Debug.Log(message.Who + "  ready  " + ready);
                                    this.handler.SetReady(message.Who, ready);
                                }
                                else
                                {
                                    Debug.LogError("wrong msg:" + message.Message);
                                }
                                break;
                            }
                        case ChatMessageType.DisconnectChallenge:
                            Debug.Log(message.Who + "  disconnectChallenge  ");
                            // false marks a disconnect; LeaveChallenge below passes true.
                            this.handler.DisconnectChallenge(message.Who, false);
                            break;
                        case ChatMessageType.GenerateScene:
                            {
                                if (parts.Length > 1)
                                {
                                    // Unlike arrow messages, scene data is applied whoever sent
                                    // it, including the local player.
                                    ShootingRaceJsonHelper.ShootingRaceScene sceneData = JsonUtility.FromJson<ShootingRaceJsonHelper.ShootingRaceScene>(parts[1]);
                                    this.handler.InitScene(sceneData);
                                }
                                else
                                {
                                    Debug.LogError("wrong msg:" + message.Message);
                                }
                                break;
                            }
                        case ChatMessageType.LeaveChallenge:
                            Debug.Log(message.Who + "  LeaveChallenge  ");
                            this.handler.DisconnectChallenge(message.Who, true);
                            break;
                        // Arrow, score and game-end types are not handled here and are only
                        // logged.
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
        /// Forgets handled ids, so a reused manager handles those ids again.
        /// </summary>
        public override void Stop()
        {
            this.handledMsgId.Clear();
        }
    }
}
