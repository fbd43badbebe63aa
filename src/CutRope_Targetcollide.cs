/*
 * Removes this object when it enters a ground-tagged trigger; its Rigidbody is frozen first so it
 * stays put until the end-of-frame destroy.
 */
using UnityEngine;

public class CutRope_Targetcollide : MonoBehaviour {
	public static bool get_shoot=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag == "ground")
		{
			print("targetcollide");
			transform.GetComponent<Rigidbody>().useGravity=false;
			transform.GetComponent<Rigidbody>().constraints= RigidbodyConstraints.FreezeAll;
			transform.GetComponent<Rigidbody>().isKinematic=true;
			Destroy(gameObject);
		}
	}
}
