/*
 * Spins the object about its local z axis at degreesPerSecond, e.g. 120 at 60 frames per second
 * turns 2 degrees per frame.
 */
using UnityEngine;

//this class rotates an object freely, providing us with a more predictable rotation experience
public class BetterRotationScript : MonoBehaviour
{

    public float degreesPerSecond = 120f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward, degreesPerSecond * Time.deltaTime);
    }
}
