/*
 * Starts a round with one attacking WolfAI animal and a zero arrow limit. A second target, the
 * BearAI animal "10003", is added exactly once after ten seconds of play. Start registers both
 * targets up front. Update counts elapsed time only while the scene state is isgaming, so the
 * clock stands still in any other state.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Mission13 : MonoBehaviour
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
    private bool isFirst;

    void Start()
    {
        //绑定脚本
        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();

        //UI
        this.maxArrow = 0;
        this.maxtime = 0;
        this.maxFinish = 2;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(this.taskStr, this.maxtime, this.maxArrow, this.maxFinish);

        //JudgeGame
        judge.InitFinish(2, 0, 0);
        judge.SetTarget("10008");
        judge.SetTarget("10003");

        //AnimalGenerate
        animal = animGen.CreateAnimal("10008", 1);
        animal.GetComponent<WolfAI>().SetAttack();

        time = 0;
        isFirst = false;
    }

    void Update()
    {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
            {
            time += Time.deltaTime;
            // isFirst latches after the first spawn. For example, at time 10.02 the bear appears,
            // and later frames skip this block even though time keeps growing.
            if (time >= 10 && !isFirst)
            {
                isFirst = true;
                animal = animGen.CreateAnimal("10003", 4);
                animal.GetComponent<BearAI>().SetAttack();
            }
        }
        
    }
}
