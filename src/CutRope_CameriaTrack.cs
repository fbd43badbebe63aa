/*
 * Eases the object toward a local z of 0.926 and back, driven by the static ismove flag that the
 * bow script sets: 1 moves in, 2 returns to the start, and 0 leaves it still.
 */
using UnityEngine;

public class CutRope_CameriaTrack : MonoBehaviour {
	public static int ismove=0;
	private Vector3 originPos;
	private Vector3 targetpos;
	private float speed=3;
	// Use this for initialization
	void Start () {
		originPos=new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z);
		targetpos=new Vector3(transform.localPosition.x,transform.localPosition.y,0.926f);
	}
	
	// Update is called once per frame
	void Update () {

		if (ismove==1) {
			// Each frame closes deltaTime*speed of the gap, so at 60 fps it covers 5% of the
			// remaining distance and slows as it nears the target.
			transform.localPosition+=(targetpos-transform.localPosition)*Time.deltaTime*speed;
		}
		if (ismove==2) {
			transform.localPosition+=(originPos-transform.localPosition)*Time.deltaTime*speed;

		}
	}
}
