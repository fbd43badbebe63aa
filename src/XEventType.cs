/*
 * Effect event kinds with explicit values 0 to 4, so reordering members keeps their numbers.
 */
using UnityEngine;

public enum XEventType
{
    CameraShake = 0,
    Sound = 1,
    Light = 2,
    CameraEffect = 3,
    TimeScale = 4,

}
