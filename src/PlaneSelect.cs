/*
 * Chooses the level scenery: prairie, sea or desert.
 */
using UnityEngine;

public class PlaneSelect : MonoBehaviour {

	GameObject desert;
	GameObject prairie;
	GameObject sea;



	void Awake () {
		// These are found while still active, since GameObject.Find skips inactive objects.
		desert = GameObject.Find("Desert");
		sea = GameObject.Find("Sea");
		prairie=GameObject.Find("Prairie1");
		sea.SetActive(false);
		desert.SetActive(false);
	}

	public void SetSea()
	{
		sea.SetActive(true);
		prairie.SetActive(false);
		// Parents the player to the boat so the player moves with the boat's shaking.
		GameObject.Find("Player").transform.parent = GameObject.Find("Sea").transform.Find("Boat").transform;
	}

	public void SetDesert()
	{
		desert.SetActive(true);
        prairie.SetActive(false);
    }
}
