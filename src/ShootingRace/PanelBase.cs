/*
 * Base for the menu panels: Show and Hide toggle the GameObject, and subclasses override them to
 * add setup or teardown around that.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class PanelBase : MonoBehaviour
    {
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }
        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
