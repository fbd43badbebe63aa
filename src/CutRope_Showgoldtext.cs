/*
 * Shows the saved coin total in this Text when the scene starts, or 0 if nothing has been saved
 * yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutRope_Showgoldtext : MonoBehaviour {
	private Text goldtext;
	// Use this for initialization
	void Start () {
		goldtext=GetComponent<Text>();
		goldtext.text=PlayerPrefs.GetInt("Coin",0).ToString();
			
	}
}
