/*
 * Copies the left camera's field of view onto this object's Camera once at Start, and again every
 * frame when UpdateSync is set.
 */
using UnityEngine;

public class SyncRightCamera : MonoBehaviour
{
    [SerializeField]
    Camera leftCamera;

    Camera rightCamera;

    [SerializeField]
    bool UpdateSync;

    void Start()
    {
        rightCamera = GetComponent<Camera>();
        // A missing Camera is only logged, and rightCamera stays null, which also stops Update
        // from syncing.
        if (rightCamera == null)
        {
            Debug.Log("right camera has no camera component!");
        }
        else
        {
            SyncProperties();
        }
    }

    void Update()
    {
        if (rightCamera != null && UpdateSync)
        {
            SyncProperties();
        }
    }

    void SyncProperties()
    {
        rightCamera.fieldOfView = leftCamera.fieldOfView;
    }
}
