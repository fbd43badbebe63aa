/*
 * Moves only clones of the held arrow: the held one keeps isFlying false, so its Update returns at
 * once. Each clone flies straight along the camera's facing and damages the first EnemyDamage part
 * it meets.
 */
using UnityEngine;

//手上的箭：收到 Shoot 后从手上沿瞄准方向飞出，射中带 EnemyDamage 的部位就发 Damage，然后消失
public class ArrowController : MonoBehaviour {

	public float speed = 120;
	public float lifeTime = 3;
	bool isFlying;

	void Shoot () {
		// The clone copies isFlying as false, so it is set on the copy; the timed Destroy removes
		// it after lifeTime even if it hits nothing.
		GameObject flyArrow = Instantiate (gameObject, transform.position, Camera.main.transform.rotation);
		flyArrow.GetComponent<ArrowController> ().isFlying = true;
		Destroy (flyArrow, lifeTime);
	}

	void Update () {
		if (!isFlying)
			return;
		float step = speed * Time.deltaTime;
		//上一帧以后走到箭头上的敌人，箭头已在它的碰撞体里，射线看不到它
		foreach (Collider part in Physics.OverlapSphere (transform.position, 0)) {
			if (part.GetComponent<EnemyDamage> () != null) {
				part.gameObject.SendMessage ("Damage");
				Destroy (gameObject);
				return;
			}
		}
		RaycastHit hit;
		// The ray only reaches this frame's step, so detection matches the distance moved; any
		// collider stops the arrow, but only EnemyDamage parts get Damage.
		if (Physics.Raycast (transform.position, transform.forward, out hit, step)) {
			if (hit.collider.GetComponent<EnemyDamage> () != null) {
				hit.collider.gameObject.SendMessage ("Damage");
			}
			Destroy (gameObject);
			return;
		}
		transform.position += transform.forward * step;
	}
}
