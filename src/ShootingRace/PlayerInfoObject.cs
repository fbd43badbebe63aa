/*
 * Holds the widgets for one player row in the match list: a color image, name text, ready and
 * cancel buttons, and sprites for the ready and not-ready states.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ShootingRace
{
    public class PlayerInfoObject : MonoBehaviour
    {
        [SerializeField] private Image colorImage;
        [SerializeField] private Text text;
        [SerializeField] private Button readyBtn;
        [SerializeField] private Button cancelReadyBtn;
        [SerializeField] private Sprite readySprite;
        [SerializeField] private Sprite notReadySprite;
        private Action<bool> readyBtnAction;
        private bool isReady;
        private bool isMyPlayer;

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Marks the row as not belonging to the local player.
        /// </summary>
        public void Init(string name)
        {
            isMyPlayer = false;
        }

        private void OnReady()
        {
            readyBtn.image.color = Color.red;
        }

        private void OnCancelReady()
        {
            readyBtn.image.color = Color.white;
        }
    }
}
