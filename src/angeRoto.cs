/*
 * Spins the object 0.5 degrees per frame about its local forward axis.
 */
using UnityEngine;


public class angeRoto : MonoBehaviour
{
    private void Update()
    {
        transform.Rotate(Vector3.forward*0.5f, Space.Self);
    }
}
