/*
 * Result window of a finished match. Show writes the rank and activates the window, and Hide
 * deactivates it. The back button, wired in Start, reopens the match panel with loading and plays
 * the button sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    public class ScoreWindow : MonoBehaviour
    {
        [SerializeField]
        Text rankText;
        [SerializeField]
        Button backBtn;

        private void Start()
        {
            backBtn.onClick.AddListener(OnBackBtnClick);
        }

        public void Show(int rank)
        {
            rankText.text = rank.ToString();
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        //回到挑战界面
        void OnBackBtnClick()
        {
            UIManager.Instance.ShowMatchPanelWithLoading();
            AudioManager.Instance.PlayBtnSound();
        }
    }
}
