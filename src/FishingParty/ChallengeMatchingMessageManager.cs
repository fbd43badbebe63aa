/*
 * Declares the shared contract for challenge message managers, HandleMassage to process one
 * message and Stop to reset, and a lobby-stage manager built on it. The matching manager uses the
 * same '*'-separated, id-deduplicated format as the in-game manager. It reacts to ready toggles,
 * disconnects and leaves, and to GenerateFish, which passes the decoded fish list to InitScene.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Api.Messages;

namespace FishingParty
{
    /// <summary>
    /// Both managers derive from this type, so either can be held and called through it.
    /// </summary>
    public abstract class ChallengeMessageManagerBase
    {
        public abstract void HandleMassage(ChallengeChatMessage message);
        public abstract void Stop();
    }
    public class ChallengeMatchingMessageManager : ChallengeMessageManagerBase
    {
        public ChallengeMatchingMessageHandlerInterface handler;
        /// <summary>
        /// Ids stay recorded until Stop, so a resent message with a known id is ignored.
        /// </summary>
        List<string> handledMsgId = new List<string>();

        public ChallengeMatchingMessageManager(ChallengeMatchingMessageHandlerInterface handler)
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
                Debug.LogError("message "+message.MessageId +" has handled");
                return;
            }
            
            handledMsgId.Add(message.MessageId);
            
            Debug.Log(message.Who +"  says:  "+message.Message);
            // Ready and CancelReady carry no payload and use only the sender name; GenerateFish
            // needs a JSON payload after the '*'.
            string[] msgs = message.Message.Split('*');
            if (msgs.Length > 0)
            {
                int id = int.Parse(msgs[0]);
                switch ((ChatMessageType)id)
                {
                    case ChatMessageType.Ready:
                        Debug.Log(message.Who +"  ready  ");
                        handler.SetReady(message.Who,true);
                        break;
                    case ChatMessageType.CancelReady:
                        Debug.Log(message.Who +"  cancelReady  ");
                        handler.SetReady(message.Who,false);
                        break;
                    case ChatMessageType.DisconnectChallenge:
                        Debug.Log(message.Who +"  disconnectChallenge  ");
                        handler.DisconnectChallenge(message.Who,false);
                        break;
                    case ChatMessageType.GenerateFish:
                        FishingPartyJsonHelper.FishAndCurvy[] curvys =
                            FishingPartyJsonHelper.JsonToFishAndCurvy(msgs[1]);
                        handler.InitScene(curvys);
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
                Debug.LogError("wrong msg:"+message.Message);                
            }
            
        }

    }

}
