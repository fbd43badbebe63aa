/*
 * Instantiates xCODE at Start only when no object tagged Xcode is found.
 */
using UnityEngine;

public class BLECol : MonoBehaviour {

    public GameObject xCODE;
	void Start () {
		if(GameObject.FindGameObjectWithTag("Xcode")==null)
		{
		    Instantiate(xCODE);
        }
	}
	
}
