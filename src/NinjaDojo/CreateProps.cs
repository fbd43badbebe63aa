/*
 * Spawns flying props in random waves. Cumulative probability tables pick a wave type and, for
 * each spawn, a prop prefab. Each wave spawns its count of props at random intervals. After every
 * wave, each wave type's probability shifts by its own increase, so later waves change in mix.
 * Spawned props are parented to this object, so StopCreateProps can stop the loop and clear them
 * all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NinjaDojo
{
    /// <summary>
    /// One wave type: spawn interval bounds in seconds, prop count, selection weight on a 0 to 100
    /// scale, and the weight change applied after every wave.
    /// </summary>
    public struct Wave
    {
        public int minInterval;
        public int maxInterval;
        public int number;
        public float probability;
        public float increase;
        public Wave(int min,int max,int n,int pro,float incr)
        {
            minInterval = min;
            maxInterval = max;
            number = n;
            probability = pro;
            increase = incr;
        }
    }
    public class CreateProps : MonoBehaviour
    {
        public GameObject[] m_props;
        private float m_speed;
        private bool m_isCreating;
        private float[] m_propsProbabilitySum;
        private float[] m_wavesProbabilitySum;
        private Wave[] m_waves;
        private Coroutine m_createCoroutine;
        public Transform[] m_createPlace;

        private float volume;

        void Start()
        {
            m_speed = 5f;
            m_isCreating = true;
            m_propsProbabilitySum = new float[m_props.Length];
            // Stored volume 0 to 100, default 100, as a fraction; for example 60 gives 0.6.
            volume = PlayerPrefs.GetInt("ND_volume",100) / 100f;
            // InitWavesInfo must run before InitWavesProbabilitySum because it allocates the sum
            // array that the latter fills.
            InitWavesInfo();
            InitPropsProbabilitySum();
            InitWavesProbabilitySum();
        }

        private IEnumerator CreatePropsProcess()
        {
            while (m_isCreating)
            {
                // Example: the weights start at 100, 0 and 0. After one wave they are 98.5, 1 and
                // 0.5, with sums 98.5, 99.5 and 100. A draw of 99 then picks wave 1 and a draw of
                // 100 picks wave 2.
                int index = RandomByProbability(m_wavesProbabilitySum);
                Debug.Log(index + "种波");
                for (int i = 0; i < m_waves[index].number; i++)
                {
                    CreateOneProp(true);
                    // The integer Random.Range excludes its maximum, so (2, 3) always gives 2 and
                    // the interval becomes 3. Equal bounds such as (2, 2) return 2.
                    int createInterval = UnityEngine.Random.Range(m_waves[index].minInterval, m_waves[index].maxInterval) + 1;
                    // While paused a wait scaled by timeScale 0 would end at once, so it starts on resume.
                    while (Time.timeScale == 0) yield return null;
                    yield return new WaitForSeconds(createInterval * Time.timeScale);
                }
                for (int i = 0; i < m_waves.Length; i++)
                {
                    // Probabilities drift by the same amounts after every wave and are never reset
                    // while the loop runs.
                    m_waves[i].probability += m_waves[i].increase;
                }
                InitWavesProbabilitySum();
                Debug.Log(index + "种波结束，进入等待");
                while (Time.timeScale == 0) yield return null;
                yield return new WaitForSeconds(5f * Time.timeScale);
            }
        }

        public void StartCreateProps()
        {
            m_createCoroutine = StartCoroutine(CreatePropsProcess());
        }

        public void StopCreateProps()
        {
            if (m_createCoroutine != null)
            {
                StopCoroutine(m_createCoroutine);
            }
            // Spawned props are children of this object, so this clears every one still in flight
            // or broken.
            foreach (Transform trans in transform)
            {
                Destroy(trans.gameObject);
            }
        }

        private void InitPropsProbabilitySum()
        {
            for (int i = 0; i < m_props.Length; i++)
            {
                // Each prefab's weight comes from the PropsCharacter in its children, so every
                // prefab in m_props needs one.
                m_propsProbabilitySum[i] = m_props[i].GetComponentInChildren<PropsCharacter>().m_probability;
            }
            for (int i = 1; i < m_propsProbabilitySum.Length; i++)
            {
                // Turns the weights into running totals; weights 50, 30 and 20 become 50, 80 and
                // 100.
                m_propsProbabilitySum[i] += m_propsProbabilitySum[i - 1];
            }
        }

        private void InitWavesProbabilitySum()
        {
            for (int i = 0; i < m_waves.Length; i++)
            {
                if (i == 0)
                {
                    m_wavesProbabilitySum[i] = m_waves[i].probability;
                }
                else
                {
                    m_wavesProbabilitySum[i] = m_waves[i].probability + m_wavesProbabilitySum[i - 1];
                }
            }
        }

        /// <summary>
        /// Draws an integer from 0 to 100 inclusive and returns the first index whose running total
        /// reaches it. If every total is below the draw, index 0 is returned.
        /// </summary>
        private int RandomByProbability(float[] probability)
        {
            int count = UnityEngine.Random.Range(0, 101);
            int index = 0;
            for (int i = 0; i < probability.Length; i++)
            {
                // With the totals 50, 80 and 100, a draw of 50 gives index 0, 51 gives 1 and 81
                // gives 2.
                if (count <= probability[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void InitWavesInfo()
        {
            m_waves = new Wave[]{
                new Wave(2, 2, 100, 100, -1.5f),
                new Wave(2, 3, 12, 0, 1f),
                new Wave(1, 2, 20, 0, 0.5f)
            };
            m_wavesProbabilitySum = new float[m_waves.Length];
        }

        public GameObject CreateOneProp(bool isRandomPlace)
        {
            int index = RandomByProbability(m_propsProbabilitySum);
            Quaternion rotation = Quaternion.Euler(UnityEngine.Random.Range(0f,360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f));
            GameObject whole = Instantiate(m_props[index], this.transform.position, rotation);
            // Child 0 is the part that flies; the launch velocity is applied to its Rigidbody.
            GameObject broken = whole.transform.GetChild(0).gameObject;
            AdjustPropVolume(whole);
            int place;
            if (isRandomPlace)
            {
                // Picks spawn point 0 or 1; the integer Range excludes 2.
                place = UnityEngine.Random.Range(0, 2);
            }
            else
            {
                place = 0;
            }
            whole.transform.parent = transform;
            whole.transform.position = m_createPlace[place].position;
            // With forward (0,0,1) and up (0,1,0), the velocity is (0, 12.5, 5): mostly upward, so
            // the prop arcs across the view.
            broken.GetComponent<Rigidbody>().velocity = (m_createPlace[place].forward + m_createPlace[0].up * 2.5f) * m_speed;
            // Angular velocity is in radians per second, so the prop tumbles about all three axes.
            broken.GetComponent<Rigidbody>().angularVelocity = new Vector3(10,10,10);
            return whole;
        }

        /// <summary>
        /// Multiplies the prefab's own volumes by the stored volume fraction. For example, a source
        /// at 0.5 with a fraction of 0.6 plays at 0.3.
        /// </summary>
        public void AdjustPropVolume(GameObject whole)
        {
            AudioSource[] aS_Whole = whole.GetComponentsInChildren<AudioSource>();
            AudioSource[] aS_Broken = whole.transform.GetChild(1).GetComponentsInChildren<AudioSource>();
            AudioSource am_Aud= whole.transform.GetChild(1).GetComponent<AudioSource>();
            am_Aud.volume = volume * am_Aud.volume;
            // Only the first two sources found in the whole hierarchy are scaled here; the prefab
            // must contain at least two.
            aS_Whole[0].volume = volume * aS_Whole[0].volume;
            aS_Whole[1].volume = volume * aS_Whole[1].volume;
            // Child 1 holds the broken version, so its sources play at the same scaled volume when
            // it appears.
            for (int i = 0; i < aS_Broken.Length; i++)
            {
                aS_Broken[i].volume = volume * aS_Broken[i].volume;
            }
        }
    }
}
