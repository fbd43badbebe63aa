/*
 * Abstract base for enemies. Awake sets default stats, and Start records the spawn point, the
 * Animator and the object named "player" with its controller. Every Update picks ATTACK when the
 * monster has HP, the player is alive and the player is within sight range; otherwise it picks
 * PATROL. On each switch it stops the other state's coroutine and starts the subclass's Attack or
 * Patrol coroutine. A hit from a Weapon-layer object goes through Damage, which clamps HP and, at
 * zero, plays the death animation and calls OnDeath to count the kill, disable colliders and roll
 * item drops.
 */
using UnityEngine;
using System.Collections;

public abstract class LostJungle_Monster : MonoBehaviour
{
    public enum MONSTER_STATE{
        EMPTY = 0,
        PATROL = 1,
        ATTACK = 2,
    }

    protected MONSTER_STATE m_state;

    protected Vector3 m_spawnPoint;

    protected int m_maxHP;
    protected int m_currentHP;
    protected int m_damage;

    private GameObject m_player;
    private LostJungle_PlayerController m_playerScript;

    protected float m_attackRange;
    protected float m_sightRange;

    protected Animator m_anim;

    protected float m_patrolSpeed;
    protected float m_chaseSpeed;

    private Coroutine m_attackCoroutine;
    private Coroutine m_patrolCoroutine;

    protected virtual void Awake()
    {
        m_maxHP = 100;
        m_currentHP = m_maxHP;
        m_damage = 10;
    }

    protected virtual void Start()
    {
        m_spawnPoint = gameObject.transform.position;
        m_anim = GetComponent<Animator>();
        m_player = GameObject.Find("player");
        Debug.Log(m_player);
        m_playerScript = m_player.GetComponent<LostJungle_PlayerController>();
        // EMPTY matches neither branch in Update, so the first frame always starts either Attack
        // or Patrol.
        m_state = MONSTER_STATE.EMPTY;
    }

    void Update()
    {
        if (HasAttackTarget())
        {
            if (m_state != MONSTER_STATE.ATTACK)
            {
                m_state = MONSTER_STATE.ATTACK;
                // The exclamation only appears when switching out of a running patrol, not on the
                // first frame coming from EMPTY.
                if (m_patrolCoroutine != null)
                {
                    ShowExclamation();
                    StopCoroutine(m_patrolCoroutine);
                    m_patrolCoroutine = null;
                }

                // The handle is kept so the PATROL branch can stop this coroutine when the target
                // is lost.
                m_attackCoroutine = StartCoroutine(Attack(m_player));
            }

        }
        else
        {
            if (m_state != MONSTER_STATE.PATROL)
            {
                m_state = MONSTER_STATE.PATROL;
                if (m_attackCoroutine != null)
                {
                    StopCoroutine(m_attackCoroutine);
                    m_attackCoroutine = null;
                }

                m_patrolCoroutine = StartCoroutine(Patrol());
            }
        }
    }

    protected abstract IEnumerator Attack(GameObject _target);

    protected abstract IEnumerator Patrol();

    private bool HasAttackTarget()
    {
        // Once HP reaches zero this returns false, so a dead monster falls back into PATROL on the
        // next Update.
        if (m_currentHP > 0 && m_playerScript.m_isAlive)
        {
            // The check is strict: a player exactly at m_sightRange is not a target.
            return Vector3.Distance(m_player.transform.position, gameObject.transform.position) < m_sightRange;
        }

        return false;
    }

    public bool IsAlive()
    {
        return m_currentHP > 0;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Weapon"))
        {
            // Disabling the weapon's box collider stops that same object from registering further
            // hits.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            Damage(50);
            // After being hit, the monster targets the player from any distance for as long as
            // both of them are alive.
            m_sightRange = Mathf.Infinity;
        }
    }

    void ShowExclamation()
    {
        // The offset is added in world space. The icon is parented to the monster so it follows
        // it, and it is removed after 1.5 s.
        GameObject exclamation = Instantiate(Resources.Load("TheLostJungle/IconQuest_red") as GameObject, gameObject.transform.position + new Vector3(0f, 1.5f, 0.5f), gameObject.transform.rotation, gameObject.transform);
        Destroy(exclamation, 1.5f);
    }

    protected void Damage(int _damage)
    {
        m_currentHP -= _damage;
        // The clamp keeps HP in [0, m_maxHP]. For example, 30 HP minus 50 gives -20, which becomes
        // 0 and takes the death branch. A negative argument heals, but never above the maximum.
        m_currentHP = Mathf.Clamp(m_currentHP, 0, m_maxHP);
        Debug.Log(gameObject.name + " HP: " + m_currentHP);
        if (m_currentHP > 0)
        {
            m_anim.SetTrigger("_damage");
        }
        else
        {
            // The attack flag is cleared so the death trigger is not competing with an active
            // attack pose.
            m_anim.SetBool("_attack", false);
            m_anim.SetTrigger("_death");
            OnDeath();
        }
    }

    /// <summary>
    /// 怪物杀死后调用，处理怪物的各项状态
    /// </summary>
    protected virtual void OnDeath()
    {
        // This is a persistent counter across sessions, which the start menu displays. GetInt
        // returns 0 when the key is missing.
        PlayerPrefs.SetInt("totalKilledMonsterNum", PlayerPrefs.GetInt("totalKilledMonsterNum") + 1);

        // Turning off every collider, children included, prevents further weapon collisions and so
        // stops Damage from being re-entered through OnCollisionEnter.
        foreach (Collider childCollider in gameObject.GetComponentsInChildren<Collider>())
        {
            childCollider.enabled = false;
        }

        LostJungle_GlobalThings.killedMonsterNum++;

        /* 怪物死后掉线索，水晶与符文*/
        if (Random.Range(0f, 1f) < LostJungle_GlobalThings.crystalProbability)
        {
            // Each of the three drops uses its own independent roll, so a kill can yield anywhere
            // from none to all three items. Each item is parented under the object named
            // "gameManageObj".
            Instantiate(Resources.Load("TheLostJungle/crystal") as GameObject, gameObject.transform.position, gameObject.transform.rotation,
                GameObject.Find("gameManageObj").transform);
        }

        if (Random.Range(0f, 1f) < LostJungle_GlobalThings.hpElixirProbability)
        {
            // The HP and MP runes are offset to opposite sides and 0.5 up, so they don't overlap
            // each other or the crystal.
            Instantiate(Resources.Load("TheLostJungle/HP_rune") as GameObject, gameObject.transform.position + new Vector3(0.2f, 0.5f, 0.2f), gameObject.transform.rotation,
                GameObject.Find("gameManageObj").transform);
        }

        if (Random.Range(0f, 1f) < LostJungle_GlobalThings.mpElixirProbability)
        {
            Instantiate(Resources.Load("TheLostJungle/MP_rune") as GameObject, gameObject.transform.position + new Vector3(-0.2f, 0.5f, -0.2f), gameObject.transform.rotation,
                GameObject.Find("gameManageObj").transform);
        }
    }

    /// <summary>
    /// 获取怪物当前状态
    /// </summary>
    public MONSTER_STATE GetState()
    {
        return m_state;
    }
}
