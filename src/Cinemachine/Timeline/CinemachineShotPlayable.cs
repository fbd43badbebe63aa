/*
 * Per-clip Timeline data that holds the virtual camera reference for one shot.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Cinemachine.Timeline
{
    internal sealed class CinemachineShotPlayable : PlayableBehaviour
    {
        public CinemachineVirtualCameraBase VirtualCamera;
    }
}
