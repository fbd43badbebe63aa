/*
 * A single selectable multiplayer mode entry: Init stores the scene id and entry cost, sets the
 * picture and cost label, and wires the button to hand both back through the supplied callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class ModeObject : MonoBehaviour
    {
        private Action<int, int> chooseAction;
        [SerializeField] private Button chooseBtn;
        [SerializeField] private Transform checkRoot;
        [SerializeField] private GameObject[] stars;
        [SerializeField] private Text costText;
        [SerializeField] private Image pic;

        int sceneId;
        int cost;


        public void Init(int sceneId, string title, int difficulty, int cost, Sprite sprite, Action<int, int> action)
        {
            this.cost = cost;
            this.sceneId = sceneId;
            this.chooseAction = action;
            pic.sprite = sprite;
            costText.text = cost.ToString();
            chooseBtn.onClick.AddListener(OnChooseBtnClick);
        }

        void SetStar(int num)
        {
            for (int i = 0; i < num; i++)
            {
                stars[i].SetActive(true);
            }
            for (int i = num; i < stars.Length; i++)
            {
                stars[i].SetActive(false);
            }
        }

        private void OnChooseBtnClick()
        {
            // The callback is optional; the click sound plays either way.
            if (chooseAction != null)
                chooseAction(sceneId, cost);
            AudioController.Instance.PlayUIBtnSound();
        }
    }
}
