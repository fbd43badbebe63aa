/*
 * Runs an endless survival mission. Start puts JudgeGame into endless and survival modes, sends a
 * 30-second limit to GameUI and registers lion, boar and bear as targets. It then spawns an
 * attacking lion at point 1 and an attacking bear at point 4. Update compares JudgeGame's hit
 * count with its own count and spawns one random attacker on each isgaming frame where they
 * differ.
 */
using UnityEngine;


/// <summary>
/// 无尽模式
/// </summary>
public class Mission8 : MonoBehaviour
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
    private int hitAnimalNum;

    private void Start()
    {

        animGen = GetComponent<AnimalGenerate>();
        judge = transform.GetComponent<JudgeGame>();
        //任务中设置
        maxArrow = 0;
        maxtime = 30;
        maxFinish = 0;
        judge.EndLessTrue();
        judge.SurvivalTrue();
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);
        //完成设置
        judge.InitFinish(3, 0, 0);

        judge.SetTarget(StringManage.lionId);
        judge.SetTarget(StringManage.boarId);
        judge.SetTarget(StringManage.bearId);

        animal = animGen.CreateAnimal(StringManage.lionId, 1);
        animal.GetComponent<LionAI>().SetAttack();
        animal = animGen.CreateAnimal(StringManage.bearId, 4);
        animal.GetComponent<BearAI>().SetAttack();
        hitAnimalNum = 0;
    }

    private void Update()
    {

        // hitAnimalNum rises by one per spawn. If several hits land in one frame, the extra spawns
        // follow one per frame until the counts match.
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming && judge.GetHitAnimalNum()!=hitAnimalNum)
        {
            hitAnimalNum++;
            // rand is 1 to 3, one value per animal type. pos is 0 or 1, and 0 becomes 4, so spawns
            // use point 1 or point 4.
            int rand = Random.Range(1, 4);
            int pos = Random.Range(0, 2);
            if (pos == 0) {
                pos = 4;
            }

            switch (rand) {
                case 1:
                    animal = animGen.CreateAnimal(StringManage.lionId, pos);
                    animal.GetComponent<LionAI>().SetAttack();
                    break;
                case 2:
                    animal = animGen.CreateAnimal(StringManage.boarId, pos);
                    animal.GetComponent<BoarAI>().SetAttack();
                    break;
                case 3:
                    animal = animGen.CreateAnimal(StringManage.bearId, pos);
                    animal.GetComponent<BearAI>().SetAttack();
                    break;
            }
        }
    }
}
