/*
 * Switches the shooting-race view between Cinemachine virtual cameras by turning them on and off.
 * vcam1 is the default view at start and after Recover. vcam0 is the aiming view, vcam3 looks at a
 * given target, and vcam4 follows and looks at a flying arrow. Recover should follow an arrow
 * view, because it is the method that turns vcam4 off.
 */
using UnityEngine;
using Cinemachine;
namespace ShootingRace
{
    public class CameraController : MonoBehaviour
    {
        //环绕摄像机
        public CinemachineVirtualCamera vcam0;
        public CinemachineVirtualCamera vcam1;
        public CinemachineVirtualCamera vcam2;
        public CinemachineVirtualCamera vcam3;
        public CinemachineVirtualCamera vcam4;//超铁

        public float vcam4time;
        void Start()
        {
            vcam0.enabled = false;
            vcam1.enabled = true;
            vcam2.enabled = false;
            vcam3.enabled = false;
            vcam4.enabled = false;

        }

        /// <summary>
        /// vcam4 is left as it is here.
        /// </summary>
        public void AimAtTarget()
        {
            vcam3.enabled = false;
            vcam2.enabled = false;
            vcam1.enabled = false;
            vcam0.enabled = true;
        }

        public void LookAtTarget(Transform target)
        {
            vcam3.enabled = true;
            vcam1.enabled = false;
            vcam0.enabled = false;
            vcam2.enabled = false;
            vcam3.LookAt = target;
        }

        /// <summary>
        /// Turns off the other views and hands the arrow to vcam4, which both follows it and looks
        /// at it.
        /// </summary>
        public void LookAtArrow(Transform target)
        {
            vcam3.enabled = false;
            vcam1.enabled = false;
            vcam0.enabled = false;
            LookAtArrow_vcam4(target);
        }
        /// <summary>
        /// Variant that only looks at the arrow from vcam2 and turns vcam4 off.
        /// </summary>
        void LookAtArrow_vcam2(Transform target)
        {
            vcam4.enabled = false;
            vcam2.enabled = true;
            vcam2.LookAt = target;
        }
        void LookAtArrow_vcam4(Transform target)
        {
            vcam4.enabled = true;
            vcam4.LookAt = target;
            vcam4.Follow = target;
        }

        public void Recover()
        {
            vcam4.enabled = false;
            vcam3.enabled = false;
            vcam2.enabled = false;
            vcam0.enabled = false;
            vcam1.enabled = true;
        }
        /// <summary>
        /// Returns the transform of the default view.
        /// </summary>
        public Transform GetOriginalCam()
        {
            return vcam1.transform;
        }
    }
}
