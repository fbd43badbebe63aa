/*
 * Controls a hippo kept at water height modelY that swims in circles and dives, charges the boat,
 * and reacts to health changes read from AnimalModel. A drop in Hp stops all movement and plays
 * the hit clip. Once that clip is 90% played, Sigh makes the hippo swim 1.6 times faster with the
 * Text marker shown until the marker times out and Speed is restored. SetAttack aims at one of two
 * side points; after the threat clip the hippo charges, reports a boat hit on arrival, backs off
 * at half speed for 3 seconds and charges again. One timer field is shared by the attack, swim and
 * marker phases, so a reset in one phase affects the others.
 */
using UnityEngine;

public class HippopotamusAI : MonoBehaviour
{

    private Transform m_tran;

    //行动属性
    private int hp = 0;
    private int lastHp = 0;
    private int speed;  //速度

    private HippopotamusAnim anim;
    private AnimalModel animModle;

    private Vector3 selectPos;
    /// <summary>
    /// Target of the latest dive or surfacing tween.
    /// </summary>
    private Vector3 swimPos;

    //行为属性
    private bool isRun = false;
    private bool isSwim = false;
    private bool isSigh = false;
    private bool isAttack = false;
    private bool isInjured = false;
    private bool isDiving = false;
    /// <summary>
    /// Distance to selectPos, refreshed only while charging and at the end of a retreat, so the
    /// arrival check uses the last computed value.
    /// </summary>
    private float distance;

    private Vector3 centerPoint = new Vector3(0, -4.8f, 0);
    /// <summary>
    /// The two charge targets at water height; SetAttack chooses between them.
    /// </summary>
    private Vector3 rightPos = new Vector3(6, -4.8f, 0);
    private Vector3 leftPos = new Vector3(-6, -4.8f, 0);

    //生气标志
    private GameObject sigh;

    private float timer;

    /// <summary>
    /// Water-surface height: Awake snaps the hippo to it, and both the marker phase and the
    /// surfacing tween bring it back here.
    /// </summary>
    float modelY = -4.8F;
    void Awake()
    {
        m_tran = transform;
        m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
        swimPos = m_tran.position;
        anim = m_tran.GetComponent<HippopotamusAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
        
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
    }

    void Start()
    {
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
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                sigh.SetActive(false);
                isRun = false;
                isSwim = false;
                anim.PlayDeath();
                
                // The hippo sinks to y -5 over 3 seconds while the death clip plays.
                iTween.MoveTo(m_tran.gameObject, new Vector3(m_tran.position.x, -5, m_tran.position.z), 3f);
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<HippopotamusAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            //受伤
            else if (lastHp != hp)
            {
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isAttack = false;
                isRun = false;
                isSwim = false;
            }
            else if (anim.GetInjured() >= 0.9f && isInjured)
            {
                Sigh();
                isInjured = false;
            }
        }
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //发怒
            if (isAttack)
            {
                timer += Time.deltaTime;

                // Charging begins once the threat clip is 80% played; threat and attack name the
                // same clip in HippopotamusAnim.
                if (anim.GetThreat() >= 0.8f)
                {
                    isRun = true;
                    anim.PlaySwim();
                }

                // On arrival the hippo turns to centerPoint, so the half-speed backward move below
                // carries it away from the center.
                if (distance <= 0.5f && isRun)
                {
                    m_tran.LookAt(centerPoint);
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BoatGetHit();
                    isRun = false;
                    timer = 0;
                }
                else if (isRun)
                {
                    m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, selectPos);
                }

                if (!isRun)
                {
                    // -speed / 2 is integer division: with Speed 5 the retreat moves at 2 units
                    // per second, not 2.5.
                    m_tran.Translate(Vector3.forward * -speed / 2 * Time.deltaTime);
                    if (timer >= 3f)
                    {
                        distance = Vector3.Distance(m_tran.position, selectPos);
                        timer = 0;
                        isRun = true;
                    }
                }
            }


            //游动
            if (isSwim)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);

                timer += Time.deltaTime;

                // With isDiving clear, 5 seconds of swimming start a 2-second dive to y -6.5; 5
                // seconds after that, the hippo surfaces to modelY over 1 second and the cycle
                // repeats.
                if (!isDiving && timer >= 5f)
                {
                    isDiving = true;
                    timer = 0;
                    swimPos = new Vector3(m_tran.position.x, -6.5f, m_tran.position.z);
                    iTween.MoveTo(m_tran.gameObject, swimPos, 2f);
                }

                if (isDiving && timer >= 5f)
                {
                    anim.PlaySwim();
                    timer = 0;
                    isDiving = false;
                    swimPos = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
                    iTween.MoveTo(m_tran.gameObject, swimPos, 1f);
                }
            }

            //探明
            if (sigh.active)
            {
                // While the marker shows, the height is pinned to modelY every frame, holding the
                // hippo at the surface during that time.
                m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);

                // When swimming, the swim block has already advanced timer this frame. After Sigh,
                // which sets isSwim, the marker therefore hides 4.5 seconds later, before the
                // 5-second dive.
                if (!isSwim)
                {
                    timer += Time.deltaTime;
                }

                if (timer >= 4.5f)
                {
                    speed = animModle.Speed;
                    sigh.SetActive(false);
                }
            }
        }
    }

    public void SetIdle()
    {
        isSwim = false;
        anim.PlayIdle();
    }

    //游动
    public void SetSwim()
    {
        isSwim = true;
        anim.PlaySwim();
    }

    public void SetAttack()
    {
        isRun = false;
        isSwim = false;
        isAttack = true;

        // Chooses whichever point is farther, with leftPos on a tie: at x = 2, rightPos is 4 away
        // and leftPos 8, so leftPos is chosen.
        selectPos = (Vector3.Distance(m_tran.position, rightPos) > Vector3.Distance(m_tran.position, leftPos)) ? rightPos : leftPos;
        // Aiming at selectPos at the hippo's own height keeps it level, so the forward charge
        // stays in the water plane.
        m_tran.LookAt(new Vector3(selectPos.x, m_tran.position.y, selectPos.z));
        distance = Vector3.Distance(m_tran.position, selectPos);

        sigh.transform.rotation = m_tran.rotation;

        anim.PlayThreat();
    }

    //碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
            // Arrows that arrive during an attack are ignored; otherwise Sigh switches the hippo
            // to fast swimming.
            if (!isAttack)
            {
                Sigh();
            }
        }
    }

    //沮丧
    private void Sigh()
    {
        // Clearing isDiving makes the next 5-second mark start a dive rather than a surfacing.
        isDiving = false;
        isSwim = true;
        isSigh = true;
        timer = 0;

        // The boost uses the current speed and truncates: Speed 25 becomes 40, and a second Sigh
        // before the marker times out makes it 64.
        speed = (int)(1.6f * speed);
        sigh.SetActive(true);
    }
}
