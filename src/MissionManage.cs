/*
 * Picks the mission for the scene: Awake reads the "Mission" PlayerPrefs value and adds the
 * matching Mission component to this GameObject. The added mission's Start runs later and looks up
 * AnimalGenerate and JudgeGame on this same object, so those components must sit beside this one.
 */
using UnityEngine;

public class MissionManage : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// A missing key reads as 0. Any value outside 1 to 25 matches no case, so no mission
		// component is added.
		switch(PlayerPrefs.GetInt("Mission"))
		{
		case 1: gameObject.AddComponent<Mission1>();break;
		case 2: gameObject.AddComponent<Mission2>();break;
		case 3: gameObject.AddComponent<Mission3>();break;
		case 4: gameObject.AddComponent<Mission4>();break;
		case 5: gameObject.AddComponent<Mission5>();break;
		case 6: gameObject.AddComponent<Mission6>();break;
		case 7: gameObject.AddComponent<Mission7>();break;
		case 8: gameObject.AddComponent<Mission8>();break;
		case 9: gameObject.AddComponent<Mission9>();break;
		case 10: gameObject.AddComponent<Mission10>();break;
		case 11: gameObject.AddComponent<Mission11>();break;
		case 12: gameObject.AddComponent<Mission12>();break;
		case 13: gameObject.AddComponent<Mission13>();break;
		case 14: gameObject.AddComponent<Mission14>();break;
		case 15: gameObject.AddComponent<Mission15>();break;
		case 16: gameObject.AddComponent<Mission16>();break;
		case 17: gameObject.AddComponent<Mission17>();break;
		case 18: gameObject.AddComponent<Mission18>();break;
		case 19: gameObject.AddComponent<Mission19>();break;
		case 20: gameObject.AddComponent<Mission20>();break;
		case 21: gameObject.AddComponent<Mission21>();break;
		case 22: gameObject.AddComponent<Mission22>();break;
		case 23: gameObject.AddComponent<Mission23>();break;
		case 24: gameObject.AddComponent<Mission24>();break;
		case 25: gameObject.AddComponent<Mission25>();break;
		}
	}

}
