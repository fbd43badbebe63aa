/*
 * Runs the fish pond for one player through the static Instance set in Awake. Start loads
 * fishData.xml from ReadXML.pathUrl into two lookup tables, and GenerateFish needs them filled
 * first or its dictionary lookups throw. UpdateFishLife applies this player's net damage and
 * raises FishCaughtEvent and FishUpdateEvent. UpdateFish applies another player's pond state.
 * Clear empties the pond and restarts the id counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FishingParty
{
    public class FishManager : MonoBehaviour
    {
        private static FishManager instance;
        public static FishManager Instance
        {
            get { return instance; }
        }

        //按鱼id放的预制体;鱼游的路线(子物体为路点)
        public List<GameObject> fishPrefabList = new List<GameObject>();
        public List<Transform> curvyList = new List<Transform>();

        public delegate void FishUpdateDelegate(string fishList);
        public event FishUpdateDelegate FishUpdateEvent;
        public delegate void FishCaughtDelegate(FishObject fish);
        public event FishCaughtDelegate FishCaughtEvent;

        /// <summary>
        /// fishXml maps a fish id to data whose type field is the key into fishTypeXml.
        /// </summary>
        private Dictionary<int, Fish> fishXml = new Dictionary<int, Fish>();
        private Dictionary<int, FishType> fishTypeXml = new Dictionary<int, FishType>();
        /// <summary>
        /// Only fish still in play; a fish leaves when caught here or when missing from another
        /// player's report.
        /// </summary>
        private List<FishObject> fishList = new List<FishObject>();
        /// <summary>
        /// Ids are given out in spawn order from 0, and UpdateFish matches fish by them, so ids
        /// agree across players only if every player spawns the same fish in the same order.
        /// </summary>
        private int nextFishId;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            StartCoroutine("InitXml");
        }

        private IEnumerator InitXml()
        {
            WWW www = new WWW(ReadXML.pathUrl + "fishData.xml");
            yield return www;
            // On error both tables stay empty.
            if (www.error == null)
            {
                ReadXML.ReadFishDataXml(fishXml, fishTypeXml, www.text);
            }
            else
            {
                Debug.LogError("read xml text == null:" + www.error);
            }
        }

        public void GenerateFish(int fishId, int curvyId)
        {
            FishType type = fishTypeXml[fishXml[fishId].type];
            FishObject fish = Instantiate(fishPrefabList[fishId]).GetComponent<FishObject>();
            // Random.Range with int bounds excludes the max, hence the +1: minLife 2 and maxLife 4
            // give 2, 3 or 4.
            fish.Init(nextFishId++, type.id, Random.Range(type.minLife, type.maxLife + 1), type.score, type.coin, curvyList[curvyId]);
            fishList.Add(fish);
        }

        //渔网结束:血量为0的鱼被自己捕到,再把鱼塘告诉其他玩家
        public void UpdateFishLife(List<FishObject> fishes, int damage)
        {
            foreach (FishObject fish in fishes)
            {
                // A fish already removed, by an earlier catch or another player's report, takes no
                // damage and cannot be caught twice.
                if (!fishList.Contains(fish))
                {
                    continue;
                }
                fish.life -= damage;
                // For example life 3 with damage 2 leaves 1; a second net brings it to -1 and
                // catches it.
                if (fish.life <= 0)
                {
                    fishList.Remove(fish);
                    // The event fires before Die, so handlers still read the fish's score, coin
                    // and position.
                    if (FishCaughtEvent != null)
                    {
                        FishCaughtEvent(fish);
                    }
                    fish.Die();
                }
            }
            if (FishUpdateEvent != null)
            {
                // The remaining pond is sent even when nothing was caught.
                FishUpdateEvent(JsonHelper.ToJson(FishingPartyJsonHelper.SimplifyFishData(fishList)));
            }
        }

        //其他玩家的鱼塘:不在里面的鱼已被捕
        public void UpdateFish(FishingPartyJsonHelper.SimpleFishData[] fishes)
        {
            // Iterates over a copy because the loop removes fish from the list.
            foreach (FishObject fish in fishList.ToArray())
            {
                FishingPartyJsonHelper.SimpleFishData data = System.Array.Find(fishes, f => f.id == fish.id);
                // A fish missing from the report counts as caught elsewhere; it is removed without
                // FishCaughtEvent, so this player gets no reward.
                if (data == null || data.life <= 0)
                {
                    fishList.Remove(fish);
                    fish.Die();
                }
                else
                {
                    fish.life = data.life;
                }
            }
        }

        public void Clear()
        {
            // Destroys at once, with no die animation.
            foreach (FishObject fish in fishList)
            {
                Destroy(fish.gameObject);
            }
            fishList.Clear();
            nextFishId = 0;
        }
    }
}
