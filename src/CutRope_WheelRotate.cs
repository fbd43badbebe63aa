/*
 * Turns the object by -30 degrees about the z axis through central every frame, so its speed
 * follows the frame rate.
 */
using UnityEngine;

public class CutRope_WheelRotate : MonoBehaviour {
	public GameObject central;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		transform.RotateAround(central.transform.position,new Vector3(0,0,1),-30);
	
	}
}
