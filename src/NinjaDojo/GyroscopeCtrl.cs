/*
 * Turns the camera it sits on by the gyroscope's rotation rate while enabled. GameSceneProcessManager
 * enables it for play and disables it when the cursor takes the gyro for menus.
 */
using UnityEngine;

namespace NinjaDojo
{
    public class GyroscopeCtrl : MonoBehaviour
    {
        void Start()
        {
            Input.gyro.enabled = true;
        }

        void Update()
        {
            // 角速度(弧度/秒)换算成本帧转动的角度
            Vector3 rate = Input.gyro.rotationRate * Mathf.Rad2Deg * Time.unscaledDeltaTime;
            transform.Rotate(-rate.x, 0, 0, Space.Self);
            transform.Rotate(0, -rate.y, 0, Space.World);
        }
    }
}
