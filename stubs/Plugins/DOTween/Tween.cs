// Stand-in for DOTween (DG.Tweening): DOTween, Tween, Tweener, Sequence and callbacks, run by a hidden runner object each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static LoopType defaultLoopType = LoopType.Restart;
        /// <summary>
        /// Here defaultAutoPlay is a bool applied to every new tween; in DOTween it is an AutoPlay
        /// enum that chooses which kinds of tween start by themselves.
        /// </summary>
        public static bool defaultAutoPlay = true, defaultAutoKill = true;
        internal static readonly List<Tween> active = new List<Tween>();
        static DOTweenRunner runner;

        public static Sequence Sequence() { return Register(new Sequence()); }
        /// <summary>Kills the tweens whose target or id is the given object.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            Prune(); int n = 0;
            foreach (var t in active.ToArray()) if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        /// <summary>Forgets the tweens of a runner that EngineLoop.Reset destroyed.</summary>
        static void Prune() { if (runner == null) active.Clear(); }

        /// <summary>Adds a new tween to the running list, making the hidden runner if it is missing (EngineLoop.Reset destroys it).</summary>
        internal static T Register<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                active.Clear();
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            t.playing = defaultAutoPlay;
            active.Add(t);
            return t;
        }

        internal static void Tick()
        {
            foreach (var t in active.ToArray())
            {
                if (t.killed || t.sequenced) { active.Remove(t); continue; }
                if (t.target is UnityEngine.Object o && o == null) { t.killed = true; active.Remove(t); continue; }
                if (t.playing) t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }

    /// <summary>The hidden object whose Update advances all tweens.</summary>
    internal sealed class DOTweenRunner : MonoBehaviour { void Update() { DOTween.Tick(); } }

    public abstract class Tween
    {
        public object id, target;
        public float timeScale = 1f;
        public TweenCallback onPlay, onUpdate, onStepComplete, onComplete, onKill;
        internal TweenCallback onStart;
        internal float duration, delay, delayElapsed, position;
        internal int loops = 1, completedLoops;
        internal LoopType loopType = DOTween.defaultLoopType;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool ignoreTimeScale, autoKill = DOTween.defaultAutoKill, isRelative, playing, started, complete, killed, sequenced;

        internal float Full { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
        /// <summary>Reads the start values (first time the tween runs).</summary>
        internal virtual void Startup() { }
        /// <summary>Shows the tween at t (0..1 within one loop) of loop number loop.</summary>
        internal abstract void Render(float t, int loop);

        internal void Advance(float dt)
        {
            dt *= timeScale;
            if (delayElapsed < delay) { delayElapsed += dt; if (delayElapsed < delay) return; dt = delayElapsed - delay; }
            Goto(position + dt);
            if (complete && autoKill) Kill(false);
        }

        /// <summary>Moves to a time (loops included, delay excluded), firing start, update, step and complete callbacks.</summary>
        internal void Goto(float pos)
        {
            if (killed || complete) return;
            if (!started) { started = true; Startup(); Call(onStart); Call(onPlay); }
            position = Mathf.Min(Mathf.Max(pos, 0f), Full);
            bool done = duration <= 0f ? loops >= 0 : position >= Full;
            int loop = done ? Math.Max(loops, 1) - 1 : duration > 0f ? (int)(position / duration) : 0;
            float t = done ? 1f : duration > 0f ? (position - loop * duration) / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Render(t, loopType == LoopType.Incremental ? loop : 0);
            Call(onUpdate);
            int reached = done ? Math.Max(loops, 1) : loop;
            while (completedLoops < reached && !killed) { completedLoops++; Call(onStepComplete); }
            if (done) { complete = true; playing = false; Call(onComplete); }
        }

        internal void Kill(bool completeFirst)
        {
            if (killed) return;
            if (completeFirst) Complete(false);
            killed = true; playing = false;
            DOTween.active.Remove(this);
            Call(onKill);
        }

        internal void Complete(bool allowKill)
        {
            if (killed || complete) return;
            // With infinite loops this stub ends the tween at the end of its current loop, turning
            // the loop count finite; DOTween's Complete has no effect on tweens with infinite
            // loops.
            if (loops < 0) { position = Mathf.Ceil(Mathf.Max(position, 1e-4f) / Mathf.Max(duration, 1e-4f)) * duration; loops = completedLoops + 1; }
            delayElapsed = delay;
            Goto(Full);
            if (allowKill && autoKill) Kill(false);
        }

        internal static void Call(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>A tween of one value: start values read at startup, end value and ease applied per frame.</summary>
    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> startup;
        Action<float> render;
        internal Tweener(object target, float duration, Func<Tweener, Action<float>> startup) { this.target = target; this.duration = duration; this.startup = startup; }
        internal override void Startup() { render = startup(this); }
        /// <summary>Renders k = loop + eased t, so Incremental loops keep going.</summary>
        internal override void Render(float t, int loop) { render?.Invoke(loop + Easing.Evaluate(ease, t)); }
    }

    /// <summary>A timeline of tweens and callbacks.</summary>
    public sealed class Sequence : Tween
    {
        internal sealed class Item { public float at; public Tween tween; public TweenCallback callback; }
        internal readonly List<Item> items = new List<Item>();
        float lastLocal = -1f;
        int lastLoop;
        internal Sequence() { ease = Ease.Linear; }

        internal void Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null) { tween.sequenced = true; tween.playing = false; DOTween.active.Remove(tween); }
            items.Add(new Item { at = at, tween = tween, callback = callback });
            float len = tween == null ? 0f : tween.delay + (tween.loops < 0 ? tween.duration : tween.Full);
            duration = Mathf.Max(duration, at + len);
        }

        internal override void Render(float t, int loop)
        {
            float local = Easing.Evaluate(ease, t) * duration;
            if (loop != lastLoop || local < lastLocal) { lastLocal = -1f; lastLoop = loop; foreach (var it in items) if (it.tween != null) { it.tween.complete = false; it.tween.completedLoops = 0; } }
            foreach (var it in items.ToArray())
            {
                if (it.callback != null) { if (it.at > lastLocal && it.at <= local) Call(it.callback); continue; }
                float tl = local - it.at - it.tween.delay;
                if (tl >= 0f || it.tween.started) it.tween.Goto(tl);
            }
            lastLocal = local;
        }
    }
}
