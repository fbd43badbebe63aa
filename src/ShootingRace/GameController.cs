/*
 * Controls the flow of the shooting race. Start loads the level conditions and per-scene settings
 * from JSON in Resources, and the lists are indexed by scene id. Each StartGame overload builds a
 * ShootingRaceScene for the round, with a random target path and a random-signed wind. It then
 * passes the scene to SceneManager.GenerateScene and opens the game panel through UIManager. The
 * three overloads cover single player, a scene supplied by the other side, and a match against a
 * robot run by a MultipleOffLine object. SaveSingleGameData stores the best stars per level in
 * PlayerPrefs and unlocks the next level. The getters all read curSceneData, so a StartGame call
 * must come first.
 */
using System.Collections.Generic;
using UnityEngine;
using static ShootingRace.ShootingRaceJsonHelper;
using Newtonsoft.Json;
namespace ShootingRace
{
    public class GameController : MonoBehaviour
    {
        public static string singleModeId = "single";
        public static string multipleModeId = "multiple";
        public static float lookatTargetTime = 3F;
        /// <summary>
        /// Minimum stars on a level needed to unlock the next one.
        /// </summary>
        public static int singleUnlockStar = 2;
        public static int initCoinNum = 3000;
        public static int cdCoinNum = 800;

        public GameSparksSettings gameSparksSettings;
        public GameSparksUnity gameSparksUnity;

        public float windArg;

        private ShootingRaceScene curSceneData;
        public bool isFirstPlayer;

        private static GameController instance;

        List<LevelCondition> levelConditions = new List<LevelCondition>();
        List<SceneData> sceneDatas = new List<SceneData>();
        private MultipleOffLine multipleOffLine;

        /// <summary>
        /// Returns the object set in Awake. If Awake has not run, it falls back to constructing one
        /// with new.
        /// </summary>
        public static GameController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameController();
                }
                return instance;
            }
        }
        void Awake()
        {
            instance = this;
            // Registers the inspector-assigned settings with GameSparks before anything else uses
            // it.
            GameSparksSettings.SetInstance(gameSparksSettings);
        }
       
        void Start()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // The cast expects TextAsset resources with these exact names. Both lists are indexed
            // by scene id everywhere else in this class.
            TextAsset textAsset = (TextAsset)Resources.Load("ShootingRaceLevelCondition");
            string json = textAsset.text;

            levelConditions = JsonConvert.DeserializeObject<List<LevelCondition>>(json);

            TextAsset sceneAsset = (TextAsset)Resources.Load("ShootingRaceSceneData");
            string sceneDataJson = sceneAsset.text;
            sceneDatas = JsonConvert.DeserializeObject<List<SceneData>>(sceneDataJson);

            UIManager.Instance.InitPanel(sceneDatas);
            UIManager.Instance.ShowModePanelLoadingWithoutFade();
        }

        public void StartMatchOffLine(MatchPanel matchPanel)
        {
            Debug.Log("StartMatchOffLine 匹配机器人");
            // Each robot match gets its own MultipleOffLine object. EndGame and EndMatch destroy
            // it.
            GameObject mulObj = new GameObject("MultipleOffLine");
            multipleOffLine = mulObj.AddComponent<MultipleOffLine>();
            multipleOffLine.SetMatchPanel(matchPanel);
            multipleOffLine.Init();
        }

        public void StartGameOffLine(GamePanel gamePanel, MultipleScoreWindow scoreWindow)
        {
            // A Unity object tests as false when it is null or already destroyed, so this does
            // nothing without a robot match.
            if (multipleOffLine)
            {
                Debug.Log("StartGameOffLine 匹配机器人");
                multipleOffLine.SetGamePanel(gamePanel, scoreWindow);
            }

        }
        /// <summary>
        /// Always replays through the single-player overload with the current scene id.
        /// </summary>
        public void ReStartGame()
        {
            StartGame(curSceneData.sceneId);
        }
        public void StartGame(int id)
        {
            Debug.Log("StartGame:" + id);

            // The integer Random.Range excludes its maximum. With three path ids, the index is 0,
            // 1 or 2.
            int curvyRandomIndex = UnityEngine.Random.Range(0, sceneDatas[id].targetCurvyId.Length);
            float wind = UnityEngine.Random.Range(sceneDatas[id].windMin, sceneDatas[id].windMax);
            // Random.Range(0, 2) returns 0 or 1, so the wind sign is flipped half the time. For
            // example, windMin 1 and windMax 3 give wind in [−3, −1] or [1, 3].
            wind *= UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
            // Single player pays no reward, and one turn uses every arrow in the level.
            curSceneData = new ShootingRaceScene(id, reward: 0, wind: wind, curvyId: sceneDatas[id].targetCurvyId[curvyRandomIndex], targetMoveSpeed: sceneDatas[id].targetMoveSpeed, turnArrowNum: sceneDatas[id].arrowNum, totalArrowNum: sceneDatas[id].arrowNum);
            // Single player always shoots first.
            isFirstPlayer = true;

            SceneManager.Instance.GenerateScene(curSceneData.curvyId, curSceneData.targetMoveSpeed,UIManager.Instance.singleGamePanel, isFirstPlayer);
            UIManager.Instance.ShowGamePanelLoading(true);
        }

        public void StartGame(ShootingRaceScene sceneData, bool isFirstPlayer)
        {
            Debug.Log("初始化场景" + sceneData.sceneId + ":wind=" + sceneData.wind + ",curvy=" + sceneData.curvyId + ",speed=" + sceneData.targetMoveSpeed
                   + ",turnArrowNum=" + sceneData.turnArrowNum);

            curSceneData = sceneData;
            this.isFirstPlayer = isFirstPlayer;

            SceneManager.Instance.GenerateScene(sceneData.curvyId, sceneData.targetMoveSpeed, UIManager.Instance.multipleGamePanel, this.isFirstPlayer);
            UIManager.Instance.ShowGamePanelLoading(false);
        }

        public void StartGame(int id, bool isFirstPlayer)
        {
            Debug.Log("StartGame:" + id);

            int curvyRandomIndex = UnityEngine.Random.Range(0, sceneDatas[id].targetCurvyId.Length);
            float wind = UnityEngine.Random.Range(sceneDatas[id].windMin, sceneDatas[id].windMax);
            wind *= UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
            // The robot match uses the configured reward, and each turn gets turnArrowNum of the
            // level's total arrows.
            curSceneData = new ShootingRaceScene(id, reward: sceneDatas[id].reward, wind: wind, curvyId: sceneDatas[id].targetCurvyId[curvyRandomIndex], targetMoveSpeed: sceneDatas[id].targetMoveSpeed, turnArrowNum: sceneDatas[id].turnArrowNum, totalArrowNum: sceneDatas[id].arrowNum);


            // The robot controller takes the place of the game panel as the recipient of scene
            // events.
            SceneManager.Instance.GenerateScene(curSceneData.curvyId, curSceneData.targetMoveSpeed, multipleOffLine, isFirstPlayer);
            this.isFirstPlayer = isFirstPlayer;
            UIManager.Instance.ShowGamePanelLoading(false);

        }

        public void EndGame()
        {
            SceneManager.Instance.ClearScene();

            if (multipleOffLine != null)
            {
                Destroy(multipleOffLine.gameObject);
            }

        }

        public void EndMatch()
        {
            if (multipleOffLine != null)
            {
                Destroy(multipleOffLine.gameObject);
            }
        }

        public void AddReward()
        {
            // Adds this round's reward to the multiplayer panel's coins. Single-player rounds
            // carry 0.
            UIManager.Instance.multipleModePanel.AddCoin(curSceneData.reward);
        }



        public void SaveSingleGameData(Result result)
        {
            // The result is nullable, and the code below reads .Value, so the lookup must return
            // stars for the level.
            int? starsForCurLevel = LevelCondition.LevelIGet(result, Instance.GetLevelCondition());

            string key = "ShootingRace_" + curSceneData.sceneId.ToString();

            // The save happens when a stored score is beaten (for example, stored 1 and new 3
            // writes 3). It also happens for level 0 when it has no key yet, because other levels
            // already have a key from being unlocked.
            if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) < starsForCurLevel.Value
                || !PlayerPrefs.HasKey(key) && curSceneData.sceneId == 0)
            {
                PlayerPrefs.SetInt(key, starsForCurLevel.Value);
            }


            //新关卡解锁
            if (singleUnlockStar <= starsForCurLevel.Value && !PlayerPrefs.HasKey("ShootingRace_" + (curSceneData.sceneId + 1).ToString()))
            {
                PlayerPrefs.SetInt("ShootingRace_" + (curSceneData.sceneId + 1).ToString(), 0);//解锁
            }
        }

        void Update()
        {
            // In the editor, holding A wipes all PlayerPrefs on every frame, which resets progress
            // and settings.
            if (Application.isEditor && Input.GetKey(KeyCode.A))
            {
                PlayerPrefs.DeleteAll();
            }

        }
        void OnDestroy()
        {
            // Destroys the GameSparks object along with this controller.
            Destroy(gameSparksUnity.gameObject);
        }

        public MultipleOffLine GetMultipleOffLine()
        {
            Debug.Log("GetMultipleOffLine");
            return multipleOffLine;
        }

        public float GetWind()
        {
            return curSceneData.wind;
        }
        public int GetTurnArrowNum()
        {
            return curSceneData.turnArrowNum;
        }
        /// <summary>
        /// Scene ids start at 0, while the level number shown is 1-based.
        /// </summary>
        public int GetLevelId()
        {
            return curSceneData.sceneId + 1;
        }
        public float GetTargetMoveSpeed()
        {
            return curSceneData.targetMoveSpeed;
        }
        public int GetReward()
        {
            return curSceneData.reward;
        }
        public int GetSingleArrowNum()
        {
            return curSceneData.totalArrowNum;
        }

        /// <summary>
        /// Looks up the condition by the current scene id, so levelConditions must have an entry
        /// for each scene.
        /// </summary>
        public LevelCondition GetLevelCondition()
        {
            return levelConditions[this.curSceneData.sceneId];
        }
    }
}
