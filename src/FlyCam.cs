/*
 * Flies this object around WaypointCam's static waypoint list. Each frame it turns gradually
 * toward the current point and moves along its own facing. It moves on to the next point, wrapping
 * to the first, once it is within magnitudeMax of the current one.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
    public float rotateSpeed = 1f;//转向速度
    public float moveSpeed = 10f;//飞行速度
    public float magnitudeMax = 10f;//(向量座标距离)当这两个点距离到达多少距离的时候转向向下个座标点方向飞行

    private int currentWaypoint = 0;//当前目标点

    void Update() {
        if (WaypointCam.waypoints.Length > 0)
        {
            // Its magnitude is the distance to the waypoint in this object's local units, used
            // below to detect arrival.
            Vector3 targetLocalPos = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,
                                                                                WaypointCam.waypoints[currentWaypoint].position.y,
                                                                                WaypointCam.waypoints[currentWaypoint].position.z));
            Vector3 targetWorldPos = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,
                                                 WaypointCam.waypoints[currentWaypoint].position.y,
                                                 WaypointCam.waypoints[currentWaypoint].position.z);

            //朝向目标点的旋转
            Quaternion targetRotation = Quaternion.LookRotation(targetWorldPos - transform.position);
            // Slerp covers only a fraction of the remaining angle each frame; at 60 fps with
            // rotateSpeed 1 that is about 1.7%, so the path curves instead of snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);
            //朝目标飞行方向
            Vector3 dicetion = transform.TransformDirection(Vector3.forward);         
            // Moving along the current facing rather than straight at the target is what makes
            // turns arc.
            transform.position += dicetion * moveSpeed * Time.deltaTime;
            //到当前目标的三维距离（向量距离）
            if (targetLocalPos.magnitude < magnitudeMax)
            {
                // With 5 entries the index runs 0 to 4, then back to 0, which is the WaypointCam
                // object itself.
                currentWaypoint++;
                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }
    }
}
