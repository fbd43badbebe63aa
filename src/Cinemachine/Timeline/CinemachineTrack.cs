/*
 * Timeline track whose clips are Cinemachine shots and whose binding is a CinemachineBrain. Each
 * time Timeline rebuilds the graph, the track labels every clip with the name of its resolved
 * virtual camera. It then returns a CinemachineMixer playable with one input per clip.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Cinemachine.Timeline
{
    /// <summary>
    /// A Cinemachine track that works with Cinemachine Shots.
    /// </summary>
    [System.Serializable]
    [TrackClipType(typeof(CinemachineShot))]
    [TrackBindingType(typeof(CinemachineBrain))]
    [TrackMediaType(TimelineAsset.MediaType.Script)]
    [TrackColor(0.53f, 0, 0.08f)]
    public class CinemachineTrack : TrackAsset
    {
        /// <summary>
        /// Creates a Playable that contains the mixing logic. This is called
        /// by Timeline each time the graph is rebuilt.
        /// </summary>
        /// <param name="graph">The PlayableGraph that will own the playable.</param>
        /// <param name="go">The GameObject bound to the track.
        /// This is not used. The mixer's binding are used instead.
        /// </param>
        /// <param name="inputCount">The number of inputs the Mixer will have</param>
        /// <returns>The root playable for this track.</returns>
        public override Playable CreateTrackMixer(
            PlayableGraph graph, GameObject go, int inputCount)
        {
            foreach (var clip in GetClips())
            {
#pragma warning disable 0618
                var asset = clip.asset as CinemachineShot;
#pragma warning restore 0618
                // The shot stores an exposed reference, so the camera is looked up through the
                // graph's resolver. An unresolved reference leaves the clip's existing label as it
                // is.
                var vcam = asset.VirtualCamera.Resolve(graph.GetResolver());
                if (vcam != null)
                    clip.displayName = vcam.Name;
            }

            var playable = ScriptPlayable<CinemachineMixer>.Create(graph);
            // Timeline wires each clip into one mixer input, so the count must match inputCount.
            playable.SetInputCount(inputCount);
            return playable;
        }
    }
}
