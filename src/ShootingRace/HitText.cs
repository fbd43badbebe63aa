/*
 * Shows a hit value as text and destroys its own object destoryTime seconds after Init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class HitText : MonoBehaviour
    {
        [SerializeField]
        private Text numText;
        [SerializeField]
        private float  destoryTime;

        public void Init(int value)
        {
            numText.text = value.ToString();
            Destroy(this.gameObject, destoryTime);
        }


    }
}
