/*
 * Turns the player smoothly toward the rotation of gyro_tran while the game is running, and keeps
 * a top-down minimap rolled to match the player's heading.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	
	public Transform gyro_tran;

	public Transform mini_tran;

	private Transform m_tran; 

	private Quaternion cameraBase = Quaternion.identity;
	
	private Quaternion referanceRotation = Quaternion.identity;

	private const float lowPassFilterFactor = 0.2f; 

	private Vector3 gyroscopeRotation;

	private Vector3 lastGyroscopeRotation;

	void Start () {
		m_tran = transform;
		lastGyroscopeRotation = gyroscopeRotation;
		CameraConstrain();
	}
	
	// Update is called once per frame
	void Update () {
		if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming)
		{
			CameraConstrain();
		}
	}

	void CameraConstrain(){
		gyroscopeRotation= gyro_tran.rotation.eulerAngles;
		// Each frame the player moves 20% of the remaining angle, so a 10-degree gap shrinks to 8,
		// then 6.4.
		transform.rotation = Quaternion.Slerp(transform.rotation,gyro_tran.transform.rotation,lowPassFilterFactor);
		// The minimap looks straight down and rolls by the negative yaw, so the map turns with the
		// player.
		mini_tran.eulerAngles = new Vector3(90,0,-m_tran.eulerAngles.y);
		lastGyroscopeRotation = gyroscopeRotation;
	}

	Quaternion GetRotFix ()
	{
		return Quaternion.identity;
	}

	static Quaternion ConvertRotation (Quaternion q)
	{
		return new Quaternion (q.x, q.y, -q.z, -q.w);
	}
}
