/*
 * Stores race players keyed by display name, shared through a lazily created singleton. AddPlayer
 * ignores names already present and can mark one player as the local one. Restart empties the
 * table but puts the local player back with its score reset.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ShootingRace
{
    public class ShootingRaceModel
    {
        public ShootingRacePlayer myPlayer;
        /// <summary>
        /// Keyed by display name, not id, so two players with the same name collide and the second
        /// one is dropped.
        /// </summary>
        Dictionary<string, ShootingRacePlayer> playerList = new Dictionary<string, ShootingRacePlayer>();

        static ShootingRaceModel instance = null;
        public static ShootingRaceModel Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new ShootingRaceModel();
                }
                return instance;
            }
        }

        public Dictionary<string, ShootingRacePlayer> GetPlayerList()
        {
            return playerList;
        }

        public void AddPlayer(string playerId, string playerName, bool isMyPlayer)
        {
            // A duplicate name returns before isMyPlayer is looked at, so myPlayer keeps its
            // previous value.
            if (playerList.ContainsKey(playerName))
            {
                return;
            }

            ShootingRacePlayer p = new ShootingRacePlayer(playerName, playerId);
            playerList.Add(playerName, p);
            Debug.Log("AddPlayer : add"+ playerName+",id:"+playerId);

            if (isMyPlayer)
            {
                myPlayer = p;
                Debug.Log("my player : " + playerName);
            }
        }

        public void DeletePlayer(string playerName)
        {
            if (playerList.ContainsKey(playerName))
            {
                playerList.Remove(playerName);
            }
            else
            {
                Debug.LogError("DeletePlayer : no"+ playerName);
            }
        }

        /// <summary>
        /// Overwrites both values instead of adding to them; unknown names are only logged.
        /// </summary>
        public void UpdatePlayerReward(string playerName,int score,int coin)
        {
            if(playerList.ContainsKey(playerName))
            {
                playerList[playerName].score = score;
                playerList[playerName].coin = coin;
            }
            else
            {
                Debug.LogError("UpdatePlayerReward : no" + playerName);
            }
        }

        public void Restart()
        {
            playerList.Clear();
            // Only score is cleared, while coin and isReady carry over; a local player removed by
            // DeletePlayer is added back here.
            if (myPlayer != null)
            {
                myPlayer.score = 0;
                playerList.Add(myPlayer.displayName, myPlayer);
            }
            Debug.Log("game model restart");
        }
	
    }

    /// <summary>
    /// Plain data holder whose fields the model changes directly; it starts with zero score and
    /// coin and not ready.
    /// </summary>
    public class ShootingRacePlayer
    {

        public string displayName;
        public string id;
        public int score;
        public int coin;
        public bool isReady;
     

        public ShootingRacePlayer(string displayName, string id)
        {
            this.displayName = displayName;
            this.id = id;
            score = 0;
            coin = 0;
            isReady = false;
        }
    }
}
