/*
 * Runs one wave. Start finds the monster manager, its spawn points and the player, then spawns the
 * beasts and registers two tips with the player's observer. Each frame, Update recounts the living
 * beasts, publishes the kill count to LostJungle_GlobalThings and marks the wave finished when
 * none remain. Otherwise Update advances a timer that stops at m_timeOfOneDay and raises
 * m_timeOut. Battle music plays while any living beast is in the ATTACK state, and OnDestroy
 * unregisters the tips and destroys the spawned beasts.
 */
using UnityEngine;
using System.Collections.Generic;

public class LostJungle_MonsterWave : MonoBehaviour
{
    /// <summary>
    /// This field is static, so it is shared by every wave, and it sets how many beasts spawn.
    /// </summary>
    public static int m_waveNum;
    public float m_timeOfOneDay { get; set; }

    private int m_monsterNumLeft;
    private int m_monsterNumInit;
    private List<GameObject> m_monsters;
    private GameObject m_monsterManager;
    private Transform m_spawnPoints;
    private AudioSource m_battleBGM;
    private float m_currentTime;
    public bool m_isFinished;

    private LostJungle_PlayerController m_player;
    private List<LostJungle_Tip> m_tips;

    public bool m_timeOut { get; set; }

    private void Awake()
    {
        m_currentTime = 0;
        // This is the wave clock's length in seconds, since Update adds Time.deltaTime, and
        // callers can change it after Awake through the property.
        m_timeOfOneDay = 180;
        m_timeOut = false;
        m_isFinished = false;
    }

    void Start()
    {
        // These objects are looked up by name, so a monsterManager with a spawnPoints child and a
        // player must exist when the wave starts.
        m_monsterManager = GameObject.Find("monsterManager");
        m_battleBGM = m_monsterManager.GetComponent<AudioSource>();
        m_spawnPoints = m_monsterManager.transform.Find("spawnPoints");
        m_monsters = new List<GameObject>();

        m_player = GameObject.Find("player").GetComponent<LostJungle_PlayerController>();

        GenerateMonsters();
        RegisterTips();
    }

    private void RegisterTips()
    {
        string tip_oneMonster = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage(
            "只剩一只了", LostJungle_GlobalThings.language);
        string tip_timeLeft = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage(
            "天快黑了，必须尽快消灭所有怪物", LostJungle_GlobalThings.language);
        
        m_tips = new List<LostJungle_Tip>();
        m_tips.Add(new LostJungle_Tip(tip_oneMonster, delegate
        {
            // m_monsterNumLeft is set in GenerateMonsters before registration and refreshed by
            // Update, so this tip holds whenever exactly one beast is alive.
            return (m_monsterNumLeft == 1);
        }, 0.1f, 1, 1));
        m_tips.Add(new LostJungle_Tip(tip_timeLeft, delegate
        {
            // This tip fires after 60% of the day has passed, for example at 108 of 180 seconds.
            return ((m_currentTime / m_timeOfOneDay) > 0.6f);
        }, 1.5f, 1, 1));
        m_player.gameObject.GetComponent<LostJungle_PlayerObserve>().Register(m_tips);
    }

    private void OnDestroy()
    {
        // The same list instance built in RegisterTips is unregistered here.
        m_player.gameObject.GetComponent<LostJungle_PlayerObserve>().Unregister(m_tips);

        foreach (var mon in m_monsters)
        {
            Destroy(mon);
        }
    }

    private void GenerateMonsters()
    {
        // The integer Random.Range excludes its max, so with wave 0 and ten spawn points the count
        // is 2 to 4. Both bounds are capped at the spawn point count, and equal bounds return that
        // value.
        m_monsterNumInit = Random.Range(Mathf.Clamp(m_waveNum + 2, 0, m_spawnPoints.childCount),
                                        Mathf.Clamp(m_waveNum + 5, 0, m_spawnPoints.childCount));
        m_monsterNumLeft = m_monsterNumInit;
        LostJungle_GlobalThings.monsterNeeded = m_monsterNumInit;
        Debug.Log("生成了 " + m_monsterNumInit + " 只怪物");

        HashSet<int> spawnIndices = new HashSet<int>();
        // Indices are drawn until enough distinct ones exist, so no two beasts share a point, and
        // the loop ends because the count never exceeds the number of points.
        while (spawnIndices.Count < m_monsterNumInit)
        {
            spawnIndices.Add(Random.Range(0, m_spawnPoints.childCount));
        }

        foreach (var i in spawnIndices)
        {
            Transform spawnPoint = m_spawnPoints.GetChild(i);
            // This gives 1, 2 or 3, so the default branch spawns the bear.
            switch (Random.Range(1, 4))
            {
                case 1:
                    Debug.Log("tiger spawnpoint:  " + spawnPoint);
                    m_monsters.Add(Instantiate(Resources.Load("TheLostJungle/tiger"), spawnPoint.position, spawnPoint.rotation, m_monsterManager.transform) as GameObject);
                    break;
                  
                case 2:
                    Debug.Log("wolf spawnpoint:  " + spawnPoint);
                    m_monsters.Add(Instantiate(Resources.Load("TheLostJungle/wolf"), spawnPoint.position, spawnPoint.rotation, m_monsterManager.transform) as GameObject);
                    break;
                default:
                    Debug.Log("bear spawnpoint:  " + spawnPoint);
                    m_monsters.Add(Instantiate(Resources.Load("TheLostJungle/bear"), spawnPoint.position, spawnPoint.rotation, m_monsterManager.transform) as GameObject);
                    break;
            }  
        }
    }

    void Update()
    {
        bool isSomeoneAttacking = false;
        int aliveCount = 0;
        foreach (var monster in m_monsters)
        {
            if (monster.GetComponent<LostJungle_Monster>().IsAlive())
            {
                // Only living beasts in the ATTACK state set this flag, and the flag drives the
                // music below.
                if (monster.GetComponent<LostJungle_Monster>().GetState() == LostJungle_Monster.MONSTER_STATE.ATTACK)
                    isSomeoneAttacking = true;
                aliveCount++;
            }
        }
        m_monsterNumLeft = aliveCount;
        LostJungle_GlobalThings.monsterKilled = m_monsterNumInit - m_monsterNumLeft;

        if (m_monsterNumLeft == 0)
        {
            m_isFinished = true;
        }
        else
        {
            // The clock stops once every beast is dead. Otherwise it keeps running and is held at
            // m_timeOfOneDay once m_timeOut is raised.
            m_currentTime += Time.deltaTime;
            if (m_currentTime > m_timeOfOneDay)
            {
                m_currentTime = m_timeOfOneDay;
                m_timeOut = true;
            }
        }

        if (isSomeoneAttacking)
        {
            if (!m_battleBGM.isPlaying)
            {
                m_battleBGM.Play();
            }
        }
        else
        {
            // Stop runs on every frame in which no beast attacks, so the track halts as soon as
            // the last attack ends.
            m_battleBGM.Stop();
        }
    }

    public float GetTime()
    {
        return m_currentTime;
    }

    public void ReTiming()
    {
        // Only the clock and the timeout restart, and m_isFinished and the beasts are left as they
        // are.
        m_timeOut = false;
        m_currentTime = 0;
    }
}
