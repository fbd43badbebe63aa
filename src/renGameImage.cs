/*
 * Empty component: Start and Update do nothing, so it has no effect at run time.
 */
using UnityEngine;
using UnityEngine.UI;
public class renGameImage : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
