/*
 * Turns its object toward the first object tagged targetTag, at most turnSpeed degrees per second.
 * It searches again each frame while no target exists or the target was destroyed, and it never
 * moves the object.
 */
using UnityEngine;

/// <summary>
/// AI控制器：转向目标飞行
/// </summary>
public class NetFighter_AIController : MonoBehaviour
{
    public string targetTag = "Player";
    public float turnSpeed = 90;
    private Transform target;

    void Update()
    {
        if (target == null)
        {
            GameObject go = GameObject.FindGameObjectWithTag(targetTag);
            if (go == null) return;
            target = go.transform;
        }
        Quaternion look = Quaternion.LookRotation(target.position - transform.position);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, look, turnSpeed * Time.deltaTime);
    }
}
