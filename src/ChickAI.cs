/*
 * Runs a chick's behaviour. While calm, it switches at random between idling and walking around
 * the center point. When hit or struck by an arrow, it shows the exclamation sign and runs in
 * circles at 1.5 times its speed for 8 seconds, then idles again. Hp is polled from AnimalModel
 * each frame; a change plays the hit clip, and Sigh follows once that clip is 90% done. runTime is
 * shared by the idle, walk and run timings.
 */
using UnityEngine;

public class ChickAI : MonoBehaviour
{
    Transform m_tran;

    int hp;
    /// <summary>
    /// Previous frame's hp; a mismatch with the model means a fresh hit.
    /// </summary>
    int lastHp;
    int speed;
    ChickAnim anim;
    AnimalModel animModle;

    #region 动物状态的bool值
    //跑状态
    bool isRun;
    //站住状态
    bool isIdle;
    //受伤状态
    bool isInjured;
    //走状态
    bool isWalk;

    #endregion

    Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    GameObject sigh;//惊叹号

    float runTime;
    float timer;//计时器
    /// <summary>
    /// Marks a scare-driven run, the only kind that ends by itself after 8 seconds.
    /// </summary>
    bool isSigh = false;

    #region 初始化
    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<ChickAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
    }

    // Use this for initialization
    void Start()
    {
        //生命
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        //速度
        speed = animModle.Speed;
        // Found and hidden here rather than in Awake, so Sigh relies on Start having run.
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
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
                // Removing the script and model stops later Update calls, so the death is reported
                // only once.
                Destroy(transform.GetComponent<ChickAI>());
                Destroy(transform.GetComponent<AnimalModel>());

            }
            //收到伤害
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isRun = false;
            }
            // Checked on every frame of play; isInjured limits it to once per hit.
            if (anim.GetInjured() >= 0.9f && isInjured)
            {
                isInjured = false;
                Sigh();
            }
        }

        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //状态完成计时
            if (isIdle)
            {
                runTime += Time.deltaTime;
                // Every 2.5 seconds of idling there is a coin flip. Random.Range(0, 2) returns 0
                // or 1, so the chick starts walking half the time and otherwise waits another 2.5
                // seconds.
                if (runTime >= 2.5f)
                {
                    if (Random.Range(0, 2) == 0)
                    {
                        SetWalk();
                    }
                    runTime = 0;
                }
            }
            if (isWalk)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);

                runTime += Time.deltaTime;
                // Likewise, every 3 seconds of walking there is a 50% chance to stop.
                if (runTime >= 3f)
                {
                    if (Random.Range(0, 2) == 0)
                    {
                        SetIdle();
                    }
                    runTime = 0;
                }
            }

            if (isRun)
            {
                // speed is in degrees per second around the center, so a speed of 10 turns 15
                // degrees per second while running.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * 1.5f * Time.deltaTime);
                runTime += Time.deltaTime;
                // Only a run started through Sigh ends here; a run started by SetRun alone
                // continues until another state is set.
                if (runTime >= 8 && isSigh)
                {
                    isSigh = false;
                    SetIdle();
                }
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
    #endregion

    #region 放个警告
    //设置状态为空转
    public void SetIdle()
    {
        runTime = 0;
        isRun = false;
        isWalk = false;
        isIdle = true;
        anim.PlayIdle();
    }

    //设置跑
    public void SetRun()
    {
        isIdle = false;
        isWalk = false;
        isRun = true;
        anim.PlayRun();
    }

    //设置走
    public void SetWalk()
    {
        // Resetting runTime makes the 3 second walk check count from now.
        runTime = 0;
        isIdle = false;
        isWalk = true;
        isRun = false;
        anim.PlayWalk();
    }
    #endregion

    #region 碰撞检测
    //与箭发生碰撞，发生惊扰
    void OnTriggerEnter(Collider collision)
    {
        // An arrow scares the chick only when it is not already running.
        if (collision.transform.tag == "arrow" && !isRun)
        {
            Sigh();
        }
    }

    void Sigh()
    {
        isSigh = true;
        // Resets runTime so the 8 second scared run counts from here.
        runTime = 0;
        timer = 0;
        sigh.SetActive(true);
        SetRun();
    }
    #endregion
}
