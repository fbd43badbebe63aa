/*
 * Controls a dromedary that idles, walks or runs in a circle around a ground-level center and
 * flees when shot. A drop in the hp read from the AnimalModel plays the hit clip. When that clip
 * is 90 percent through, a blood effect spawns and Sigh starts a run. An arrow trigger also calls
 * Sigh, but only while the animal is not running. After 8 s of running it drops to a walk at 80
 * percent of its model speed. A fatal hp reports the death, plays the death clip and removes this
 * component and the model.
 */
using UnityEngine;

/// <summary>
/// 实现骆驼的动作
/// 
/// </summary>
public class DromaderAI : MonoBehaviour
{

    private Transform m_tran;

    private int hp;
    private int lastHp;
    private int speed;

    private DromaderAnim anim;

    private AnimalModel animModle;

    private Vector3 centerPoint = new Vector3(0, -0.9f, 0);


    bool isRun;
    bool isIdle;
    bool isInjured;
    bool isWalk;

    GameObject sigh;
    GameObject bloodSplatterFX;

    float runTime;
    float timer;

    bool isSigh;


    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<DromaderAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
    }
    void Start()
    {
        bloodSplatterFX = Resources.Load("FX/BloodSplatterPrefab") as GameObject;
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        speed = animModle.Speed;
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
        timer = 0;


    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming ||
            Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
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
                Destroy(transform.GetComponent<DromaderAI>());
                Destroy(transform.GetComponent<AnimalModel>());

            }
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isRun = false;
            }



            // This test sits outside the else chain and runs every frame; isInjured limits it to
            // one Sigh and one blood effect per hit.
            if (anim.GetInjured() >= 0.9f && isInjured)
            {
                isInjured = false;
                Sigh();
                Instantiate(bloodSplatterFX, this.transform.position, this.transform.rotation);

            }
        }
        //游戏进行时
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isRun)
            {
                // Running and walking orbit centerPoint at speed degrees per second; only the
                // speed value differs.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                runTime += Time.deltaTime;
                // isSigh is set only by Sigh and cleared at the first switch to walking, so the 8
                // s limit applies once per alarm.
                if (runTime >= 8 && isSigh)
                {
                    isSigh = false;
                    SetWalk();
                }
            }

            if (isWalk)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
            }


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

    public void SetIdle()
    {
        isWalk = false;
        isRun = false;
        isIdle = true;
        anim.PlayIdle();
    }

    public void SetRun()
    {
        // Scales the current speed, so two SetRun calls without a SetWalk in between compound: 10
        // becomes 16, then 25.
        speed = (int)(speed * 1.6f);
        isWalk = false;
        isIdle = false;
        isRun = true;
        anim.PlayRun();
    }

    public void SetWalk()
    {
        // Starts from the model value rather than the current one, which undoes any run boost; a
        // model speed of 10 gives 8.
        speed = (int)(animModle.Speed * 0.8);
        isWalk = true;
        isIdle = false;
        isRun = false;
        anim.PlayWalk();
    }

    void OnTriggerEnter(Collider collision)
    {
        // The !isRun guard stops arrows from calling SetRun again while a run is under way.
        if (collision.transform.tag == "arrow" && !isRun)
        {
                Sigh();
        }
    }


    private void Sigh()
    {
        isSigh = true;
        // Restarts both the 8 s run clock and the 3 s text countdown.
        runTime = 0;
        timer = 0;
        sigh.SetActive(true);
        SetRun();
    }
}
