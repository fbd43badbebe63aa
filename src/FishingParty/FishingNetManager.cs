/*
 * Keeps one scene-wide manager that spawns fishing nets and projectiles from per-type object pools
 * and loads net level data from an XML file. Awake stores the instance and Start begins the
 * asynchronous XML load, so CheckFishingNetLevel and GenerateFishingNet, which look up the net
 * table by the current level, rely on that load having finished and on the level being present.
 * Projectiles are given FishingNetHitAction and PutFishingProjectile as callbacks: the first turns
 * a hit position into JSON for FishingNetUpdateEvent, and the second returns the projectile to its
 * pool. Nets are given PutFishingNet, so each one hands itself back to its pool when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FishingParty
{
    public class FishingNetManager : MonoBehaviour
    {
        private static FishingNetManager instance;
        /// <summary>
        /// Logs an error but still returns null if Awake has not yet run on any instance.
        /// </summary>
        public static FishingNetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    Debug.LogError("FishingNetManager instance not inistialize");
                }
                return instance;
            }
        }
        /// <summary>
        /// Read through the shared game model, so the increment in CheckFishingNetLevel changes
        /// this value for every later lookup.
        /// </summary>
        public int currentLevel
        {
            get
            {
                return FishingPartyGameModel.Instance.fishingNetLevel;
            }
        }

        public List<GameObject> netPrefabList = new List<GameObject>();
        /// <summary>
        /// Each pool holds inactive nets of one type, keyed by the same typeId that indexes
        /// netPrefabList.
        /// </summary>
        private Dictionary<int, List<FishingNetObject>> poolNetDic = new Dictionary<int, List<FishingNetObject>>();

        public List<GameObject> pPrefabList = new List<GameObject>();
        private Dictionary<int, List<FishingProjectileObject>> poolProjDic = new Dictionary<int, List<FishingProjectileObject>>();

        public Transform projectileInitDir;

        public delegate void FishingNetUpdateDelegate(string fishList);
        public event FishingNetUpdateDelegate FishingNetUpdateEvent;
        /// <summary>
        /// Filled by InitXml and keyed by net level, giving the fish count needed to advance and
        /// the damage for that level.
        /// </summary>
        private Dictionary<int, FishingNetType> netXml = new Dictionary<int, FishingNetType>();

        void Awake()
        {
            instance = this;
        }

        // Use this for initialization
        void Start()
        {
            // The XML arrives over later frames, so netXml stays empty until the coroutine resumes
            // after the download.
            StartCoroutine("InitXml");
            GameObject shootDir = GameObject.Find("shootDir");
            projectileInitDir = shootDir != null ? shootDir.transform : null;
            if (projectileInitDir == null)
            {
                // Falls back to the main camera when the scene has no object named shootDir.
                projectileInitDir = Camera.main.transform;
            }
        }

        private IEnumerator InitXml()
        {
            Debug.Log("start1 path:" + ReadXML.pathUrl + "fishingNetData.xml");
            WWW www = new WWW(ReadXML.pathUrl + "fishingNetData.xml");
            yield return www;
            if (www.text != null)
            {
                Debug.Log(www.text);
                ReadXML.ReadFishingNetDataXml(netXml, www.text);
            }
            else
            {
                Debug.LogError("read xml text == null:" + www.error);
            }
        }

        public bool CheckFishingNetLevel()
        {
            Debug.Log("CheckFishingNetLevel" + FishingPartyGameModel.Instance.totalFishNum + "," + netXml[currentLevel].needFishNum);
            // The comparison is strict. If level 1 needs 10 fish and level 2 exists, 12 fish
            // raises the level to 2 and returns true, while exactly 10 fish leaves it at 1. The
            // current level's entry is read first, so it must be in the table.
            if (FishingPartyGameModel.Instance.totalFishNum > netXml[currentLevel].needFishNum
                && netXml.ContainsKey((FishingPartyGameModel.Instance.fishingNetLevel + 1)))
            {
                FishingPartyGameModel.Instance.fishingNetLevel++;
                return true;
            }
            return false;
        }

        public void FishingNetHitAction(Vector3 pos)
        {
            if (FishingNetUpdateEvent != null)
            {
                FishingNetUpdateEvent(JsonUtility.ToJson(pos));
            }
        }

        public void GenerateFishingNet(int typeId, Vector3 pos, bool isMine)
        {
            Debug.Log("GenerateFishingNet:  id----" + typeId + ", currentlevel:" + currentLevel);
            FishingNetObject net = TakeFishingNet(typeId);
            // Damage comes from the current net level, not from typeId. isMine becomes the net's
            // activeCollider flag, so only nets created with it set register fish hits.
            net.Restart(netXml[currentLevel].damage, pos, isMine);
        }

        public void GenerateFishingProjectile(int typeId)
        {
            Debug.Log("GenerateFishingProjectile:  id----" + typeId);
            FishingProjectileObject pro = TakeFishingProjectile(typeId);
            // Casts from the centre of the screen and keeps only objects on the MinMap layer
            // within 100 units. The mask is one bit shifted to that layer's index.
            Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));
            Debug.DrawRay(ray.origin, ray.direction, Color.red);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("MinMap")))
            {
                Debug.Log("检测到鱼");
                // Aims from the spawn point toward the hit object's position. When nothing is hit,
                // the projectile flies along the spawn transform's forward instead.
                pro.transform.forward = hit.transform.position - projectileInitDir.position;
            }
            else
            {
                pro.transform.forward = projectileInitDir.forward;
            }
            pro.transform.position = projectileInitDir.position;
        }

        private FishingProjectileObject TakeFishingProjectile(int typeId)
        {
            FishingProjectileObject pro;
            if (!poolProjDic.ContainsKey(typeId))
            {
                List<FishingProjectileObject> pools = new List<FishingProjectileObject>();
                poolProjDic.Add(typeId, pools);
            }
            // A new projectile is built only when this type's pool is empty. It does not join the
            // pool until PutFishingProjectile returns it. typeId must be a valid index into
            // pPrefabList.
            if (poolProjDic[typeId].Count == 0 && pPrefabList[typeId])
            {
                GameObject temp = GameObject.Instantiate(pPrefabList[typeId]);
                pro = temp.GetComponent<FishingProjectileObject>();
                pro.Init(typeId, FishingNetHitAction, PutFishingProjectile);
            }
            else
            {
                // Reuses the first pooled projectile and reactivates it. Removing it from the list
                // first keeps it from being handed out twice.
                pro = poolProjDic[typeId][0];
                poolProjDic[typeId].Remove(pro);
                pro.gameObject.SetActive(true);
            }
            return pro;
        }

        /// <summary>
        /// Creates the pool on first return, so a projectile of an unseen type can still be stored.
        /// Deactivating it hides it until TakeFishingProjectile reuses it.
        /// </summary>
        private void PutFishingProjectile(FishingProjectileObject obj, int typeId)
        {
            if (!poolProjDic.ContainsKey(typeId))
            {
                List<FishingProjectileObject> pools = new List<FishingProjectileObject>();
                poolProjDic.Add(typeId, pools);
            }
            poolProjDic[typeId].Add(obj);
            obj.gameObject.SetActive(false);
        }

        private FishingNetObject TakeFishingNet(int typeId)
        {
            FishingNetObject net;
            if (!poolNetDic.ContainsKey(typeId))
            {
                List<FishingNetObject> pools = new List<FishingNetObject>();
                poolNetDic.Add(typeId, pools);
            }
            // Follows the same take-or-instantiate rule as projectiles. A new net is bound to
            // PutFishingNet so it can come back to this pool.
            if (poolNetDic[typeId].Count == 0 && netPrefabList[typeId])
            {
                GameObject temp = GameObject.Instantiate(netPrefabList[typeId]);
                net = temp.GetComponent<FishingNetObject>();
                net.Init(typeId, PutFishingNet);
            }
            else
            {
                net = poolNetDic[typeId][0];
                poolNetDic[typeId].Remove(net);
                net.gameObject.SetActive(true);
            }
            return net;
        }

        /// <summary>
        /// Called by the net itself when it resets. It stores the net inactive under its type id
        /// for the next TakeFishingNet.
        /// </summary>
        private void PutFishingNet(FishingNetObject net, int netTypeId)
        {
            if (!poolNetDic.ContainsKey(netTypeId))
            {
                List<FishingNetObject> pools = new List<FishingNetObject>();
                poolNetDic.Add(netTypeId, pools);
            }
            poolNetDic[netTypeId].Add(net);
            net.gameObject.SetActive(false);
        }
    }
}
