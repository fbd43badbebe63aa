/*
 * Spins the weapon preview about its local up axis at 25 degrees per second.
 */
using UnityEngine;

public class WeaponRotate : MonoBehaviour
{
   private float speed = 25f;//旋转速度
    private Transform m_tran;

    void Start()
    {
        m_tran = transform;
    }

    void Update()
    {
        m_tran.Rotate(Vector3.up * speed * Time.deltaTime);
    }
}
