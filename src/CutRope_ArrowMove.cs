/*
 * Launches the arrow on spawn toward whatever the screen-centre ray hits. If the arrow touches a
 * collider tagged target, it cuts that target loose so it falls, then plays targetfall.
 */
using UnityEngine;

public class CutRope_ArrowMove : MonoBehaviour
{
	private Rigidbody ArrowRigidbody;
	private AudioSource audios;
	public AudioClip targetfall;


	void Start()
	{
		audios = GetComponent<AudioSource> ();
		ArrowRigidbody = GetComponent<Rigidbody> ();
		Vector3 direction = transform.TransformDirection (Vector3.forward);
		Vector2 point = new Vector2 (Screen.width / 2, Screen.height / 2);
		Ray ray = Camera.main.ScreenPointToRay (point);    //屏幕射线
		RaycastHit info;
		if (Physics.Raycast (ray, out info)) {  //判断屏幕射线是否碰到物体
			Debug.DrawLine (ray.origin, info.point, Color.red, 30);
			// VelocityChange adds 50 units/s at once regardless of mass, aimed from the arrow to
			// the hit point so the arrow converges on the sight.
			ArrowRigidbody.AddForce (50 * (info.point - this.transform.position).normalized, ForceMode.VelocityChange);
		} else {

			ArrowRigidbody.AddForce (50*transform.forward,ForceMode.VelocityChange);
		}
		Destroy (this.gameObject, 6f);
	}



	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "target") {

			gameObject.GetComponent<CapsuleCollider> ().enabled = false;
			Destroy (ArrowRigidbody);
			Destroy (other.transform.parent.GetComponent<ConfigurableJoint> ());

			// This needs the target to have a parent and a grandparent; destroying the grandparent
			// removes the rope hierarchy above it.
			Destroy (other.transform.parent.parent.gameObject);
			if (other.transform.parent.GetComponent<ConfigurableJoint> () == null) {

				other.transform.parent = null;
			}

			// Destroy takes effect at frame end, so unparenting first keeps the target out of the
			// destroyed hierarchy, and gravity then drops it.
			other.transform.parent = null;
			other.transform.GetComponent<Rigidbody> ().useGravity = true;

			Destroy (other.gameObject, 5f);
		
			audios.PlayOneShot (targetfall); 
        }
    }
}
