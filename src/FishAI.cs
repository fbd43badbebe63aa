/*
 * Makes a fish leap out of the water once and then disappear. Start calls SetJump, and on the next
 * playing frame a bubble effect appears at the fish. Four seconds later the bubbles are removed
 * and iTween moves the fish along a path 7 units up and 5 back in z, then down to -7 and 10 back.
 * A splash spawns when the fish falls back below -0.9, and the fish is destroyed at the end of the
 * path. A fatal hp reports the death and sinks the fish to y = -7.
 */
using UnityEngine;

/// <summary>
/// 实现鱼的动作
/// 
/// </summary>
public class FishAI : MonoBehaviour
{

    private Transform m_tran;

    private int hp;
    private int lastHp;
    private int speed;
    private AnimalModel animModle;

    private bool isJump;
    private bool isReadyToJump;
    private float readyTimer;
    private bool isPuTong;
    private float timer;

    private GameObject bubbleFX;

    private Vector3[] curve = new Vector3[2];


    void Awake()
    {
        m_tran = transform;
        animModle = m_tran.GetComponent<AnimalModel>();
        // The path points are fixed from the spawn position in Awake, so moving the fish later
        // does not move its path.
        curve[0] = new Vector3(m_tran.position.x, 7, m_tran.position.z - 5);
        curve[1] = new Vector3(m_tran.position.x, -7, m_tran.position.z - 10);
    }
    void Start()
    {
        hp = animModle.Hp;
        lastHp = animModle.Hp;
        speed = animModle.Speed;
        SetJump();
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
                // Sinks at 1.5 times the model speed with linear easing; removing this component
                // keeps the death from being reported again.
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(m_tran.position.x, -7, m_tran.position.z), "speed", speed * 1.5f, "easetype", "linear"));
                Destroy(transform.GetComponent<FishAI>());
                Destroy(transform.GetComponent<AnimalModel>());
            }
        }

        //游戏进行时
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            if (isReadyToJump)
            {
                isJump = true;
                bubbleFX = Resources.Load("FX/BubblesSurfaceBoiling") as GameObject;
                bubbleFX = Instantiate(bubbleFX, m_tran.position, Quaternion.identity);
                isReadyToJump = false;

            }



            // SetJump zeroes readyTimer, so the leap waits 4 s of playing time after the bubbles
            // appear.
            readyTimer += Time.deltaTime;
            if (isJump)
            {
                if (readyTimer >= 4f)
                {
                    Destroy(bubbleFX);
                    iTween.MoveTo(gameObject, iTween.Hash("path", curve, "speed", speed, "orienttopath", true, "looktime", 0.5f));

                    isJump = false;
                    isPuTong = true;
                }
            }


        }
        // This check runs in every game state, so a fish that reaches the end of the path is
        // destroyed even after play stops.
        if (Vector3.Distance(m_tran.position, curve[1]) <= 0.5f)
        {
            Destroy(this.gameObject);
        }

        timer += Time.deltaTime;
        // Needs isPuTong, which is set when the leap starts, and 4.9 s on a timer that is never
        // reset. Clearing isPuTong limits it to a single splash.
        if (m_tran.position.y <= -0.9f && isPuTong && timer >= 4.9f)
        {
            isPuTong = false;
            GameObject splashFX = Resources.Load("FX/GrenadeImpactWater") as GameObject;
            Instantiate(splashFX, new Vector3(m_tran.position.x, -1.5f, m_tran.position.z), Quaternion.identity);
        }
    }

    public void SetJump()
    {
        isReadyToJump = true;
        readyTimer = 0;

    }


}
