/*
 * Slides the trap along +x from its start and back, over the ori–des distance at 2.5 units per
 * second; with a distance of 5 it reaches the far end after 2 s.
 */
using UnityEngine;

public class CutRope_TrapMove : MonoBehaviour {
	public Transform ori;
	public Transform des;
	private float startX ;
	// Use this for initialization
	void Start () {
		startX=transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		float val=Mathf.PingPong(Time.time*2.5f,Vector3.Distance(ori.position,des.position));
		transform.position=new Vector3(startX+val,transform.position.y,transform.position.z);
			
	}
}
