/*
 * Turns this object with a gyroscope transform and keeps a minimap aligned. Pitch and roll are
 * copied directly, while yaw moves only by the gyroscope's yaw change since the last frame. The
 * minimap lies flat and turns opposite to this object's yaw.
 */
using UnityEngine;

public class Dragon_PlayerRotation : MonoBehaviour
{
    public Transform gyro_tran;    //陀螺仪
    public Transform mini_tran;    //小地图
    private Transform m_tran;

    private Vector3 gyroscopeRotation;
    private Vector3 lastGyroscopeRotation;

    void Start()
    {
        m_tran = transform;

        // lastGyroscopeRotation copies gyroscopeRotation while it is still zero, so the first call adds the
        // gyroscope's whole yaw.
        lastGyroscopeRotation = gyroscopeRotation;
        CameraConstrain();
    }

    void Update()
    {
        CameraConstrain();
    }

    void CameraConstrain()
    {
        gyroscopeRotation = gyro_tran.rotation.eulerAngles;

        // A wrap from 359 to 1 degree gives a delta of -358, which lands on the same heading as a
        // turn of +2.
        m_tran.eulerAngles = new Vector3(gyroscopeRotation.x,
                                         m_tran.eulerAngles.y + (gyroscopeRotation - lastGyroscopeRotation).y,
                                         gyroscopeRotation.z);
        mini_tran.eulerAngles = new Vector3(90,0, -m_tran.eulerAngles.y);
        lastGyroscopeRotation = gyroscopeRotation;
    }
}
