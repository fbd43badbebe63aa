/*
 * Runs a 40-second endless survival round in the desert with wind power on. It starts with an
 * attacking EagleAI animal and an attacking WolfAI animal, both of which are targets. Each hit
 * that JudgeGame counts during play schedules one more spawn two seconds later through
 * CreateAnimal, which picks eagle or wolf at random.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission22 : MonoBehaviour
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
   
    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetDesert();

        //UI
        this.maxArrow = 0;
        this.maxtime = 40;
        this.maxFinish = 1;
        judge.EndLessTrue();
        judge.SurvivalTrue();
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);
        GameObject.Find("UICanvas").GetComponent<GameUI>().OpenWindPower();
        //JudgeGame
        judge.InitFinish(2, 0, 0);
         judge.SetTarget("10012");
         judge.SetTarget("10008");
        //AnimalGenerate
        animal = animGen.CreateAnimal("10012", 1);
        animal.GetComponent<EagleAI>().SetAttack();
        animal = animGen.CreateAnimal("10008", 4);
        animal.GetComponent<WolfAI>().SetAttack();

        hitAnimalNum = 0;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
            {
        if (judge.GetHitAnimalNum() != hitAnimalNum)
        {
            // The local count rises by one per frame, so a jump of two hits is worked off over two
            // frames and schedules two spawns.
            hitAnimalNum ++;
            // Invoke finds the method by its name string, so renaming CreateAnimal stops these
            // spawns. The delayed call also runs without checking the game state.
            Invoke("CreateAnimal",2);
           
        }
        }
        
    }

    void CreateAnimal()
    {
        // ran is 1 or 2 because the int upper bound is excluded. wei ends up as 1 or 4 through the
        // branch below.
        int ran = Random.Range(1, 3);
        int wei = Random.Range(0, 2);
        if (wei == 0)
        {
            wei = 4;
        }
        switch (ran)
        {
            case 1:
                animal = animGen.CreateAnimal("10012", wei);
                animal.GetComponent<EagleAI>().SetAttack();
                break;
            case 2:
                animal = animGen.CreateAnimal("10008", wei);
                animal.GetComponent<WolfAI>().SetAttack();
                break;
        }
    }
}
