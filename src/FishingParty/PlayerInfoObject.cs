/*
 * One lobby row for a player: a coloured label such as 2P and a set of ready buttons. The owner
 * calls one Init overload once per row. The passive overload disables and hides the buttons for
 * other players. The active overload wires the buttons to a callback for the local player.
 * SetReady only swaps which buttons are visible, while the click handlers also flip isReady and
 * report the new state through the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    public class PlayerInfoObject : MonoBehaviour
    {
        [SerializeField] Image colorImage;
        [SerializeField] Text text;
        [SerializeField] Button bgReadyBtn;    //整个panel的readyBtn
        [SerializeField] Button readyBtn;
        [SerializeField] Button cancelReadyBtn;
        [SerializeField] Sprite readySprite;
        [SerializeField] Sprite notReadySprite;

        //准备事件的回调
        Action<bool> readyBtnAction;
        /// <summary>
        /// Changed only by the click handlers. SetReady called from outside leaves it unchanged, so
        /// it tracks only the local player's own choice.
        /// </summary>
        bool isReady;
        bool isMyPlayer;

        private void Update()
        {
            // Spins the ready button at 100 degrees per second around z while the local player has
            // not readied.
            if (isMyPlayer && !isReady)
            {
                readyBtn.transform.Rotate(Vector3.forward * Time.deltaTime* 100f);
            }
        }

        public void Init(float color,int playerNumber)
        {
            isMyPlayer = false;
            text.text = playerNumber.ToString() + "P";
            // color is a hue from 0 to 1, drawn at full saturation and value.
            text.color = Color.HSVToRGB(color, 1f, 1f);
            readyBtn.interactable = false;
            cancelReadyBtn.interactable = false;
            bgReadyBtn.interactable = false;

            readyBtn.gameObject.SetActive(false);
            cancelReadyBtn.gameObject.SetActive(false);
        }


        public void Init(float color, Action<bool> action,int playerNumber)
        {
            isMyPlayer = true;

            text.text = playerNumber.ToString() + "P";
            text.color = Color.HSVToRGB(color, 1f, 1f);

            this.readyBtn.interactable = true;
            cancelReadyBtn.interactable = true;
            bgReadyBtn.interactable = true;
            cancelReadyBtn.gameObject.SetActive(false);

            this.readyBtnAction = action;
            // Listeners are added on each call, so a second Init on the same row would make every
            // handler fire twice.
            this.bgReadyBtn.onClick.AddListener(OnBgReadyBtnClick);
            this.readyBtn.onClick.AddListener(OnReadyBtnClick);
            this.cancelReadyBtn.onClick.AddListener(OnCancelReadyBtnClick);
        }

        //更新颜色
        public void UpdateColor(float color,int playerNumber)
        {
            text.text = playerNumber.ToString() + "P";
            text.color = Color.HSVToRGB(color, 1f, 1f);
        }

        public void SetReady(bool isReady)
        {
            if (isReady)
            {
                OnReady();
            }
            else
            {
                OnCancelReady();
            }
        }

        private void OnReady()
        {
            // On another player's row the cancel button cannot be clicked, so it serves as a
            // visible ready marker.
            if (!isMyPlayer)
            {
                cancelReadyBtn.gameObject.SetActive(true);
            }
            else
            {
                readyBtn.gameObject.SetActive(false);
                cancelReadyBtn.gameObject.SetActive(true);
            }
        }


        private void OnCancelReady()
        {
            if (isMyPlayer)
            {
                readyBtn.gameObject.SetActive(true);
                cancelReadyBtn.gameObject.SetActive(false);
            }
            else
            {
                cancelReadyBtn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The background button toggles the state. It is clickable only after the local-player
        /// Init, which also sets the callback it invokes.
        /// </summary>
        private void OnBgReadyBtnClick()
        {
            isReady = !isReady;
            this.readyBtnAction.Invoke(isReady);
            SetReady(isReady);
            AudioManager.Instance.PlayBtnSound();
        }

        private void OnReadyBtnClick()
        {
            // Without a callback, a click only plays the sound and changes nothing.
            if (this.readyBtnAction != null)
            {
                isReady = true;
                this.readyBtnAction.Invoke(isReady);
                SetReady(isReady);
            }
            AudioManager.Instance.PlayBtnSound();
        }

        private void OnCancelReadyBtnClick()
        {
            if (this.readyBtnAction != null)
            {
                isReady = false;
                this.readyBtnAction.Invoke(isReady);
                SetReady(isReady);
            }
            AudioManager.Instance.PlayBtnSound();
        }

        private IEnumerator readyBtnAnim()
        {
            while (!isReady)
            {
                readyBtn.transform.Rotate(Vector3.forward * Time.deltaTime);
                yield return null;
            }
        }
    }

}
