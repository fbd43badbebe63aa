/*
 * Runs a 45-second endless round with a running white StagAI animal as the only target, plus an
 * attacking EagleAI animal, and allows at most one extra eagle later. Update compares JudgeGame's
 * hit count with the local hitAnimalNum. time measures play in the isgaming state and is reset
 * when the extra eagle spawns.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission15 : MonoBehaviour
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

    private int hitAnimalNum;
    private float time;
    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();

        //UI
        this.maxArrow = 0;
        this.maxtime = 45;
        this.maxFinish = 1;
        judge.EndLessTrue();
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
        judge.InitFinish(1, 0, 0);
        judge.SetTarget("10005");

        //AnimalGenerate
        animal = animGen.CreateAnimal("10005", 2);
        animal.GetComponent<StagAI>().SetRun();
        animal.GetComponent<StagAI>().SetWhite();
        animal = animGen.CreateAnimal("10012", 8);
        animal.GetComponent<EagleAI>().SetAttack();

        hitAnimalNum = 0;
        time = 0;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
            {
            time+= Time.deltaTime;
        // Spawns only when a hit has been counted, no extra eagle has come yet (hitAnimalNum below
        // 1) and at least five seconds have passed. A hit at second 2 therefore waits until second
        // 5. Integer Random.Range excludes 11, so the second argument is 7 to 10.
        if (judge.GetHitAnimalNum() != hitAnimalNum&&hitAnimalNum<1&&time>=5)
        {
            time = 0;
            hitAnimalNum++;
            animal = animGen.CreateAnimal("10012", Random.Range(7, 11));
            animal.GetComponent<EagleAI>().SetAttack();
        }
        }
    }
}
