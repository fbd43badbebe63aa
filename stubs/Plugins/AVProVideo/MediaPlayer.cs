// Stand-in for AVPro Video's MediaPlayer (RenderHeads.Media.AVProVideo): opens, plays and finishes a video of a stand-in length, raising the player's events; nothing is decoded or drawn. Compiled into the game assembly (it uses ErrorCode from src/).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    /// <summary>The player's event: listeners get (player, event type, error code).</summary>
    [Serializable]
    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Closing, Error, SubtitleChange, Stalled, Unstalled }
    }

    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPeristentDataFolder }

        /// <summary>How long every video lasts (stand-in only).</summary>
        public static float standInDurationSeconds = 3f;

        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public bool m_AutoOpen = true, m_AutoStart = true, m_Loop;
        public float m_PlaybackRate = 1f;
        [SerializeField] MediaPlayerEvent m_events = new MediaPlayerEvent();
        public MediaPlayerEvent Events { get { return m_events ?? (m_events = new MediaPlayerEvent()); } }

        bool opened, ready, playing, startedSent, finished;
        float currentTime;
        int nextEventFrame;
        readonly Queue<MediaPlayerEvent.EventType> pending = new Queue<MediaPlayerEvent.EventType>();

        public bool IsPlaying { get { return playing; } }

        void Start()
        {
            if (m_AutoOpen && !opened && !string.IsNullOrEmpty(m_VideoPath)) OpenVideoFromFile(m_VideoLocation, m_VideoPath, m_AutoStart);
        }

        /// <summary>Opens the path (nothing is read); MetaDataReady and ReadyToPlay follow over the next frames, then playback if autoPlay.</summary>
        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            m_VideoLocation = location; m_VideoPath = path;
            if (string.IsNullOrEmpty(path)) { Raise(MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed); return false; }
            opened = true; ready = false; playing = autoPlay; startedSent = false; finished = false; currentTime = 0f;
            pending.Clear();
            pending.Enqueue(MediaPlayerEvent.EventType.MetaDataReady);
            pending.Enqueue(MediaPlayerEvent.EventType.ReadyToPlay);
            nextEventFrame = Time.frameCount + 1;
            return true;
        }

        /// <summary>Plays (opening m_VideoPath first if nothing is open); Started and FirstFrameReady follow once ready.</summary>
        public void Play()
        {
            if (!opened) { if (!string.IsNullOrEmpty(m_VideoPath)) OpenVideoFromFile(m_VideoLocation, m_VideoPath, true); return; }
            if (finished) { finished = false; currentTime = 0f; }
            playing = true;
        }
        public void Stop() { playing = false; }

        void Update()
        {
            if (!opened) return;
            if (pending.Count > 0)
            {
                if (Time.frameCount < nextEventFrame) return;
                var et = pending.Dequeue();
                nextEventFrame = Time.frameCount + 1;
                if (et == MediaPlayerEvent.EventType.ReadyToPlay) ready = true;
                Raise(et, ErrorCode.None);
                return;
            }
            if (!ready || !playing) return;
            if (!startedSent)
            {
                startedSent = true;
                pending.Enqueue(MediaPlayerEvent.EventType.FirstFrameReady);
                nextEventFrame = Time.frameCount + 1;
                Raise(MediaPlayerEvent.EventType.Started, ErrorCode.None);
                return;
            }
            currentTime += Time.deltaTime * m_PlaybackRate;
            if (currentTime < standInDurationSeconds) return;
            if (m_Loop) { currentTime -= standInDurationSeconds; return; }
            currentTime = standInDurationSeconds; playing = false; finished = true;
            Raise(MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
        }

        void Raise(MediaPlayerEvent.EventType et, ErrorCode code) { Events.Invoke(this, et, code); }
    }
}
