/*
 * Runs a boar's behaviour from its AnimalModel hp and from arrow triggers. While running, it
 * circles the center point. When hurt or hit by an arrow, it turns to the center and charges at
 * once, with no roar first. Each frame of the charge moves it forward at full model speed until it
 * is within 5 units. It then attacks, hits the player for 2 through JudgeGame, and pauses 2
 * seconds before the next strike. SetIdle, SetRun and SetAttack are public, and BoarAnim plays the
 * clips.
 */
using UnityEngine;

public class BoarAI : MonoBehaviour
{
    Transform m_tran;

    //动物的生命
    int hp;
    /// <summary>
    /// Previous frame's hp; a mismatch with AnimalModel.Hp means the boar was just hit.
    /// </summary>
    int lastHp;
    //动物的速度
    int speed;
    BoarAnim anim;
    AnimalModel animModle;

    #region 动物状态的BOOL值
    //跑状态
    bool isRun;
    //站住状态
    bool isIdle;
    //受伤状态
    bool isInjured;
    //惊起状态
    bool isSigh;
    //攻击状态
    bool isAttack = false;

    #endregion

    float distance = 0;//与中心点距离
    Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    GameObject sigh;//惊叹号
    float timer;//计时器

    #region 初始化
    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<BoarAnim>();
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
        //速度
        speed = animModle.Speed;
        timer = 0;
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
                // Destroying this script and the model ends its Update calls, so AnimalDie is sent
                // once.
                Destroy(transform.GetComponent<BoarAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //收到伤害
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                // isAttack stays set here, so a charging boar keeps moving while the hit clip
                // plays.
                isInjured = true;
            }
            else if (anim.GetInjured() >= 0.9f && isInjured)
            {
                // Once the hit clip is 90% through, the boar drops its current movement and Sigh
                // starts a fresh charge.
                isRun = false;
                isAttack = false;
                isInjured = false;
                Sigh();
            }

        }
        //游戏正常流程
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isAttack && canAttack)
            {
                // Movement stops while canAttack is false. Because the boar is then still within
                // range, the strike repeats every 2 seconds.
                m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                distance = Vector3.Distance(m_tran.position, centerPoint);
                if (distance <= 5f)
                {
                    anim.PlayAttack();
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(2);
                    canAttack = false;
                    Invoke("ContinueAttack", 2f);
                }
            }

            if (isRun)
            {
                // Circles at speed degrees per second around the center.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
            }

            //提示
            if (sigh.active)
            {
                // Hides the exclamation sign 3 seconds after Sigh reset the timer.
                timer += Time.deltaTime;
                if (timer >= 3)
                {
                    sigh.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// 间隔进攻
    /// </summary>
    bool canAttack = true;
    /// <summary>
    /// Called by Invoke two seconds after a strike.
    /// </summary>
    void ContinueAttack()
    {
        canAttack = true;
    }
    #endregion

    #region 放个警告
    //设置状态为空转
    public void SetIdle()
    {
        isRun = false;
        isIdle = true;
        anim.PlayIdle();
    }

    //设置跑
    public void SetRun()
    {
        isIdle = false;
        isRun = true;
        anim.PlayRun();
    }

    //设置攻击
    public void SetAttack()
    {
        isIdle = false;
        isRun = false;
        isAttack = true;
        // LookAt points the forward axis at the center so the charge translation heads there, and
        // the sign is rotated to face the same way.
        m_tran.LookAt(centerPoint);//朝向现在的坐标
        sigh.transform.rotation = m_tran.rotation;
        anim.PlayRun();
    }
    #endregion

    #region 碰撞检测
    //与箭发生碰撞，发生惊扰
    void OnTriggerEnter(Collider collision)
    {
        // Arrows only matter while the boar is not already charging.
        if (collision.transform.tag == "arrow" && !isAttack)
        {
            Sigh();
        }
    }

    void Sigh()
    {
        isSigh = true;
        timer = 0;
        sigh.SetActive(true);
        SetAttack();
    }
    #endregion
}
