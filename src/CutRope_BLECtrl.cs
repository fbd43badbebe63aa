/*
 * Turns left mouse press and release into pull states and forwards them to the Longbow's
 * CutRope_ShootArrow, only while ArCher_PlayerState reports _isLog.
 */
using UnityEngine;

public class CutRope_BLECtrl : MonoBehaviour
{
	public static CutRope_BLECtrl _instance;

	public bool pullDown;
	public bool keep;
	public bool pullUp;
	CutRope_ShootArrow shoot;

	void Awake(){
		_instance = this;

		pullDown = false;
		pullUp = false;
		keep = false;
		// Requires an Archer object with a Longbow child to exist at Awake.
		shoot=GameObject.Find("Archer").transform.Find("Longbow").GetComponent<CutRope_ShootArrow>();


	}


	public void PullDown() {
		// The guard ignores repeat presses until PullUp clears pullDown, so ShootInterface runs
		// once per press.
		if (pullDown == false) {
			pullDown = true;
			pullUp = false;
			keep = true;

			shoot.ShootInterface ();

		}
	}

	public void PullUp() {
		pullDown = false;
		pullUp = true;
		keep = false;

		shoot.StopShoot ();
	}
		

	void Update() {
		if (ArCher_PlayerState.Instance._isLog) {
			if (Input.GetMouseButtonDown (0)) {
				PullDown ();
			}
			if (Input.GetMouseButtonUp (0)) {
				PullUp ();
			}

		}

	}
}
