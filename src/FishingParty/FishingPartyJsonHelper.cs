/*
 * Converts fish game objects into small serializable records and parses JSON arrays into record
 * arrays through JsonHelper.FromJson. FishAndCurvy and PlayerRank text is passed through fixJson
 * first, which wraps a bare array in an object. JsonToSimpleFishData passes its text through
 * unchanged, so it expects input already in wrapped form.
 */
using FishingParty;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FishingParty
{
    public static class FishingPartyJsonHelper
    {
        public static FishingPartyJsonHelper.SimpleFishData[] SimplifyFishData(List<FishObject> fishObject)
        {
            // The array is sized from the list, so an empty list gives an empty array. Each record
            // copies id, typeId, life, score and coin from the fish at the same index.
            SimpleFishData[] fishes = new SimpleFishData[fishObject.Count];
            for (int i = 0; i < fishes.Length; i++)
            {
                fishes[i] = new SimpleFishData(fishObject[i].id, fishObject[i].typeId, fishObject[i].life, fishObject[i].score, fishObject[i].coin);
            }
            return fishes;
        }

        public static FishingPartyJsonHelper.SimpleFishData[] JsonToSimpleFishData(string json)
        {
            return JsonHelper.FromJson<SimpleFishData>(json);
        }

        public static FishingPartyJsonHelper.FishAndCurvy[] JsonToFishAndCurvy(string json)
        {
            json = fixJson(json);
            return JsonHelper.FromJson<FishingPartyJsonHelper.FishAndCurvy>(json);
        }

        public static FishingPartyJsonHelper.PlayerRank[] JsonToPlayerRank(string json)
        {
            json = fixJson(json);
            return JsonHelper.FromJson<FishingPartyJsonHelper.PlayerRank>(json);
        }

        private static string fixJson(string value)
        {
            // Nests the array under an Items field. For example, [{"fishId":1,"curvyId":2}]
            // becomes {"Items":[{"fishId":1,"curvyId":2}]}.
            value = "{\"Items\":" + value + "}";
            return value;
        }

        // Simplified Fish Data
        [Serializable]
        public class SimpleFishData
        {
            public int id;
            public int typeId;
            public int life;
            public int score;
            public int coin;

            public SimpleFishData(int id, int typeId, int life, int score, int coin)
            {
                this.id = id;
                this.typeId = typeId;
                this.life = life;
                this.score = score;
                this.coin = coin;
            }
        }

        [Serializable]
        public class FishAndCurvy
        {
            public int fishId;
            public int curvyId;

            public FishAndCurvy(int fishId, int curvyId)
            {
                this.fishId = fishId;
                this.curvyId = curvyId;
            }
        }

        [Serializable]
        public class PlayerRank
        {
            public string playerName;
            public int rank;

            public PlayerRank(string playerName, int rank)
            {
                this.playerName = playerName;
                this.rank = rank;
            }
        }
    }
}
