using UnityEngine;

public class SetGeneratePoint : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		transform.DetachChildren();
		Destroy(gameObject);
	}
}
