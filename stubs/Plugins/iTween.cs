// Stand-in for iTween (the tweening plug-in): Hash, the tween forms the scripts call, run over time by each tween's iTween component.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One tween: an iTween component added to the target object, advanced in its Update; static methods launch them.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }
    public enum LoopType { none, loop, pingPong }

    public string id, type, method, _name;
    public EaseType easeType = EaseType.easeOutExpo;
    public LoopType loopType = LoopType.none;
    public float time, delay, percentage;
    public bool isRunning, isPaused;
    Hashtable args;
    float runningTime, delayLeft;
    bool reverse, begun, done;
    Action<float> apply;
    Action restore;

    // ---- launching ----
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", "by"); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
    public static void LookTo(GameObject target, Vector3 looktarget, float time) { LookTo(target, Hash("looktarget", looktarget, "time", time)); }
    public static void LookTo(GameObject target, Hashtable args) { Launch(target, args, "look", "to"); }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", "position"); }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake", "rotation"); }
    public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "punch", "scale"); }
    public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }

    /// <summary>Moves a fraction (deltaTime / time) of the way to the position each call; no easing, no component.</summary>
    public static void MoveUpdate(GameObject target, Vector3 position, float time) { MoveUpdate(target, Hash("position", position, "time", time)); }
    /// <summary>
    /// Unlike iTween, which smooth-damps toward the target and multiplies a given time by 0.05
    /// first, this stub takes a straight Lerp step of dt / time of the remaining gap and uses the
    /// time as given. For example, with time 1 at 60 fps, each call closes about 1/60 of the
    /// distance.
    /// </summary>
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        args = Clean(args);
        var t = target.transform;
        bool local = Get(args, "islocal", false);
        Vector3 cur = local ? t.localPosition : t.position;
        Vector3 to = Target(args, "position", cur, tr => local ? tr.localPosition : tr.position);
        float dt = Get(args, "ignoretimescale", false) ? Time.unscaledDeltaTime : Time.deltaTime;
        float time = Mathf.Max(Get(args, "time", 0.05f), 1e-6f);
        Vector3 next = Vector3.Lerp(cur, to, dt / time);
        if (local) t.localPosition = next; else t.position = next;
    }

    /// <summary>Stops and removes every tween in the scene.</summary>
    public static void Stop() { foreach (var tw in FindObjectsOfType<iTween>()) tw.Dispose(); }

    static void Launch(GameObject target, Hashtable args, string type, string method)
    {
        var tw = target.AddComponent<iTween>();
        tw.type = type; tw.method = method; tw.args = Clean(args);
        tw.id = Guid.NewGuid().ToString();
        tw._name = tw.args["name"] as string;
        tw.time = Get(tw.args, "time", 1f);
        tw.delay = tw.delayLeft = Get(tw.args, "delay", 0f);
        if (tw.args["easetype"] is EaseType e) tw.easeType = e;
        else if (tw.args["easetype"] is string es) tw.easeType = (EaseType)Enum.Parse(typeof(EaseType), es, true);
        if (tw.args["looptype"] is LoopType l) tw.loopType = l;
        else if (tw.args["looptype"] is string ls) tw.loopType = (LoopType)Enum.Parse(typeof(LoopType), ls, true);
    }

    /// <summary>Keys lower-cased, ints and doubles made floats, as iTween reads its arguments.</summary>
    static Hashtable Clean(Hashtable args)
    {
        var h = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value is int i ? (float)i : e.Value is double d ? (float)d : e.Value;
            h[e.Key.ToString().ToLowerInvariant()] = v;
        }
        return h;
    }
    static float Get(Hashtable a, string key, float def) { return a.Contains(key) ? Convert.ToSingle(a[key]) : def; }
    static bool Get(Hashtable a, string key, bool def) { return a.Contains(key) ? (bool)a[key] : def; }
    static Vector3 Target(Hashtable a, string key, Vector3 v, Func<Transform, Vector3> fromTransform)
    {
        if (a[key] is Vector3 given) v = given; else if (a[key] is Transform tr) v = fromTransform(tr);
        if (a.Contains("x")) v.x = Get(a, "x", 0f);
        if (a.Contains("y")) v.y = Get(a, "y", 0f);
        if (a.Contains("z")) v.z = Get(a, "z", 0f);
        return v;
    }

    // ---- running ----
    void Update()
    {
        if (done || isPaused) return;
        float dt = Get(args, "ignoretimescale", false) ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!begun)
        {
            delayLeft -= dt;
            if (delayLeft > 0f) return;
            Begin();
            if (done) return;
        }
        runningTime += dt;
        if (runningTime >= time) { Complete(); return; }
        percentage = reverse ? 1f - runningTime / time : runningTime / time;
        apply(percentage);
        Callback("onupdate");
    }

    /// <summary>Resolves conflicts with running tweens of the same kind, reads the start values and builds the per-frame step.</summary>
    void Begin()
    {
        begun = isRunning = true;
        foreach (var other in GetComponents<iTween>())
        {
            if (other == this || !other.isRunning || other.done || other.type != type || other.method != method) continue;
            if (SameArgs(other.args, args)) { Dispose(); return; }
            other.Dispose();
        }
        var t = transform;
        bool local = Get(args, "islocal", false);
        Func<Vector3> getPos = () => local ? t.localPosition : t.position;
        Action<Vector3> setPos = v => { if (local) t.localPosition = v; else t.position = v; };
        Func<Vector3> getRot = () => local ? t.localEulerAngles : t.eulerAngles;
        Action<Vector3> setRot = v => { if (local) t.localEulerAngles = v; else t.eulerAngles = v; };
        Vector3 amount = Target(args, "amount", Vector3.zero, tr => tr.position);
        Space space = args["space"] is Space s ? s : Space.Self;
        switch (type + method)
        {
            case "moveto":
                if (args["path"] != null) { BeginPath(getPos, setPos); break; }
                {
                    Vector3 from = getPos(), to = Target(args, "position", from, tr => local ? tr.localPosition : tr.position);
                    if (args.Contains("speed")) time = Vector3.Distance(from, to) / Get(args, "speed", 1f);
                    apply = p => { setPos(Vector3.LerpUnclamped(from, to, Ease(p))); Look(); };
                }
                break;
            case "moveby":
            {
                Vector3 last = Vector3.zero;
                if (args.Contains("speed")) time = amount.magnitude / Get(args, "speed", 1f);
                apply = p => { var cur = amount * Ease(p); t.Translate(cur - last, space); last = cur; Look(); };
                break;
            }
            case "scaleto":
            {
                Vector3 from = t.localScale, to = Target(args, "scale", from, tr => tr.localScale);
                if (args.Contains("speed")) time = Vector3.Distance(from, to) / Get(args, "speed", 1f);
                apply = p => t.localScale = Vector3.LerpUnclamped(from, to, Ease(p));
                break;
            }
            case "rotateto":
            {
                Vector3 from = getRot(), to = Shortest(from, Target(args, "rotation", from, tr => local ? tr.localEulerAngles : tr.eulerAngles));
                apply = p => setRot(Vector3.LerpUnclamped(from, to, Ease(p)));
                break;
            }
            case "rotateby":
            {
                Vector3 last = Vector3.zero, total = amount * 360f;
                apply = p => { var cur = total * Ease(p); t.Rotate(cur - last, space); last = cur; };
                break;
            }
            case "lookto":
            {
                Vector3 look = args["looktarget"] is Transform lt ? lt.position : args["looktarget"] is Vector3 lv ? lv : t.position + t.forward;
                Vector3 from = t.eulerAngles, dir = look - t.position;
                Vector3 aim = dir.sqrMagnitude > 1e-10f ? Quaternion.LookRotation(dir, args["up"] is Vector3 up ? up : Vector3.up).eulerAngles : from;
                string axis = args["axis"] as string;
                if (axis != null) aim = new Vector3(axis == "x" ? aim.x : from.x, axis == "y" ? aim.y : from.y, axis == "z" ? aim.z : from.z);
                Vector3 to = Shortest(from, aim);
                apply = p => t.eulerAngles = Vector3.LerpUnclamped(from, to, Ease(p));
                break;
            }
            case "shakeposition": case "shakerotation": case "punchscale":
            {
                Vector3 pos = getPos(), scale = t.localScale; Quaternion rot = t.localRotation;
                restore = () => { if (method == "position") setPos(pos); else if (method == "rotation") t.localRotation = rot; else t.localScale = scale; };
                if (type == "punch") apply = p => t.localScale = scale + amount * Punch(p);
                else apply = p =>
                {
                    float k = 1f - p;
                    var off = new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), UnityEngine.Random.Range(-amount.z, amount.z)) * k;
                    if (method == "position") setPos(pos + off); else t.localRotation = rot * Quaternion.Euler(off);
                };
                break;
            }
            case "colorto":
            {
                var targets = new List<Func<Color>>(); var setters = new List<Action<Color>>();
                bool children = Get(args, "includechildren", true);
                // Only each renderer's single material (Renderer.material) and each UI Graphic are
                // tweened here. iTween instead goes through every material of a renderer and also
                // tweens Light colors.
                foreach (var r in children ? GetComponentsInChildren<Renderer>(true) : GetComponents<Renderer>())
                    if (r.material != null) { var m = r.material; targets.Add(() => m.color); setters.Add(c => m.color = c); }
                foreach (var g in children ? GetComponentsInChildren<UnityEngine.UI.Graphic>(true) : GetComponents<UnityEngine.UI.Graphic>())
                { var gg = g; targets.Add(() => gg.color); setters.Add(c => gg.color = c); }
                var froms = targets.ConvertAll(f => f());
                var tos = froms.ConvertAll(c =>
                {
                    if (args["color"] is Color given) c = given;
                    if (args.Contains("r")) c.r = Get(args, "r", 0f);
                    if (args.Contains("g")) c.g = Get(args, "g", 0f);
                    if (args.Contains("b")) c.b = Get(args, "b", 0f);
                    if (args.Contains("a")) c.a = Get(args, "a", 0f);
                    if (args.Contains("alpha")) c.a = Get(args, "alpha", 0f);
                    return c;
                });
                apply = p => { float e = Ease(p); for (int i = 0; i < setters.Count; i++) setters[i](Color.LerpUnclamped(froms[i], tos[i], e)); };
                break;
            }
            default: throw new NotSupportedException("iTween stand-in: " + type + method);
        }
        Callback("onstart");
    }

    void BeginPath(Func<Vector3> getPos, Action<Vector3> setPos)
    {
        var pts = new List<Vector3>();
        if (Get(args, "movetopath", true)) pts.Add(getPos());
        if (args["path"] is Vector3[] vs) pts.AddRange(vs);
        else if (args["path"] is Transform[] ts) foreach (var tr in ts) pts.Add(tr.position);
        var cps = new Vector3[pts.Count + 2];
        for (int i = 0; i < pts.Count; i++) cps[i + 1] = pts[i];
        cps[0] = pts.Count > 1 ? cps[1] + (cps[1] - cps[2]) : cps[1];
        cps[cps.Length - 1] = pts.Count > 1 ? cps[cps.Length - 2] + (cps[cps.Length - 2] - cps[cps.Length - 3]) : cps[cps.Length - 2];
        if (args.Contains("speed"))
        {
            float len = 0; Vector3 prev = Spline(cps, 0);
            for (int i = 1; i <= 100; i++) { var pnt = Spline(cps, i / 100f); len += Vector3.Distance(prev, pnt); prev = pnt; }
            time = len / Get(args, "speed", 1f);
        }
        bool orient = Get(args, "orienttopath", false);
        float ahead = Get(args, "lookahead", 0.05f);
        apply = p =>
        {
            float e = Ease(p);
            var pos = Spline(cps, e);
            if (orient) { var d = Spline(cps, Mathf.Min(1f, e + ahead)) - pos; if (d.sqrMagnitude > 1e-10f) transform.rotation = Quaternion.LookRotation(d); }
            setPos(pos);
            Look();
        };
    }

    /// <summary>Catmull-Rom point at t (0..1) through the control points (first and last are the extended ends).</summary>
    static Vector3 Spline(Vector3[] c, float t)
    {
        int sections = c.Length - 3;
        if (sections < 1) return c[1];
        int i = Mathf.Min(Mathf.FloorToInt(Mathf.Clamp01(t) * sections), sections - 1);
        float u = Mathf.Clamp01(t) * sections - i;
        Vector3 a = c[i], b = c[i + 1], cc = c[i + 2], d = c[i + 3];
        return 0.5f * ((-a + 3f * b - 3f * cc + d) * (u * u * u) + (2f * a - 5f * b + 4f * cc - d) * (u * u) + (-a + cc) * u + 2f * b);
    }

    void Look()
    {
        object lt = args["looktarget"];
        if (type != "move" || lt == null) return;
        Vector3 at = lt is Transform tr ? tr.position : (Vector3)lt;
        if ((at - transform.position).sqrMagnitude > 1e-10f) transform.rotation = Quaternion.LookRotation(at - transform.position);
    }

    static Vector3 Shortest(Vector3 from, Vector3 to)
    {
        return new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
    }

    void Complete()
    {
        percentage = reverse ? 0f : 1f;
        apply(percentage);
        restore?.Invoke();
        switch (loopType)
        {
            case LoopType.none: isRunning = false; done = true; Destroy(this); break;
            case LoopType.loop: runningTime = 0f; break;
            case LoopType.pingPong: runningTime = 0f; reverse = !reverse; break;
        }
        Callback("oncomplete");
    }

    void Dispose() { if (done) return; done = true; isRunning = false; Destroy(this); }

    void Callback(string name)
    {
        if (!(args[name] is string m) || string.IsNullOrEmpty(m)) return;
        var target = args[name + "target"] as GameObject ?? gameObject;
        if (target != null) target.SendMessage(m, args[name + "params"], SendMessageOptions.DontRequireReceiver);
    }

    static bool SameArgs(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry e in a) if (!b.Contains(e.Key) || !Equals(e.Value, b[e.Key])) return false;
        return true;
    }

    float Ease(float p)
    {
        switch (easeType)
        {
            case EaseType.spring:
                p = Mathf.Clamp01(p);
                return (Mathf.Sin(p * Mathf.PI * (0.2f + 2.5f * p * p * p)) * Mathf.Pow(1f - p, 2.2f) + p) * (1f + 1.2f * (1f - p));
            case EaseType.punch: return Punch(p);
            default: return DG.Tweening.Easing.Evaluate(easeType.ToString().Substring(easeType == EaseType.linear ? 0 : 4), p);
        }
    }

    /// <summary>A decaying oscillation that starts and ends at 0 (peak about 1).</summary>
    static float Punch(float p)
    {
        if (p <= 0f || p >= 1f) return 0f;
        const float period = 0.3f;
        return Mathf.Pow(2f, -10f * p) * Mathf.Sin(p * (2f * Mathf.PI) / period);
    }
}
