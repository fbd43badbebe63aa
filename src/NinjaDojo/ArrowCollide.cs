/*
 * Handles an arrow's impacts. While the arrow flies, it is turned to face along its velocity. When
 * it hits a wall, terrain or wood it sticks there, with a sound or effect. A hit on a flying prop
 * awards experience and a combo and freezes the prop for a moment. On the last allowed hit the
 * prop is swapped for its broken pieces, which are blown apart. Every arrow destroys itself ten
 * seconds after its first collision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NinjaDojo
{
    public class ArrowCollide : MonoBehaviour
    {
        public AudioClip m_hitWoodClip;
        public AudioClip m_hitTerrainClip;
        public GameObject m_woodEffect;
        public GameObject m_propEffect;
        private Transform m_arrowHead;
        private AudioSource m_audioSrouce;
        private Rigidbody m_rigidbody;
        private float m_radius;
        private float m_power;
        private float m_stallTime = 0.25f;
        void Start()
        {
            m_power = 1000f;
            m_radius = 150f;
            m_arrowHead = transform.GetChild(0).transform;
            // Impact sounds use the second AudioSource on the arrow, so the arrow needs at least
            // two.
            m_audioSrouce = GetComponents<AudioSource>()[1];
            m_rigidbody = GetComponent<Rigidbody>();
        }
        void Update()
        {
            // Once ArrowPlug destroys the Rigidbody, Unity's overloaded null check turns true and
            // the arrow stops turning.
            if (m_rigidbody != null && m_rigidbody.useGravity == true)
            {
                // Facing the velocity makes the arrow tip down along its arc as gravity bends the
                // path.
                transform.LookAt(transform.position + m_rigidbody.velocity);
            }
        }
        public void OnCollisionEnter(Collision collision)
        {
            switch (collision.collider.tag)
            {
                case "wall":
                    ArrowPlug(collision.gameObject);
                    break;
                case "terrain":
                    ArrowPlug(collision.gameObject);
                    m_audioSrouce.clip = m_hitTerrainClip;
                    m_audioSrouce.Play();
                    break;
                case "wood":
                    ArrowPlug(collision.gameObject);
                    GameObject instance = Instantiate(m_woodEffect, m_arrowHead.transform.position, m_arrowHead.transform.rotation);
                    Destroy(instance, 2f);
                    m_audioSrouce.clip = m_hitWoodClip;
                    m_audioSrouce.Play();
                    break;
                case "props":
                    HitProps(collision.gameObject);
                    break;
            }
            // This runs for every tag, including tags not listed above. The arrow is therefore
            // always removed ten seconds after its first contact.
            Destroy(this.gameObject, 10f);
        }

        void BreakEffect(GameObject damoBroken)
        {
            Rigidbody[] rigidbodies = damoBroken.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < rigidbodies.Length; i++)
            {
                // Each piece is pushed outward from the broken object's centre with force 1000
                // within radius 150, so the pieces scatter.
                rigidbodies[i].AddExplosionForce(m_power, damoBroken.transform.position, m_radius);
            }
        }
        private void HitProps(GameObject prop)
        {
            PropsCharacter propScript = prop.GetComponent<PropsCharacter>();
            // Example with m_hitTime 3: the first two hits raise the count from 0 to 1 and then 2,
            // and the arrow sticks; on the third hit 2 + 1 < 3 is false, so the prop breaks.
            if (propScript.M_currentHitTime + 1 < propScript.m_hitTime)
            {
                propScript.M_currentHitTime += 1;
                PlayManager.M_playerInstance.GainExpPoints(propScript.m_hitExperience);
                ArrowPlug(prop);
            }
            else
            {
                PlayManager.M_playerInstance.GainExpPoints(propScript.m_breakExperience);
                BreakProps(prop);
            }
            PlayManager.M_playerInstance.Combo();
            // The coroutine grabs the velocity before its first yield. Destroy is deferred to the
            // end of the frame, so this still works on a prop that BreakProps has just destroyed.
            StartCoroutine(StallProps(prop));
        }


        private void ArrowPlug(GameObject prop)
        {
            // Removing the physics body and collider stops the arrow where it hit and keeps it
            // from colliding again.
            Destroy(this.GetComponent<Rigidbody>());
            Destroy(this.GetComponent<BoxCollider>());
            // Child 0 is the arrow head cached in Start; it is hidden once the arrow is embedded.
            transform.GetChild(0).gameObject.SetActive(false);
            if (prop.tag.Equals("props"))
            {
                prop.GetComponent<AudioSource>().Play();
            }
            if (!prop.transform.tag.Equals("terrain"))
            {
                // Parenting with worldPositionStays true keeps the arrow where it hit and lets it
                // move with the target. Arrows in terrain stay unparented.
                this.transform.SetParent(prop.transform, true);
            }
        }

        private void BreakProps(GameObject prop)
        {
            // Relies on a hierarchy where the prop's parent holds the broken version at child
            // index 1 and a ghost effect at index 2.
            GameObject damoBroken = prop.transform.parent.GetChild(1).gameObject;
            GameObject propEffect = Instantiate(m_propEffect, prop.transform.position, prop.transform.rotation);
            Destroy(propEffect, 2f);
            foreach (Transform trans in damoBroken.transform)
            {
                // Sets the outline width of each broken piece to zero, so the pieces show no
                // outline.
                trans.GetComponent<Renderer>().material.SetFloat("_OutLine_Width", 0);
            }
            if (prop.GetComponent<PropsCharacter>().M_ghost != null)
            {
                GameObject ghostEffect = prop.transform.parent.GetChild(2).gameObject;
                prop.GetComponent<PropsCharacter>().EnableGhostEffectOrNot(false);
                Destroy(ghostEffect);
            }
            // The broken version takes the prop's exact pose before it is shown, so the swap
            // leaves no visible jump.
            damoBroken.transform.position = prop.transform.position;
            damoBroken.transform.rotation = prop.transform.rotation;
            Destroy(prop);
            damoBroken.SetActive(true);
            BreakEffect(damoBroken);
        }

        /// <summary>
        /// Freezes a hit prop in place for m_stallTime, 0.25 seconds, then releases it with the
        /// velocity it had before the hit.
        /// </summary>
        IEnumerator StallProps(GameObject prop)
        {
            Vector3 velocity = prop.GetComponent<Rigidbody>().velocity;
            prop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            yield return new WaitForSeconds(m_stallTime);
            // The prop may have been destroyed during the wait, for example when it broke; the
            // check skips the restore then.
            if(prop != null)
            {
                prop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                prop.GetComponent<Rigidbody>().velocity = velocity;
            }
        }
    }
}
