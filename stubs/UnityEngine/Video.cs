// Stand-in for Unity's video playback (UnityEngine.Video): VideoClip placeholders (300 frames at 30 fps unless set) and a VideoPlayer whose time and frame advance in real time; nothing is decoded or drawn.
using System;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }

    /// <summary>A video asset; the art is not here, so its frame count and rate are stand-in values a host or test may set.</summary>
    public sealed class VideoClip : Object
    {
        public VideoClip() { }
        public ulong frameCount { get; set; } = 300;
        public double frameRate { get; set; } = 30;
    }

    /// <summary>Plays its clip (or its url, taken as 300 frames at 30 fps) silently. Prepare completes on the next
    /// frame (until then isPlaying is false and frame is -1); playback then advances by the unscaled frame time times playbackSpeed, frame = floor(time * frameRate).
    /// At the end the playhead stands at frame == frameCount (one past the last frame index, time == length) and
    /// loopPointReached is raised; a looping player wraps to the start, a non-looping one reports that end frame
    /// for one more frame while isPlaying is still true and then stops (isPlaying false, frame stays frameCount),
    /// as Unity notices the end of the stream on the update after the playhead gets there.</summary>
    public sealed class VideoPlayer : Behaviour, IFrameTick, IEngineBehaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        sealed class State
        {
            public bool live, playing, paused, prepared, preparing, ended;
            public double time;
            public long frame = -1;
            public EventHandler loopPointReached, prepareCompleted, started, seekCompleted;
            public ErrorEventHandler errorReceived;
            public FrameReadyEventHandler frameReady;
        }
        readonly State rt = new State();
        VideoClip clipValue;
        string urlValue = "";

        public VideoSource source;
        public bool playOnAwake = true, isLooping, sendFrameReadyEvents;
        public float playbackSpeed = 1f;

        /// <summary>Setting other content stops the player and drops its preparation.</summary>
        public VideoClip clip { get { return clipValue; } set { if (ReferenceEquals(clipValue, value)) return; Stop(); clipValue = value; } }

        bool HasContent { get { return source == VideoSource.VideoClip ? clipValue != null : !string.IsNullOrEmpty(urlValue); } }
        public ulong frameCount { get { return !HasContent ? 0UL : source == VideoSource.VideoClip ? clipValue.frameCount : 300UL; } }
        public float frameRate { get { return !HasContent ? 0f : source == VideoSource.VideoClip ? (float)clipValue.frameRate : 30f; } }
        public double length { get { return frameRate > 0 ? frameCount / (double)frameRate : 0; } }
        /// <summary>False while Play is still preparing (until the next frame), as in Unity.</summary>
        public bool isPlaying { get { return rt.playing && rt.prepared && !rt.paused; } }
        public long frame { get { return rt.frame; } set { Seek(frameRate > 0 ? value / (double)frameRate : 0); } }
        void Seek(double t)
        {
            rt.time = Math.Max(0, Math.Min(t, length)); rt.ended = false;
            if (rt.prepared) rt.frame = FrameAt(rt.time);
            rt.seekCompleted?.Invoke(this);
        }
        long FrameAt(double t) { return (long)Math.Floor(t * frameRate + 1e-6); }

        /// <summary>Preparation finishes on the next frame (prepareCompleted then).</summary>
        public void Prepare()
        {
            if (rt.prepared || rt.preparing) return;
            if (!HasContent) { rt.errorReceived?.Invoke(this, "VideoPlayer has no content to prepare"); return; }
            rt.preparing = true;
        }
        /// <summary>Starts (preparing first if needed), or resumes after Pause.</summary>
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Cannot Play a disabled VideoPlayer."); return; }
            if (!HasContent) { rt.errorReceived?.Invoke(this, "VideoPlayer has no content to play"); return; }
            if (rt.playing) { rt.paused = false; return; }
            rt.playing = true; rt.paused = false;
            if (rt.ended) { rt.time = 0; rt.ended = false; if (rt.prepared) rt.frame = 0; }
            if (!rt.prepared) Prepare(); else rt.started?.Invoke(this);
        }
        /// <summary>Stops, rewinds to the start and releases the preparation (frame -1).</summary>
        public void Stop() { rt.playing = rt.paused = rt.prepared = rt.preparing = rt.ended = false; rt.time = 0; rt.frame = -1; }

        void IFrameTick.FrameTick(float deltaTime)
        {
            if (rt.preparing)
            {
                rt.preparing = false; rt.prepared = true; rt.frame = FrameAt(rt.time);
                rt.prepareCompleted?.Invoke(this);
                if (rt.playing) rt.started?.Invoke(this);
                return;
            }
            if (!rt.playing || rt.paused || !rt.prepared) return;
            if (rt.ended) { rt.playing = false; return; }
            long before = rt.frame;
            rt.time += Time.unscaledDeltaTime * playbackSpeed;
            double len = length;
            if (rt.time >= len - 1e-9)
            {
                double over = Math.Max(0, rt.time - len);
                rt.frame = (long)frameCount; rt.time = len;
                rt.loopPointReached?.Invoke(this);
                if (!rt.playing) return;
                if (isLooping) { rt.time = len > 0 ? over % len : 0; rt.frame = FrameAt(rt.time); } else rt.ended = true;
            }
            else rt.frame = FrameAt(rt.time);
            if (sendFrameReadyEvents && rt.frame != before) rt.frameReady?.Invoke(this, rt.frame);
        }

        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled)
        {
            if (activeAndEnabled == rt.live) return;
            rt.live = activeAndEnabled;
            if (activeAndEnabled) { if (playOnAwake && HasContent) Play(); }
            else Stop();
        }
    }
}
