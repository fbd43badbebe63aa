/*
 * Runs a wolf during a hunt: it idles or circles the center, and once hit by an arrow or injured
 * it howls, then charges and bites. Each frame it reads health from AnimalModel. A drop plays the
 * hit clip, and when that clip ends, Sigh shows the alert text and SetAttack turns the wolf toward
 * centerPoint. Health handling runs while the game is playing or over, while movement and attacks
 * run only while playing. On death it reports to JudgeGame and removes its AI and model
 * components, so the death is handled once.
 */
using UnityEngine;

public class WolfAI : MonoBehaviour
{
    private Transform m_tran;
    private int hp;
    private int lastHp;
    private int speed;
    private WolfAnim anim;
    private AnimalModel animModle;
    /// <summary>
    /// The point the wolf circles while walking and heads toward when attacking.
    /// </summary>
    private Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    /// <summary>
    /// Target yaw for the random weaving; it alternates on either side of starAngel.
    /// </summary>
    private int angelY;
    private float starAngel;
    private bool isRun;
    private bool isWalk;
    private bool isIdle;
    private bool isSigh;
    private bool isAttack;
    private bool isInjured;
    /// <summary>
    /// Cleared after each bite and set back 2 seconds later by ContinueAttack.
    /// </summary>
    private bool canAttack = true;
    /// <summary>
    /// Refreshed only in SetAttack and while running.
    /// </summary>
    private float distance;
    private float sMove = -6;
    private GameObject sigh;

    //运动方向和转换
    private float runTime;
    //计时器
    private float timer;
    //受伤延迟
    private float sTime;

    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<WolfAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
    }

    void Start()
    {
        // Both start equal, so the first frame is not taken as an injury.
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
                // Destroying this component and AnimalModel stops further Updates, so the kill is
                // reported only once.
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                sigh.SetActive(false);
                isRun = false;
                isIdle = false;
                anim.PlayDeath();
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<WolfAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            else if (lastHp != hp)
            {
                // Any health change that is not lethal counts as a hit. It cancels running and
                // attacking until the hit clip ends.
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isAttack = false;
                isRun = false;
            }
            else if (anim.GetInjured() >= 1f && isInjured)
            {
                // Once the hit clip completes, Sigh restarts the attack with a fresh howl.
                Sigh();
                isInjured = false;
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //仇恨动画
            if (isAttack && canAttack)
            {
                // Running starts only after the howl clip has played through once.
                if (anim.GetThreat() >= 1f)
                {
                    isRun = true;
                    anim.PlayRun();
                    timer = 0;
                }
                // Within 5 units the wolf bites and damages the player by 2, and canAttack blocks
                // this branch for 2 seconds.
                if (distance <= 5f)
                {
                    isRun = false;
                    anim.PlayAttack();
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(2);
                    canAttack = false;
                    this.Invoke("ContinueAttack", 2f);
                }
                else if (distance <= 18 && distance >=0)
                {
                    // Between 0 and 18 units it faces centerPoint, so running carries it straight
                    // in.
                    m_tran.LookAt(centerPoint);
                }
                else//圆形随机运动
                {
                    // Farther out it weaves: every 1.1 seconds it turns to a yaw 15 to 44 degrees
                    // off starAngel, switching sides each time. Example: starAngel 90 with angelY
                    // 0 gives 90 plus an offset, such as 120; the next turn gives 90 minus an
                    // offset, such as 60.
                    runTime += Time.deltaTime;
                    if (runTime >= 1.1f)
                    {
                        runTime = 0;
                        if (angelY >= starAngel)
                        {
                            angelY = -Random.Range(15, 45) + (int)starAngel;
                        }
                        else
                        {
                            angelY = Random.Range(15, 45) + (int)starAngel;
                        }
                        iTween.RotateTo(gameObject, new Vector3(m_tran.eulerAngles.x, angelY, m_tran.eulerAngles.z), 1f);
                    }
                }
                if(isRun)
                {
                    // Distance is measured before the move, so the checks above use last frame's
                    // position.
                    distance = Vector3.Distance(m_tran.position, centerPoint);
                    m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                }
            }
            //游荡动画
            if (isWalk)
            {
                // Walking orbits centerPoint about the vertical axis at speed degrees per second.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                runTime += Time.deltaTime;
            }
            if (sigh.active)
            {
                timer += Time.deltaTime;
                // The alert text hides 3 seconds after Sigh reset the timer.
                if (timer >= 3f)
                {
                    sigh.SetActive(false);
                }
            }
        }
    }

    //继续攻击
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
    public void SetAttack()
    {
        //距离检查
        m_tran.LookAt(centerPoint);
        // Base heading for the weaving, taken after the wolf faces centerPoint.
        starAngel = m_tran.eulerAngles.y;
        angelY = 0;
        isIdle = false;
        isWalk = false;
        isAttack = true;
        distance = Vector3.Distance(m_tran.position, centerPoint);
        // Turns the alert text to match the wolf's facing.
        sigh.transform.rotation = m_tran.rotation;
        anim.PlayThreat();
    }

    void OnTriggerEnter(Collider collision)
    {
        // An arrow hit only alerts a wolf that is not already attacking.
        if (collision.transform.tag == "arrow")
        {
            if (!isAttack)
            {
                Sigh();
            }
        }
    }
    //受伤动画
    private void Sigh()
    {
        isSigh = true;
        timer = 0;
        sigh.SetActive(true);
        SetAttack();
    }
}
