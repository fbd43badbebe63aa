/*
 * Central switch for the game's panels, reached through a lazily found singleton. Awake hides
 * everything except the login panel and may show a language-dependent intro window. Each Show
 * method covers the screen with the transition mask and swaps the panels one second later through
 * Invoke, so the change happens under the mask. The WithLoading variants show the loading panel
 * first and switch panels when its callback fires.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace FishingParty
{
    public class UIManager : MonoBehaviour
    {
        public LoginPanel loginPanel;
        public ChallengePanelLogic challengePanel;
        public GamePanelLogic gamePanel;
        public GameObject defaultWindowObj;
        public TransitionMask transitionMask;
        public LoadingPanel loadingPanel;

        private static UIManager instance;

        public static UIManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // Covers access before Awake has run; Awake then sets the field to this
                    // object.
                    instance = FindObjectOfType<UIManager>();
                }
                return instance;
            }
        }

        private void Awake()
        {
            instance = this;
            transitionMask.Hide();
            loadingPanel.Hide();
            challengePanel.Hide();
            gamePanel.Hide();
            loginPanel.Show();

            // Only the English and Chinese settings get an intro window; any other value shows
            // none.
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                ShowDefaultWindow("This game is a multi-player game，\nyou need two devices to start the game.\n(please turn on the network and location Settings)", "OK", null);
            }else if(ArCher_PlayerState.Instance.Language == "Chinese")
            {
                ShowDefaultWindow("本游戏是多人游戏，\n需要两台设备才可以开始游戏.\n(请打开网络和定位设置)", "OK", null);

            }

            AudioManager.Instance.PlayLoginSound();
        }

        public void ShowLoginPanel()
        {
            transitionMask.Show(null, null);
            // Invoke finds the method by name, so these strings must match the private method
            // names.
            Invoke("ShowLoginPanel_", 1f);
        }

        private void ShowLoginPanel_()
        {
            challengePanel.Hide();
            gamePanel.Hide();

            loginPanel.Show();

            AudioManager.Instance.PlayLoginSound();
        }



        public void ShowMatchPanel()
        {
            ShowMatchPanel_();
        }

        private void ShowMatchPanel_()
        {
            Debug.Log("ShowMatchPanel_");
            loginPanel.Hide();
            gamePanel.Hide();
            loadingPanel.Hide();

            challengePanel.Show();

            AudioManager.Instance.PlayLoginSound();
        }

        public void ShowMatchPanelWithLoading()
        {
            transitionMask.Show(null, null);
            Invoke("ShowMatchPanelWithLoading_", 1f);
        }

        private void ShowMatchPanelWithLoading_()
        {
            // The loading panel's callback leads to ShowMatchPanel, which swaps the panels at once
            // without a second mask.
            loadingPanel.Show(()=> {
                ShowMatchPanel();
            });
            AudioManager.Instance.PlayGameSound();
        }



        public void ShowGamePanel()
        {
            transitionMask.Show(null, null);
            Invoke("ShowGamePanel_", 1f);
        }

        private void ShowGamePanel_()
        {
            challengePanel.Hide();
            loginPanel.Hide();

            loadingPanel.Hide();
            gamePanel.Show();
            AudioManager.Instance.PlayGameSound();
        }

        public void ShowGamePanelWithLoading()
        {
            transitionMask.Show(null, null);
            Invoke("ShowGamePanelWithLoading_", 1f);
        }

        private void ShowGamePanelWithLoading_()
        {
            // Here the callback goes through ShowGamePanel, so the mask shows again and the swap
            // waits another second.
            loadingPanel.Show(()=> {
                ShowGamePanel();
            });
            AudioManager.Instance.PlayGameSound();
        }

        public void ShowTransitionMask()
        {
            transitionMask.Show(null, null);
        }

        public void ShowDefaultWindow(string infoText,string btnText,System.Action action)
        {
            // Each call creates a new window from the prefab; the window destroys itself when it
            // is dismissed.
            DefaultWindow window = Instantiate(defaultWindowObj).GetComponent<DefaultWindow>();
            window.Init(infoText, btnText, action);
        }

        public void ShowDefaultWindow(System.Action action)
        {
            DefaultWindow window = Instantiate(defaultWindowObj).GetComponent<DefaultWindow>();
            // Fixed disconnect notice with an auto-firing countdown, used by the lobby when the
            // local player drops.
            window.Init("你已掉线...", action);
        }

    }
}
