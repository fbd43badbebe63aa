/*
 * Base panel: Show and Hide switch the panel's GameObject on and off; only Show is virtual.
 */
using UnityEngine;


namespace FishingParty
{
    public class PanelBase : MonoBehaviour
    {
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
