/*
 * Holds the state of a timed round. It counts the remaining seconds down, tracks combos and
 * experience points, and sends each change to GameUiUpdate. Awake publishes the instance through
 * the static M_playerInstance. Each call to Combo counts a hit; the fourth hit in a row starts
 * EnterComboState, which halves Time.timeScale, turns on prop trails and camera effects, and
 * drains a focus timer that further hits extend. ComboZeroSetting, a 5-second inactivity watcher,
 * and ComboZeroSettingNow break the combo. Most timers divide deltaTime by timeScale, so they
 * measure real seconds even in slow motion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

namespace NinjaDojo
{
    public class PlayManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so the most recently awakened instance is the one reached through
        /// M_playerInstance.
        /// </summary>
        private static PlayManager m_playerInstance;

        public Camera m_mainCamera;
        public Transform m_createProps;
        public GameUiUpdate m_uiUpdateScript;
        public CameraManager cameraManagerScript;
        public AudioSource m_asCombo;
        public AudioSource m_asComboStateBGM;
        public AudioSource m_asComboStateEnter;
        public Animator m_handAnimator;

        private bool m_isComboState = false;
        private float m_comboTimer = 0;
        /// <summary>
        /// The longest gap allowed between hits, in real seconds, before ComboZeroSetting breaks
        /// the combo.
        /// </summary>
        private float m_comboDuration = 5f;

        /// <summary>
        /// Both counters start at -1, so the first hit brings them to 0. Combo shows the counter
        /// from the second hit on, and four straight hits bring the condition check to 3, which
        /// starts the combo state.
        /// </summary>
        private int m_comboNumber = -1;
        private int m_comboConditionCheck = -1;

        private readonly int m_comboCondition = 3;

        private float m_comboStateTime = 0f;
        /// <summary>
        /// The length of the focus timer in seconds. It also serves as the full scale for the combo
        /// time image.
        /// </summary>
        public readonly float m_comboStateTimeInit = 8f;

        private float m_comboStateExtendTime = 0f;
        /// <summary>
        /// The first extension is 5 seconds and it halves after each use, so extensions go 5, 2.5,
        /// 1.25 and so on, and together never add more than 10 seconds.
        /// </summary>
        private readonly float m_comboStateExtendTimeInit = 5f;

        private int m_comboStateNumber = 0;
        /// <summary>
        /// With a value of 1, every hit made in the combo state grants an extension.
        /// </summary>
        private readonly int m_comboStateExtendNumber = 1;

        /// <summary>
        /// The lifetime total loaded from PlayerPrefs. m_expPoints holds only this round's gain.
        /// </summary>
        private int m_expPointsTotal = 0;
        private int m_expPoints = 0;

        /// <summary>
        /// The round length in seconds. InitGameData copies it into m_gameTimeRemaining.
        /// </summary>
        public int m_gameTime;
        private int m_gameTimeRemaining;
        private float m_gameTimer = 0f;

        public static PlayManager M_playerInstance{
            get { return m_playerInstance; }
        }

        public bool M_isComboState
        {
            get { return m_isComboState; }
            set { m_isComboState = value; }
        }

        public int M_comboNumber
        {
            get { return m_comboNumber; }
            set { m_comboNumber = value; }
        }

        public int M_comboConditionCheck
        {
            get { return m_comboConditionCheck; }
            set { m_comboConditionCheck = value; }
        }

        public float M_comboStateTime
        {
            get { return m_comboStateTime; }
            set { m_comboStateTime = value; }
        }

        public int M_expPoints
        {
            get { return m_expPoints; }
            set { m_expPoints = value; }
        }

        public int M_gameTimeRemaining
        {
            get { return m_gameTimeRemaining; }
            set { m_gameTimeRemaining = value; }
        }

        private void Awake()
        {
            m_playerInstance = this;

            //音效部分
            float volume = PlayerPrefs.GetInt("ND_volume", 100) / 100f;
            m_asCombo.volume = volume;
            m_asComboStateBGM.volume = volume;
            m_asComboStateEnter.volume = volume;
        }

        private void Update()
        {
            //游戏时间计时
            if (GameSceneProcessManager.M_Instance.M_isPlaying)
            {
                if(Time.timeScale != 0)
                {
                    // Dividing by timeScale turns scaled time into real time. At 0.5, a deltaTime
                    // of 0.01 adds 0.02. The timer does not advance while the time scale is 0.
                    m_gameTimer += Time.deltaTime / Time.timeScale;
                }
                // Resetting to 0 rather than subtracting 1 drops the part past a full second, so
                // each tick can run slightly longer than one second.
                if(m_gameTimer >= 1f)
                {
                    m_gameTimeRemaining--;
                    m_uiUpdateScript.UpdateTimeImages(m_gameTimeRemaining);
                    // An exact test for 0. The round stops there, and the final experience update
                    // passes only this round's points with false.
                    if (m_gameTimeRemaining == 0) {
                        GameSceneProcessManager.M_Instance.StopGame();
                        //统一更新历史总经验值
                        m_uiUpdateScript.UpdateExpImages(m_expPoints, false);
                    }
                    m_gameTimer = 0;
                }
            }
            
        }

        public void InitGameData()
        {

            Time.timeScale = 1;
            m_handAnimator.speed = 1f;

            m_comboNumber = -1;
            m_comboConditionCheck = -1;
            m_comboStateNumber = 0;

            m_comboStateTime = m_comboStateTimeInit;
            m_comboStateExtendTime = m_comboStateExtendTimeInit;

            m_uiUpdateScript.m_comboImage.SetActive(false);

            // Turns the camera's combo effect off with a duration of 0, so the reset is immediate.
            StartCoroutine(cameraManagerScript.ComboStaeEffectEnableOrNot(false, 0f));
            EnbaleGhostEffectOrNot(false);

            m_isComboState = false;

            m_gameTimeRemaining = m_gameTime;

            m_expPointsTotal = PlayerPrefs.GetInt("ND_exp", 0);
            // Passing 0 sets this round's points to zero and redraws the stored total.
            GainExpPoints(0);

            m_uiUpdateScript.UpdateTimeImages(m_gameTimeRemaining);
        }

        public void Combo()
        {
            // Each hit restarts the inactivity window that ComboZeroSetting measures.
            m_comboTimer = 0;
            m_comboNumber++;

            //Combo状态
            if (!m_isComboState)
            {
                m_comboConditionCheck++;
                if (m_comboConditionCheck >= m_comboCondition)
                {
                    // StartCoroutine runs EnterComboState up to its first yield, so m_isComboState
                    // is already true on return. Later hits therefore take the extension branch
                    // instead of starting a second combo state.
                    StartCoroutine(EnterComboState());
                }
            }
            else //连击状态下专注时间的延长
            {
                m_comboStateNumber++;
                if (m_comboStateNumber >= m_comboStateExtendNumber)
                {
                    // For example, with 3 seconds left, the first hit adds 5 for 8 seconds, and
                    // the next adds 2.5 for 10.5 seconds.
                    m_comboStateTime += m_comboStateExtendTime;
                    m_uiUpdateScript.UpdateComboTimeImage(m_comboStateTime, m_comboStateTimeInit);
                    m_comboStateExtendTime *= 0.5f;
                    m_comboStateNumber = 0;
                }
            }
            // The counter is 0 after the first hit, so the combo image and sound start from the
            // second hit.
            if (m_comboNumber >= 1)
            {
                m_uiUpdateScript.m_comboImage.SetActive(true);
                m_uiUpdateScript.UpdateComboImages(m_comboNumber);
                m_asCombo.Play();
            }
        }

        /// <summary>
        /// A value of 0 resets this round's points without showing a plus image. The display always
        /// shows the stored total plus this round's points.
        /// </summary>
        public void GainExpPoints(int points)
        {
            if(points == 0)
            {
                m_expPoints = 0;
            }
            else
            {
                m_expPoints += points;
                m_uiUpdateScript.UpdateExpPlusImages(points);
            }
            m_uiUpdateScript.UpdateExpImages(m_expPointsTotal + m_expPoints, true);
        }

        /// <summary>
        /// An endless watcher that this class never starts. When 5 real seconds pass without a call
        /// to Combo, it hides the combo image and resets both counters to -1.
        /// </summary>
        public IEnumerator ComboZeroSetting()
        {
            while (true)
            {
                if (Time.timeScale != 0)
                {
                    m_comboTimer += Time.deltaTime / Time.timeScale;
                }
                yield return new WaitForEndOfFrame();
                if (m_comboTimer >= m_comboDuration)
                {
                    m_comboNumber = -1;
                    m_comboTimer = 0;
                    m_comboConditionCheck = -1;
                    m_uiUpdateScript.m_comboImage.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Breaks the combo immediately, with the same resets as a timeout.
        /// </summary>
        public void ComboZeroSettingNow()
        {
            m_comboNumber = -1;
            m_comboTimer = 0;
            m_comboConditionCheck = -1;
            m_uiUpdateScript.m_comboImage.SetActive(false);
        }

        private IEnumerator EnterComboState()
        {
            m_isComboState = true;
            // Slow motion at half speed. The hand animator is then sped up by 1/0.5 = 2, so the
            // hands keep their normal pace.
            Time.timeScale = 0.5f;
            EnbaleGhostEffectOrNot(true);
            StartCoroutine(cameraManagerScript.ComboStaeEffectEnableOrNot(true, 1f));
            m_asComboStateBGM.Play();
            m_asComboStateEnter.Play();
            if(Time.timeScale != 0)
            {
                m_handAnimator.speed = 1f / Time.timeScale;
            }
            // The loop ends when the focus timer drops below 0, or when other code sets
            // M_isComboState to false. The timer drains in real seconds.
            while (m_comboStateTime >= 0 && m_isComboState)
            {
                if(Time.timeScale != 0)
                {
                    m_comboStateTime -= Time.deltaTime / Time.timeScale;
                }
                m_uiUpdateScript.UpdateComboTimeImage(m_comboStateTime, m_comboStateTimeInit);
                yield return null;
            }
            // Restores the normal time scale, the focus and extension defaults, the effects, the
            // music and the hand speed.
            Time.timeScale = 1;
            m_comboStateTime = m_comboStateTimeInit;
            m_comboStateExtendTime = m_comboStateExtendTimeInit;
            m_comboStateNumber = 0;
            EnbaleGhostEffectOrNot(false);
            StartCoroutine(cameraManagerScript.ComboStaeEffectEnableOrNot(false, 1f));
            m_uiUpdateScript.UpdateComboTimeImage(0, m_comboStateTimeInit);
            m_asComboStateBGM.Stop();
            m_handAnimator.speed = 1f;
            // Set to 0 rather than -1, so the next combo state needs three more hits in a row, not
            // four, unless the combo breaks first.
            m_comboConditionCheck = 0;
            m_isComboState = false;
        }

        /// <summary>
        /// Goes through every prop under m_createProps and assumes each prop's first child is the
        /// character. When enabling, a trail is added only to props above y = 2 or still rising.
        /// When disabling, the trail is removed from all of them.
        /// </summary>
        private void EnbaleGhostEffectOrNot(bool isEnable)
        {
            //连击状态下使道具出现拖尾效果
            foreach (Transform props in m_createProps)
            {
                if(props != null)
                {
                    Transform propsCharacter = props.GetChild(0);
                    if (propsCharacter.GetComponent<PropsCharacter>() != null)
                    {
                        if (isEnable)
                        {
                            if (propsCharacter.position.y > 2f || (propsCharacter.position.y <= 2f && propsCharacter.GetComponent<Rigidbody>().velocity.y > 0))
                            {
                                propsCharacter.GetComponent<PropsCharacter>().EnableGhostEffectOrNot(isEnable);
                            }
                        }
                        else
                        {
                            propsCharacter.GetComponent<PropsCharacter>().EnableGhostEffectOrNot(isEnable);
                        }
                    }
                }
            }
        }

        //1播放，2暂停，3停止
        public void SoundPlayPauseOrStop(int state)
        {
            switch (state)
            {
                case 1:
                    m_asComboStateBGM.Play();
                    if(m_asComboStateEnter.time != 0)
                    {
                        m_asComboStateEnter.Play();
                    }
                    break;
                case 2:
                    m_asComboStateBGM.Pause();
                    m_asComboStateEnter.Pause();
                    break;
                case 3:
                    m_asComboStateBGM.Stop();
                    m_asComboStateEnter.Stop();
                    break;
                default:
                    break;
            }
        }
    }
}
