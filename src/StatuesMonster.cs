/*
 * Flying monster driven by a two-state machine. In fly it follows a chain of CircleItem waypoints
 * and, outside its cooldown, rolls each frame to switch to attack. In attack it closes on the
 * tagged target and sends PetrifyAtk at a fixed interval until the attack animation time runs out.
 * Arrow hits lower its health, update the shared health bar and reveal up to three damage pieces
 * as loss passes 30, 50 and 80 percent. On death it adds 10 to a stored score and tells its
 * spawner to drop it.
 */
using UnityEngine;

public class StatuesMonster : MonoBehaviour
{
    public animationStr fly;
    public animationStr attack;
    public animationStr death;
    public MonsterState mMonsterState;
    public float attackMinDistance;
    public string attackTag;
    private Transform atkTarget;
    #region 飞行的所需的参数变量
    private CircleItem rootItem;
    public float movspeed;
    public float atktime; 
    /// <summary>
    /// Time since the last PetrifyAtk within the current attack, compared with atktime.
    /// </summary>
    private float atkrote;
    public float attacks;
    public float atkRands;
    public float attackCD;
    private float atktimer;
    /// <summary>
    /// Cooldown clock, counted only in fly state after an attack roll succeeds.
    /// </summary>
    private float attackRote;
    private bool atkIsCd;
    /// <summary>
    /// Distance to the target at which attack stops approaching and starts striking.
    /// </summary>
    public float minAttackDistance;
    #endregion
    private Animation mAnimationCol;
    /// <summary>
    /// Time spent in range during the current attack; the attack ends when it reaches the attack
    /// clip's playtime.
    /// </summary>
    private float animtimer;
    public NeskKongLong myMather;
    #region 自身敌人状态字段
    public float mmaxhp;//最大血量
    /// <summary>
    /// Remaining health, set to mmaxhp in Start and kept at or above zero by BeHint.
    /// </summary>
    private float mremhp;
    public GameObject squirtBlood; 
    public string mname;
    #endregion
    #region 怪物碎裂
    public GameObject[] boolds;
    #endregion
    // Use this for initialization
    void Start()
    {
        atkTarget = GameObject.FindGameObjectWithTag(attackTag).transform;
        // Starts from the head of the shared waypoint chain.
        rootItem = circleRoto._instance.headTrans;
        mAnimationCol = GetComponent<Animation>();
        mremhp = mmaxhp;
        RandAttackTime();
    }
    void RandAttackTime()
    {
        atktimer = Random.Range(atktimer, atktimer + 6);
    }
    // Update is called once per frame
    void Update()
    {
        float movDis = Vector3.Distance(transform.position, rootItem.transform.position);//当前怪物距离自己的目标点的位移距离
        switch (mMonsterState)
        {//状态机
            case MonsterState.attack:
                // Only time in range counts toward ending the attack; while out of range the
                // monster keeps approaching and stays in attack.
                if (Vector3.Distance(transform.position, atkTarget.position) <= minAttackDistance)
                {//在攻击范围之内
                    animtimer += Time.deltaTime;
                    if (animtimer >= attack.playtime)
                    {
                        mMonsterState = MonsterState.fly;
                        atkrote = 0;
                        RandAttackTime();
                    }
                    else
                    {
                        mAnimationCol.CrossFade(attack.animationname);
                        atkrote += Time.deltaTime;
                        if (atkrote >= atktime)
                        {
                            atkrote = 0;
                            //伤害攻击玩家
                            atkTarget.SendMessage("PetrifyAtk");
                        }
                    }

                }
                else
                {//不在攻击范围之内,就靠近玩家
                    transform.LookAt(atkTarget);
                    // Movement is per frame and not scaled by Time.deltaTime, so movspeed is
                    // distance per frame.
                    transform.Translate(Vector3.forward * movspeed, Space.Self);
                }
                break;
            case MonsterState.fly:
                mAnimationCol.CrossFade(fly.animationname);
                // Within 0.3 units of a node the next node becomes the target on that frame, with
                // no movement that frame.
                if (movDis >= 0.3f)
                {//移动朝向点
                    transform.LookAt(rootItem.transform);
                    transform.Translate(Vector3.forward * movspeed, Space.Self);
                }
                else
                {
                    rootItem = rootItem.nextnode;
                }
                if (atkIsCd == false)
                {
                    // Rolled every frame while not cooling down, so atkRands is a per-frame
                    // chance: 0.01 at 60 frames per second gives about a 45 percent chance each
                    // second.
                    float atk = Random.Range(0f, 1f);
                    if (atkRands >= atk)
                    {//概率可以攻击
                        // The cooldown only advances during fly, so time spent attacking does not
                        // count toward attackCD.
                        atkIsCd = true; 
                        //改变状态机,飞翔修改成攻击
                        mMonsterState = MonsterState.attack;//注意点
                        animtimer = 0;
                        atkrote = 0;
                    }
                }
                if (atkIsCd == true)
                {//在cd中
                    attackRote += Time.deltaTime;
                    if (attackRote >= attackCD)
                    {
                        attackRote = 0;
                        atkIsCd = false;
                    }
                }
                break;
            case MonsterState.death:
                break;
            default:
                break;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        float hurt = 0;
        // Only colliders tagged Bullete that carry a BowMov deal damage.
        if (other.tag == "Bullete")
        {
            BowMov bowMov = other.GetComponent<BowMov>();
            if (bowMov != null)
            {
                hurt = bowMov.m_hurt;
            }
        }
        if (hurt > 0)
        {
            BeHint(hurt);
        }
    }
    /// <summary>
    /// 受击
    /// </summary>
    void BeHint(float _hurt)
    {
        if (mMonsterState != MonsterState.death)//没有死亡
        {
            Instantiate(squirtBlood, new Vector3(transform.position.x, transform.position.y + 2.0f, transform.position.z), Quaternion.identity);
            // Clamps so health lands on exactly zero: 30 left and a 50 hit give 0, while the
            // message still reports 50 damage.
            if (mremhp > _hurt)
            {
                mremhp -= _hurt;
            }
            else
            {
                mremhp -= mremhp;
            }
            HPbarShow._instance.ShowHP(mmaxhp, mremhp, mname, string.Empty, "造成了" + _hurt + "点伤害");
            // Runs once, because the outer check skips every later hit after the state becomes
            // death.
            if (mremhp <= 0)
            {
                int scorenum = PlayerPrefs.GetInt("WalMarScore_dragon") + 10;//杀死怪兽得10分
                PlayerPrefs.SetInt("WalMarScore_dragon", scorenum);
                mMonsterState = MonsterState.death;
                mAnimationCol.CrossFade(death.animationname);
                Destroy(gameObject, death.playtime);
                // Removed from the spawner's list at once, although the object lives on for
                // death.playtime.
                if (myMather != null) myMather.Remover(gameObject);
            }
            // Loss as a percentage of max: max 200 and 120 left give 80 / 2 = 40, which reveals
            // only the first piece.
            float value = mmaxhp - mremhp;
            value = value / (mmaxhp / 100);
            // Each threshold re-activates its piece with a fresh random X rotation on every hit
            // past it; boolds needs at least three entries.
            if (value >= 30)
            {
                boolds[0].SetActive(true);
                Vector3 angles = boolds[0].transform.eulerAngles;
                boolds[0].transform.eulerAngles = new Vector3(Random.Range(0f, 360f), angles.y, angles.z);
            }
            if (value >= 50) //已杀50
            {
                boolds[1].SetActive(true);
                Vector3 angles = boolds[1].transform.eulerAngles;
                boolds[1].transform.eulerAngles = new Vector3(Random.Range(0f, 360f), angles.y, angles.z);
            }
            if (value >= 80)//已杀80
            {
                boolds[2].SetActive(true);
                Vector3 angles = boolds[2].transform.eulerAngles;
                boolds[2].transform.eulerAngles = new Vector3(Random.Range(0f, 360f), angles.y, angles.z);
            }
        }
    }
}
