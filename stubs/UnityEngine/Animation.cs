// Stand-in for Unity's animation components (UnityEngine): Animator (states, parameters, recorder) and legacy Animation with its AnimationStates; clips are art, so every state is 1 s long unless a clip says otherwise. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorRecorderMode { Offline = 0, Playback = 1, Record = 2 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    /// <summary>What an Animator layer is playing: hashes of the state's names, its time in clip lengths.</summary>
    public struct AnimatorStateInfo
    {
        internal int m_FullPath, m_Name;
        internal float m_NormalizedTime, m_Length, m_Speed, m_SpeedMultiplier;
        public float normalizedTime { get { return m_NormalizedTime; } }
        /// <summary>True for the bare state name and for "Layer Name.State Name".</summary>
        public bool IsName(string name) { int h = Animator.StringToHash(name); return m_Length > 0 && (h == m_FullPath || h == m_Name); }
    }

    /// <summary>Animator with a controller graph that is art: Play/CrossFade switch state on the next frame,
    /// normalizedTime grows by deltaTime*speed per frame (state length 1 s), parameters are stored and read back,
    /// triggers stay set until reset, and the recorder keeps the recorded span and a snapshot per frame.</summary>
    public class Animator : Behaviour, IFrameTick, IFixedTick, IEngineBehaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();
        static readonly uint[] crcTable = Enumerable.Range(0, 256).Select(i => { uint c = (uint)i; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; return c; }).ToArray();

        /// <summary>CRC32 of the name, as Unity does; the name is remembered so Play(hash) can report it.</summary>
        public static int StringToHash(string name)
        {
            if (name == null) name = "";
            uint crc = 0xFFFFFFFFu;
            foreach (var b in Encoding.UTF8.GetBytes(name)) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            int h = (int)~crc;
            lock (hashNames) hashNames[h] = name;
            return h;
        }

        internal sealed class Layer
        {
            public string name; public int shortHash, fullHash; public float time, weight;
            public bool atDefault = true, hasState;
            public bool pending; public int pendingHash; public float pendingTime;
        }
        sealed class Param { public AnimatorControllerParameterType type; public float f; public int i; public bool b; }
        sealed class Snapshot { public float time; public AnimatorStateInfo[] layers; }
        sealed class State
        {
            public readonly List<Layer> layers = new List<Layer>();
            public readonly Dictionary<int, Param> parameters = new Dictionary<int, Param>();
            public readonly List<Snapshot> recording = new List<Snapshot>();
            public bool live;
            public AnimatorRecorderMode recorderMode = AnimatorRecorderMode.Offline;
            public float recorderStartTime = -1f, recorderStopTime = -1f, playbackTime = -1f;
            public int recordFrameLimit;
        }
        readonly State rt = new State();
        RuntimeAnimatorController controller;
        float speedValue = 1f;
        string defaultStateName;

        public bool keepAnimatorControllerStateOnDisable;
        public AnimatorUpdateMode updateMode;
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { if (ReferenceEquals(controller, value)) return; controller = value; ResetStates(true); }
        }
        public float speed { get { return speedValue; } set { speedValue = value; } }
        /// <summary>
        /// Counts the layers that L has made on demand, and is never below one. Unity's count comes
        /// from the layers of the controller.
        /// </summary>
        public int layerCount { get { return Math.Max(1, rt.layers.Count); } }

        /// <summary>The state a layer starts in (stand-in only: the controller's default state, which is art).</summary>
        public string defaultState
        {
            get { return defaultStateName; }
            set { defaultStateName = value; var l = L(0); if (l.atDefault && !l.pending) SetState(l, value == null ? 0 : StringToHash(value), 0f, true); }
        }
        /// <summary>Name of the base layer's current state, null when none (stand-in only).</summary>
        public string currentStateName { get { var l = L(0); return l.hasState ? NameOf(l.shortHash) : null; } }

        Layer L(int index)
        {
            // A negative layer means layer 0 here. In Unity, -1 plays the first state with that
            // name in any layer.
            if (index < 0) index = 0;
            while (rt.layers.Count <= index)
            {
                int i = rt.layers.Count;
                var l = new Layer { name = i == 0 ? "Base Layer" : "Layer " + i, weight = i == 0 ? 1f : 0f };
                if (i == 0 && defaultStateName != null) SetState(l, StringToHash(defaultStateName), 0f, true);
                rt.layers.Add(l);
            }
            return rt.layers[index];
        }
        static string NameOf(int hash) { lock (hashNames) return hashNames.TryGetValue(hash, out var n) ? n : null; }
        void SetState(Layer l, int hash, float time, bool atDefault)
        {
            string n = NameOf(hash);
            if (n != null && n.StartsWith(l.name + ".")) { n = n.Substring(l.name.Length + 1); hash = StringToHash(n); }
            l.shortHash = hash; l.fullHash = n != null ? StringToHash(l.name + "." + n) : hash;
            l.time = time; l.atDefault = atDefault; l.hasState = hash != 0 || n != null && n.Length > 0;
        }
        void ResetStates(bool clearParameters)
        {
            foreach (var l in rt.layers) { l.pending = false; if (defaultStateName != null && l == rt.layers[0]) SetState(l, StringToHash(defaultStateName), 0f, true); else { l.hasState = false; l.shortHash = l.fullHash = 0; l.time = 0; l.atDefault = true; } }
            if (clearParameters) rt.parameters.Clear();
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            // Any hash is accepted and becomes the state on the next update. Unity warns that the
            // state could not be found and leaves the layer as it was when the controller has no
            // such state.
            var l = L(layer);
            l.pending = true; l.pendingHash = stateNameHash; l.pendingTime = normalizedTime;
        }
        /// <summary>
        /// The transition duration and transition time are ignored, so the state switches outright
        /// like Play. Unity blends the two states over the duration.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f) { Play(stateName, layer, normalizedTimeOffset); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (rt.recorderMode == AnimatorRecorderMode.Playback && rt.recording.Count > 0)
            {
                var snap = rt.recording.LastOrDefault(s => s.time <= rt.playbackTime + 1e-5f) ?? rt.recording[0];
                if (layerIndex >= 0 && layerIndex < snap.layers.Length) return snap.layers[layerIndex];
            }
            return Info(L(layerIndex));
        }
        static AnimatorStateInfo Info(Layer l)
        {
            if (!l.hasState) return new AnimatorStateInfo();
            return new AnimatorStateInfo { m_FullPath = l.fullHash, m_Name = l.shortHash, m_NormalizedTime = l.time, m_Length = 1f, m_Speed = 1f, m_SpeedMultiplier = 1f };
        }

        // Parameters, by name or by hash.
        Param P(int id, AnimatorControllerParameterType type, bool create)
        {
            if (rt.parameters.TryGetValue(id, out var p)) return p;
            if (!create) return null;
            return rt.parameters[id] = new Param { type = type };
        }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        /// <summary>
        /// An unknown parameter is created here the first time it is set. Unity only sets
        /// parameters that the controller defines and warns about any other name.
        /// </summary>
        public void SetBool(int id, bool value) { var p = P(id, AnimatorControllerParameterType.Bool, true); p.b = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { var p = P(id, AnimatorControllerParameterType.Bool, false); return p != null && p.b; }
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { var p = P(id, AnimatorControllerParameterType.Trigger, true); p.b = true; }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { var p = P(id, AnimatorControllerParameterType.Float, true); p.f = value; p.i = (int)value; }

        /// <summary>Back to the default state with the parameters cleared; a pending Play is dropped.</summary>
        public void Rebind() { ResetStates(true); }

        // The recorder: times are seconds since StartRecording (start 0, stop = seconds recorded so far).
        public float recorderStartTime { get { return rt.recorderStartTime; } set { rt.recorderStartTime = value; } }
        public float recorderStopTime { get { return rt.recorderStopTime; } set { rt.recorderStopTime = value; } }
        public float playbackTime
        {
            get { return rt.playbackTime; }
            set { rt.playbackTime = rt.recorderStopTime < 0 ? -1f : Mathf.Clamp(value, Mathf.Max(0f, rt.recorderStartTime), Mathf.Max(rt.recorderStartTime, rt.recorderStopTime)); }
        }
        public void StartRecording(int frameCount)
        {
            rt.recorderMode = AnimatorRecorderMode.Record; rt.recordFrameLimit = frameCount;
            rt.recorderStartTime = 0f; rt.recorderStopTime = 0f; rt.recording.Clear();
            Record();
        }
        public void StopRecording() { if (rt.recorderMode == AnimatorRecorderMode.Record) rt.recorderMode = AnimatorRecorderMode.Offline; }
        public void StartPlayback() { rt.recorderMode = AnimatorRecorderMode.Playback; playbackTime = rt.recorderStartTime; }
        public void StopPlayback() { if (rt.recorderMode == AnimatorRecorderMode.Playback) rt.recorderMode = AnimatorRecorderMode.Offline; }
        void Record()
        {
            rt.recording.Add(new Snapshot { time = rt.recorderStopTime, layers = Enumerable.Range(0, layerCount).Select(i => Info(L(i))).ToArray() });
            if (rt.recordFrameLimit > 0 && rt.recording.Count > rt.recordFrameLimit) { rt.recording.RemoveAt(0); rt.recorderStartTime = rt.recording[0].time; }
        }

        void IFrameTick.FrameTick(float deltaTime)
        {
            if (updateMode == AnimatorUpdateMode.AnimatePhysics) return;
            Advance(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : deltaTime);
        }
        void IFixedTick.FixedTick(float deltaTime) { if (updateMode == AnimatorUpdateMode.AnimatePhysics) Advance(deltaTime); }

        /// <summary>One animator update: a pending Play takes effect (normalizedTime starts at the one asked for,
        /// or 0, or stays when the state is already playing); otherwise the current state's time grows.</summary>
        void Advance(float dt)
        {
            L(0);
            bool playback = rt.recorderMode == AnimatorRecorderMode.Playback;
            foreach (var l in rt.layers)
            {
                if (l.pending)
                {
                    l.pending = false;
                    bool same = l.hasState && (l.shortHash == l.pendingHash || l.fullHash == l.pendingHash);
                    float t = float.IsNegativeInfinity(l.pendingTime) ? (same ? l.time : 0f) : l.pendingTime;
                    SetState(l, l.pendingHash, t, false);
                }
                else if (l.hasState && !playback) l.time += dt * speedValue;
            }
            if (rt.recorderMode == AnimatorRecorderMode.Record) { rt.recorderStopTime += dt; Record(); }
        }

        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled)
        {
            if (activeAndEnabled == rt.live) return;
            rt.live = activeAndEnabled;
            if (!activeAndEnabled && !keepAnimatorControllerStateOnDisable) ResetStates(true);
        }
    }

    /// <summary>One clip's playback in a legacy Animation.</summary>
    public sealed class AnimationState
    {
        internal Animation owner;
        internal float fadeTarget = -1f, fadeRate;
        public string name;
        public AnimationClip clip;
        public float time, speed = 1f, weight;
        public bool enabled;
        public int layer;
        public WrapMode wrapMode;
        public float length { get { return clip != null && clip.length > 0 ? clip.length : 1f; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
        internal WrapMode EffectiveWrap { get { var w = wrapMode != WrapMode.Default ? wrapMode : owner != null ? owner.wrapMode : WrapMode.Default; return w == WrapMode.Default ? WrapMode.Once : w; } }
        internal void Stop() { enabled = false; time = 0f; fadeTarget = -1f; }
    }

    /// <summary>Legacy Animation: Play/CrossFade are immediate; playing states advance with time and a state
    /// that does not loop stops and rewinds at its end (ClampForever holds the last frame). A state exists for
    /// every added clip and, leniently, for any name asked for (1 s long), since clips are art here.</summary>
    public sealed class Animation : Behaviour, IEnumerable, IFrameTick, IEngineBehaviour
    {
        sealed class State { public readonly List<AnimationState> states = new List<AnimationState>(); public bool live, autoPlayed; }
        readonly State rt = new State();
        string[] clipNames = new string[0];
        AnimationClip[] clips = new AnimationClip[0];

        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;

        public AnimationState this[string name] { get { return State_(name); } }
        public IEnumerator GetEnumerator() { for (int i = 0; i < clipNames.Length; i++) State_(clipNames[i]); return rt.states.ToList().GetEnumerator(); }

        AnimationState State_(string name)
        {
            if (name == null) return null;
            var s = rt.states.FirstOrDefault(x => x.name == name);
            if (s != null) return s;
            int i = Array.IndexOf(clipNames, name);
            var c = i >= 0 ? clips[i] : clip != null && clip.name == name ? clip : null;
            s = new AnimationState { owner = this, name = name, clip = c, wrapMode = c != null ? c.wrapMode : WrapMode.Default };
            rt.states.Add(s);
            return s;
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return clip != null && Play(clip.name, mode); }
        /// <summary>Stops the other states (same layer or all); the state starts, or goes on without rewinding if already playing.</summary>
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            var s = State_(animation);
            // Only a null name fails here. Unity's Play returns false when no clip of that name
            // was added.
            if (s == null) return false;
            foreach (var o in rt.states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.Stop();
            s.enabled = true; s.weight = 1f; s.fadeTarget = -1f;
            return true;
        }
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            var s = State_(animation);
            if (s == null) return;
            if (fadeLength <= 0f) { Play(animation, mode); return; }
            foreach (var o in rt.states) if (o != s && o.enabled && (mode == PlayMode.StopAll || o.layer == s.layer)) FadeTo(o, 0f, fadeLength);
            if (!s.enabled) s.weight = 0f;
            s.enabled = true; FadeTo(s, 1f, fadeLength);
        }
        static void FadeTo(AnimationState s, float target, float fadeLength) { s.fadeTarget = target; s.fadeRate = Mathf.Abs(target - s.weight) / fadeLength; if (s.fadeRate <= 0f) s.fadeRate = 1f / fadeLength; }
        public bool IsPlaying(string name) { var s = rt.states.FirstOrDefault(x => x.name == name); return s != null && s.enabled; }
        public void Stop() { foreach (var s in rt.states) s.Stop(); }

        void IFrameTick.FrameTick(float deltaTime)
        {
            foreach (var s in rt.states.ToArray())
            {
                if (!s.enabled) continue;
                if (s.fadeTarget >= 0f)
                {
                    s.weight = Mathf.MoveTowards(s.weight, s.fadeTarget, s.fadeRate * deltaTime);
                    if (Mathf.Approximately(s.weight, s.fadeTarget)) { bool off = s.fadeTarget <= 0f; s.fadeTarget = -1f; if (off) { s.Stop(); continue; } }
                }
                s.time += deltaTime * s.speed;
                var w = s.EffectiveWrap;
                if (w == WrapMode.Once && (s.speed >= 0 ? s.time >= s.length : s.time <= 0f)) s.Stop();
                else if (w == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
            }
        }

        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled)
        {
            if (activeAndEnabled == rt.live) return;
            rt.live = activeAndEnabled;
            if (activeAndEnabled && !rt.autoPlayed) { rt.autoPlayed = true; if (playAutomatically && clip != null) Play(); }
        }
    }
}
