/*
 * Shows the round's wind. The arrow image faces according to the wind's sign, the text shows its
 * magnitude, and the whole widget slides in from the local origin to where it sat.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class WindObject : MonoBehaviour
    {
        public Transform windImage;
        public Text windText;
        public float moveSpeed = 1;
        public float moveDelay = 1;

        UIMove uIMove;
        public Vector3 endPos;
        public Vector3 startPos;

        private void Start()
        {
            
        }

        public void Show()
        {
            if (uIMove==null)
            {
                uIMove = this.gameObject.AddComponent<UIMove>();
                uIMove.moveSpeed = moveSpeed;
            }
            startPos = Vector3.zero;
            // endPos is read fresh on each call, so it is wherever the object rests when Show
            // runs.
            endPos = transform.localPosition;
            transform.localPosition = startPos;
            //设置风的值
            float wind = GameController.Instance.GetWind();
            if (wind < 0)
            {
                windImage.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                windImage.localEulerAngles = new Vector3(0, 0, 0);
            }
            // Absolute value with two decimals; for example, -1.234 gives 1.23.
            windText.text = Mathf.Abs(wind).ToString("0.00");
            uIMove.Move(startPos, endPos, moveDelay);
        }
    }
}
