/*
 * Fills a slider from 0 to 1 at a fixed rate each time the panel is enabled, then runs the stored
 * callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ShootingRace
{
    public class LoadingPanel : PanelBase
    {
        [SerializeField]
        Slider slider;
        public float speed;

        System.Action loadedAction;
        bool finished;

        public void SetAction(System.Action loadedAction)
        {
            this.loadedAction = loadedAction;
        }

        private void OnEnable()
        {
            slider.value = 0;
            finished = false;
        }

        private void Update()
        {
            if (slider.value<1)
            {
                // Rises by speed per second, so with speed 0.5 the slider fills in about two
                // seconds.
                slider.value += Time.deltaTime * speed;
            }
            else if (!finished)
            {
                finished = true;
                loadedAction();
            }
        }
    }
}
