/*
 * Fills a slider from 0 to 1 at speed per second, then calls the action passed to Show exactly
 * once for each showing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    public class LoadingPanel : PanelBase
    {
        [SerializeField]
        Slider slider;
        public float speed = 1f;

        System.Action loadedAction;
        bool finished;

        public void Show(System.Action onLoaded)
        {
            loadedAction = onLoaded;
            Show();
        }

        private void OnEnable()
        {
            // Runs on each enable, so every showing starts again from empty.
            slider.value = 0;
            finished = false;
        }

        private void Update()
        {
            if (slider.value < 1)
            {
                // At speed 1 this takes about one second; once the value reaches 1 the next frame
                // calls the action.
                slider.value += Time.deltaTime * speed;
            }
            else if (!finished)
            {
                // Set before the call so later frames at 1 do nothing.
                finished = true;
                loadedAction();
            }
        }
    }
}
