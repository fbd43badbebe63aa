/*
 * Reports a guide prop's collisions to the novice guide: landing on terrain sets isGround and an
 * arrow hit sets isHit.
 */
using UnityEngine;
namespace NinjaDojo
{
    public class GuideProp : MonoBehaviour
    {
        public NoviceGuideProcess m_noviceGuideScript;

        public void OnCollisionEnter(Collision collision)
        {

            if (collision.transform.tag.Equals("terrain"))
            {
                m_noviceGuideScript.isGround = true;
                // Destroys only this component, not the prop, so later collisions are no longer
                // reported.
                Destroy(this);
            }
            if (collision.transform.tag.Equals("arrow"))
            {
                m_noviceGuideScript.isHit = true;

            }

        }
    }
}
