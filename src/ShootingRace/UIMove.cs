/*
 * Slides this transform from startPos to endPos after a delay: Move stores both points, stops any
 * running slide and starts a new one that snaps to the start, waits, then eases toward the end
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{
    public class UIMove : MonoBehaviour
    {
        public Vector3 startPos;
        public Vector3 endPos;
        public float moveSpeed = 2f;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void Move(Vector3 startPos, Vector3 endPos, float delay)
        {
            this.startPos = startPos;
            this.endPos = endPos;
            // Stopping the running slide first keeps two coroutines from moving the same
            // transform.
            StopCoroutine("Move_");
            StartCoroutine("Move_", delay);
        }

        IEnumerator Move_(float delay)
        {
            transform.localPosition = startPos;
            Vector3 temp = Vector3.zero;
            yield return new WaitForSeconds(delay);
            while (true)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, endPos, Time.deltaTime * moveSpeed);
                // Lerp never lands exactly on endPos, so once within 1 unit the position snaps
                // there and the loop ends.
                if ((transform.localPosition - endPos).magnitude < 1)
                {
                    transform.localPosition = endPos;
                    break;
                }
                yield return null;
            }
        }
    }
}
