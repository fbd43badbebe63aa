/*
 * Mouse-look for the aiming camera. It is active only while m_crossCol is true, and then it also
 * locks the cursor every frame. Yaw is added to the current angle, while pitch is kept in
 * rotationY and clamped.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class CameraCol : MonoBehaviour
{
    public static CameraCol _instance;
    public enum RotationAxes{MouseXAndY = 0, MouseX = 1, MouseY = 2}
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public bool m_crossCol = false;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    public float rotationY = 0.0F;
    private void Awake()
    {
        _instance = this;
    }
    void Update()
    {
        if (m_crossCol == true)
        {
            Screen.lockCursor = true;
            if (axes == RotationAxes.MouseXAndY)
            {
                float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                // For example, rotationY 55 plus a Mouse Y of 0.5 times 15 gives 62.5, which is
                // clamped to 60.
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                // Pitch is negated because a positive x angle tilts the view down, while moving
                // the mouse up gives a positive Mouse Y.
                transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
            }
            else if (axes == RotationAxes.MouseX)
            {
                transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
            }
            else
            {

                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
            }
        }

    }

}
