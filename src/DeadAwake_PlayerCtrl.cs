/*
 * Follows a gyroscope-driven transform: each frame during play the body turns by the change in the
 * gyro's yaw, while the inner transform copies the gyro's pitch and roll directly.
 */
using UnityEngine;

public class DeadAwake_PlayerCtrl : MonoBehaviour
{
    public Transform GyroCtrl_tran;
    public Transform inside_tran;
    private Transform m_tran;

    private Vector3 gyroscopeRotation;
    private Vector3 lastGyroscopeRotation;

    // Start is called before the first frame update
    void Start()
    {
        m_tran = transform;
        // Both are still zero here, so the first CameraConstrain adds the gyro's whole yaw to the
        // body.
        lastGyroscopeRotation = gyroscopeRotation;
        CameraConstrain();
    }

    // Update is called once per frame
    void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState==DeadAwake_GameSceneState.isgaming)
        {
            CameraConstrain(); 
        }
    }
    private void CameraConstrain()
    {
        gyroscopeRotation = GyroCtrl_tran.rotation.eulerAngles;
        // Adding the yaw change keeps the body's own heading; going from 359 to 1 adds -358, the
        // same heading as +2.
        m_tran.eulerAngles = new Vector3(0,m_tran.eulerAngles.y+(gyroscopeRotation-lastGyroscopeRotation).y, 0);
        inside_tran.localEulerAngles = new Vector3(gyroscopeRotation.x, 0, gyroscopeRotation.z);
        lastGyroscopeRotation = gyroscopeRotation;
    }
}
