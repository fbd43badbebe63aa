/*
 * Switches the visible UI panel through a fade. Each Show method records the target and starts
 * Fade, which raises a mask, waits, hides the current panel, shows the target, waits again and
 * lowers the mask. The Loading variants first fade to the loading panel and give it a callback
 * that later does the real switch and starts music. Awake leaves curPanel unset, and Fade reads
 * its name, so ShowModePanelLoadingWithoutFade has to assign it before the first faded switch.
 * Each Show call starts its own Fade coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

namespace ShootingRace
{
    //场景管理器
    public class UIManager : MonoBehaviour
    {
        private static UIManager instance;
        /// <summary>
        /// Returns the instance Awake stored, or searches the scene if it is read before Awake.
        /// </summary>
        public static UIManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<UIManager>();
                }
                return instance;
            }
        }
        public LoginPanel loginPanel;
        public ModePanel modePanel;
        public SingleModePanel singleModePanel;
        public MultipleModePanel multipleModePanel;


        public SingleGamePanelLogic singleGamePanel;
        public MatchPanelLogic matchPanel;
        public GamePanelLogic multipleGamePanel;

        public GameObject defaultWindowObj;
        public LoadingPanel loadingPanel;

        public GameObject transitionMask;
        /// <summary>
        /// Seconds waited before and after the swap, so a switch takes twice this long.
        /// </summary>
        public float fadeWaitTime;

        /// <summary>
        /// curPanel is what the next Fade hides; nextPanel is the panel it shows.
        /// </summary>
        private PanelBase curPanel;
        private PanelBase nextPanel;


        private void Awake()
        {
            instance = this;
            transitionMask.SetActive(false);
            // Login is shown without becoming curPanel, so a later Fade does not hide it.
            loginPanel.Show();
            singleGamePanel.Hide();
            multipleGamePanel.Hide();
            modePanel.Hide();
            singleModePanel.Hide();
            multipleModePanel.Hide();
            matchPanel.Hide();
            modePanel.Hide();
            loadingPanel.Hide();
        }

        /// <summary>
        /// Both mode panels get the same scene list; the mode and match panels take no data.
        /// </summary>
        public void InitPanel(List<SceneData> sceneDatas)
        {
            modePanel.Init();
            matchPanel.Init();
            multipleModePanel.Init(sceneDatas);
            singleModePanel.Init(sceneDatas);
        }

        public void ShowLoginPanel()
        {
           // Shows login directly, with no fade and no change to curPanel.
           loginPanel.Show();
        }

        public void ShowModePanel()
        {
            nextPanel = modePanel;
            StartCoroutine("Fade");
        }

        public void ShowSingleModePanel()
        {
            nextPanel = singleModePanel;
            StartCoroutine("Fade");
        }

        public void ShowMultipleModePanel()
        {
            nextPanel = multipleModePanel;
            StartCoroutine("Fade");
        }

        public void ShowMatchPanel()
        {
            nextPanel = matchPanel;
            StartCoroutine("Fade");
        }

        public void ShowGamePanel(bool isSingle)
        {
            if (isSingle)
            {
                nextPanel = singleGamePanel;
            }
            else
            {
                nextPanel = multipleGamePanel;
            }
            StartCoroutine("Fade");
        }

        public void ShowModePanelLoadingWithoutFade()
        {
            // Assigned without a fade, so the next Fade hides the loading panel.
            curPanel = loadingPanel;
            loadingPanel.Show();
            // The loading panel runs this later; it fades to the mode panel and starts the menu
            // music.
            loadingPanel.SetAction(() => { ShowModePanel(); AudioController.Instance.PlayBGMSound(); });
        }

        public void ShowModePanelLoading()
        {
            nextPanel = loadingPanel;
            loadingPanel.SetAction(() => { ShowModePanel(); AudioController.Instance.PlayBGMSound(); });
            StartCoroutine("Fade");
        }

        public void ShowSingleModePanelLoading()
        {
            nextPanel = loadingPanel;
            loadingPanel.SetAction(() => { ShowSingleModePanel(); AudioController.Instance.PlayBGMSound(); });
            StartCoroutine("Fade");
        }

        public void ShowMatchPanelLoading()
        {
            nextPanel = loadingPanel;
            loadingPanel.SetAction(() => { ShowMatchPanel(); AudioController.Instance.PlayBGMSound(); });
            StartCoroutine("Fade");
        }

        public void ShowGamePanelLoading(bool isSingle)
        {
            nextPanel = loadingPanel;
            // Game entry plays the game track instead of the menu track; isSingle is captured for
            // the later call.
            loadingPanel.SetAction(() => { ShowGamePanel(isSingle); AudioController.Instance.PlayGameBGMSound(); });
            StartCoroutine("Fade");
        }

        public void ShowDefaultWindow(string infoText, string btnText, Action action)
        {
            // Creates a new window on every call.
            DefaultWindow window = Instantiate(defaultWindowObj).GetComponent<DefaultWindow>();
            window.Init(infoText, btnText, action);
        }


        IEnumerator Fade()
        {
            transitionMask.SetActive(true);
            // curPanel is updated before the wait, but nextPanel is read again afterwards, so a
            // Show call made during the wait changes which panel appears.
            var lastPanel = curPanel;
            curPanel = nextPanel;
            Debug.Log("curPanel "+lastPanel.name+ ",nextPanel " + nextPanel.name);
            yield return new WaitForSeconds(fadeWaitTime);
            lastPanel.Hide();
            nextPanel.Show();
            yield return new WaitForSeconds(fadeWaitTime);
            transitionMask.SetActive(false);
        }
    }
}
