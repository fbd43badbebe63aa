/*
 * Spawns a mixed group of two walking ChickAI animals and two running FoxAI animals at Start, with
 * "10009" and "10010" as targets. While the game is in the isgaming state, Update repeats the same
 * four-animal group on a timer. time accumulates across frames and is never reset, and genTime
 * holds the next threshold.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission14 : MonoBehaviour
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
    private float genTime;
    private bool isFirst;

    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();

        //UI
        this.maxArrow = 5;
        this.maxtime = 0;
        this.maxFinish = 3;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
        judge.InitFinish(2, 0, 0);
        judge.SetTarget("10009");
        judge.SetTarget("10010");
        

        //AnimalGenerate
        animal = animGen.CreateAnimal("10009", 3);
        animal.GetComponent<ChickAI>().SetWalk();
        animal = animGen.CreateAnimal("10009", 6);
        animal.GetComponent<ChickAI>().SetWalk();
        animal = animGen.CreateAnimal("10010", 2);
        animal.GetComponent<FoxAI>().SetRun();
        animal = animGen.CreateAnimal("10010", 5);
        animal.GetComponent<FoxAI>().SetRun();

        time = 0;
        isFirst = false;
        // The first repeat fires at five seconds of play.
        genTime = 5;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
            {
        time+= Time.deltaTime;
        if(time >= genTime && !isFirst)
        {
            // Thresholds step 5, 10, 15. At time 5, genTime becomes 10; at 10 it becomes 15; at 15
            // the latch is set. That makes exactly three repeat groups, or 16 animals in all
            // counting Start. The exact float comparison holds because 5 is only ever added to
            // whole numbers.
            if(genTime == 15)
            {
                isFirst = true;
            }
            else
            {
                genTime += 5;
            }
            
            animal = animGen.CreateAnimal("10009", 3);
            animal.GetComponent<ChickAI>().SetWalk();
            animal = animGen.CreateAnimal("10009", 6);
            animal.GetComponent<ChickAI>().SetWalk();
            animal = animGen.CreateAnimal("10010", 2);
            animal.GetComponent<FoxAI>().SetRun();
            animal = animGen.CreateAnimal("10010", 5);
            animal.GetComponent<FoxAI>().SetRun();
        }
        }
    }
}
