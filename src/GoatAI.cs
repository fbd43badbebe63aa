/*
 * Controls a goat that grazes in place, walks toward centerPoint on command and reacts to health
 * changes read from AnimalModel every frame. A drop in Hp plays the hit clip and, once that clip
 * is 90% played, returns the goat to idle. Hp at or below zero reports the death to JudgeGame and
 * removes this script and the model. SetForce walks the goat forward for 13 seconds before it
 * stops, idles and plays the goat sound. Arrows only show the Text marker for 3 seconds and do not
 * change movement.
 */
using UnityEngine;

public class GoatAI : MonoBehaviour
{

    private Transform m_tran;

    //行动属性
    private int hp = 0;
    private int lastHp = 0;
    private int speed;  //速度

    private GoatAnim anim;
    private AnimalModel animModle;

    private bool isIdle = false;
    private bool isInjured = false;
    private bool isForce = false;
    /// <summary>
    /// Target of SetForce; the goat is aimed here once, and the walk then keeps that heading
    /// without steering.
    /// </summary>
    private Vector3 centerPoint = new Vector3(4f, -0.9f, 0);

    private GameObject sigh;
    private float runTime;
    private float timer;
    private float walkTimer;
    private float dis;

    void Awake()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<GoatAnim>();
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
                isIdle = false;
                isForce = false;
                anim.PlayDeath();
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<GoatAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //受伤
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                // A hit ends the forced walk; walkTimer keeps its value until the next SetForce
                // resets it.
                isForce = false;
            }

            // isInjured makes this return to idle fire once per hit, after the hit clip is 90%
            // played.
            if (anim.GetInjured() >= 0.9f && isInjured)
            {
                isInjured = false;
                SetIdle();
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //探明
            if (sigh.active)
            {
                timer += Time.deltaTime;

                if (timer >= 3f)
                {
                    sigh.SetActive(false);
                }
            }
            if (isForce)
            {
                walkTimer += Time.deltaTime;
                if (walkTimer <= 13f)
                {
                    // The walk moves at 30% of Speed: with Speed 10 the goat covers 3 units per
                    // second, about 39 units over the 13 seconds.
                    transform.Translate(Vector3.forward * speed * 0.3f * Time.deltaTime);
                }
                else
                {
                    anim.PlayIdle();
                    isForce = false;
                    anim.PlayAudio();
                    walkTimer = 0;
                }
            }
        }
    }


    public void SetIdle()
    {
        isIdle = true;
        anim.PlayIdle();
    }

    public void SetRun()
    {
        isIdle = false;
        anim.PlayRun();
    }

    public void SetForce()
    {
        isIdle = false;
        isForce = true;
        walkTimer = 0;
        // Facing is set only here, so Update's forward movement heads toward centerPoint as seen
        // at this moment.
        transform.LookAt(centerPoint);
        anim.PlayWalk();
    }

    //碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
            Sigh();
        }
    }

    //探头
    private void Sigh()
    {
        timer = 0;
        sigh.SetActive(true);

        // Turns the marker's forward axis toward the world origin, once per arrow hit.
        sigh.transform.LookAt(Vector3.zero);
    }
}
