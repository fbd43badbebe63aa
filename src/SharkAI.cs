/*
 * Controls a shark kept at water height modelY that circles centerPoint, hunts a target animal and
 * charges the boat, all without an animation component. A change in AnimalModel health starts a
 * 1-second knockback. Afterwards the shark either resumes swimming and charges 7 seconds later or,
 * if it was hunting, restores Speed and charges at once through Sigh. Hunting circles until the
 * shark is within 3 units of the target, calls Injured(40, 1) on the target's AnimalModel, dives
 * for 5.5 seconds and surfaces to repeat. One timer field serves the attack, hunt, swim and marker
 * phases, so a reset in one restarts the others.
 */
using UnityEngine;

public class SharkAI : MonoBehaviour
{

    private Transform m_tran;

    //行动属性
    private int hp = 0;
    private int lastHp = 0;
    private int speed;  //速度

    private AnimalModel animModle;

    private Vector3 selectPos;

    //行为属性
    private bool isSwim = false;
    private bool isSigh = false;
    private bool isAttack = false;
    private bool isInjured = false;
    private bool isHunting = false;
    private bool isidle = false;
    private bool isGo = false;

    private float distance;

    private GameObject sigh;
    private float timer;

    private Transform huntTarget;
    /// <summary>
    /// Knockback timer, counted only while a health change has not yet been accepted into lastHp.
    /// </summary>
    private float tmr;

    float modelY = -3f;
    private Vector3 centerPoint = new Vector3(0, -3f, 0);
    private Vector3 rightPos = new Vector3(6, -3f, 0);
    /// <summary>
    /// The two charge targets at water height; SetAttack chooses between them.
    /// </summary>
    private Vector3 leftPos = new Vector3(-6, -3f, 0);

    void Awake()
    {
        m_tran = transform;
        m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
        animModle = m_tran.GetComponent<AnimalModel>();
        
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);

        // Speed is read here, before Start, so a SetHunting call made right after spawning boosts
        // the real value rather than zero.
        speed = animModle.Speed;
    }

    void Start()
    {
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        timer = 0;
        tmr = 0;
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
                isSwim = false;

                // With no death clip, the sinking tween to y -5 over 3 seconds is the only death
                // motion.
                iTween.MoveTo(m_tran.gameObject, new Vector3(m_tran.position.x, -5f, m_tran.position.z), 3f);
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<SharkAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //受伤
            else if (lastHp != hp)
            {
                // lastHp is only updated once tmr reaches 1 second, so this branch runs every
                // frame for that second.
                tmr += Time.deltaTime;
                isAttack = false;
                isSwim = false;
                // The shark backs away along its facing at full speed: with Speed 10 it moves 10
                // units over the knockback.
                m_tran.Translate(Vector3.forward * -speed * Time.deltaTime);
                if (tmr >= 1f)
                {
                    tmr = 0f;
                    lastHp = hp;
                    isInjured = true;
                    // A hit while hunting restores the speed SetHunting raised and turns straight
                    // to attack; otherwise the shark swims, and isInjured later triggers the
                    // attack.
                    if (isHunting)
                    {
                        speed = animModle.Speed;
                        Sigh();
                        isInjured = false;
                    }
                    else { SetSwim(); }
                }
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //进攻
            if (isAttack)
            {
                timer += Time.deltaTime;

                if (distance <= 0.5f && isGo)
                {
                    m_tran.LookAt(centerPoint);
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BoatGetHit();
                    isGo = false;
                    timer = 0;
                }
                else if (isGo)
                {
                    m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, selectPos);
                }

                if (!isGo)
                {
                    // -speed / 2 is integer division: with Speed 7 the retreat moves at 3 units
                    // per second.
                    m_tran.Translate(Vector3.forward * -speed / 2 * Time.deltaTime);
                    if (timer >= 3f)
                    {
                        distance = Vector3.Distance(m_tran.position, selectPos);
                        timer = 0;
                        isGo = true;
                    }
                }
            }

            //跟踪
            if (isHunting)
            {
                timer += Time.deltaTime;

                // distance is to huntTarget while the RotateAround pivot is centerPoint, so the
                // shark only closes to 3 units if the target lies near its circle.
                if (distance <= 3f && !isidle)
                {
                    isidle = true;
                    timer = 0;
                    huntTarget.GetComponent<AnimalModel>().Injured(40, 1);
                    iTween.MoveTo(m_tran.gameObject, new Vector3(m_tran.position.x, -5f, m_tran.position.z), 2f);
                }
                else if (!isidle)
                {
                    m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, huntTarget.position);
                }

                // After 5.5 seconds the shark surfaces and recomputes distance; a target still
                // within 3 units is struck again on the next frame.
                if (isidle && timer >= 5.5f)
                {
                    isidle = false;
                    distance = Vector3.Distance(m_tran.position, huntTarget.position);
                    iTween.MoveTo(m_tran.gameObject, new Vector3(m_tran.position.x, -3f, m_tran.position.z), 2f);
                }
            }

            //游动
            if (isSwim)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                timer += Time.deltaTime;
                // isInjured is set only by the non-hunting knockback path, so this delayed attack
                // follows a hit and not a plain SetSwim.
                if (isInjured && timer >= 7f)
                {
                    isInjured = false;
                    timer = 0;
                    SetAttack();
                }
            }

            //探明
            if (sigh.active && timer >= 3f)
            {
                sigh.SetActive(false);
            }
        }
    }

    //游动
    public void SetSwim()
    {
        isHunting = false;
        isSwim = true;
        isAttack = false;
        timer = 0;
    }

    public void SetAttack()
    {
        isGo = true;
        isSwim = false;
        isAttack = true;

        // Chooses whichever point is farther, with leftPos on a tie: at x = -1, rightPos is 7 away
        // and leftPos 5, so rightPos is chosen.
        selectPos = (Vector3.Distance(m_tran.position, rightPos) > Vector3.Distance(m_tran.position, leftPos)) ? rightPos : leftPos;
        m_tran.LookAt(new Vector3(selectPos.x, m_tran.position.y, selectPos.z));
        distance = Vector3.Distance(m_tran.position, selectPos);

        sigh.transform.rotation = m_tran.rotation;
    }

    public void SetHunting(Transform target)
    {
        isAttack = false;
        isSwim = false;
        isHunting = true;
        huntTarget = target;
        distance = Vector3.Distance(m_tran.position, target.position);
        // The boost truncates and compounds with repeated calls: Speed 10 becomes 12, but Speed 4
        // stays 4 because 4.8 truncates.
        speed = (int)(speed * 1.2);
    }

    //碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
            // Arrows are ignored during a charge; otherwise Sigh cancels hunting or swimming and
            // starts one.
            if (!isAttack)
            {
                Sigh();
            }
        }
    }

    //沮丧
    private void Sigh()
    {
        isHunting = false;
        isAttack = false;
        isSwim = false;
        isSigh = true;
        timer = 0;

        sigh.SetActive(true);

        SetAttack();
    }
}
