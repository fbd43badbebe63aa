//Miisssion4 Script
using UnityEngine;

public class Mission4 : MonoBehaviour{
    //Basic
    private AnimalGenerate animGen;
	private JudgeGame judge;

	private string taskStr;
	private int maxArrow;
	private int maxtime;
	private int maxFinish;
	
	private int hp;
	private int def;
	private int spe;
	private int coin;

	//斑马4
	private GameObject animal;


	// Use this for initialization
	void Start () {
		animGen = GetComponent<AnimalGenerate> ();
        //Ui
        maxArrow = 20;
        maxtime = 0;
        // maxFinish of 3 equals the number of "10005" animals spawned below.
        maxFinish = 3;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);


        judge = transform.GetComponent<JudgeGame>();
        judge.InitFinish(1, 1, 0);
        judge.SetTarget("10005");
        // The target is "10005" and the protected type is "10004"; the single "10004" zebra spawns
        // alongside three "10005" stags.
        judge.Setprotect("10004");

        // The zebra spawns at point 6 and the stags at points 5, 10 and 2, all idle; with no
        // Update in this class, nothing else spawns later.
        animal = animGen.CreateAnimal("10004", 6);
        animal.GetComponent<ZebraAI>().SetIdle();
        animal = animGen.CreateAnimal("10005", 5);
        animal.GetComponent<StagAI>().SetIdle();
        animal = animGen.CreateAnimal("10005", 10);
        animal.GetComponent<StagAI>().SetIdle();
        animal = animGen.CreateAnimal("10005", 2);
        animal.GetComponent<StagAI>().SetIdle();

    }
}
