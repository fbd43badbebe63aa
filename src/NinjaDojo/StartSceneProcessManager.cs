/*
 * Runs the start menu. It switches between the start, settings and level panels with a transition
 * animation. It also stores volume and vibration settings in PlayerPrefs. Volume is saved as
 * ND_volume in steps of 20 (0 to 100), and ShootArrow reads the same key. Vibration is saved as
 * ND_isEnableVibration (1 or 0). Choosing a level starts a coroutine that fades the second audio
 * source and then loads the scene by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace NinjaDojo
{
    public class StartSceneProcessManager : MonoBehaviour
    {
        public GameObject m_settingPanel;
        public GameObject m_startPanel;
        public GameObject m_levelPanel;

        public Button[] m_volumeButton;
        public GameObject[] m_shakeToggle;

        public AudioSource[] m_audioSouces;

        public Animator m_panelSwitchAnimator;

        public GameObject m_leafEffect;

        private bool m_isEnableVibration;

        private int m_volume;

        void Start()
        {
            // Stops the device screen from dimming while this scene runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            int _volume = PlayerPrefs.GetInt("ND_volume", 100);
            int _isEnableVibration = PlayerPrefs.GetInt("ND_isEnableVibration", 1);

            // Converts the stored percentage back to a button index. For example, 100 / 20 − 1 = 4
            // lights five buttons, while 0 gives index −1, which lights none and sets volume to 0.
            AdjustVolume(_volume / 20 - 1);
            EnableVibrationOrNot(_isEnableVibration);
        }

        /// <summary>
        /// A panel name not listed here changes no panel but still replays the switch animation.
        /// </summary>
        public void PanelSwitch(string panelName)
        {
            switch (panelName)
            {
                case "setting":
                    m_settingPanel.SetActive(true);
                    m_startPanel.SetActive(false);
                    break;
                case "level":
                    m_levelPanel.SetActive(true);
                    m_startPanel.SetActive(false);
                    break;
                case "start":
                    m_startPanel.SetActive(true);
                    m_levelPanel.SetActive(false);
                    m_settingPanel.SetActive(false);
                    break;
            }

            m_panelSwitchAnimator.gameObject.SetActive(true);
            // Restarts the transition from time 0 so repeated switches always play from the
            // beginning.
            m_panelSwitchAnimator.Play("PanelSwitchAnimation_01", 0, 0f);
        }

        /// <summary>
        /// 调用进入过渡动画
        /// </summary>
        public void SelectLevelAndEnter(string level)
        {
            StartCoroutine(EnterTransition(level));
        }

        IEnumerator EnterTransition(string level)
        {
            m_panelSwitchAnimator.Play("PanelSwitchAnimation_02", 0, 0f);

            m_leafEffect.SetActive(false);

            float _tempTimer = 0;

            // Loops while the volume is above 0 or fewer than 15 ticks have passed. That gives at
            // least 15 × 0.1 s, roughly 1.5 s, before loading, even though full volume reaches 0
            // in 10 ticks. m_audioSouces needs at least two entries.
            while (m_audioSouces[1].volume > 0 || _tempTimer < 15)
            {
                m_audioSouces[1].volume -= 0.1f;
                _tempTimer++;
                yield return new WaitForSeconds(0.1f);
            }

            SceneManager.LoadScene(level);
        }

        /// <summary>
        /// Yields one frame at a time, logging each time, until the active scene's name matches the
        /// level.
        /// </summary>
        IEnumerator waitForLevelToLoad(string level)
        {
            while (SceneManager.GetActiveScene().name != level)
            {
                Debug.Log("loading scene:" + SceneManager.GetActiveScene().name);
                yield return null;
            }
        }

        /// <summary>
        /// Lights buttons 0 through index and sets every source to (index + 1) × 20 percent. For
        /// example, index 2 lights three buttons and gives volume 60, which is 0.6.
        /// </summary>
        public void AdjustVolume(int index)
        {
            for (int i = 0; i < m_volumeButton.Length; i++)
            {
                if (i <= index)
                {
                    // Only the alpha differs between the two branches, so lit buttons are opaque
                    // and the rest are fully transparent.
                    m_volumeButton[i].image.color = new Color(255, 255, 255, 1f);
                }
                else
                {
                    m_volumeButton[i].image.color = new Color(255, 255, 255, 0f);
                }
            }

            m_volume = (index + 1) * 20;

            for (int i = 0; i < m_audioSouces.Length; i++)
            {
                m_audioSouces[i].volume = m_volume / 100f;
            }

            PlayerPrefs.SetInt("ND_volume", m_volume);
        }

        /// <summary>
        /// 1 turns vibration on. Any other value turns it off. Toggle object 0 is shown for off and
        /// object 1 for on.
        /// </summary>
        public void EnableVibrationOrNot(int index)
        {
            if (index == 1)
            {
                m_shakeToggle[0].SetActive(false);
                m_shakeToggle[1].SetActive(true);

                m_isEnableVibration = true;

                PlayerPrefs.SetInt("ND_isEnableVibration", 1);
            }
            else
            {
                m_shakeToggle[0].SetActive(true);
                m_shakeToggle[1].SetActive(false);

                m_isEnableVibration = false;

                PlayerPrefs.SetInt("ND_isEnableVibration", 0);
            }
        }

        /// <summary>
        /// "Quit" returns to the Menu scene rather than closing the application.
        /// </summary>
        public void QuitGame()
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
