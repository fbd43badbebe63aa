/*
 * Makes the object bob vertically while breathing is active. Each frame it adds the curve's value
 * at the normalised cycle time, times totalStep, to the y position. Because these amounts
 * accumulate, the curve describes movement per frame. When breathing is turned off, the object
 * snaps back to the position captured in Start.
 */
using UnityEngine;
namespace ShootingRace
{
    public class BreathCtrl : MonoBehaviour
    {
        public AnimationCurve curve;
        public float totalTime = 1;
        public float totalStep = 1;
        private float time;
        private Vector3 offset;
        private Vector3 originPos;
        private bool active;
        void Start()
        {
            offset = Vector3.zero;
            originPos = this.transform.position;
        }

        void Update()
        {
            if (active)
            {
                time += Time.deltaTime;
                // When a cycle passes totalTime, the clock resets and that frame adds no offset.
                if (time > totalTime)
                    time = 0;
                else
                {
                    // time × (1 / totalTime) maps the cycle onto 0 to 1 on the curve. For example,
                    // time 0.5 with totalTime 2 samples the curve at 0.25.
                    offset.y = GetAnimationCurveValue(time * (1 / totalTime)) * totalStep;
                    transform.position += offset;
                }
            }
            else
            {
                // Setting the position every inactive frame pins the object to its start point.
                transform.position = originPos;
            }
        }
        public void Breathe(bool active)
        {
            this.active = active;
        }
        private float GetAnimationCurveValue(float t)
        {
            return this.curve.Evaluate(t);
        }
    }
}
