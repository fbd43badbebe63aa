/*
 * Runs a walking zombie: SetAttackTarget stores a target with DeadAwake_FriendState and after 1 s
 * faces it and sets the NavMeshAgent destination to where it stood. While the state is isgaming,
 * Update tracks distance until it is under 2, then stops and every attackSpeed seconds randomly
 * attacks or bites, costing the target one HP; finished hit and attack clips restart movement.
 * HitBody, HitHead and BoomDeath arrive by SendMessage, and Death scores the kill and reports to
 * DeadAwake_OverConditions; any other state pauses the agent.
 */
using UnityEngine;
using UnityEngine.AI;

public class DeadAwake_Zombie1_AI : MonoBehaviour {

    private Transform m_tran;
    private Transform attackTarget;
    private DeadAwake_FriendState attackTarget_CScript;
    private Animator anim;
    private NavMeshAgent navMeshAgent;

    private int hp;         //僵尸生命值
    private int damage;     //僵尸伤害
    private int playerDamage; //玩家伤害
    private float attackSpeed; //攻击速度
    private float speed;        //移动速度
    private float distance;     //距离
    /// <summary>
    /// timer starts at 0, so the first strike comes 1.5 s after reaching the target.
    /// </summary>
    private float timer;
    private bool ismove;    //是否移动
    private bool ispause;

    private string hitName;
    private string attackName;
    private string moveAnimator;

    private void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<Animator>();
        navMeshAgent = m_tran.GetComponent<NavMeshAgent>();
    }

    private void Start()
    {
        playerDamage = DeadAwake_PlayerDataCtrl._playerMold._playerDamage;
        hitName = "Base Layer.hit";
        attackName = "Base Layer.attack";
        Init();
        DeadAwake_EnemyAudio.instance.FindAudio("gethit");
    }

    private void Init()
    {
        hp = 10;
        damage = 1;
        navMeshAgent.speed = 1f;
        attackSpeed = 1.5f;
        moveAnimator = "walk";  //跑run  走walk
    }

    private void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState == DeadAwake_GameSceneState.isgaming)
        {
            if (ispause)
            {
                ispause = false;
                navMeshAgent.Resume();
            }

            if (ismove)
            {
                // Distance is not re-measured once below 2, so the zombie keeps attacking from its
                // spot.
                if (distance >= 2)
                {
                    distance = Vector3.Distance(m_tran.position, attackTarget.position);
                    
                }
                else
                {
                    navMeshAgent.Stop();
                    timer += Time.deltaTime;
                    if (timer >= attackSpeed)
                    {
                        m_tran.LookAt(new Vector3(attackTarget.position.x, m_tran.position.y, attackTarget.position.z));
                        
                        ismove = false;
                        timer = 0;
                        // Random.Range with ints excludes the upper bound, so i is 0 or 1 with
                        // equal odds and doubles as the attack type passed to ReduceHp.
                        int i = Random.Range(0, 2);
                        if (i == 0)
                        {
                            anim.Play("attack");
                        }
                        else
                        {
                            anim.Play("bite");
                        }
                        attackTarget_CScript.ReduceHp(i);
                        Invoke("GoGoGo", attackSpeed);
                    }
                }
            }
            // attackName matches only the attack clip, so after a bite movement comes back through
            // the scheduled GoGoGo.
            if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                if (anim.GetCurrentAnimatorStateInfo(0).IsName(hitName))
                {
                    anim.Play(moveAnimator);
                    ismove = true;
                    navMeshAgent.Resume();
                }
                else if (anim.GetCurrentAnimatorStateInfo(0).IsName(attackName))
                {
                    anim.Play("idle");
                    ismove = true;
                    navMeshAgent.Resume();
                }
            }
        }
        else
        {
            ispause = true;
            navMeshAgent.Stop();
        }
    }

    private void GoGoGo()
    {
        anim.Play("idle");
        ismove = true;
        navMeshAgent.Resume();
    }

    private void HitBody()
    {
        navMeshAgent.Stop();
        ismove = false;
        // With hp 10 and a playerDamage of 4, body hits leave 6, 2, then -2, so the third kills.
        hp -= playerDamage;
        if (hp > 0)
        {
            anim.Play("hit");
        }
        else
        {
            anim.Play("death02");
            Death();
        }
    }

    private void HitHead()
    {
        // A head hit kills at once, whatever hp remains.
        DeadAwake_EnemyAudio.instance.PlayAuio("gethit");
        anim.Play("death");
        Death();
    }
    private void BoomDeath()
    {
        DeadAwake_EnemyAudio.instance.PlayAuio("gethit");
        anim.Play("death02");
        Death();
    }

    private void Death()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first kill stores 10.
        int coinNumber = PlayerPrefs.GetInt("WalMarScore_walker") + 10;
        PlayerPrefs.SetInt("WalMarScore_walker", coinNumber);
        m_tran.Find("Mini").gameObject.SetActive(false);
        navMeshAgent.Stop();
        ismove = false;
        hp = 0;
        // Removing this component ends Update, letting the death clip play until the object goes 7
        // s later.
        Destroy(m_tran.GetComponent<DeadAwake_Zombie1_AI>());
        m_tran.tag = "Untagged";
        Destroy(m_tran.gameObject, 7);
        GameObject.Find("MsCtrl").GetComponent<DeadAwake_OverConditions>().ReduceEnemy(m_tran);
    }

    public void SetAttackTarget(Transform target)
    {
        attackTarget = target;
        attackTarget_CScript = attackTarget.GetComponent<DeadAwake_FriendState>();
        Invoke("DelayAction",1.0f);
    }
    
    private void DelayAction()
    {
        m_tran.LookAt(new Vector3(attackTarget.position.x,m_tran.position.y,attackTarget.position.z));
        ismove = true;
        distance = Vector3.Distance(m_tran.position, attackTarget.position);
        anim.Play(moveAnimator);
        navMeshAgent.destination = attackTarget.position;
    }
}
