/*
 * Runs a stag hunt with eight arrows. Start reports limits to GameUI, makes the stag the JudgeGame
 * target and spawns two running stags at points 3 and 5. Update then adds a running stag after
 * every 7 seconds of isgaming time, up to 10 more.
 */
using UnityEngine;


/// <summary>
/// 猎鹿 普通
/// </summary>
public class Mission7 : MonoBehaviour {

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
    private int max;

    private void Start() {

        animGen = GetComponent<AnimalGenerate>();

        //任务中设置
        maxArrow = 8;
        maxtime = 0;
        maxFinish = 2;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);
        judge = transform.GetComponent<JudgeGame>();

        //完成设置
        judge.InitFinish(1, 0,0);

        judge.SetTarget(StringManage.stagId);


        animal = animGen.CreateAnimal(StringManage.stagId, 3);
        animal.GetComponent<StagAI>().SetRun();
        animal = animGen.CreateAnimal(StringManage.stagId, 5);
        animal.GetComponent<StagAI>().SetRun();

        time = 0;
        max = 10;
    }

    private void Update() {

        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming) {
            time += Time.deltaTime;
            // Random.Range with int bounds excludes the upper bound, so rand is 1 to 4 and maps to
            // spawn point 2, 5, 10 or 11. A point is drawn every frame but is used only on a frame
            // that spawns.
            int rand = Random.Range(1, 5);

            int pos = 2;
            switch (rand) {
                case 1:pos=2; break;
                case 2: pos = 5; break;
                case 3: pos = 10; break;
                case 4: pos = 11; break;
            }

            if (time >= 7 && max>0) {
                time = 0;
                animal = animGen.CreateAnimal(StringManage.stagId, pos);
                animal.GetComponent<StagAI>().SetRun();
                max--;
            }
        }
    }
}
