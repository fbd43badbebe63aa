// Stand-in for Unity's audio (UnityEngine): AudioSource keeps its settings and plays silently in real time (a non-looping clip stops after clip.length / pitch seconds), one-shots are counted, AudioListener holds the global volume and pause.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
        /// <summary>While true, sources (except those with ignoreListenerPause) do not advance.</summary>
        public static bool pause;
    }

    public sealed class AudioSource : Behaviour, IFrameTick, IEngineBehaviour
    {
        sealed class State
        {
            public bool playing, paused, live;
            public float time, delay = -1f;
            public readonly List<float> oneShots = new List<float>();
        }
        readonly State rt = new State();
        AudioClip clipValue;
        float volumeValue = 1f;

        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        public float pitch = 1f, spatialBlend;

        /// <summary>Setting another clip stops what is playing.</summary>
        public AudioClip clip { get { return clipValue; } set { if (ReferenceEquals(clipValue, value)) return; if (rt.playing) Stop(); clipValue = value; } }
        public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp01(value); } }
        /// <summary>True while the clip or a one-shot plays; false while paused.</summary>
        public bool isPlaying { get { return !rt.paused && (rt.playing || rt.oneShots.Count > 0); } }
        public float time
        {
            get { return rt.time; }
            set { rt.time = clipValue == null ? 0f : Mathf.Clamp(value, 0f, clipValue.length); }
        }

        /// <summary>Starts the clip from the beginning; on a paused source it resumes instead.</summary>
        public void Play()
        {
            if (!Playable()) return;
            rt.delay = -1f;
            if (rt.paused && rt.playing) { rt.paused = false; return; }
            rt.paused = false;
            if (clipValue == null) { rt.playing = false; return; }
            rt.playing = true; rt.time = 0f;
        }
        public void PlayDelayed(float delay)
        {
            if (delay <= 0f) { Play(); return; }
            if (!Playable()) return;
            rt.playing = false; rt.paused = false; rt.time = 0f; rt.delay = delay;
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !Playable()) return;
            rt.oneShots.Add(clip.length);
        }
        bool Playable() { if (isActiveAndEnabled) return true; Debug.LogWarning("Can not play a disabled audio source"); return false; }
        public void Stop() { rt.playing = false; rt.paused = false; rt.time = 0f; rt.delay = -1f; rt.oneShots.Clear(); }
        public void Pause() { if (rt.playing || rt.oneShots.Count > 0) rt.paused = true; }

        /// <summary>Plays the clip from a new "One shot audio" object at the point, destroyed when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var src = go.AddComponent<AudioSource>();
            src.playOnAwake = false; src.clip = clip; src.spatialBlend = 1f; src.volume = volume;
            src.Play();
            Object.Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }

        /// <summary>Audio runs in real time: it advances by the unscaled frame time times |pitch|.</summary>
        void IFrameTick.FrameTick(float deltaTime)
        {
            if (AudioListener.pause && !ignoreListenerPause) return;
            float dt = Time.unscaledDeltaTime;
            if (rt.delay >= 0f)
            {
                rt.delay -= dt;
                if (rt.delay <= 0f) Play();
                return;
            }
            if (rt.paused) return;
            float step = dt * Mathf.Abs(pitch);
            for (int i = rt.oneShots.Count - 1; i >= 0; i--) { rt.oneShots[i] -= step; if (rt.oneShots[i] <= 0f) rt.oneShots.RemoveAt(i); }
            if (!rt.playing) return;
            if (clipValue == null) { rt.playing = false; rt.time = 0f; return; }
            rt.time += step;
            float len = clipValue.length;
            if (rt.time < len) return;
            if (loop && len > 0f) rt.time %= len;
            else { rt.playing = false; rt.time = 0f; }
        }

        /// <summary>playOnAwake plays the clip each time the source becomes active and enabled; disabling stops it.</summary>
        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled)
        {
            if (activeAndEnabled == rt.live) return;
            rt.live = activeAndEnabled;
            if (activeAndEnabled) { if (playOnAwake && clipValue != null) Play(); }
            else Stop();
        }
    }
}
