/*
 * Rocks this object about its z axis for about 1.9 seconds after SetShaking, then snaps it back to
 * zero rotation.
 */
using UnityEngine;

public class BoatShaking : MonoBehaviour {
	
	private Transform m_tran;
	private bool isShaking;
	private float timer;
	private float angle;

	// Use this for initialization
	void Start () {
		m_tran = transform;
		angle = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(isShaking){
			timer += Time.deltaTime;
			// It turns one degree per frame, so the swing size depends on frame rate; the
			// direction alternates over spans of 0.3, 0.6, 0.6 and 0.4 seconds.
			if(timer < 0.3f)
			{
				m_tran.Rotate(Vector3.forward * angle);
			}
			else if(timer < 0.9f)
			{
				m_tran.Rotate(Vector3.forward * -angle);
			}
			else if(timer < 1.5f)
			{
				m_tran.Rotate(Vector3.forward * angle);
			}
			else if(timer < 1.9f)
			{
				m_tran.Rotate(Vector3.forward * -angle);
			}
			else{
				isShaking = false;
				m_tran.eulerAngles = Vector3.zero;
			}
		}
	}
	
	public void SetShaking()
	{
		timer = 0;
		isShaking = true;
	}
}
