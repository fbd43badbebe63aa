//Mission2 Script
using UnityEngine;

public class Mission2 : MonoBehaviour{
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

	//野猪2
	private GameObject animal;
	/// <summary>
	/// time only grows while the scene is in the isgaming state, so paused or non-playing time does
	/// not count toward the 7-second spawn.
	/// </summary>
	private float time;
	private bool isfirst;


	// Use this for initialization
	void Start () {
		animGen = GetComponent<AnimalGenerate> ();
        //Ui
        maxArrow = 10;
        maxtime = 0;
        maxFinish = 2;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);


        judge = transform.GetComponent<JudgeGame>();
        judge.InitFinish(1, 0, 0);
        judge.SetTarget("10002");
        // The first boar starts running at spawn point 5 right away; a second one follows at point
        // 2 once 7 seconds of play have passed.
        animal = animGen.CreateAnimal("10002", 5);
        animal.GetComponent<BoarAI>().SetRun();
    }
	
	// Update is called once per frame
	void Update () {
		if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            time += Time.deltaTime;
            if (time >= 7f && !isfirst)
            {
                // The flag is set before spawning, so the second boar is created only once even
                // though time keeps growing.
                isfirst = true;
                animal = animGen.CreateAnimal("10002", 2);
                animal.GetComponent<BoarAI>().SetRun();
            }
        }
	}
}
