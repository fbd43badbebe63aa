/*
 * Sets up a 90-second desert round in Start with wind power on and no arrows. The walking
 * DromaderAI animal "10019" is itself the target, and five of them are spawned. The UI receives
 * 350 as its finish limit, while JudgeGame receives 1, 0 and 300.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission24 : MonoBehaviour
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
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetDesert();
        //UI
        this.maxArrow = 0;
        this.maxtime = 90;
        this.maxFinish = 350;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);
        GameObject.Find("UICanvas").GetComponent<GameUI>().OpenWindPower();
        //JudgeGame
       judge.InitFinish(1, 0, 300);
       judge.SetTarget("10019");

      
        //AnimalGenerate
     
        animal = animGen.CreateAnimal("10019", 1);
        animal.GetComponent<DromaderAI>().SetWalk();

        animal = animGen.CreateAnimal("10019", 2);
        animal.GetComponent<DromaderAI>().SetWalk();

        

        // The second arguments 1, 2, 4, 5 and 10 repeat Mission23's list without 11.
        animal = animGen.CreateAnimal("10019", 4);
        animal.GetComponent<DromaderAI>().SetWalk();

        animal = animGen.CreateAnimal("10019", 5);
        animal.GetComponent<DromaderAI>().SetWalk();

        animal = animGen.CreateAnimal("10019", 10);
        animal.GetComponent<DromaderAI>().SetWalk();

 
    }
}
