// Stand-in for Cinemachine's camera components (namespace Cinemachine) that src/ uses but does not hold:
// they keep the values the scripts set; nothing is rendered.
using UnityEngine;

namespace Cinemachine
{
    [System.Serializable]
    public struct LensSettings
    {
        public float FieldOfView, OrthographicSize, NearClipPlane, FarClipPlane;
        public static LensSettings Default { get { return new LensSettings { FieldOfView = 40f, OrthographicSize = 10f, NearClipPlane = 0.1f, FarClipPlane = 5000f }; } }
    }

    [System.Serializable]
    public struct AxisState { public float Value; }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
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
        public AxisState m_YAxis = new AxisState { Value = 0.5f };
    }

    public class CinemachineBrain : MonoBehaviour { }
}

namespace Cinemachine.Timeline
{
    using UnityEngine.Playables;

    /// <summary>A Timeline clip naming the virtual camera of one shot.</summary>
    public sealed class CinemachineShot : PlayableAsset
    {
        public ExposedReference<CinemachineVirtualCameraBase> VirtualCamera;
    }

    /// <summary>The track mixer that blends the shots' cameras.</summary>
    public sealed class CinemachineMixer : PlayableBehaviour { }
}

namespace Cinemachine.Utility
{
    /// <summary>Cinemachine's vector helpers that src/'s Cinemachine copies call.</summary>
    public static class UnityVectorExtensions
    {
        public const float Epsilon = 0.0001f;
        public static bool AlmostZero(this Vector3 v) { return v.sqrMagnitude < Epsilon * Epsilon; }
        public static Vector3 ProjectOntoPlane(this Vector3 vector, Vector3 planeNormal) { return vector - Vector3.Dot(vector, planeNormal) * planeNormal; }
        public static float SignedAngle(this Vector3 from, Vector3 to, Vector3 refNormal) { return Vector3.SignedAngle(from, to, refNormal); }
    }
}
