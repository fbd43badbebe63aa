/*
 * Moves the object up four units every frame and destroys it 1.5 seconds after Start.
 */
using UnityEngine;

public class GradtxS : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 1.5f);
    }

    private void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + 4, transform.position.z);
    }
}
