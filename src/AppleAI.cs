/*
 * Watches the AnimalModel's hp each frame during play or game over. Once hp reaches zero, it
 * reports the death to JudgeGame a single time, shifts the object down and back, and destroys it
 * three seconds later.
 */
using UnityEngine;

public class AppleAI : MonoBehaviour
{
    Transform m_tran;

    int hp;
    AnimalModel animModle;
    /// <summary>
    /// Cleared on death so AnimalDie is sent only once, since Update keeps running until the
    /// delayed Destroy takes effect.
    /// </summary>
    bool isLife = true;

    #region 初始化
    void Awake()
    {
        m_tran = transform;
        animModle = m_tran.GetComponent<AnimalModel>();
    }

    // Use this for initialization
    void Start()
    {
        //生命
        hp = animModle.Hp;
    }
    #endregion

    #region 主要进程
    void Update()
    {
        //判断动物是否死亡
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming
            || Animals_GameState._instance.gameSceneState == Animals_GameSceneState.gameover)
        {
            hp = animModle.Hp;
            if (hp <= 0 && isLife)
            {
                isLife = false;
                GameObject.Find("MSG").GetComponent<JudgeGame>().AnimalDie(animModle.Id, animModle.DiePart, animModle.Price);
                // The shift is applied only in the frame that detects the death.
                transform.Translate(0, -5f * Time.deltaTime, -15f * Time.deltaTime);
                Destroy(gameObject, 3);
            }
        }
    }
    #endregion
}
