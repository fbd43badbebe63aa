/*
 * Runs the play scene's round lifecycle: an optional guide first, then a timed opening, play,
 * pause and resume, game over, and scene exits. Start picks the guide path or the direct path from
 * a stored flag, and both end in PlayOrReplayCoroutine. That coroutine resets data and shooting,
 * shows the ready and start messages, plays sounds, and finally starts prop spawning and marks the
 * round as playing. Control passes between two gyro users: the camera's GyroscopeCtrl steers play
 * and the cursor's gyro steers menus, and every state change flips both together. Pausing works
 * through Time.timeScale, and StopGame and QuitGame add the round's points to the stored ND_exp
 * total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NinjaDojo
{
    public class GameSceneProcessManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so other scripts in the scene can reach it from their Start onward.
        /// </summary>
        private static GameSceneProcessManager m_Instance;             //实例化单例对象
        public static GameSceneProcessManager M_Instance
        {
            get { return m_Instance; }
        }

        public GameObject m_gameOverPanel;              // 游戏结束面板
        public GameObject m_gamePausePanel;              // 游戏暂停面板
        public GameObject m_blackBG;                     // 游戏结束时面板外黑色背景
        public Camera m_mainCamera;                     // The camera for gyroscope control
        /// <summary>
        /// Captured in Awake before any gyro input and restored on each non-guide start, so a
        /// replay begins facing the original direction.
        /// </summary>
        private Quaternion m_cameraInitRotataion;       // 相机初始rotation

        public bool m_isNeedGuide;                      // 是否需要新手引导
        private bool m_isPlaying;                       // 游戏是否在进行中
        public bool M_isPlaying
        {
            get { return m_isPlaying; }
            set { m_isPlaying = value; }
        }

        public CreateProps m_createPropsScript;         // 生成道具脚本实例
        public CursorController m_cursorController;     // 光标脚本实例
        public GameUiUpdate m_uiUpdateScript;           // 界面UI更新脚本
        public NoviceGuideProcess m_noviceGuideScript;  // 新手教程的脚本
        public ShootArrow m_shootArrowScript;           // 游戏主控制脚本实例
        // Audios
        public AudioSource m_asGameBGM;                 // 游戏中BGM
        public AudioSource m_asBeginGame;               // 开始游戏音效
        // Animators
        public Animator m_animatorBlack;                // 黑色背景动画控制器

        private void Awake()
        {
            m_Instance = this;

            //设置游戏中永不休眠
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // 初始化音量大小
            m_asGameBGM.volume = PlayerPrefs.GetInt("ND_volume", 100) / 100F;
            m_asBeginGame.volume = PlayerPrefs.GetInt("ND_volume", 100) / 100F;

            // 记录camera的init rotation，用于gyroscope control
            m_cameraInitRotataion = m_mainCamera.transform.rotation;
        }

        void Start()
        {
            // The stored flag defaults to 1, so the guide runs when the key is absent or set to 1,
            // or when the inspector box is ticked.
            if (PlayerPrefs.GetInt("ND_isNeedGuide", 1) == 1 || m_isNeedGuide)
            {
                m_isNeedGuide = true;
                StartCoroutine(PlayWithGuide());
            }
            else
            {
                m_isNeedGuide = false;
                PlayOrReplay();
            }
        }

        void Update()
        {
            // Only for test
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Toggles on m_isPlaying: PauseGame when it is true, ContinueGame otherwise.
                if (m_isPlaying)
                {
                    PauseGame();
                }
                else
                {
                    ContinueGame();
                }
            }
        }

        /// <summary>
        /// 经过新手引导后再开始游戏
        /// </summary>
        /// <returns></returns>
        public IEnumerator PlayWithGuide()
        {
            // 播放引导教程
            yield return StartCoroutine(m_noviceGuideScript.NoviceGuideCoroutine());

            // 开始游戏
            PlayOrReplay();
        }

        /// <summary>
        /// 开始游戏与再来一局统一处理
        /// </summary>
        public void PlayOrReplay()
        {
            StartCoroutine(PlayOrReplayCoroutine());
        }

        /// <summary>
        /// The direct path takes about 4 seconds before props spawn (1 for the fade, 2 for ready, 1
        /// for start) and the guide path about 3. WaitForSeconds uses scaled time, so the countdown
        /// halts while Time.timeScale is 0.
        /// </summary>
        private IEnumerator PlayOrReplayCoroutine()
        {
            // 关闭结束面板
            OpenOrCloseOverPanel(false);

            // 初始化玩家对象
            PlayManager.M_playerInstance.InitGameData();

            //将光标脚本关闭
            m_cursorController.EnableOrDisableCursorGyro(false);

            //是否开启陀螺仪控制
            EnablePlayerControlOrNot(true);

            // 发箭位置脚本 
            if (!m_isNeedGuide)
            {
                // Only the direct path resets the aim and the camera and plays the fade; the guide
                // path uses InitShootArrowGuide instead.
                m_shootArrowScript.InitShootArrow();
                m_mainCamera.transform.rotation = m_cameraInitRotataion;
                // 播放开局动画
                m_animatorBlack.gameObject.SetActive(true);
                m_animatorBlack.Play("PanelSwitchAnimation_01", 0, 0f);
                yield return new WaitForSeconds(1f);
                m_animatorBlack.gameObject.SetActive(false);
            }
            else
            {
                m_shootArrowScript.InitShootArrowGuide();
            }

            // 游戏开始提示
            m_uiUpdateScript.UpdateMessageImages(true);
            m_uiUpdateScript.m_messageBG.gameObject.SetActive(true);
            yield return new WaitForSeconds(2);
            m_uiUpdateScript.UpdateMessageImages(false);

            // 游戏开始音效效果
            if (!m_asGameBGM.isPlaying)
            {
                m_asGameBGM.Play();
            }
            m_asBeginGame.Play();

            yield return new WaitForSeconds(1f);
            m_uiUpdateScript.m_messageBG.gameObject.SetActive(false);

            // 道具生成脚本
            m_createPropsScript.StartCreateProps();

            // 游戏是否在进行中
            m_isPlaying = true;
            // Cleared here so that a later PlayOrReplay from the game-over panel skips the guide
            // branch.
            m_isNeedGuide = false;
        }

        /// <summary>
        /// 暂停游戏，重新开始，退出游戏
        /// </summary>
        public void StopGame()
        {
            // The ending runs in this order: clear the flag and stop sounds, show the game-over
            // panel, give the gyro to the cursor, take it from the camera, bank the points, then
            // stop spawning.
            m_isPlaying = false;

            m_asGameBGM.Stop();

            //停止背景音乐
            PlayManager.M_playerInstance.SoundPlayPauseOrStop(3);
            // 滑动音效的中断
            m_shootArrowScript.m_asDrawBow.Stop();

            //打开结束面板
            OpenOrCloseOverPanel(true);

            m_cursorController.EnableOrDisableCursorGyro(true);

            //关闭玩家操控
            EnablePlayerControlOrNot(false);

            // 获取本地玩家所有修炼点数
            int totalExp = PlayerPrefs.GetInt("ND_exp", 0);

            // 本次游戏获取的修炼点数
            PlayerPrefs.SetInt("ND_exp", totalExp + PlayManager.M_playerInstance.M_expPoints);

            // 停止道具的生成
            m_createPropsScript.StopCreateProps();
        }

        public void PauseGame()
        {
            // A timeScale of 0 freezes scaled time for everything, including UI timers and
            // WaitForSeconds, until ContinueGame, BackToMain or QuitGame resets it.
            Time.timeScale = 0;

            m_asGameBGM.Pause();

            //暂停背景音乐
            PlayManager.M_playerInstance.SoundPlayPauseOrStop(2);
            //暂停拉弓音效
            m_shootArrowScript.m_asDrawBow.Pause();

            //开启光标陀螺仪控制
            m_cursorController.EnableOrDisableCursorGyro(true);

            //关闭玩家操控
            EnablePlayerControlOrNot(false);

            //显示游戏暂停面板
            m_gamePausePanel.SetActive(true);

            m_isPlaying = false;
        }

        public void ContinueGame()
        {
            // During a combo the game resumes at half-speed time instead of 1, and the combo sound
            // is resumed too.
            if (PlayManager.M_playerInstance.M_isComboState)
            {
                Time.timeScale = 0.5f;
            }
            else
            {
                Time.timeScale = 1;
            }

            m_asGameBGM.Play();

            if (PlayManager.M_playerInstance.M_isComboState)
            {
                PlayManager.M_playerInstance.SoundPlayPauseOrStop(1);
            }

            //关闭光标陀螺仪控制
            m_cursorController.EnableOrDisableCursorGyro(false);

            //开启玩家操控
            EnablePlayerControlOrNot(true);

            //隐藏游戏暂停面板
            m_gamePausePanel.SetActive(false);

            m_isPlaying = true;
        }

        /// <summary>
        /// 打开或关闭游戏结束面板
        /// </summary>
        /// <param name="isOpen">是否打开游戏结束面板</param>
        private void OpenOrCloseOverPanel(bool isOpen)
        {
            m_blackBG.SetActive(isOpen);
            m_gameOverPanel.SetActive(isOpen);
        }

        public void BackToMain()
        {
            // Time.timeScale is global and survives scene loads, so it is reset here in case the
            // game was paused.
            Time.timeScale = 1;
            SceneManager.LoadScene("StartScene");
        }

        public void QuitGame()
        {
            // 再次重申获取本地玩家所有修炼点数
            int totalExp = PlayerPrefs.GetInt("ND_exp", 0);

            // 本次游戏获取的修炼点数
            PlayerPrefs.SetInt("ND_exp", totalExp + PlayManager.M_playerInstance.M_expPoints);

            Time.timeScale = 1;
            SceneManager.LoadScene("Menu");
        }

        /// <summary>
        /// 设定玩家是否能控制
        /// </summary>
        /// <param name="isEnable">是否能控制</param>
        public void EnablePlayerControlOrNot(bool isEnable)
        {
            // 陀螺仪的控制与否
            m_mainCamera.GetComponent<GyroscopeCtrl>().enabled = isEnable;
        }
    }
}
