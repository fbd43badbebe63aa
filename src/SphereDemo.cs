/*
 * Turns this object to follow the device's gyroscope when one exists, otherwise with left-button
 * mouse drags that build a spin which then eases out. With a gyroscope, the parent is tipped 90
 * degrees about X once at start, and the gyroscope is switched off again when the object is
 * destroyed.
 */
using UnityEngine;

public class SphereDemo : MonoBehaviour
{
    private float _spinX;
    private float _spinY;


    private void Start()
    {
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = true;
            transform.parent.Rotate(new Vector3(90, 0, 0));
        }
    }

    private void OnDestroy()
    {
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = false;
        }
    }

    private void Update()
    {
        if (SystemInfo.supportsGyroscope)
        {
            // Negating z and w converts the device attitude to Unity's handedness; localRotation
            // is replaced every frame.
            transform.localRotation = new Quaternion(Input.gyro.attitude.x, Input.gyro.attitude.y, -Input.gyro.attitude.z, -Input.gyro.attitude.w);
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                var touchX = 40.0f *-Input.GetAxis("Mouse X") * Time.deltaTime;
                var touchY = 40.0f * Input.GetAxis("Mouse Y") * Time.deltaTime;
                // Caps each frame's spin gain; for example, Mouse X of 1 at deltaTime 0.02 gives
                // -0.8, which is clamped to -0.5.
                touchX = Mathf.Clamp(touchX, -0.5f, 0.5f);
                touchY = Mathf.Clamp(touchY, -0.5f, 0.5f);
                _spinX += touchX;
                _spinY += touchY;
            }
        }

        if (!Mathf.Approximately(_spinX, 0.0f) || !Mathf.Approximately(_spinY, 0.0f))
        {
            transform.Rotate(Vector3.up, _spinX);
            transform.Rotate(Vector3.right, _spinY);

            // The spin is applied as degrees per frame, then decays by 5 per second; a spin of 0.5
            // at deltaTime 0.02 loses 0.1 each frame and stops after 5 frames.
            _spinX = Mathf.MoveTowards(_spinX, 0.0f, 5.0f * Time.deltaTime);
            _spinY = Mathf.MoveTowards(_spinY, 0.0f, 5.0f * Time.deltaTime);
        }



    }
}
