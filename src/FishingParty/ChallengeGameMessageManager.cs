/*
 * Dispatches challenge chat messages received during a match to a game handler. Each message text
 * is split on '*': the first part is an integer cast to ChatMessageType, and the second carries a
 * JSON payload decoded by FishingPartyJsonHelper or JsonUtility. Message ids are remembered, so a
 * repeated delivery is logged and dropped until Stop clears the record. Fish and net updates whose
 * sender has the local player's display name, taken from FishingPartyGameModel, are ignored.
 */
using GameSparks.Api.Messages;
using System.Collections.Generic;
using UnityEngine;


namespace FishingParty
{
    public class ChallengeGameMessageManager : ChallengeMessageManagerBase
    {
        public ChallengeGameMessageHandlerInterface handler;
        /// <summary>
        /// Ids of messages already dispatched; lookup is a linear scan, and the list grows until
        /// Stop clears it.
        /// </summary>
        List<string> handledMsgId = new List<string>();

        public ChallengeGameMessageManager(ChallengeGameMessageHandlerInterface handler)
        {
            this.handler = handler;
        }

        public override void Stop()
        {
            handledMsgId.Clear();   
        }

        public override void HandleMassage(ChallengeChatMessage message)
        {
            if (handler == null)
            {
                Debug.LogError("handler is null");
                return;
            }

            if (handledMsgId.Contains(message.MessageId))
            {
                Debug.LogError("message " + message.MessageId + " has handled");
                return;
            }

            // The id is recorded before parsing, so a message that throws while parsing is still
            // treated as handled if it arrives again.
            handledMsgId.Add(message.MessageId);

            Debug.Log(message.Who + "  says:  " + message.Message);
            string[] msgs = message.Message.Split('*');
            if (msgs.Length > 0)
            {
                // int.Parse throws on a non-numeric prefix; for a text such as "5*payload" the id
                // is 5 and the payload is msgs[1].
                int id = int.Parse(msgs[0]);
                // A number with no matching case falls into default and is only logged.
                switch ((ChatMessageType) id)
                {
                    case ChatMessageType.GenerateFish:
                        // Cases with a payload read msgs[1], so these message kinds need text
                        // after the '*' separator.
                        FishingPartyJsonHelper.FishAndCurvy[] curvys =
                            FishingPartyJsonHelper.JsonToFishAndCurvy(msgs[1]);
                        handler.OnGenerateFish(curvys);
                        break;
                    case ChatMessageType.UpdateFish:

                        // Needs FishingPartyGameModel.Instance.myPlayer to be set, since its
                        // displayName is read here.
                        if (message.Who != FishingPartyGameModel.Instance.myPlayer.displayName)
                        {
                            FishingPartyJsonHelper.SimpleFishData[] simpleFishsData =
                                FishingPartyJsonHelper.JsonToSimpleFishData(msgs[1]);
                            handler.OnUpdateFish(simpleFishsData);
                        }

                        break;
                    case ChatMessageType.UpdateFishingNet:
                        if (message.Who != FishingPartyGameModel.Instance.myPlayer.displayName)
                        {
                            Vector3 targetPos = JsonUtility.FromJson<Vector3>(msgs[1]);
                            handler.OnUpdateFishingNet(message.Who,targetPos);
                        }
                        break;
                    case ChatMessageType.GameEndReady:
                        Debug.Log("GameEnd Ready");
                        handler.GameEndReady();
                        break;
                    case ChatMessageType.GameEnd:
                        Debug.Log("game end");
                        FishingPartyJsonHelper.PlayerRank[] playerRanks =
                            FishingPartyJsonHelper.JsonToPlayerRank(msgs[1]);
                        handler.GameEnd(playerRanks);
                        break;
                    case ChatMessageType.DisconnectChallenge:
                        Debug.Log(message.Who +"  disconnectChallenge  ");
                        // Disconnect and leave go to the same handler method; the bool is false
                        // here and true for LeaveChallenge.
                        handler.DisconnectChallenge(message.Who,false);
                        break;
                    case ChatMessageType.LeaveChallenge:
                        Debug.Log(message.Who +"  LeaveChallenge  ");
                        handler.DisconnectChallenge(message.Who,true);
                        break;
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
}
