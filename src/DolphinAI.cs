/*
 * Moves a dolphin in a circle around a fixed center at water level and makes it speed up when
 * disturbed. Update copies hp from the AnimalModel each frame. A fatal value reports the death,
 * sinks the body and removes this component and the model. A smaller drop spawns a blood effect
 * and calls Sigh. Sigh shows the Text child and multiplies the current speed by 1.8; a boost that
 * came from damage is undone after 5 s of swimming.
 */
using UnityEngine;

/// <summary>
/// 实现海豚的动作
/// 
/// </summary>
public class DolphinAI : MonoBehaviour
{

    private Transform m_tran;

    private int hp;
    private int lastHp;
    private float modelY = -3f;
    private int speed;

    private AnimalModel animModle;

    private Vector3 centerPoint = new Vector3(0, -3, 0);



    bool isSwim;
    bool isSigh;
    bool isInjured;


    float distance;

    GameObject sigh;
    GameObject bloodSplatterFX;

    float timer;


    void Awake()
    {
        m_tran = transform;
        m_tran.position = new Vector3(m_tran.position.x, modelY, m_tran.position.z);
        // Turns the model 180 degrees about y once, when it spawns.
        m_tran.eulerAngles = new Vector3(m_tran.eulerAngles.x, m_tran.eulerAngles.y + 180, m_tran.eulerAngles.z);
        animModle = m_tran.GetComponent<AnimalModel>();
        sigh = m_tran.Find("Text").gameObject;
        sigh.SetActive(false);
    }
    void Start()
    {
        bloodSplatterFX = Resources.Load("FX/BloodSplatterPrefab") as GameObject;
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

            // Nothing flags the death, so removing this component is what keeps the death from
            // being reported on later frames.
            if (hp <= 0)
            {
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);

                sigh.SetActive(false);
                isSwim = false;
                iTween.MoveTo(gameObject, new Vector3(m_tran.position.x, -5f, m_tran.position.z), 3);
                Destroy(m_tran.Find("Mini").gameObject);
                Destroy(transform.GetComponent<DolphinAI>());
                Destroy(transform.GetComponent<AnimalModel>());

            }
            else if (lastHp != hp)
            {
                lastHp = hp;
                isInjured = true;
                Sigh();
                Instantiate(bloodSplatterFX, this.transform.position, this.transform.rotation);
            }



        }

        //游戏进行时
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isSwim)
            {
                m_tran.RotateAround(centerPoint, Vector3.up, speed * Time.deltaTime);
                timer += Time.deltaTime;
                // Only a boost from a drop in hp is undone. A boost from the arrow trigger alone
                // stays, and each Sigh compounds with truncation: 10 becomes 18, then 32.
                if (isInjured && timer >= 5)
                {
                    isInjured = false;
                    timer = 0;
                    speed = animModle.Speed;
                }
            }

            // While swimming, timer already advances above, so this adds time only when the
            // dolphin has stopped.
            if (sigh.active)
            {
                if (!isSwim)
                {
                    timer += Time.deltaTime;
                }
                if (timer >= 3f)
                {
                    sigh.SetActive(false);
                }
            }
        }
    }

    public void SetSwim()
    {
        isSwim = true;
        timer = 0;
    }


    void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "arrow")
        {
                Sigh();
        }
    }


    private void Sigh()
    {
        isSwim = false;
        isSigh = true;
        
        timer = 0;
        sigh.SetActive(true);
        // Scales the current value, not the model value, so repeated calls compound.
        speed = (int)(speed * 1.8);
        // SetSwim zeroes timer again, so both the 5 s restore and the 3 s text countdown start
        // here.
        SetSwim();
    }
}
