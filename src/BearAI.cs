/*
 * Runs a bear's behaviour by polling its AnimalModel each frame. A drop in hp plays the hit clip,
 * and once that clip finishes the bear becomes alarmed and charges the center point; an arrow
 * trigger does the same without damage. The charge waits for the roar clip to finish, then moves
 * the bear toward the center. Within 5 units it hits the player through JudgeGame, then waits a 2
 * second cooldown. SetIdle, SetWalk and SetAttack are the public ways to pick a state, and
 * BearAnim plays the matching clips.
 */
using UnityEngine;

public class BearAI : MonoBehaviour
{
    Transform m_tran;

    int hp;
    /// <summary>
    /// Hp seen on the previous frame; any difference from AnimalModel.Hp counts as a new hit.
    /// </summary>
    int lastHp;
    int speed;
    BearAnim anim;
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
    #endregion

    GameObject sigh;

    /// <summary>
    /// Point the bear circles while walking and charges toward when attacking.
    /// </summary>
    Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    /// <summary>
    /// Set in SetAttack, then refreshed only while the bear is running.
    /// </summary>
    float distance;//与屏幕中心距离

    float runTime;
    float timer;//计时器

    #region 初始化
    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<BearAnim>();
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
                // Removing this script and the AnimalModel stops further Update calls, so the
                // death is reported once; the Mini child is removed with them.
                Destroy(transform.GetComponent<BearAI>());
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
            else if (anim.GetInjured() >= 1 && isInjured)
            {
                // Normalized time reaches 1 when the hit clip has played once, so the alarm
                // follows the end of the hit animation.
                Sigh();
                isInjured = false;
            }
        }

        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isAttack && canAttack)
            {
                // The bear holds still during the roar and starts running once the threat clip has
                // played through.
                if (anim.GetThreat() >= 1)
                {
                    isRun = true;
                    anim.PlayRun();
                }

                // distance is not updated during the cooldown, so once the bear is in range it
                // strikes again every 2 seconds.
                if (distance <= 5f)
                {
                    anim.PlayAttack();
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(1);
                    canAttack = false;
                    Invoke("ContinueAttack", 2f);
                }
                else if (isRun)
                {
                    // Moves at 65% of the model speed along its facing, which SetAttack pointed at
                    // the center.
                    m_tran.Translate(Vector3.forward * speed * 0.65F * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, centerPoint);
                }
            }

            //走
            if (isWalk)
            {
                // speed is used as degrees per second of rotation around the center.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                runTime += Time.deltaTime;
            }

            //提示
            if (sigh.active)
            {
                timer += Time.deltaTime;
                // Hides the exclamation sign 3 seconds after Sigh reset the timer.
                if (timer >= 3)
                {
                    sigh.SetActive(false);
                }
            }

        }
    }

    bool canAttack = true;
    /// <summary>
    /// Invoked 2 seconds after each strike to allow the next one.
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
        isWalk = false;
        isIdle = true;
        anim.PlayIdle();
    }

    //设置走
    public void SetWalk()
    {
        isIdle = false;
        isWalk = true;
        anim.PlayWalk();
    }

    //设置打人
    public void SetAttack()
    {
        isIdle = false;
        isWalk = false;
        isAttack = true;
        //与中心点距离
        distance = Vector3.Distance(m_tran.position, centerPoint);
        // Facing the center makes the forward translation in Update head toward it, and the sign
        // is turned to match.
        m_tran.LookAt(centerPoint);//朝向现在的坐标
        sigh.transform.rotation = m_tran.rotation;
        anim.PlayThreat();
    }

    void OnTriggerEnter(Collider collision)
    {
        // Arrows only alarm the bear while it is not already attacking.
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
