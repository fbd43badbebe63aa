/*
 * Configures a stag hunt with a protected zebra. Start sends six arrows and a finish value of 150
 * to GameUI, and makes JudgeGame treat the stag as target and the zebra as protected. It then
 * spawns a running zebra at point 3 and running stags at points 2, 1 and 5. The mission has no
 * per-frame logic.
 */
using UnityEngine;


/// <summary>
/// 鹿+斑马
/// </summary>
public class Mission9 : MonoBehaviour
{

    private AnimalGenerate animGen;

    private JudgeGame judge;

    private string taskStr;
    private int maxArrow;
    private int maxtime;
    private int maxFinish;

    //属性
    private int hp, def, spe, coin;


    private GameObject animal;

    private void Start()
    {

        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();

        //任务中设置
        maxArrow = 6;
        maxtime = 0;
        maxFinish = 150;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);

        //完成设置
        judge.InitFinish(1, 1, 150);
        judge.SetTarget(StringManage.stagId);
        judge.Setprotect(StringManage.zebraId);

        animal = animGen.CreateAnimal(StringManage.zebraId, 3);
        animal.GetComponent<ZebraAI>().SetRun();
        animal = animGen.CreateAnimal(StringManage.stagId, 2);
        animal.GetComponent<StagAI>().SetRun();
        animal = animGen.CreateAnimal(StringManage.stagId, 1);
        animal.GetComponent<StagAI>().SetRun();
        animal = animGen.CreateAnimal(StringManage.stagId, 5);
        animal.GetComponent<StagAI>().SetRun();
    }

}
