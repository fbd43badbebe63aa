/*
 * Keeps fish spawning on the sea plane while protecting one flying EagleAI animal, with "10014"
 * and "10015" as targets. Two independent timers run only in the isgaming state: time adds one
 * fish every six seconds, and pairTimer adds two every three seconds.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission17 : MonoBehaviour
{
    private AnimalGenerate animGen;
    private JudgeGame judge;

    // 任务条件参数
    private string taskStr;  // 显示任务
    private int maxArrow;    // 最大箭矢数
    private int maxtime;     // 最大时间
    private int maxFinish;   // 最大成功数

    private int hp;
    private int def;
    private int spe;
    private int coin;

    // Animal
    GameObject animal;



    private float time;
    private float pairTimer;
    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetSea();
        //UI
        this.maxArrow = 7;
        this.maxtime = 0;
        this.maxFinish = 5;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
         judge.InitFinish(2, 1, 0);
         judge.SetTarget("10014");
         judge.SetTarget("10015"); 
         judge.Setprotect("10012");


        //AnimalGenerate

        animal = animGen.CreateAnimal("10012", 0);
        animal.GetComponent<EagleAI>().SetFly();
        // Starting time at 3 makes the first single fish arrive three seconds into play. pairTimer
        // starts at 4, which already passes its threshold, so a pair appears on the first playing
        // frame.
        time = 3;
        pairTimer = 4;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            time += Time.deltaTime;
            if (time >= 6)
            {
                // Both timers reset to zero instead of subtracting, so any overshoot from a long
                // frame is dropped.
                time = 0;
                animGen.CreateFish();
            }

            pairTimer += Time.deltaTime;

            if(pairTimer >= 3)
            {
                animGen.CreateFish();
                animGen.CreateFish();
                pairTimer = 0;
            }
        }
        
    }
}
