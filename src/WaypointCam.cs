/*
 * Gathers this object and all its descendants into a static waypoint array that FlyCam reads. It
 * is filled in Awake and, while draw is set, refilled on every editor gizmo pass, which draws two
 * spheres per point.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour
{
    public Color WaypointsColor = new Color(1, 0, 0, 1);
    public static Transform[] waypoints;
    public bool draw = true;

    private void Awake()
    {
        // GetComponentsInChildren includes this object's own Transform, so entry 0 is the
        // container itself.
        waypoints = gameObject.GetComponentsInChildren<Transform>();
    }

    void OnDrawGizmos()
    {
        if (draw)
        {
            waypoints = gameObject.GetComponentsInChildren<Transform>();

            foreach (Transform t in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(t.position, 1);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(t.position, 6);
            }
        }
    }
}
