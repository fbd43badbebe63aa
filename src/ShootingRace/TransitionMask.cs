/*
 * Full-screen transition driven by an Animator: enabling sets the bool named by animatorPath to
 * true. OnFinishedShowAnim and OnFinishedHideAnim run the callbacks passed to Show. With autoHide
 * set, the object deactivates itself when the show finishes.
 */
using System;
using UnityEngine;

namespace ShootingRace
{
    [RequireComponent(typeof(Animator))]
    public class TransitionMask : MonoBehaviour
    {
        Animator animator;
        public bool autoHide;
        public string animatorPath;
        Action hideAction;
        Action showAction;

        // Use this for initialization
        void Start()
        {
            animator = GetComponent<Animator>();
        }
        private void OnEnable()
        {
            // On the first activation OnEnable runs before Start, so the Animator is also fetched
            // here.
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            animator.SetBool(animatorPath, true);
        }

        public void OnFinishedHideAnim()
        {
            if (hideAction != null)
                hideAction();
        }

        public void OnFinishedShowAnim()
        {
            // Hide runs before showAction, so the callback finds the mask already inactive.
            if (autoHide)
                Hide();
            if (showAction != null)
                showAction();
        }


        public void Show(Action hideAction, Action showAction)
        {
            gameObject.SetActive(true);
            this.hideAction = hideAction;
            this.showAction = showAction;
        }
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
