/*
 * Drives a crocodile that circles a fixed center at water level, lunges toward the farther of two
 * side points, and dives out of sight after being hurt. Each frame Update copies hp from the
 * AnimalModel. A drop in hp plays the hit clip, and when that clip ends the crocodile sinks,
 * raises the shared CrocodileHatred flag and resurfaces at a shifted spot. While that flag is
 * raised, every crocodile that reads the same CrocodileHatred object and is not submerged calls
 * Sigh each frame and so attacks. One timer field serves the death delay, the dive, the retreat
 * pause and the alert text, so each phase resets it before it counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrocodileAI : MonoBehaviour
{
    private Transform m_tran;

    private int hp;
    private int lastHp;
    private float modelY = -3f;
    private int speed;

    private CrocodileAnim anim;

    private AnimalModel animModle;

    private CrocodileHatred cHatred;

    /// <summary>
    /// Pivot for the circling walk and the point the crocodile turns to after a hit on the boat;
    /// its y matches modelY.
    /// </summary>
    private Vector3 centerPoint = new Vector3(0, -3, 0);

    private Vector3 selectPos;

    /// <summary>
    /// Two attack targets mirrored across the center; SetAttack picks one of them.
    /// </summary>
    private Vector3 rightPos = new Vector3(6, -3, 0);

    private Vector3 leftPos = new Vector3(-6, -3, 0);


    bool isDie;
    bool isRun;
    bool isWalk;
    bool isIdle;
    bool isSigh;
    bool isAttack;
    bool isInjured;
    bool isLatent;

    private float distance;


    GameObject sigh;
    GameObject mini;

    float timer;


    void Awake()
    {
        m_tran = transform;
        m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
        anim = m_tran.GetComponent<CrocodileAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
        // The shared object is found by its cloned name, so it must already exist when this Awake
        // runs or GetComponent is called on a null result.
        cHatred = GameObject.Find("CrocodileHatred(Clone)").GetComponent<CrocodileHatred>();
        // The child named Text is the alert that Sigh shows; Update hides it again once timer
        // reaches 3.
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
        mini = m_tran.Find("Mini").gameObject;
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
        // Damage and death are tracked in gameover and win as well, while all movement below runs
        // only in isgaming.
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming ||
            Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover||
             Animals_GameState._instance.gameSceneState == Animals_GameSceneState.win)
        {
            hp = animModle.Hp;
            timer += Time.deltaTime;
            if (isDie)
            {
                // The death is reported only 2.5 s after hp reached zero, so the death clip and
                // the first sink can play. The body is then turned belly up and floated to y = -2,
                // and the AI and model components are removed.
                if (timer >= 2.5f)
                {
                    GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                    isDie = false;
                    m_tran.eulerAngles = new Vector3(m_tran.eulerAngles.x, m_tran.eulerAngles.y, 180);
                    iTween.MoveTo(gameObject, new Vector3(m_tran.position.x, -2f, m_tran.position.z), 2.5f);
                    Destroy(transform.GetComponent<CrocodileAI>());
                    Destroy(transform.GetComponent<AnimalModel>());
                }
            }

            // The !isDie guard keeps the death from being restarted every frame while the 2.5 s
            // delay runs.
            if (hp <= 0 && !isDie)
            {
                sigh.SetActive(false);
                isRun = false;
                isIdle = false;
                isWalk = false;
                isAttack = false;
                isDie = true;
                timer = 0;
                anim.PlayDeath();
                iTween.MoveTo(gameObject, new Vector3(m_tran.position.x, -5f, m_tran.position.z), 1.5f);
                Destroy(mini);
            }
            else if (lastHp != hp)
            {
                // Any non-fatal change in hp counts as a hit; attacking and walking stop while the
                // hit clip plays.
                lastHp = hp;
                anim.PlayInjured();
                isInjured = true;
                isAttack = false;
                isRun = false;
                isWalk = false;
            }
            else if (anim.GetInjured() >= 1 && isInjured)
            {
                // When the hit clip has played through (normalizedTime 1), the crocodile sinks to
                // y = -5 over 3 s, marks itself latent and raises the flag that rouses the others.
                iTween.MoveTo(gameObject, new Vector3(m_tran.position.x, -5F, m_tran.position.z), 3);
                isInjured = false;
                isLatent = true;
                cHatred.SetHatred();
                timer = 0;
            }
        }

        //游戏进行时
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            // Submerged crocodiles ignore the flag; they resurface on their own in the block
            // below.
            if (cHatred.GetHatred() && !isLatent)
            {
                Sigh();
            }


            if (isLatent)
            {
                // timer is also advanced in the block above during play, so the 5 s threshold is
                // reached after about 2.5 s of real time.
                timer += Time.deltaTime;
                if (timer >= 5)
                {
                    timer = 0;
                    isLatent = false;
                    // Shifts 5 to 9 units along both x and z while still under water, because
                    // Random.Range with ints excludes the upper bound. It then rises back to
                    // modelY over 3 s and attacks again.
                    m_tran.position = new Vector3(m_tran.position.x + Random.Range(5, 10), -5, m_tran.position.z + Random.Range(5, 10));
                    iTween.MoveTo(gameObject, new Vector3(m_tran.position.x, modelY, m_tran.position.z), 3);
                    Sigh();
                }
            }

            if (isAttack)
            {
                // Lunging begins only once the threat clip has played to its end.
                if (anim.GetThreat() >= 1)
                {
                    isRun = true;
                    anim.PlayRun();
                }
                // Within 0.5 units of the target, the crocodile turns to the center, reports a hit
                // on the boat and switches to backing off.
                if (distance <= 0.5f && isRun)
                {
                    m_tran.LookAt(centerPoint);
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BoatGetHit();
                    isRun = false;
                    timer = 0;
                }
                else if (isRun)
                {
                    // distance is refreshed only while running, so the arrival test reads the
                    // value from the previous frame.
                    m_tran.Translate(Vector3.forward * speed * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, selectPos);
                }
                if (!isRun)
                {
                    // Moves backwards at half speed until timer reaches 3. It then measures the
                    // distance again and runs forward, so after a hit it keeps cycling between
                    // retreat and lunge.
                    m_tran.Translate(Vector3.forward * (-speed) / 2 * Time.deltaTime);
                    if (timer >= 3)
                    {
                        distance = Vector3.Distance(m_tran.position, selectPos);

                        timer = 0;
                        isRun = true;
                    }
                }


            }

            if (isWalk)
            {
                // The walk is an orbit around centerPoint at speed degrees per second.
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
            }

            // The alert hides at timer 3; since timer is shared, any reset elsewhere keeps the
            // alert up longer.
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
        isIdle = false;
        isWalk = false;
        isAttack = true;
        // Picks the farther side point. For example, from x = -2 the distances are 8 to rightPos
        // and 4 to leftPos, so rightPos is chosen and the path crosses past the center.
        selectPos = (Vector3.Distance(m_tran.position, rightPos) > Vector3.Distance(m_tran.position, leftPos)) ? rightPos : leftPos;
        // Uses its own y for the look point, so the crocodile turns only about the vertical axis.
        m_tran.LookAt(new Vector3(selectPos.x, m_tran.position.y, selectPos.z));
        distance = Vector3.Distance(m_tran.position, selectPos);
        // Turns the alert text to match the new heading.
        sigh.transform.rotation = m_tran.rotation;
        anim.PlayThreat();
    }

    void OnTriggerEnter(Collider collision)
    {
        // An arrow hit starts an attack only when the crocodile is neither attacking nor dying.
        if (collision.transform.tag == "arrow" && !isAttack && !isDie)
        {
                Sigh();
        }
    }


    /// <summary>
    /// Stops the walk, shows the alert and goes straight into SetAttack. Resetting timer restarts
    /// the text's three-second countdown.
    /// </summary>
    private void Sigh()
    {
        isWalk = false;
        isSigh = true;

        timer = 0;
        sigh.SetActive(true);
        SetAttack();
    }
}
