/*
 * Controls a lion that circles centerPoint and, when startled by an arrow or a hit, roars and then
 * charges the center to strike. Health is read from AnimalModel every frame: a drop plays the hit
 * clip and cancels the attack, and when that clip completes, Sigh shows the Text marker and calls
 * SetAttack again. After the roar clip ends, the lion runs forward until it is within 5 units of
 * centerPoint. It then plays its attack, calls BodyGetHit(1) on JudgeGame, and waits 2 seconds
 * through Invoke before the next strike. Death reports to JudgeGame and removes this script and
 * the model.
 */
using UnityEngine;

public class LionAI : MonoBehaviour
{

    private Transform m_tran;

    //行动属性
    private int hp = 0;
    private int lastHp = 0;
    private int speed;  //速度

    private LionAnim anim;
    private AnimalModel animModle;

    //行为属性
    private bool isRun = false;
    private bool isWalk = false;
    private bool isIdle = false;
    private bool isSigh = false;
    private bool isAttack = false;
    private bool isInjured = false;

    private float distance;
    private Vector3 centerPoint = new Vector3(0, -0.9f, 0);

    private GameObject sigh;
    private float runTime;
    private float timer;

    /// <summary>
    /// Strike cooldown flag: cleared after each strike and set again by ContinueAttack 2 seconds
    /// later. While it is false, the whole attack block is skipped, including movement.
    /// </summary>
    private bool canAttack = true;

    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<LionAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
        
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
    }

    void Start()
    {
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        speed = animModle.Speed;
        timer = 0;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming || Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
        {
            hp = animModle.Hp;

            if (hp <= 0)
            {
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                sigh.SetActive(false);
                isRun = false;
                isIdle = false;
                anim.PlayDeath();
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<LionAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //受伤
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isAttack = false;
                isRun = false;
            }
            else if (anim.GetInjured() >= 1f && isInjured)
            {
                Sigh();
                isInjured = false;
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //攻击玩家
            if (isAttack)
            {
                if (canAttack) {
                    // Running starts only after the roar clip has played through once.
                    if (anim.GetThreat() >= 1.0f) {
                        isRun = true;
                        anim.PlayRun();
                    }

                    // distance is only recomputed while running, so SetAttack's value decides the
                    // first check: a lion that starts within 5 units strikes at once, even before
                    // the roar ends.
                    if (distance <= 5f) {
                        anim.PlayAttack();
                        // Nothing ends the attack after a strike, so a lion that stays within 5
                        // units strikes again every 2 seconds.
                        GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(1);
                        canAttack = false;
                        Invoke("ContinueAttack", 2);
                    }
                    else if (isRun) {
                        // Moves along the facing set in SetAttack: with Speed 4, a lion 20 units
                        // out reaches the 5-unit range in about 3.75 seconds.
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        distance = Vector3.Distance(m_tran.position, centerPoint);
                    }
                }
            }
            //转圈
            if (isWalk)
            {
                // SetAttack clears isWalk, so circling stops for the whole attack.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                runTime += Time.deltaTime;
            }

            //探明
            if (sigh.active)
            {
                timer += Time.deltaTime;

                if (timer >= 3f)
                {
                    sigh.SetActive(false);
                }
            }
        }
    }
    private void ContinueAttack()
    {
        canAttack = true;
    }
    public void SetIdle()
    {
        isWalk = false;
        isIdle = true;
        anim.PlayIdle();
    }

    public void SetWalk()
    {
        isIdle = false;
        isWalk = true;
        anim.PlayWalk();
    }

    //攻击玩家
    public void SetAttack()
    {
        isIdle = false;
        isWalk = false;
        isAttack = true;

        distance = Vector3.Distance(m_tran.position, centerPoint);
        // This facing is the direction the later forward run follows.
        m_tran.LookAt(centerPoint);

        sigh.transform.rotation = m_tran.rotation;
        //威胁
        anim.PlayThreat();
    }

    //碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
            // Ignoring arrows during an attack keeps Sigh from replaying the roar and resetting
            // distance mid-charge.
            if (!isAttack)
            {
                Sigh();
            }
        }
    }

    //探头
    private void Sigh()
    {
        isSigh = true;
        timer = 0;

        sigh.SetActive(true);
        
        // A startle leads straight into an attack, and the marker's 3-second countdown runs
        // alongside it.
        SetAttack();
    }
}
