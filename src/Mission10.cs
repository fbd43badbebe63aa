//Mission10 Script
using UnityEngine;

public class Mission10 : MonoBehaviour{
    //Basic
    private AnimalGenerate animGen;
	private JudgeGame judge;

	/// <summary>
	/// taskStr is passed to GameUI.InitInfo in Start without being assigned anywhere in this class.
	/// </summary>
	private string taskStr;
	private int maxArrow;
	private int maxtime;
	private int maxFinish;
	
	private int hp;
	private int def;
	private int spe;
	private int coin;

	private GameObject animal;
	/// <summary>
	/// Counts the hits this script has already answered with a new stag; Update compares it against
	/// judge.GetHitAnimalNum() to detect new hits.
	/// </summary>
	private int hitAnimalNum;



	// Use this for initialization
	void Start () {
		animGen = GetComponent<AnimalGenerate> ();
        judge = transform.GetComponent<JudgeGame>();
        //Ui
        maxArrow = 0;
        maxtime = 90;
        maxFinish = 300;
        // EndLessTrue is called on judge before the UI is set up and before InitFinish, with a 90
        // time value and an arrow count of 0.
        judge.EndLessTrue();
        GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);


        judge.InitFinish(1, 0, 300);
        judge.SetTarget("10005");
        // Three stags are spawned at points 1, 5 and 3, all set running; only this first one is
        // made white.
        animal = animGen.CreateAnimal("10005", 1);
        animal.GetComponent<StagAI>().SetRun();
        animal.GetComponent<StagAI>().SetWhite();

        animal = animGen.CreateAnimal("10005", 5);
        animal.GetComponent<StagAI>().SetRun();


        animal = animGen.CreateAnimal("10005", 3);
        animal.GetComponent<StagAI>().SetRun();
        hitAnimalNum = 0;
    }
	
	// Update is called once per frame
	void Update () {

		//ChangeAI
		if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
        {
            //Get hit
            if (judge.GetHitAnimalNum() != hitAnimalNum)
            {
                // The counter rises by one per frame rather than jumping to judge's value, so if
                // two hits land in one frame, a second stag spawns on the following frame.
                hitAnimalNum++;
                // Integer Random.Range excludes the upper bound, so pos is 1 to 6.
                int pos = Random.Range(1, 7);
                animal = animGen.CreateAnimal("10005", pos);
                animal.GetComponent<StagAI>().SetRun();
                // The result is 0, 1 or 2, so about one replacement stag in three is white.
                if (Random.Range(0, 3) == 0)
                {
                    animal.GetComponent<StagAI>().SetWhite();
                }
            }
            
        }



		
	}
}
