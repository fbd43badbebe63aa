/*
 * Holds the shared state of a fishing match in a lazily created singleton: the coin and score
 * limits, the net level, the fish count and the players. Players are stored by display name, and
 * myPlayer points at the entry created for the local player. Restart resets the limits and
 * counters to their static starting values. It then rebuilds the player list with only the local
 * player.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FishingParty
{
    public class shootInfo
    {
        public Vector3 dir;
    }
    

    public class FishingPartyGameModel
    {
        /// <summary>
        /// These are static and public, so changing them alters what every later Restart and new
        /// player starts from.
        /// </summary>
        public static  int startCoin = 300;
        public static  int startMaxScore = 3000;
        public static int eachFishingCoinConsume = 10;
        
        private static FishingPartyGameModel instance;
        public int curMaxCoinValue;
        public int curMaxScoreValue;
        private int totalFishNum_;

        public FishingPartyPlayer myPlayer;
        public int fishingNetLevel=1;
        private Dictionary<string, FishingPartyPlayer> playerList = new Dictionary<string, FishingPartyPlayer>();

        public static FishingPartyGameModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FishingPartyGameModel();
                }

                return instance;
            }
        }

        public int totalFishNum
        {
            get { return totalFishNum_; }
            set { totalFishNum_ = value; }
        }

        public Dictionary<string, FishingPartyPlayer> GetPlayerList()
        {
            return playerList;
        }

        public void AddPlayer(string playerId, string playerName, bool isMyPlayer)
        {
            // Keyed by display name, not id; a second player with an existing name is ignored even
            // when isMyPlayer is true, so myPlayer is not reassigned.
            if (playerList.ContainsKey(playerName))
            {
                return;
            }

            FishingPartyPlayer newPlayer = new FishingPartyPlayer(playerName, playerId);
            playerList.Add(playerName, newPlayer);
            Debug.Log("AddPlayer : add" + playerName);
            if (isMyPlayer)
            {
                myPlayer = newPlayer;
                Debug.Log("my player : " + playerName);
            }
        }

        public void DeletePlayer(string playerName)
        {
            if (playerList.ContainsKey(playerName))
            {
                // Removing the local player's entry leaves myPlayer set, and Restart adds it back.
                playerList.Remove(playerName);
            }
            else
            {
                Debug.LogError("DeletePlayer : no" + playerName);
            }
        }

        public void UpdatePlayerReward(string playerName, int score, int coin)
        {
            if (playerList.ContainsKey(playerName))
            {
                playerList[playerName].score = score;
                playerList[playerName].coin = coin;
            }
            else
            {
                Debug.LogError("UpdatePlayerReward : no" + playerName);
            }
        }

        public void SetReady(string playerName, bool isReady)
        {
            // Unknown names are ignored without a message here, unlike the error logged by the
            // update and delete methods.
            if (playerList.ContainsKey(playerName))
            {
                playerList[playerName].isReady = isReady;
            }
        }

        public void Restart()
        {
            curMaxCoinValue = startCoin;
            curMaxScoreValue = startMaxScore;
            fishingNetLevel = 1;
            totalFishNum_ = 0;
             // Clear drops every other player; myPlayer keeps its isReady value, since only its
             // coin and score are reset.
             playerList.Clear();            
            if (myPlayer != null)
            {
                myPlayer.coin = startCoin;
                myPlayer.score = 0;
                playerList.Add(myPlayer.displayName,myPlayer);
            }
            Debug.Log("game model restart");
        }
    }

    public class FishingPartyPlayer
    {
        public string displayName;
        public string id;
        public int score;
        public int coin;
        public bool isReady;

        public FishingPartyPlayer(string displayName, string id)
        {
            this.displayName = displayName;
            this.id = id;
            score = 0;
            // Coin is read from the static startCoin at construction time.
            coin = FishingPartyGameModel.startCoin;
            isReady = false;
        }
    }
}
