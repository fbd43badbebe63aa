/*
 * Configures a one-animal hunt once, in Start. Arrow, time and finish limits go to the GameUI on
 * the object named "UICanvas", and wind power is switched on. JudgeGame is told that "10005" is
 * the target, and AnimalGenerate spawns one such animal that is left idle with SetWhite applied.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission11 : MonoBehaviour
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
        // Both components are read from this same GameObject, so the mission script must share it
        // with AnimalGenerate and JudgeGame.
        judge = transform.GetComponent<JudgeGame>();

        //UI
        this.maxArrow = 3;
        this.maxtime = 0;
        this.maxFinish = 1;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);
        GameObject.Find("UICanvas").GetComponent<GameUI>().OpenWindPower();

        //JudgeGame
        judge.InitFinish(1, 0, 0);
        judge.SetTarget("10005");

        //AnimalGenerate
        animal = animGen.CreateAnimal("10005", 2);
        animal.GetComponent<StagAI>().SetIdle();
        animal.GetComponent<StagAI>().SetWhite();
    }

}
