/*
 * Pop-up message window with two modes. The three-argument Init shows the OK image, and a click
 * runs an optional callback and then destroys the window. The two-argument Init shows the connect
 * image and a countdown that runs the callback automatically unless the button is pressed first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    public class DefaultWindow : MonoBehaviour
    {
        public Text infoText;
        public Text btnText;
        public Button btn;

        public Text timeText;
        public System.Action action;

        public Image OKImage;
        public Image connectImage;

        float windowTime = 5f;



        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Init(string infoStr, string btnStr, System.Action btnAction)
        {
            infoText.text = infoStr;
            OKImage.gameObject.SetActive(true);
            connectImage.gameObject.SetActive(false);

            btn.onClick.AddListener(()=> {
                if (btnAction != null)
                {
                    btnAction.Invoke();
                }
                Destroy(gameObject);
            });
        }


        public void Init(string infoStr, System.Action btnAction)
        {
            Debug.Log("Init window");
            action = btnAction;

            btn.onClick.AddListener(() => {
                Click();
            });

            connectImage.gameObject.SetActive(true);
            OKImage.gameObject.SetActive(false);
            // Started by name, so the string must match TimeCount. With windowTime 5 it shows 5s
            // down to 0s, one step per second, and clicks itself about six seconds after Init.
            StartCoroutine("TimeCount", windowTime);
        }

        /// <summary>
        /// Needs a non-null action. Destroying the window also stops the countdown coroutine.
        /// </summary>
        private void Click()
        {
            action.Invoke();
            Destroy(gameObject);
        }

        private IEnumerator TimeCount(float time)
        {
            while (time >= 0)
            {
                timeText.text = time.ToString()+"s";
                time--;
                yield return new WaitForSeconds(1f);
            }
            Debug.Log("auto action");
            Click();
        }
    }
}
