/*
 * Configures a single-stag mission. Start sends a 90-second limit, one arrow and a finish value of
 * 75 to GameUI, and gives JudgeGame the stag as target. It then spawns one stag at point 5, set
 * idle and white, with RemoveHp applied. Nothing runs after Start.
 */
using UnityEngine;


public class Mission6 : MonoBehaviour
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

        //任务中设置
        maxArrow = 1;
        maxtime = 90;
        maxFinish = 75;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);
        judge = transform.GetComponent<JudgeGame>();

        //完成设置
        judge.InitFinish(1, 0, 75);

        judge.SetTarget(StringManage.stagId);

        animal = animGen.CreateAnimal(StringManage.stagId, 5);
        animal.GetComponent<StagAI>().SetIdle();
        animal.GetComponent<StagAI>().SetWhite();
        animal.GetComponent<StagAI>().RemoveHp();
    }
}
