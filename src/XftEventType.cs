/*
 * Effect event kinds with explicit values 0 to 7. TimeScale is 7 here but 4 in XEventType.
 */
using UnityEngine;

public enum XftEventType
{
    CameraShake = 0,
    Sound = 1,
    Light = 2,
    CameraRadialBlur = 3,
    CameraGlow = 4,
    CameraRadialBlurMask = 5,
    CameraColorInverse = 6,
    TimeScale = 7


}
