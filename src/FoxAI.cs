/*
 * Moves a fox in circles around centerPoint and reacts to arrows and to health changes read from
 * AnimalModel every frame. A drop in Hp plays the hit clip; once that clip is 90% played, Sigh
 * shows the Text marker and starts a run that turns to idle after 8 seconds. If Hp is at or below
 * zero, the fox instead reports its death to the JudgeGame on the MSG object and removes this
 * script and the model. Health is checked in the playing and game-over states, but movement and
 * timers run only while playing.
 */
using UnityEngine;

public class FoxAI : MonoBehaviour
{

    private Transform m_tran;

    //行动属性
    private int hp = 0;
    /// <summary>
    /// Health seen on the previous frame; any difference from AnimalModel.Hp is what marks a new
    /// hit.
    /// </summary>
    private int lastHp = 0;
    //速度
    private int speed;

    private FoxAnim anim;
    private AnimalModel animModle;

    //行为属性
    private bool isRun = false;
    private bool isIdle = false;
    private bool isInjured = false;

    private GameObject sigh;
    private float runTime;
    private float timer;
    private bool isSigh = false;

    private Vector3 centerPoint = new Vector3(0, -0.9f, 0);

    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<FoxAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
    }

    void Start()
    {
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        speed = animModle.Speed;
        
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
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
                // Removing this script and the model stops later Update calls, so the death is
                // reported to JudgeGame only once while the GameObject stays to show the death
                // clip.
                Destroy(transform.GetComponent<FoxAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //受伤
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isRun = false;
            }

            // Outside the else chain, but isInjured makes Sigh fire once per hit, after the hit
            // clip is 90% played.
            if (anim.GetInjured() >= 0.9f && isInjured)
            {
                isInjured = false;
                Sigh();
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //转圈
            if (isRun)
            {
                // speed is degrees per second around the vertical axis through centerPoint: with
                // Speed 30, one full circle takes 12 seconds.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                runTime += Time.deltaTime;

                // isSigh limits the stop to runs started by Sigh; a run started only through
                // SetRun keeps circling until SetIdle.
                if (runTime >= 8f && isSigh)
                {
                    isSigh = false;
                    SetIdle();
                }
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

    //狐狸状态
    public void SetIdle()
    {
        isRun = false;
        isIdle = true;
        anim.PlayIdle();
    }

    public void SetRun()
    {
        isIdle = false;
        isRun = true;
        anim.PlayRun();
    }

    //碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        // Only a fox that is not already running is startled; arrows hitting a running fox change
        // nothing here.
        if (collision.transform.tag == "arrow")
        {
            if (!isRun)
            {
                Sigh();
            }
        }
    }

    //探头
    private void Sigh()
    {
        isSigh = true;
        runTime = 0;
        timer = 0;

        sigh.SetActive(true);

        SetRun();
    }
}
