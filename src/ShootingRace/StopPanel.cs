/*
 * Dialog with exit and cancel buttons. Init stores the two callbacks and wires the buttons, and
 * each click runs its callback if one was given, hides the panel and plays the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ShootingRace
{
    public class StopPanel : PanelBase
    {
        [SerializeField]
        Button exitBtn;
        [SerializeField]
        Button cancelBtn;

        System.Action exitBtnAction;
        System.Action cancelBtnAction;

        public void Init(System.Action exitBtnAction, System.Action cancelBtnAction)
        {
            this.exitBtnAction = exitBtnAction;
            this.cancelBtnAction = cancelBtnAction;
            exitBtn.onClick.AddListener(OnExitBtnClick);
            cancelBtn.onClick.AddListener(OnCancelBtnClick);
        }

        void OnExitBtnClick()
        {
            // The callback runs before Hide, so it sees the panel still shown.
            if (exitBtnAction!=null)
            {
                exitBtnAction();
            }
            Hide();
            AudioController.Instance.PlayUIBtnSound();
        }
        void OnCancelBtnClick()
        {
            if (cancelBtnAction != null)
            {
                cancelBtnAction();
            }
            Hide();
            AudioController.Instance.PlayUIBtnSound();
        }
    }
}
