/*
 * Top-level mode menu: Init attaches the handlers, after which the single and multiplayer buttons
 * open their panels through UIManager and the exit button loads the Menu scene, each followed by
 * the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ShootingRace
{
    public class ModePanel : PanelBase
    {
        public Button singleBtn;
        public Button multiBtn;
        public Button exitBtn;


        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        /// <summary>
        /// Each call adds one more listener per button, so repeated calls make each click run its
        /// handler more than once.
        /// </summary>
        public void Init()
        {
            singleBtn.onClick.AddListener(OnSingleBtnClick);
            multiBtn.onClick.AddListener(OnMulitpleBtnClick);
            exitBtn.onClick.AddListener(OnExitBtnClick);
        }

        private void OnSingleBtnClick()
        {
            UIManager.Instance.ShowSingleModePanel();
            AudioController.Instance.PlayUIBtnSound();
        }

        private void OnMulitpleBtnClick()
        {
            UIManager.Instance.ShowMultipleModePanel();
            AudioController.Instance.PlayUIBtnSound();
        }

        private void OnExitBtnClick()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
            AudioController.Instance.PlayUIBtnSound();
        }
    }
}
