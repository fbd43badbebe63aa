using UnityEngine;
namespace ShootingRace
{
    public class BreathCtrl : MonoBehaviour
    {
        public AnimationCurve curve;
        public float totalTime = 1;
        public float totalStep = 1;
        private float time;
        private Vector3 temp;
        private Vector3 originPos;
        private bool active;
        void Start()
        {
            temp = Vector3.zero;
            originPos = this.transform.position;
        }

        void Update()
        {
            if (active)
            {
                time += Time.deltaTime;
                if (time > totalTime)
                    time = 0;
                else
                {
                    temp.y = GetAnimationCurveValue(time * (1 / totalTime)) * totalStep;
                    transform.position += temp;
                }
            }
            else
            {
                transform.position = originPos;
            }
        }
        public void Breathe(bool active)
        {
            this.active = active;
        }
        private float GetAnimationCurveValue(float t)
        {
            float retVal = this.curve.Evaluate(t);
            return retVal;
        }
    }
}
