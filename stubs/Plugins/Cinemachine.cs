// Stand-in for Cinemachine's camera components (namespace Cinemachine) that src/ uses but does not hold:
// they keep the values the scripts set; nothing is rendered.
using UnityEngine;

namespace Cinemachine
{
    [System.Serializable]
    public struct LensSettings
    {
        public float FieldOfView, OrthographicSize, NearClipPlane, FarClipPlane, Dutch;
        public static LensSettings Default { get { return new LensSettings { FieldOfView = 40f, OrthographicSize = 10f, NearClipPlane = 0.1f, FarClipPlane = 5000f }; } }
    }

    [System.Serializable]
    public struct AxisState { public float Value, m_MaxSpeed; public string m_InputAxisName; }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public int m_Priority = 10;
        public string Name { get { return name; } }
        public virtual Transform LookAt { get; set; }
        public virtual Transform Follow { get; set; }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;
    }

    public class CinemachineFreeLook : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;
        public AxisState m_XAxis, m_YAxis = new AxisState { Value = 0.5f };
    }

    public class CinemachineBrain : MonoBehaviour
    {
        public Camera OutputCamera { get { return GetComponent<Camera>(); } }
    }
}
