/*
 * Runs a zebra during a hunt: it grazes, runs back and forth on a circle around centerPoint, and
 * looks around when alarmed. Health is read from AnimalModel each frame while the game is playing
 * or over. A drop plays the hit clip and stops running, and once that clip is nearly done, Sigh
 * plays the look-around with the alert text. When the look-around nearly ends, the zebra returns
 * to idle. On death it reports to JudgeGame and removes its AI and model components.
 */
using UnityEngine;

public class ZebraAI : MonoBehaviour
{
    private Transform m_tran;
    private int hp;
    private int lastHp;
    private int speed;
    private ZebraAnim anim;
    private AnimalModel animModle;
    private Vector3 centerPoint = new Vector3(0, -0.9f, 0);
    private bool isRun;
    private bool isIdle;
    private bool isInjured;
    private GameObject sigh;

    //运动方向和转换
    private float runTime;
    //已受伤
    private bool isSigh;

    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<ZebraAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
    }

    void Start()
    {
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        speed = animModle.Speed;
        // The alert text is found in Start, so it is ready before the first Update.
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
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
                Destroy(transform.GetComponent<ZebraAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isRun = false;
            }
            // Hit recovery fires at 90% of the hit clip rather than at its end.
            if (anim.GetInjured() >= 0.9f && isInjured)
            {
                isInjured = false;
                Sigh();
            }

        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isRun)
            {
                runTime += Time.deltaTime;
                // Orbits centerPoint at speed degrees per second.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                // Every 5 seconds the zebra turns around and negates speed, so it reverses along
                // the circle. Example: at speed 30 it sweeps 150 degrees, then runs back at -30.
                if (runTime >= 5f)
                {
                    runTime = 0;
                    m_tran.eulerAngles = new Vector3(m_tran.eulerAngles.x, m_tran.eulerAngles.y + 180f, m_tran.eulerAngles.z);
                    speed = -speed;
                }
            }
            // When the look-around reaches 90% with the alert showing, the alert ends and the
            // zebra returns to idle.
            if (sigh.active && anim.GetSigh() >= 0.9f)
            {
                sigh.SetActive(false);
                SetIdle();
            }
        }
    }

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
        // Resets the timer so a new run lasts a full 5 seconds before the first turn.
        runTime = 0;
        anim.PlayRun();
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
            // An arrow alarms the zebra only when it is not running.
            if (!isRun)
            {
                Sigh();
            }

        }
    }
    //受伤动画
    private void Sigh()
    {
        anim.PlaySigh();
        isSigh = true;
        isIdle = false;
        sigh.SetActive(true);
    }
}
