/*
 * Keeps the screen from sleeping and relays pull gestures to the game panel. A pull down makes it
 * draw and a pull up makes it shoot, each only while the panel's object is active.
 */
using UnityEngine;

namespace FishingParty
{
    public class FishingPartyShootCtrl : MonoBehaviour
    {
        public GamePanelLogic panel;
        void Start()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        void Update()
        {

        }

        private void PullDown()
        {
            Debug.Log("PullDown");
            if (panel.gameObject.activeSelf)
            {
                panel.Draw();
            }
        }

        private void PullUp()
        {
            Debug.Log("PullUp");
            if (panel.gameObject.activeSelf)
            {
                panel.Shoot();
            }
        }
    }
}
