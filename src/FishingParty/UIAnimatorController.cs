/*
 * Starts a list of UI animations in a staggered order. Each entry stays hidden until its own timer
 * passes targetTime after the controller is enabled. Its object is then shown and its animator
 * bool is set.
 */
using System;
using UnityEngine;

namespace FishingParty
{
    [Serializable]
    public class UIAnimator
    {
        public Animator animator;
        public string path;
        public float targetTime;

        /// <summary>
        /// Seconds counted since enabling; it is reset together with isStarted on disable, so the
        /// sequence replays the next time the object is shown.
        /// </summary>
        public float curTime;
        public bool isStarted;
    }

    public class UIAnimatorController : MonoBehaviour
    {
        public UIAnimator[] uiAnimator;

        //重新显示时，隐藏动画对象; 隐藏时，重置动画时间状态
        private void OnEnable()
        {
            for (int i = 0; i < uiAnimator.Length; i++)
            {
                uiAnimator[i].animator.gameObject.SetActive(false);
            }
        }

        private void OnDisable()
        {
            for(int i = 0; i < uiAnimator.Length; i++)
            {
                uiAnimator[i].curTime = 0f;
                uiAnimator[i].isStarted = false;
            }
        }

        private void Update()
        {
            for (int i = 0; i < uiAnimator.Length; i++)
            {
                //动画已开始，则不做判断
                if (uiAnimator[i].isStarted)
                {
                    continue;
                }

                uiAnimator[i].curTime += Time.deltaTime;
                // With targetTime 0.5 the entry starts on the first frame at or past half a
                // second; a value of zero starts it on the first frame.
                if (uiAnimator[i].curTime >= uiAnimator[i].targetTime)
                {
                    uiAnimator[i].animator.gameObject.SetActive(true);
                    uiAnimator[i].animator.SetBool(uiAnimator[i].path, true);
                    uiAnimator[i].isStarted = true;
                }
            }
        }
    }
}
