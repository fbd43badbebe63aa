/*
 * Drives a fish's Animator. A hit fires the getHit trigger, death sets the die flag, and a restart
 * clears that flag and fires restart. DieFinishedAction passes the end of the death animation on
 * to whoever assigned DieAnimFinished.
 */
using UnityEngine;
using System;

namespace FishingParty
{
    [RequireComponent(typeof(Animator))]
    public class FishAction : MonoBehaviour
    {
        Animator animator;
        // Use this for initialization
        void Start()
        {
            animator = GetComponent<Animator>();
        }

        public void GetHit()
        {
            animator.SetTrigger("getHit");
        }

        public void Die()
        {
            animator.SetBool("die", true);
        }

        public void Restart()
        {
            // die disorder
            if (animator == null)
            {
                // Restart can be called before Start has run, for example on a freshly activated
                // fish, so the Animator is fetched here if it is still unset.
                animator = GetComponent<Animator>();
            }
            animator.SetBool("die", false);
            animator.SetTrigger("restart");
        }

        public Action DieAnimFinished;
        public void DieFinishedAction()
        {
            Debug.Log("DieFinishedAction");
            if (DieAnimFinished != null)
            {
                DieAnimFinished();
            }
        }
    }
}
