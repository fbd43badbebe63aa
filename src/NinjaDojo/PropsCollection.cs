/*
 * Handles a prop landing on the terrain. Only the first touch counts: it plays the drop sound,
 * removes the ghost trail and starts PlaySmokeEffect. A prop whose parent is not tagged broken
 * also breaks the combo. After the collection delay, smoke is spawned and the prop's parent is
 * destroyed. For a piece of a broken prop, only that piece is destroyed, or the whole group when
 * it is the last piece left.
 */
using UnityEngine;
using System.Collections;

namespace NinjaDojo
{
    public class PropsCollection : MonoBehaviour
    {
        public GameObject m_smokeEffect;
        public float m_collectionTime;      //道具回收时间

        private GameObject m_ghost;

        private AudioSource m_audioSourceDrop;
        private float volume;
        private bool m_isLanded;            // Only the first landing counts; a bounce touches the terrain again

        private void Awake()
        {
            volume = PlayerPrefs.GetInt("ND_volume", 100) / 100f;
            // Uses the second AudioSource on the object, so the object must have at least two.
            m_audioSourceDrop = GetComponents<AudioSource>()[1];
        }
        private void Start()
        {
            // Start sets the delay to 3 seconds, replacing any value set in the Inspector.
            m_collectionTime = 3f;
            m_ghost = transform.parent.GetChild(2).gameObject;
        }

        //落地回收
        public void OnCollisionEnter(Collision collision)
        {
            if (collision.transform.tag.Equals("terrain") && !m_isLanded)
            {
                m_isLanded = true;
                m_audioSourceDrop.Play();
                // The tag on the parent decides whether this is a whole prop or a piece of a
                // broken one.
                StartCoroutine(PlaySmokeEffect(transform.parent.tag.Equals("broken")));

                if(GetComponent<PropsCharacter>() != null && m_ghost != null)
                {
                    GetComponent<PropsCharacter>().EnableGhostEffectOrNot(false);
                    Destroy(m_ghost);
                }
            }
        }

        //播放烟雾特效
        private IEnumerator PlaySmokeEffect(bool isBroken)
        {
            if (!isBroken)
            {
                PlayManager.M_playerInstance.ComboZeroSettingNow();
            }
            // Multiplying by timeScale keeps the real delay at 3 seconds. At 0.5 the wait is 1.5
            // scaled seconds, which take 3 real seconds.
            yield return new WaitForSeconds(m_collectionTime * Time.timeScale);
            if(gameObject != null)
            {
                    GameObject smoke = Instantiate(m_smokeEffect, gameObject.transform.position, gameObject.transform.rotation);
                    // Scales the smoke's own volume by the player's setting. For example, 0.8 ×
                    // 0.6 gives 0.48.
                    smoke.GetComponent<AudioSource>().volume = volume*smoke.GetComponent<AudioSource>().volume;
                Destroy(smoke, 0.5f);
                if (!isBroken)
                {
                    Destroy(gameObject.transform.parent.gameObject, 0.5f);
                }
                else
                {
                    // A child count of 1 means this piece is the only child left, so the whole
                    // broken group above it is removed.
                    if (gameObject.transform.parent.childCount == 1)
                    {
                        Destroy(gameObject.transform.parent.parent.gameObject, 0.5f);
                    }
                    else
                    {
                        Destroy(gameObject, 0.5f);
                    }
                }
            }

        }
    }
}
