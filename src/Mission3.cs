//Mission3 Script
using UnityEngine;

public class Mission3 : MonoBehaviour{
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

	//野猪3
	private GameObject animal;
	private float time;
	private bool isFirst;

	// Use this for initialization
	void Start () {
		animGen = GetComponent<AnimalGenerate> ();
        //Ui
        maxArrow = 0;
        // Both maxArrow and maxtime are 0 here, while maxFinish is 2, matching the two bears this
        // script spawns.
        maxtime = 0;
        maxFinish = 2;
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);


        judge = transform.GetComponent<JudgeGame>();
        judge.InitFinish(1, 0, 0);
        judge.SetTarget("10003");

        // The first bear spawns at point 1 in attack mode; the second comes at point 4 after 5
        // seconds of play.
        animal = animGen.CreateAnimal("10003", 1);
        animal.GetComponent<BearAI>().SetAttack();
        // Both values are reset explicitly before Update starts counting.
        time = 0;
        isFirst = false;
    }
	
	// Update is called once per frame
	void Update () {
		
		if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            time += Time.deltaTime;
            if (time >= 5f && !isFirst)
            {
                // Setting the flag first keeps the second bear to a single spawn while time keeps
                // rising.
                isFirst = true;
                animal = animGen.CreateAnimal("10003", 4);
                animal.GetComponent<BearAI>().SetAttack();
            }
        }
	}
}
