// Stand-in for Unity's Playables and Timeline (UnityEngine.Playables, UnityEngine.Timeline): a graph
// keeps its playables and their input counts, a track keeps its clips; nothing is played back here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public interface IExposedPropertyTable { Object GetReferenceValue(PropertyName id, out bool idValid); }

    public struct PropertyName
    {
        readonly string id;
        public override string ToString() { return id; }
    }

    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
        public Object defaultValue;
        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null) { var v = resolver.GetReferenceValue(exposedName, out bool valid); if (valid) return v as T; }
            return defaultValue as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public interface IPlayableBehaviour { }

    /// <summary>
    /// PlayableGraph and Playable are classes here, so copies share one object, whereas in Unity
    /// both are structs holding a handle. The resolver is never assigned, so GetResolver always
    /// gives null.
    /// </summary>
    public class PlayableGraph
    {
        internal readonly List<Playable> playables = new List<Playable>();
        IExposedPropertyTable resolver;
        public IExposedPropertyTable GetResolver() { return resolver; }
    }

    public class Playable
    {
        internal PlayableGraph graph;
        int inputCount;
        public static Playable Create(PlayableGraph graph, int inputCount = 0) { var p = new Playable { graph = graph, inputCount = inputCount }; graph.playables.Add(p); return p; }
        public void SetInputCount(int value) { inputCount = value; }
    }

    public class ScriptPlayable<T> : Playable where T : class, IPlayableBehaviour, new()
    {
        T behaviour;
        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0)
        {
            var p = new ScriptPlayable<T> { graph = graph, behaviour = new T() };
            p.SetInputCount(inputCount);
            graph.playables.Add(p);
            return p;
        }
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour { }

    public abstract class PlayableAsset : ScriptableObject { }
}

namespace UnityEngine.Timeline
{
    using UnityEngine.Playables;

    public class TimelineAsset : PlayableAsset
    {
        public enum MediaType { Animation, Audio, Texture, Video, Script, Hybrid, Group }
    }

    public class TimelineClip
    {
        public Object asset;
        public string displayName;
    }

    public abstract class TrackAsset : PlayableAsset
    {
        readonly List<TimelineClip> clips = new List<TimelineClip>();
        public IEnumerable<TimelineClip> GetClips() { return clips; }
        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) { return Playable.Create(graph, inputCount); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class TrackClipTypeAttribute : Attribute { public TrackClipTypeAttribute(Type clipClass) { } }
    [AttributeUsage(AttributeTargets.Class)] public class TrackBindingTypeAttribute : Attribute { public TrackBindingTypeAttribute(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public class TrackMediaTypeAttribute : Attribute { public TrackMediaTypeAttribute(TimelineAsset.MediaType mt) { } }
    [AttributeUsage(AttributeTargets.Class)] public class TrackColorAttribute : Attribute { public TrackColorAttribute(float r, float g, float b) { } }
}
