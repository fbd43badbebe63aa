/*
 * Sets up the first mission: it loads animal data, picks the instruction text by language, and
 * configures the HUD and judge for one goal, killing a single animal with id 10001. It then spawns
 * that animal.
 */
using UnityEngine;

public class Mission1 : MonoBehaviour {

	AnimalGenerate animGen;
	JudgeGame judge;

	string taskStr;
	int maxArrow;
	int maxtime;
	int maxFinish;

	int hp;
	int def;
	int spe;
	int coin;

	GameObject animal;


	// Use this for initialization
	void Start () {
		AnimalInfo.Instance.ReadTxt();
		animGen = GetComponent<AnimalGenerate>();
		if(ArCher_PlayerState.Instance.Language == "Chinese")
			taskStr = "请认真阅读以下说明："+'\n'+'\n'+"此游戏为了追求更真实的游戏体验，不设准星。"+'\n'+"箭枝发射遵循物理规律，箭枝飞行呈抛物状。"+'\n'+"游戏愉快!";
		else if(ArCher_PlayerState.Instance.Language == "English")
			taskStr = "To bring realistic gaming experience："+'\n'+'\n'+"games included in ARcher will not provide an aim point which is considered to be a way to lower the difficulties."+'\n'+"In this case, it is crucial to follow the parabola regularity while shooting and foresee the movement path of your target during a game"+'\n'+"May the odds be ever in your favor!";
		maxtime = 0;
		maxFinish = 1;
		// Both maxtime and maxArrow are 0 here, so InitInfo turns on neither the clock nor the
		// arrow counter.
		GameObject.Find("UICanvas").GetComponent<GameUI>().InitInfo(taskStr, maxtime, maxArrow, maxFinish);
		judge = GetComponent<JudgeGame>();
		// InitFinish must come before SetTarget, which writes into the array that InitFinish
		// creates.
		judge.InitFinish(1, 0, 0);
		judge.SetTarget("10001");
		animal = animGen.CreateAnimal("10001", 2);

		animal.GetComponent<GoatAI>().SetForce();
	}
}
