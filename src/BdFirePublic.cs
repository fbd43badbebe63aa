/*
 * Fire effect that follows the object it was spawned under. On a hit against attackobject it shows
 * boomPh, then destroys itself after destime.
 */
using UnityEngine;

public class BdFirePublic : MonoBehaviour {

	public Transform targer;
	public float destime;
	public int attack;
	public string attackobject;
	public GameObject boomPh;
	private bool isDesRun;
	void Start () {
		targer=transform.parent;
		// Detached so the parent's transform no longer applies; Update copies only the position,
		// and the effect is destroyed once the target is gone.
		transform.SetParent(null);
	}
	
	void Update () {
		if(isDesRun)
		{
			return;
		}
		if(targer!=null)
		{
			transform.position=targer.position;
		}
		else
		{
			 Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag==attackobject)
		{
			boomPh.SetActive(true);
			isDesRun=true;
			Destroy(gameObject,destime);
		}
	}
}
