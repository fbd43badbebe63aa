/*
 * Screen cover that plays its animation each time it is activated and passes the ends of its hide
 * and show animations to the callbacks stored by Show.
 */
using UnityEngine;

namespace FishingParty
{
    [RequireComponent(typeof(Animator))]
    public class TransitionMask : MonoBehaviour
    {
        Animator animator;
        public bool autoHide;
        public string animatorPath;
        System.Action hideAction;
        System.Action showAction;


        // Start is called before the first frame update
        void Start()
        {
            animator = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            // OnEnable can run before Start on the first activation, so the Animator is fetched
            // here if it is still missing.
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            animator.SetBool(animatorPath, true);
        }

        //黑出动画结束
        public void OnFinishedHideAnim()
        {
            if (hideAction != null)
            {
                hideAction.Invoke();
            }
        }
        //淡入动画结束
        public void OnFinishedShowAnim()
        {
            // With autoHide set, the mask deactivates itself before showAction runs, so the next
            // Show replays the animation through OnEnable.
            if (autoHide)
            {
                Hide();
            }
            if (showAction != null)
            {
                showAction.Invoke();
            }
        }

        public void Show(System.Action hideAction, System.Action showAction)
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
