/*
 * Drives the hand's Animator with "draw" and "shoot" triggers. Init must run first to cache the
 * Animator, or Draw and Shoot will find it null.
 */
using UnityEngine;
namespace ShootingRace
{
    public class HandAction : MonoBehaviour
    {
        private Animator animator;
        public Transform drawDir;
        public Transform shootDir;
        // Use this for initialization
       public void Init()
        {
            animator = this.GetComponent<Animator>();
            if (animator == null)
            {
                Debug.LogError("hand has no animator!");
            }
        }
        public void Draw()
        {
            animator.SetTrigger("draw");
        }
        public void Shoot()
        {
            animator.SetTrigger("shoot");
        }
    }
}
