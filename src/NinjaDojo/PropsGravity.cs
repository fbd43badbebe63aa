/*
 * Makes a thrown prop fall slowly. Once its upward speed drops below 1, it pushes up with a force
 * that starts at 90% of its weight and shrinks by 1% of that value each frame down to 70%. Then it
 * turns gravity off and pushes down for 2 seconds before turning normal gravity back on.
 */
using UnityEngine;
using System.Collections;
namespace NinjaDojo
{
    public class PropsGravity : MonoBehaviour
    {
        private Rigidbody m_rigidbody;

        private float m_gravityScale;

        //UI更新时，道具的重力变为默认时的力
        private float m_initGravity;

        void Start()
        {
            m_rigidbody = GetComponent<Rigidbody>();

            // For example, with a gravity of -9.81 and a mass of 1, this gives 8.829.
            m_initGravity = -(Physics.gravity.y * m_rigidbody.mass*0.9f);
            m_gravityScale = m_initGravity;

            StartCoroutine(EnableMyGravity());
        }
        private IEnumerator EnableMyGravity()
        {
            yield return new WaitUntil(() => m_rigidbody.velocity.y < 1);
            // Starting from the full value and losing 1% each frame, the loop runs for about 31
            // frames.
            while (m_gravityScale >= m_initGravity * 0.7f)
            {
                m_gravityScale -= m_initGravity * 0.01f;
                m_rigidbody.AddForce(Vector3.up * m_gravityScale);
                yield return null;
            }
			m_rigidbody.useGravity = false;
            // Mass is multiplied in a second time. With a mass of 2, 17.658 × 2 × 0.2 gives about
            // 7.06.
            m_gravityScale = m_initGravity * m_rigidbody.mass*0.2f;
            while (timer < 2)
            {
                // The timer uses scaled deltaTime, so in slow motion this phase lasts longer in
                // real time.
                timer += Time.deltaTime;
                m_rigidbody.AddForce(Vector3.down *  m_gravityScale);
                yield return null;
            }
            m_rigidbody.useGravity = true;

        }
        private float timer = 0;
    }
}
