//Mission20 Script
using UnityEngine;

public class Mission20 : MonoBehaviour{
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

	private GameObject animal;


	// Use this for initialization
	void Start () {
		animGen = GetComponent<AnimalGenerate> ();
        judge = transform.GetComponent<JudgeGame>();
        //Change Plane
        GameObject.Find("MSG").GetComponent<PlaneSelect>().SetSea();

        //Ui
        maxArrow = 8;
        maxtime = 0;
        maxFinish = 3;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);


        // The same arguments (1, 1, 0) appear in Mission4, which also pairs SetTarget with
        // Setprotect.
        judge.InitFinish(1, 1, 0);
        judge.SetTarget("10017");
        judge.Setprotect("10018");
        animal = animGen.CreateAnimal("10018", 5);
        animal.GetComponent<DolphinAI>().SetSwim();

        // The dolphin's transform is kept before animal is reassigned, so all three sharks below
        // hunt that same dolphin.
        Transform tran = animal.transform;

        // Sharks spawn at points 2, 11 and 10; with no Update in this class, no further animals
        // appear.
        animal = animGen.CreateAnimal("10017", 2);
        animal.GetComponent<SharkAI>().SetHunting(tran);
        animal = animGen.CreateAnimal("10017", 11);
        animal.GetComponent<SharkAI>().SetHunting(tran);
        animal = animGen.CreateAnimal("10017", 10);
        animal.GetComponent<SharkAI>().SetHunting(tran);
    }
}
