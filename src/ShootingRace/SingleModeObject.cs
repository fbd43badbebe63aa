/*
 * One level button in single-player mode. Init shows the level number (num + 1) and wires the
 * button to start that scene. UpdateState reads PlayerPrefs to decide whether the level is
 * unlocked and how many stars it has. The panel calls UpdateState again on each Show, so progress
 * made in play appears.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class SingleModeObject : MonoBehaviour
    {
        [SerializeField] private Text numText;
        [SerializeField] private Button button;
        [SerializeField] private Image buttonImage;
        [SerializeField] private Image[] stars;
        [SerializeField] private Image lockImage;
        [SerializeField] private Material unlockMaterial;
        [SerializeField] private Material lockMaterial;
        
        public int sceneId;

        public void Init(int num, int sceneId)
        {
            this.sceneId = sceneId;
            numText.text = (num+1).ToString();
            button.onClick.AddListener(OnButtonClick);
            UpdateState();
          }

        public void UpdateState()
        {
            int level = 0;
            // A key ShootingRace_<sceneId> means unlocked, with its int value as the star count;
            // scene 0 is unlocked without a key, and GetInt then returns 0, so it shows no stars.
            if (PlayerPrefs.HasKey("ShootingRace_"+ sceneId.ToString())||sceneId == 0)
            {
                level = PlayerPrefs.GetInt("ShootingRace_" + sceneId.ToString());
                Unlock();
                Debug.Log("level"+ sceneId + ";unlock");
            }
            else
            {
                Lock();
                Debug.Log("level" + sceneId + ";lock");
            }
            SetStar(level);
        }

        void Lock()
        {
            numText.gameObject.SetActive(false);
            lockImage.gameObject.SetActive(true);
            buttonImage.material = lockMaterial;
            button.interactable = false;
        }
        void Unlock()
        {
            numText.gameObject.SetActive(true);
            lockImage.gameObject.SetActive(false);
            buttonImage.material = unlockMaterial;
            button.interactable = true;
        }


        private void OnButtonClick()
        {
            GameController.Instance.StartGame(sceneId);
            AudioController.Instance.PlayUIBtnSound();
        }

        /// <summary>
        /// Shows the first num stars and hides the rest; num must not exceed stars.Length.
        /// </summary>
        void SetStar(int num)
        {
            for (int i = 0; i < num; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
            for (int i = num; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(false);
            }
        }
    }
}
