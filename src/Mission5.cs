/*
 * Sets up a mission around a bear and a zebra. Start reports limits to GameUI, makes JudgeGame
 * treat the bear as target and the zebra as protected, then spawns an attacking bear at point 1
 * and a running zebra at point 3. Update counts time only while the scene state is isgaming, and
 * after 5 seconds it spawns one more attacking bear at point 4.
 */
using UnityEngine;


/// <summary>
/// 保护动物
/// </summary>
public class Mission5 : MonoBehaviour {

    private AnimalGenerate animGen;

    private JudgeGame judge;

    private string taskStr;
    private int maxArrow;
    private int maxtime;
    private int maxFinish;

    //属性
    private int hp, def, spe, coin;

    private GameObject animal;
    private float time;
    private bool isFirst;

    private void Start() {

        animGen = GetComponent<AnimalGenerate>();

        //任务中设置
        maxArrow = 0;
        maxtime = 100;
        maxFinish = 2;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);
        judge = transform.GetComponent<JudgeGame>();

        //完成设置
        judge.InitFinish(1, 1, 0);

        judge.SetTarget(StringManage.bearId);
        judge.Setprotect(StringManage.zebraId);

        animal = animGen.CreateAnimal(StringManage.bearId, 1);
        animal.GetComponent<BearAI>().SetAttack();
        animal = animGen.CreateAnimal(StringManage.zebraId, 3);
        animal.GetComponent<ZebraAI>().SetRun();

        time = 0;
        isFirst = false;
    }

    private void Update() {


        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming) {
            time += Time.deltaTime;
            // isFirst makes this extra spawn happen only once per mission.
            if (time >= 5 && !isFirst) {
                isFirst = true;
                animal = animGen.CreateAnimal(StringManage.bearId, 4);
                animal.GetComponent<BearAI>().SetAttack();
            }
        }
    }
}
