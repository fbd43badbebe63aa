/*
 * Flies an eagle in a circle around a center point at height 1 and lets it strike either the
 * player or another animal. SetAttack aims the eagle at the center, and Update flies it forward
 * until it is within 5 units. From there it deals one hit to the player every 2 s through Invoke.
 * SetHunting sets a target and raises speed by 30 percent. Within 3 units and after 3 s, the eagle
 * deals 40 to the target, pauses, and resumes at 1.5 times its model speed.
 */
using UnityEngine;

/// <summary>
/// 实现老鹰的动作
/// 
/// </summary>
public class EagleAI : MonoBehaviour
{

    private Transform m_tran;

    private int hp;
    private int lastHp;
    private float modelY = 1;
    private int speed;
    private EagleAnim anim;
    private AnimalModel animModle;
    private Vector3 centerPoint = new Vector3(0, 1, 0);

    bool isFly;
    bool isSigh;
    bool isAttack;
    bool isdie;
    bool isHunting;

    private float distance;

    private float runTime;
    private float timer;

    private Transform huntTarget;

    bool canAttack = true;

    void Awake()
    {
        m_tran = transform;
        m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
        anim = m_tran.GetComponent<EagleAnim>();
        animModle = m_tran.GetComponent<AnimalModel>();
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
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming ||
            Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
        {
            hp = animModle.Hp;
            // isdie keeps the death from being reported twice. The object is also set to be
            // destroyed after 2 s, matching the length of the sink.
            if (hp <= 0 && !isdie)
            {
                isdie = true;
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                iTween.MoveTo(gameObject, new Vector3(transform.position.x, -1f, transform.position.z), 2);
                Destroy(gameObject, 2);
                anim.PlayDeath();
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<EagleAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
            if (isdie)
            {
                if (m_tran.position == new Vector3(transform.position.x, -1f, transform.position.z))
                {
                    Destroy(this.gameObject);
                }
            }
        }
        //游戏进行时
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isAttack && canAttack)
            {
                // Once within 5 units the eagle stops moving, and it strikes again each time
                // canAttack comes back.
                if (distance <= 5)
                {
                    anim.PlayAttack();
                    GameObject.Find("MSG").GetComponent<JudgeGame>().BodyGetHit(1);
                    canAttack = false;
                    // canAttack blocks further strikes until ContinueAttack runs 2 s later.
                    Invoke("ContinueAttack", 2);
                }
                else
                {
                    // Approaches at 65 percent of speed, so a speed of 10 gives 6.5 units per
                    // second.
                    m_tran.Translate(Vector3.forward * speed * 0.65f * Time.deltaTime);
                    distance = Vector3.Distance(m_tran.position, centerPoint);
                }
            }
            if (isHunting)
            {
                timer += Time.deltaTime;
                // timer counts from the last strike, so a strike needs both closeness and at least
                // 3 s on the clock.
                if (distance <= 3 && timer >= 3)
                {
                    // Speed falls back to the model value at the strike, before the 1.5 boost
                    // below.
                    speed = animModle.Speed;
                    anim.PlayAttack();
                    timer = 0;
                    huntTarget.GetComponent<AnimalModel>().Injured(40, 1);
                    isFly = false;
                }
                else if (isFly)
                {
                    distance = Vector3.Distance(m_tran.position, huntTarget.position);
                    m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                }
                // After 2 s at the target, flight resumes at 1.5 times the model speed (10 becomes
                // 15), and the attack bool is cleared.
                if (!isFly && timer >= 2)
                {
                    speed = (int)(speed * 1.5);
                    isFly = true;
                    anim.PlayFly();
                    anim.CloseAttack();
                }

            }
            // Plain circling; hunting does its own orbit above, so the two never move the eagle in
            // the same frame.
            if (isFly && !isHunting)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
            }

        }
    }

    private void ContinueAttack()
    {
        canAttack = true;
    }

    public void SetFly()
    {
        isFly = true;
        isAttack = false;
    }

    public void SetAttack()
    {
        isAttack = true;
        // Measures to the center once, so the first frame of the approach has a value to test.
        distance = Vector3.Distance(m_tran.position, centerPoint);
        m_tran.LookAt(centerPoint);
    }

    public void SetHunting(Transform target)
    {
        isHunting = true;
        isFly = true;
        huntTarget = target;
        distance = Vector3.Distance(m_tran.position, target.position);
        // Scales the current speed, so each call compounds: 10 becomes 13.
        speed = (int)(speed * 1.3);

    }
}
