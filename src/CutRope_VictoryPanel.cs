/*
 * Counts stars earned from coins and, when the panel first activates, hides every star above that
 * count; for example, a score of 2 hides only the third star.
 */
using UnityEngine;

public class CutRope_VictoryPanel : MonoBehaviour {

	public GameObject[] stars_obj;
	private int score=0;

	// Use this for initialization
	void Start () {
		if (score<3) {
			stars_obj[2].SetActive(false);
		}
		if (score<2) {
			stars_obj[1].SetActive(false);
			
		}
		if (score<1) {
			stars_obj[0].SetActive(false);
			
		}
	}
	public void AddScore()
	{
		score++;
	}
}
