/*
 * Moves its object along its own forward axis at speed units per second.
 */
using UnityEngine;

/// <summary>
/// 飞控：按速度向前飞行
/// </summary>
public class NetFighter_FlightSystem : MonoBehaviour
{
    public float speed = 10;
    public float Speed { get { return speed; } set { speed = value; } }

    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
    }
}
