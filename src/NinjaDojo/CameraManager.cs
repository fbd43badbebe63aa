/*
 * Drives the main camera's zoom and shake. Update steps the field of view, by one per frame inward
 * to 40 or three per frame outward to 50. EnableOrDisablePostEffect picks the direction and
 * toggles the post effect. Reaching full zoom-out triggers a screen shake with the settings stored
 * by InitShakeScreenData, which must run before any shake. A separate coroutine turns the twist
 * image effect on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NinjaDojo
{
    public class CameraManager : MonoBehaviour
    {
        private float m_fovMin = 40f;
        private float m_fovMax = 50f;
        public Camera m_mainCamera;
        private bool isBackAway = false;
        private bool isGoHead = false;
        /// <summary>
        /// Starts at 0 until ResetCameraState sets it to the maximum, so the first zoom counts from
        /// whatever value it holds.
        /// </summary>
        private float fov;
        private Hashtable m_positionShakeArgs;
        private Hashtable m_rotationShakeArgs;
        public GameObject m_shakeTarget;
        public GameObject m_postEffect;

        public Ixtanex_Twist m_twistScript;
        private void Update()
        {
            if (isBackAway)
            {
                // From 40, the steps 43, 46, 49 and 52 clamp at 50 in four frames; zooming back in
                // takes ten frames.
                fov += 3;
                if (fov >= m_fovMax)
                {
                    fov = m_fovMax;
                    isBackAway = false;
                    // The shake fires only once each time the zoom-out reaches the maximum,
                    // because the flag is cleared first.
                    ShakeScreen();
                }
                m_mainCamera.fieldOfView = fov;
            }
            else if (isGoHead)
            {
                fov -= 1;
                if (fov <= m_fovMin)
                {
                    fov = m_fovMin;
                    isGoHead = false;
                }
                m_mainCamera.fieldOfView = fov;
            }
        }

        /// <summary>
        /// Puts the camera at full zoom-out, stops any zoom and hides the post effect. The zoom is
        /// applied at once, without stepping.
        /// </summary>
        public void ResetCameraState()
        {
            fov = m_fovMax;
            m_mainCamera.fieldOfView = fov;
            isGoHead = false;
            isBackAway = false;
            m_postEffect.SetActive(false);
        }

        /// <summary>
        /// Stores iTween argument tables for the position and rotation shakes. The amount is the
        /// same on all three axes, for example 0.2 gives (0.2, 0.2, 0.2).
        /// </summary>
        public void InitShakeScreenData(float positionAmount, float positionTime, float rotationAmount, float rotationTime)
        {
            m_positionShakeArgs = new Hashtable();
            m_positionShakeArgs.Add("EaseType", iTween.EaseType.easeInQuart);
            m_positionShakeArgs.Add("amount", (new Vector3(1f, 1f, 1f) * positionAmount));
            m_positionShakeArgs.Add("time", positionTime);

            m_rotationShakeArgs = new Hashtable();
            m_rotationShakeArgs.Add("EaseType", iTween.EaseType.easeInQuart);
            m_rotationShakeArgs.Add("amount", (new Vector3(1f, 1f, 1f) * rotationAmount));
            m_rotationShakeArgs.Add("time", rotationTime);
        }

        public void ShakeScreen()
        {
            iTween.ShakePosition(m_shakeTarget, m_positionShakeArgs);
            iTween.ShakeRotation(m_shakeTarget, m_rotationShakeArgs);
        }

        public void EnableOrDisablePostEffect(bool isEnable)
        {
            // true zooms in with the post effect shown; false hides it and zooms out, which ends
            // in a shake.
            isGoHead = isEnable;
            isBackAway = !isEnable;
            m_postEffect.SetActive(isEnable);
        }

        /// <summary>
        /// Switches the twist image effect on or off at once. It yields a single frame so it can be
        /// started as a coroutine.
        /// </summary>
        public IEnumerator ComboStaeEffectEnableOrNot(bool isEnable, float duration)
        {
            if (isEnable)
            {
                m_twistScript.enabled = true;
            }
            else
            {
                m_twistScript.enabled = false;
            }
            yield return null; 
        }
    }
}
