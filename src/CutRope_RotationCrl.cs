/*
 * Makes this transform follow a gyro-driven transform. Pitch and roll are copied directly, while
 * yaw advances by the gyro's yaw change since the previous frame and is clamped to 90–270 degrees.
 */
using UnityEngine;

public class CutRope_RotationCrl : MonoBehaviour {
	public Transform GyroCtrl;
	private Transform m_tran;
	private Vector3 gyroscopeRotation;
	private Vector3 lastGyroscopeRotation;

	// Use this for initialization
	void Start () {
		m_tran = transform;
		lastGyroscopeRotation = gyroscopeRotation;
		
	}
	
	// Update is called once per frame
	void Update () {
		CameraConstrain();

	}
	void CameraConstrain()
	{
		// lastGyroscopeRotation starts at zero, so the first frame adds the gyro's full yaw; after that, a previous
		// yaw of 100 and a current yaw of 110 add 10.
		gyroscopeRotation = GyroCtrl.rotation.eulerAngles;
		m_tran.eulerAngles = new Vector3(
			gyroscopeRotation.x, m_tran.eulerAngles.y + (gyroscopeRotation - lastGyroscopeRotation).y, gyroscopeRotation.z);
		lastGyroscopeRotation = gyroscopeRotation;
		
		m_tran.eulerAngles = new Vector3(
			m_tran.eulerAngles.x, Mathf.Clamp(m_tran.eulerAngles.y, 90, 270), m_tran.eulerAngles.z);
	}
}
