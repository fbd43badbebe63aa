/*
 * Per-prop data and trail effect. The Inspector sets the experience rewards, the spawn probability
 * and the hit count. Start takes the parent's third child as the ghost object, caches that
 * object's children, and turns the trail on when PlayManager already reports the combo state.
 * While the trail is on, GhostEffect moves the cached ghosts along the prop's recent path every
 * 0.28 seconds. OutLineUpdate sets the outline color back to white every half second for the
 * prop's whole life.
 */
using UnityEngine;
using System.Collections;

namespace NinjaDojo
{
    public class PropsCharacter : MonoBehaviour
    {
        public int m_hitExperience;         //击中获得的经验值
        public int m_breakExperience;       //击破获得的经验值
        public float m_probability = 0f;    //道具出现的概率
        public int m_hitTime = 0;         //被击中的次数

        private int m_currentHitTime = 0; //当前被击中的次数
        private GameObject m_ghost;
        private Transform[] m_ghosts;

        public int M_currentHitTime
        {
            get { return m_currentHitTime; }
            set { m_currentHitTime = value; }
        }

        public GameObject M_ghost
        {
            get { return m_ghost; }
        }

        private void Start()
        {
            // Requires the parent to have at least three children. PropsCollection reads the same
            // child as its ghost.
            m_ghost = transform.parent.GetChild(2).gameObject;
            InitGhostArray();

            //界面刷新进来时处于连击状态
            if (PlayManager.M_playerInstance.M_isComboState)
            {
                // A prop spawned during the combo state joins the trail effect straight away.
                EnableGhostEffectOrNot(true);
            }

            //定时设置道具轮廓颜色
            StartCoroutine(OutLineUpdate());
        }

        private void InitGhostArray() {
            m_ghosts = new Transform[m_ghost.transform.childCount];
            for(int i =0; i < m_ghost.transform.childCount; i++) {
                m_ghosts[i] = m_ghost.transform.GetChild(i);
            }
        }

        public void EnableGhostEffectOrNot(bool isEnable)
        {
            if (m_ghost != null)
            {
                m_ghost.SetActive(isEnable);
                if (isEnable)
                {
                    // Started by name so the string form of StopCoroutine can stop it when the
                    // trail is turned off.
                    StartCoroutine("GhostEffect");
                }
                else
                {
                    StopCoroutine("GhostEffect");
                }
            }
        }

        /// <summary>
        /// WaitForSeconds uses scaled time, so at a time scale of 0.5 a tick takes 0.56 real
        /// seconds.
        /// </summary>
        private IEnumerator GhostEffect()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.28f);
                Vector3 pos = transform.position;
                Quaternion qua = transform.rotation;
                // Shifts the poses from back to front, so each ghost copies the pose its neighbour
                // had before this tick. Ghost 0 takes the prop's current pose. With three ghosts,
                // ghost 2 shows where the prop was two ticks earlier. The loop needs at least one
                // ghost.
                for (int i = m_ghosts.Length - 1; i > 0; i--)
                {
                    m_ghosts[i].position = m_ghosts[i - 1].position;
                    m_ghosts[i].rotation = m_ghosts[i - 1].rotation;
                }
                m_ghosts[0].position = pos;
                m_ghosts[0].rotation = qua;
            }
        }

        //定时设置道具轮廓颜色
        private IEnumerator OutLineUpdate()
        {
            while (true)
            {
                // Sets the outline back to white every half second, which undoes any other outline
                // color within that time.
                GetComponent<Renderer>().material.SetColor("_OutLine_Color", Color.white);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
