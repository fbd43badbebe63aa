/*
 * Shows the end-of-round result: the number of earned stars and a win or lose title, effect and
 * sound. Init sets localized button labels and wires the buttons, Restart hides the window and its
 * stars for a new round, and Show computes the star level from the result and activates the
 * window. Both buttons end the current game; one restarts it after a delay and the other goes back
 * to the single-mode loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    [System.Serializable]
    public class SingleScoreWindow : MonoBehaviour
    {
        [SerializeField]
        Button againBtn;
        [SerializeField]
        Button exitBtn;

        [SerializeField]
        GameObject[] stars;
        [SerializeField]
        Image titlePic;
        [SerializeField]
        Sprite[] titleSprites;
        [SerializeField]
        Material winMaterial;
        [SerializeField]
        GameObject winEffect;

        /// <summary>
        /// Star level needed to count the round as won.
        /// </summary>
        int winNeedStar = 2;

        public void Init()
        {
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                // Labels are written into each button's first child Text; for any other language
                // the prefab text stays.
                againBtn.transform.GetChild(0).GetComponent<Text>().text = "Once again";
                exitBtn.transform.GetChild(0).GetComponent<Text>().text = "Select level";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                againBtn.transform.GetChild(0).GetComponent<Text>().text = "再来一次";
                exitBtn.transform.GetChild(0).GetComponent<Text>().text = "选择关卡";
            }
            againBtn.onClick.AddListener(OnAgainBtnClick);
            exitBtn.onClick.AddListener(OnExitBtnClick);
            winEffect.SetActive(false);
        }

        public void Restart()
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(false);
            }
            this.gameObject.SetActive(false);
        }

        public void Show(Result result)
        {
            int? level= LevelCondition.LevelIGet(result,GameController.Instance.GetLevelCondition());
            Debug.Log("get level:" + level);
            InitWithLevel(level);
            this.gameObject.SetActive(true);
        }

        public void InitWithLevel(int? level)
        {
            Debug.Log("get level:" + level);
            // Lights the first level stars; a null level lights none and loses. With winNeedStar
            // 2, level 1 loses while level 2 or more wins.
            for (int i = 0; level!= null && i < level; i++)
            {
                stars[i].SetActive(true);
            }
            //获得结果
            if (level != null && level >= winNeedStar)
            {
                Win();
            }
            else
            {
                Lose();
            }
        }

        void Win()
        {
            // Win and Lose each set the sprite, material and effect, so a title from the previous
            // round never lingers.
            titlePic.sprite = titleSprites[0];
            titlePic.material = winMaterial;
            winEffect.SetActive(true);
            AudioController.Instance.PlayWinSound();
        }

        void Lose()
        {
            titlePic.sprite = titleSprites[1];
            titlePic.material = null;
            winEffect.SetActive(false);
            AudioController.Instance.PlayDefeatedSound();
        }

        void OnAgainBtnClick()
        {
            GameController.Instance.EndGame();
            // Again runs by name one second after EndGame and restarts the game through
            // GameController.
            Invoke("Again", 1);
            AudioController.Instance.PlayUIBtnSound();
        }
        void OnExitBtnClick()
        {
            GameController.Instance.EndGame();
            UIManager.Instance.ShowSingleModePanelLoading();
            AudioController.Instance.PlayUIBtnSound();
        }
        void Again()
        {
            GameController.Instance.ReStartGame();
        }
    }
}
