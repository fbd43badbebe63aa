/*
 * Spawns the equipped weapon models: three arrow models as children of the scene object Arrow, and
 * the bow model under Player/Bow. It runs in Awake so that ShootArrow can find the bow clone and
 * pool the fitted arrow in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponGenerate : MonoBehaviour {
	
	Transform arrow;
	public GameObject t;


	Vector3 bowPos = new Vector3(0.03f,0f,0.76f);
	// Use this for initialization
	void Awake () {
		arrow = GameObject.Find("Arrow").transform;
		Arrow ();
		Bow ();
	}

	void Arrow(){
		t = (GameObject)Resources.Load ("Bow/"+ReadWeapon.Instance.GetNum (PlayerModel.Instance.Arrow1));
		Instantiate(t,arrow.position,Quaternion.Euler(-90,0,0)).transform.parent=arrow;

		t = (GameObject)Resources.Load ("Bow/"+ReadWeapon.Instance.GetNum(PlayerModel.Instance.Arrow2));
		Instantiate(t,arrow.position,Quaternion.Euler(-90,0,0)).transform.parent=arrow;

		t = (GameObject)Resources.Load ("Bow/"+ReadWeapon.Instance.GetNum(PlayerModel.Instance.Arrow3));
		Instantiate(t,arrow.position,Quaternion.Euler(-90,0,0)).transform.parent=arrow;
	}

	 void Bow(){
		t = (GameObject)Resources.Load ("Bow/"+ReadWeapon.Instance.GetNum(PlayerModel.Instance.BowNum)+"a");
		// The bow is created at the world origin and then parented, so its local position depends
		// on where Player/Bow is.
		Instantiate(t,Vector3.zero,Quaternion.identity).transform.parent=GameObject.Find("Player").transform.Find("Bow");
	}
}
