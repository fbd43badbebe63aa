/*
 * Resets the object's world rotation to identity once, when it starts, and does nothing
 * afterwards.
 */
using UnityEngine;

public class CutRope_Roperotation : MonoBehaviour {


	// Use this for initialization
	void Start () {
		transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
