/*
 * Debug key handler: holding U writes 0 to the sixteen PlayerPrefs keys ShootingRace_0 to
 * ShootingRace_15 every frame, and holding W hides the assigned mode panel.
 */
using UnityEngine;

namespace ShootingRace
{
    public class TestSingleModeLock : MonoBehaviour
    {
        public ModePanel modePanel;

        private void Update()
        {
            if (Input.GetKey(KeyCode.U))
            {
                Debug.Log("unlock All");
                for (int i = 0; i < 16; i++)
                {
                    PlayerPrefs.SetInt("ShootingRace_" + i, 0);
                }
            }
            if (Input.GetKey(KeyCode.W))
            {
                Debug.Log("Test mode panel");
                PanelBase panel = modePanel;
                panel.Hide();
            }
        }
    }
}
