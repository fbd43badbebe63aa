/*
 * Displays a round banner sprite and hides itself after hideTime seconds through Invoke. On
 * hiding, it runs the callback given to Show; GamePanel uses that callback to reveal the wind
 * display after round 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class RoundTextObject : MonoBehaviour
    {
        [SerializeField]
        private Image roundImage;
        [SerializeField]
        private Sprite[] roundSprite;
        [SerializeField]
        private float hideTime;

        private Action hideAction;


        private void Start()
        {
         
        }


        public void Show(int roundNum,Action onHide)
        {
            gameObject.SetActive(true);
            hideAction = onHide;
            // roundNum indexes roundSprite directly, so it must be below the array length.
            roundImage.sprite = roundSprite[roundNum];
            Invoke("Hide", hideTime);
        }

        public void Hide()
        {
            gameObject.SetActive(false);

            if (hideAction != null)
            {
                hideAction();
            }
        }

    }
}
