/*
 * Builds a sea mission in Start, with nothing running per frame. PlaneSelect on the object named
 * "MSG" is switched to sea, and the UI gets fifteen arrows and three finishes. "10013" becomes the
 * judge's target, a "CrocodileHatred" prefab is placed at the world origin, and three walking
 * CrocodileAI animals are spawned.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission16 : MonoBehaviour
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
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetSea();
        //UI
        this.maxArrow = 15;
        this.maxtime = 0;
        this.maxFinish = 3;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
        judge.InitFinish(1, 0, 0);
        judge.SetTarget("10013");

        //AnimalGenerate
        GameObject crocs = Resources.Load("Animals/CrocodileHatred") as GameObject;
        Instantiate(crocs, Vector3.zero, Quaternion.identity);
        animal = animGen.CreateAnimal("10013", 2);
        animal.GetComponent<CrocodileAI>().SetWalk();
        animal = animGen.CreateAnimal("10013", 1);
        animal.GetComponent<CrocodileAI>().SetWalk();
        animal = animGen.CreateAnimal("10013", 4);
        animal.GetComponent<CrocodileAI>().SetWalk();

        hitAnimalNum = 0;
        time = 0;
    }

   
}
