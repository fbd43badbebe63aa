/*
 * Runs a 40-second endless survival round on the sea plane with no arrows and three target IDs.
 * After the "CrocodileHatred" prefab is placed at the origin, it starts with one attacking
 * CrocodileAI animal and one attacking SharkAI animal. Each time JudgeGame's hit count changes
 * during play, Update spawns one more attacker, chosen at random from the crocodile, shark and
 * hippopotamus types.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission19 : MonoBehaviour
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

        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetSea();
        //UI
        this.maxArrow = 0;
        this.maxtime = 40;
        this.maxFinish = 1;
        judge.EndLessTrue();
        judge.SurvivalTrue();
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
       judge.InitFinish(3, 0, 0);
         judge.SetTarget("10016");
         judge.SetTarget("10013");
         judge.SetTarget("10017");
        //AnimalGenerate
        GameObject crocs = Resources.Load("Animals/CrocodileHatred") as GameObject;
        Instantiate(crocs, Vector3.zero, Quaternion.identity);
        animal = animGen.CreateAnimal("10013", 1);
        animal.GetComponent<CrocodileAI>().SetAttack();
        animal = animGen.CreateAnimal("10017", 4);
        animal.GetComponent<SharkAI>().SetAttack();

        hitAnimalNum = 0;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
            {
        // hitAnimalNum is copied from JudgeGame rather than incremented, so two hits counted in
        // the same frame still produce only one spawn.
        if (judge.GetHitAnimalNum() != hitAnimalNum)
        {
            hitAnimalNum = judge.GetHitAnimalNum();
            // Integer Random.Range excludes its upper bound, so ran is 1, 2 or 3 (one per case
            // below) and wei is 0 or 1.
            int ran = Random.Range(1, 4);
            int wei = Random.Range(0, 2);
            // 0 is remapped to 4, so the second CreateAnimal argument is 1 or 4 with equal odds.
            if(wei == 0)
            {
                wei = 4;
            }
            switch(ran)
            {
                case 1:
                    animal = animGen.CreateAnimal("10013", wei);
                    animal.GetComponent<CrocodileAI>().SetAttack();
                    break;
                case 2:
                    animal = animGen.CreateAnimal("10017", wei);
                    animal.GetComponent<SharkAI>().SetAttack();
                    break;
                case 3:
                    animal = animGen.CreateAnimal("10016", wei);
                    animal.GetComponent<HippopotamusAI>().SetAttack();
                    break;
            }
        }
        }
        
    }
}
