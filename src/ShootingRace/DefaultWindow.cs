/*
 * A one- or two-button modal dialog. Start sets the title text from the player's language setting.
 * Each Init overload fills the message and button labels, and makes every button it wires run its
 * callback and then destroy the dialog object. The single-button overload hides the second and
 * exit buttons; the two-button overload keeps them and also hooks the exit button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace ShootingRace
{
    public class DefaultWindow : MonoBehaviour
    {
        public Text title;
        public Text infoText;
        public Text btn1Text;
        public Text btn2Text;
        public Button btn1;
        public Button btn2;
        public Button exitBtn;

        private void Start()
        {
            // Only these two exact language strings are handled; any other value leaves the title
            // as it is in the prefab.
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                title.GetComponent<Text>().text = "prompt";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                title.GetComponent<Text>().text = "提示";
            }
        }


        public void Init(string infoStr,string btnStr,Action btnAction)
        {
            infoText.text = infoStr;
            btn1Text.text = btnStr;
            // AddListener appends, so a second Init on the same instance would stack callbacks;
            // destroying the object after the first click ends the dialog.
            btn1.onClick.AddListener(() => {
                if (btnAction != null)
                    btnAction();
                Destroy(gameObject);
            });
            btn2.gameObject.SetActive(false);
            exitBtn.gameObject.SetActive(false);
        }


        public void Init(string infoStr,string btn1Str,Action btn1Action,string btn2Str,Action btn2Action,Action exitAction)
        { 
            infoText.text = infoStr;
            btn1Text.text = btn1Str;
            btn2Text.text = btn2Str;
            btn1.onClick.AddListener(() => {
                if(btn1Action!=null)
                    btn1Action();
                Destroy(gameObject);
            });
            btn2.onClick.AddListener(() => {
                if(btn2Action!=null)
                    btn2Action();
                Destroy(gameObject);
            });
            exitBtn.onClick.AddListener(() => {
                exitAction();
                Destroy(gameObject);
            });
       
        }

    }
}
