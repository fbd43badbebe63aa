/*
 * Data shapes exchanged with the network layer, plus the logic that turns round scores into a
 * match result. ArrowData carries one arrow's state, and ShootingRaceScene holds per-scene
 * settings. PlayerRank groups score entries by round and can give one player's round total or the
 * opponent's total. Its CheckWinnerId decides each round and then the match by rounds won.
 * JsonToPlayerRank rebuilds a PlayerRank from JSON using Json.NET.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{
    public static class ShootingRaceJsonHelper
    {
        /// <summary>
        /// GamePanelLogic serializes this with JsonUtility, which writes the public fields,
        /// including the Vector3 values.
        /// </summary>
        [System.Serializable]
        public class ArrowData
        {
            public int id;
            public Vector3 pos;
            public Vector3 forward;
            public Vector3 gyroCtrl;
            public Vector3 targetPos;
            public int score;

            public ArrowData(int id, Vector3 pos, Vector3 forward, Vector3 gyroCtrl, Vector3 targetPos, int score)
            {
                this.id = id;
                this.pos = pos;
                this.forward = forward;
                this.gyroCtrl = gyroCtrl;
                this.targetPos = targetPos;
                this.score = score;
            }
        }

        [System.Serializable]
        public class ShootingRaceScene
        {
            public int sceneId;
            public float wind;
            public int reward;
            public int curvyId;
            public float targetMoveSpeed;
            public int turnArrowNum;
            public int totalArrowNum;

            public ShootingRaceScene(int sceneId, int reward, float wind ,int curvyId,float targetMoveSpeed,int turnArrowNum,int totalArrowNum)
            {
                this.sceneId = sceneId;
                this.reward = reward;
                this.wind = wind;
                this.curvyId = curvyId;
                this.targetMoveSpeed = targetMoveSpeed;
                this.turnArrowNum = turnArrowNum;
                this.totalArrowNum = totalArrowNum;
            }
        }


        [System.Serializable]
        public class PlayerRank
        {
            /// <summary>
            /// Json.NET can build this through its only constructor, matching the playerId and
            /// score parameters to JSON property names.
            /// </summary>
            public class PlayerScore
            {
                public string playerId;
                public int score;
                public PlayerScore(string playerId, int score)
                {
                    this.score = score;
                    this.playerId = playerId;
                }
            }

            public class TurnData
            {
                public int turnId;
                public List<PlayerScore> scores = new List<PlayerScore>();

            }

            /// <summary>
            /// After CheckWinnerId, an empty string means a tie; otherwise it holds the winning
            /// player's id.
            /// </summary>
            public string winnerId;
            public List<TurnData> turns = new List<TurnData>();



            public PlayerRank()
            {

            }

            
            /// <summary>
            /// On an empty list, this appends rounds whose turnId equals their list index, which
            /// Add and GetTurnScore rely on because they index turns by turnId. E.g. Init(3)
            /// creates rounds 0, 1 and 2.
            /// </summary>
            public void Init(int turnNum)
            {
                for (int i=0;i<turnNum;i++)
                {
                    var t = new TurnData();
                    t.turnId = i;
                    turns.Add(t);
                }
            }

            /// <summary>
            /// Appends rather than replaces, so one player may have several entries in a round;
            /// turnId must already be a valid index.
            /// </summary>
            public void Add(string playerId,int score,int turnId)
            {
                turns[turnId].scores.Add(new PlayerScore(playerId, score));
                Debug.Log(playerId+"回合"+turnId+"添加分数"+score);
            }


            /// <summary>
            /// Sums every entry of the player in the round. E.g. entries (A,10), (B,7), (A,8) give
            /// A a total of 18; a player with no entries gets 0.
            /// </summary>
            public int GetTurnScore(string playerId,int turnId)
            {
                int score = 0;
                foreach (var playerScore in turns[turnId].scores)
                {
                    if (playerScore.playerId == playerId)
                    {
                        score+=playerScore.score;
                    }
                }
                return score;
            }

            /// <summary>
            /// Takes the first listed player whose id differs and returns that player's round
            /// total. If no such player exists, it looks up the empty id.
            /// </summary>
            public int GetOtherTurnScore(string playerId,int turnId)//简易版，只判断一玩家，多人游戏应枚举其他玩家
            {
                string eName = string.Empty;
                foreach (var player in ShootingRaceModel.Instance.GetPlayerList())
                {
                    if (player.Value.id != playerId)
                    {
                        eName = player.Value.id;
                        break;
                    }
                }
                Debug.Log("eName" + eName);
                return GetTurnScore(eName, turnId);
            }


            public string CheckWinnerId() //重置winnerId
            {
                Dictionary<string, int> turnWins = new Dictionary<string, int>();
                foreach (var t in turns)
                {
                    // Each round scores every player once, using that player's full round total. A
                    // higher total takes the lead, and an equal total marks the round "draw" and
                    // stops checking it. E.g. A has 10 and 8 and B has 15: A totals 18 and leads,
                    // and B's 15 is lower, so A wins the round.
                    string winner = string.Empty;
                    Dictionary<string, int> turnScore = new Dictionary<string, int>();
                    foreach (var p in t.scores)
                    {
                        if (!turnScore.ContainsKey(p.playerId))
                        {
                            turnScore.Add(p.playerId, GetTurnScore(p.playerId, t.turnId));
                            // While winner is still empty, no key matches, so the first player
                            // seen becomes the leader.
                            if (turnScore.ContainsKey(winner))
                            {
                                if (turnScore[winner] < turnScore[p.playerId])
                                {
                                    winner = p.playerId;
                                    continue;
                                }else if(turnScore[winner] == turnScore[p.playerId])
                                {
                                    Debug.Log("turn" + t.turnId + "平局");
                                    winner = "draw";
                                    break;
                                }
                                
                            }
                            else
                            {
                                winner = p.playerId;
                            }

                        }
                    }
                    Debug.Log("turnWinnerId:" + winner);
                    // Round wins are tallied per id. Tied rounds count under "draw", and a round
                    // with no entries counts under the empty string.
                    if (!turnWins.ContainsKey(winner))
                    {
                        turnWins.Add(winner, 1);
                    }
                    else
                    {
                        turnWins[winner]++;
                    }
                }
             
                // The "draw" key is skipped. A player with more round wins replaces the leader,
                // and a player level with the leader ends the check at once with an empty winner.
                // E.g. {A:2, B:1, draw:1} gives A; {A:1, B:1} gives empty.
                string sWinner = string.Empty;
                foreach (var item in turnWins)
                {
                    Debug.Log("玩家"+item.Key+",比分:"+item.Value);
                    if (item.Key != "draw")
                    {
                        if (!turnWins.ContainsKey(sWinner))
                        {
                            sWinner = item.Key;
                        }
                        else
                        {
                            if (turnWins[sWinner] < item.Value)
                            {
                                sWinner = item.Key;
                            }
                            else if (turnWins[sWinner] == item.Value)
                            {
                                Debug.Log("平局");
                                sWinner = string.Empty;
                                winnerId = sWinner;
                                return sWinner;
                            }
                        }
                    }
                }
                winnerId = sWinner;
                Debug.Log("winner id:" +sWinner);
                return sWinner;
            }
        }

        /// <summary>
        /// Json.NET fills the public fields and nested lists from matching JSON property names.
        /// </summary>
        public static PlayerRank JsonToPlayerRank(string json)
        {
            
            Dictionary<string, int> plist = new Dictionary<string, int>() ;
           return Newtonsoft.Json.JsonConvert.DeserializeObject<PlayerRank>(json);
        }


        static private string fixJson(string value)
        {
            // E.g. the input [1,2] becomes {"Items":[1,2]}.
            value = "{\"Items\":" + value + "}";
            return value;
        }





    }
}
