/*
 * Plays a slow-motion effect. Each frame it samples an AnimationCurve and writes the value to
 * Time.timeScale, scaling fixedDeltaTime to match, until the time of the curve's last key. At the
 * end it restores 1 and 0.02. StopChange cuts the effect short and restores the same values.
 */
using UnityEngine;
using System.Collections;

namespace ShootingRace
{

    //子弹时间
    public class TimeScaleController : MonoBehaviour
    {

		public AnimationCurve curve;
		int length;
		Keyframe[] keyframs;
		public float timeScaleMin=0.1f;
		public float fixTimeMin =0.002f;
		float timeScaleNormal = 1;
		float fixTimeNormal = 0.02f;

		float time=0;
		bool change=false;

        private void Start()
        {
			// Keys are cached here, so the coroutine depends on Start having run.
			keyframs = curve.keys;
			length = curve.length;
			Debug.Log(length+"       "+keyframs.Length);
			for(int i=0;i< keyframs.Length; i++)
            {
				Debug.Log(keyframs[i].time + "       " + keyframs[i].value);
			}
        }

		public void StartChange()
        {
			StartCoroutine("StartChange_");
        }

		public void StopChange()
        {
			StopAllCoroutines();
			SetTimeScale(timeScaleNormal, fixTimeNormal);
		}

		IEnumerator StartChange_()
        {
			time = 0;

			// Reads the last key, so the curve needs at least one key.
			while (time < keyframs[length-1].time)
			{
				// Time.deltaTime is already scaled by the previous frame's timeScale, so the
				// effect lasts longer in real seconds than the curve's length.
				time += Time.deltaTime;
				float value=GetAnimationCurveValue(time);
				// Physics step follows the scale: value 1 gives 0.0125 and value 0.1 gives
				// 0.00125.
				SetTimeScale(value, value/80);
				yield return null;
			}

			SetTimeScale(timeScaleNormal, fixTimeNormal);
		}

		float GetAnimationCurveValue(float t)
		{
			if (keyframs.Length <= 0)
			{
				Debug.LogWarning("Keyframs Length is 0");
			}

			// Evaluates the field time rather than the parameter; they are equal when called from
			// the coroutine.
			return curve.Evaluate(time);
		}

		void SetTimeScale(float value,float fixValue) {
			Time.timeScale = value;
			Time.fixedDeltaTime = fixValue;
		}

	}
}
