/*
 * Sets up a desert protection mission in Start. One idle DromaderAI animal "10019" is protected,
 * and three CheetahAI animals, the "10020" target, are sent hunting it.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission21 : MonoBehaviour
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

  

    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();
        // SetDesert on the PlaneSelect of the object named "MSG" runs before the UI is filled.
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetDesert();
        //UI
        this.maxArrow = 7;
        this.maxtime = 0;
        this.maxFinish = 3;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
         judge.InitFinish(1, 1, 0); 
         judge.SetTarget("10020");
         judge.Setprotect("10019");


        //AnimalGenerate
      
        animal = animGen.CreateAnimal("10019", 5);
        animal.GetComponent<DromaderAI>().SetIdle();
        // The transform is saved before animal is reassigned, so every CheetahAI gets the same
        // quarry. Being a Transform reference, it follows that object as it moves.
        Transform pos = animal.transform;
        animal = animGen.CreateAnimal("10020",2);
        animal.GetComponent<CheetahAI>().SetHunting(pos);
        animal = animGen.CreateAnimal("10020", 11);
        animal.GetComponent<CheetahAI>().SetHunting(pos);
        animal = animGen.CreateAnimal("10020", 10);
        animal.GetComponent<CheetahAI>().SetHunting(pos);
    }
}
