/*
 * Runs a cheetah's behaviour. It can idle, walk around the center point, charge the player as the
 * bear does, or hunt another animal whose AnimalModel it damages. SetFalse clears all state flags
 * before each Set method raises one, so only one behaviour runs at a time. Hp changes polled from
 * AnimalModel trigger the hit clip and then an alarmed charge. Arrows do the same unless the
 * cheetah is already charging or hunting. The timer field is shared by the hunt cycle and the
 * exclamation sign.
 */
using UnityEngine;

public class CheetahAI : MonoBehaviour
{
    Transform m_tran;

    int hp;
    int lastHp;
    /// <summary>
    /// Stays at 10 until SetWalk or SetAttack copies the model speed; SetHunting multiplies
    /// whatever value is current.
    /// </summary>
    int speed = 10;
    CheetahAnim anim;
    AnimalModel animModle;

    #region 动物状态的bool值
    //跑状态
    bool isRun;
    //走状态
    bool isWalk;
    //站住状态
    bool isIdle;
    //惊起状态
    bool isSigh;
    //攻击状态
    bool isAttack;
    //受伤状态
    bool isInjured;
    //狩猎状态
    bool isHunting;
    #endregion

    GameObject sigh;

    Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    float distance;//与屏幕中心距离

    /// <summary>
    /// Both the hunt cycle and the sign's 3 second display add to this, so while both are active it
    /// advances twice per frame.
    /// </summary>
    float timer;//计时器
    /// <summary>
    /// Animal damaged during hunting; its AnimalModel is fetched on every hunt strike.
    /// </summary>
    Transform huntTarget;//狩猎目标

    #region 初始化
    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<CheetahAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        //生命
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        // Starts at 2, and SetHunting does not reset it, so a first hunt is already past the 1
        // second wait.
        timer = 2;
    }
    #endregion

    #region 主要进程

    // Update is called once per frame
    void Update()
    {
        //判断动物是否死亡
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming
            || Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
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
                Destroy(transform.GetComponent<CheetahAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //收到伤害
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isAttack = false;
                isRun = false;
            }
            else if (anim.GetInjured() >= 0.9f && isInjured)
            {
                Sigh();
                isInjured = false;
            }
        }

        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isAttack && canAttack)
            {
                // The cheetah stays in its threat pose until that clip is 90% done, then runs
                // toward the center.
                if (anim.GetThreat() >= 0.9f)
                {
                    anim.PlayRun();
                    isRun = true;
                }

                // Because distance is not updated during the cooldown, a cheetah already in range
                // strikes every 2 seconds.
                if (distance <= 5f)
                {
                    anim.PlayAttack();
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(2);
                    canAttack = false;
                    Invoke("ContinueAttack", 2f);
                }
                else if (isRun)
                {
                    m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, centerPoint);
                }
            }

            //走
            if (isWalk)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
            }

            //狩猎状态
            if (isHunting)
            {
                // After a strike resets the timer, the cheetah stands still for 1 second and
                // circles from 1 to 1.4 seconds. From 1.4 to 2 seconds it only replays the run
                // clip, and after that it circles again. It strikes once the timer reaches 3,
                // provided the last measured distance to the target is 3 or less.
                timer += Time.deltaTime;
                if (distance <= 3f && timer >= 3)
                {
                    anim.PlayAttack();
                    timer = 0;
                    // Injured with part 1 scales 40 by 0.9 to 36 before the target's defense is
                    // subtracted.
                    huntTarget.GetComponent<AnimalModel>().Injured(40, 1);
                }
                else if (timer >= 1.4f && timer <= 2f)
                {
                    anim.PlayRun();
                }
                else if (timer >= 1f)
                {
                    // distance is measured to the target, but the cheetah moves along its circle
                    // around the center rather than toward the target.
                    distance = Vector3.Distance(m_tran.position, huntTarget.position);
                    m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                }
            }

            //提示
            if (sigh.active)
            {
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    sigh.SetActive(false);
                }
            }
        }
    }

    bool canAttack = true; ////间隔进攻时间

    /// <summary>
    /// Invoked 2 seconds after a strike on the player.
    /// </summary>
    void ContinueAttack()
    {
        canAttack = true;
    }
    #endregion

    #region 方法集合
    //设置状态为空转
    public void SetIdle()
    {
        SetFalse();
        isIdle = true;
        anim.PlayIdle();
    }

    //设置走
    public void SetWalk()
    {
        // Walk and attack take speed from the model, which undoes any hunting boost.
        speed = animModle.Speed;
        SetFalse();
        isWalk = true;
        anim.PlayWalk();
    }

    //设置打人
    public void SetAttack()
    {
        speed = animModle.Speed;
        SetFalse();
        isAttack = true;
        //与中心点距离
        distance = Vector3.Distance(m_tran.position, centerPoint);
        m_tran.LookAt(centerPoint);//朝向现在的坐标
        sigh.transform.rotation = m_tran.rotation;
        anim.PlayThreat();
    }

    //猎兔子
    public void SetHunting(Transform target)
    {
        SetFalse();
        isHunting = true;
        huntTarget = target;
        //与目标距离
        distance = Vector3.Distance(m_tran.position, target.position);
        // Truncated to int: speed 10 becomes 13. A second call without SetWalk or SetAttack in
        // between raises it to 16.
        speed = (int)(speed * 1.3);
        anim.PlayRun();
    }
    #endregion

    #region 碰撞检测
    //与箭发生碰撞，发生惊扰
    void OnTriggerEnter(Collider collision)
    {
        // Arrows are ignored while the cheetah is charging or hunting.
        if (collision.transform.tag == "arrow" && !isAttack && !isHunting)
        {
            Sigh();
        }
    }

    //惊吓
    void Sigh()
    {
        isSigh = true;
        // Resetting timer here restarts the sign's 3 second display; SetAttack then clears every
        // other state, hunting included.
        timer = 0;
        sigh.SetActive(true);
        SetAttack();
    }

    //全状态设为伪
    void SetFalse()
    {
        isRun = false;
        isWalk = false;
        isIdle = false;
        isSigh = false;
        isAttack = false;
        isInjured = false;
        isHunting = false;
    }
    #endregion
}
