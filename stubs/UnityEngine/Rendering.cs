// Stand-in for Unity's rendering (UnityEngine, UnityEngine.Rendering): cameras with their projection maths and render-event messages, renderers, materials, shaders, render textures, particles, lights, GL/Gizmos and the device/quality settings; values are kept and reported back, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
}

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    /// <summary>A camera: projection maths from its transform, field of view and the screen size. Each frame it
    /// "renders": OnPreCull/OnPreRender/OnPostRender on its object's scripts, OnRenderObject on all scripts, then the
    /// image effects (OnRenderImage) chained through screen-sized RenderTextures.</summary>
    public class Camera : Behaviour, IFrameTick
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
        public bool orthographic, allowHDR, allowMSAA = true, useOcclusionCulling = true;
        public int cullingMask = -1, eventMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;
        public DepthTextureMode depthTextureMode;
        public Rect rect = new Rect(0, 0, 1, 1);
        public bool hdr { get { return allowHDR; } set { allowHDR = value; } }
        /// <summary>Stand-in only: the image the last frame ended in (the screen, or targetTexture).</summary>
        public RenderTexture lastImage;
        float aspectValue = -1f;
        Shader replacementShader; string replacementTag;

        public static Camera current;
        public static Camera main { get { foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) foreach (var c in go.GetComponents<Camera>()) if (c.enabled) return c; return null; } }
        public static Camera[] allCameras { get { return EngineLoop.Live<Camera>().OrderBy(c => c.depth).ToArray(); } }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public Rect pixelRect
        {
            get { float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height; return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h); }
            set { float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height; rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h); }
        }
        public int pixelWidth { get { return Mathf.RoundToInt(pixelRect.width); } }
        public int pixelHeight { get { return Mathf.RoundToInt(pixelRect.height); } }
        public float aspect { get { return aspectValue > 0 ? aspectValue : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { aspectValue = value; } }
        public void ResetAspect() { aspectValue = -1f; }
        public void SetReplacementShader(Shader shader, string replacementTag) { replacementShader = shader; this.replacementTag = replacementTag; }
        public void ResetReplacementShader() { replacementShader = null; replacementTag = null; }
        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1, 1, -1)).inverse; } }
        public Vector3 velocity { get { return Vector3.zero; } }

        // Viewport (0..1 over the camera rect) <-> camera space at distance z along the view direction.
        Vector3 ViewToLocal(float vx, float vy, float z)
        {
            float hx, hy;
            if (orthographic) { hy = orthographicSize; hx = hy * aspect; return new Vector3((vx * 2 - 1) * hx, (vy * 2 - 1) * hy, z); }
            hy = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); hx = hy * aspect;
            return new Vector3((vx * 2 - 1) * hx * z, (vy * 2 - 1) * hy * z, z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v) { return transform.position + transform.rotation * ViewToLocal(v.x, v.y, v.z); }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic) { float hy = orthographicSize, hx = hy * aspect; return new Vector3((l.x / hx + 1) * 0.5f, (l.y / hy + 1) * 0.5f, l.z); }
            float ty = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), tx = ty * aspect, z = Mathf.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3((l.x / (z * tx) + 1) * 0.5f, (l.y / (z * ty) + 1) * 0.5f, l.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3(r.width == 0 ? 0 : (s.x - r.x) / r.width, r.height == 0 ? 0 : (s.y - r.y) / r.height, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.forward : (near - transform.position).normalized);
        }
        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }

        /// <summary>Renders one frame now (the render-event messages and image effects), as the frame loop does.</summary>
        public void Render()
        {
            var prev = current; current = this;
            var scripts = gameObject.GetComponents<MonoBehaviour>().Where(m => m.enabled).ToArray();
            foreach (var m in scripts) Lifecycle.Call(m, "OnPreCull");
            foreach (var m in scripts) Lifecycle.Call(m, "OnPreRender");
            foreach (var m in EngineLoop.behaviours.ToArray()) if (!m.destroyed && m.isActiveAndEnabled) Lifecycle.Call(m, "OnRenderObject");
            foreach (var m in scripts) if (!m.destroyed) Lifecycle.Call(m, "OnPostRender");
            var effects = scripts.Where(m => !m.destroyed && m.enabled && RenderImageMethod(m.GetType()) != null).ToArray();
            int w = pixelWidth, h = pixelHeight;
            if (lastImage == null || lastImage.width != w || lastImage.height != h) lastImage = new RenderTexture(w, h, 24) { name = "Screen" };
            var final = targetTexture != null ? targetTexture : lastImage;
            if (effects.Length > 0)
            {
                var source = RenderTexture.GetTemporary(w, h, 24);
                for (int i = 0; i < effects.Length; i++)
                {
                    var dest = i == effects.Length - 1 ? final : RenderTexture.GetTemporary(w, h, 24);
                    try { RenderImageMethod(effects[i].GetType()).Invoke(effects[i], new object[] { source, dest }); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    RenderTexture.ReleaseTemporary(source);
                    source = dest;
                }
            }
            current = prev;
        }
        void IFrameTick.FrameTick(float deltaTime) { Render(); }

        static readonly Dictionary<Type, MethodInfo> renderImage = new Dictionary<Type, MethodInfo>();
        static MethodInfo RenderImageMethod(Type type)
        {
            if (renderImage.TryGetValue(type, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == "OnRenderImage" && x.GetParameters().Length == 2);
            return renderImage[type] = m;
        }
    }

    /// <summary>A renderer: materials (the material getter makes this renderer's own copy), visibility and lightmap data.</summary>
    public class Renderer : Component
    {
        bool enabledValue = true;
        Material[] sharedMaterialsValue = new Material[0];
        public int sortingOrder, sortingLayerID, lightmapIndex = -1, realtimeLightmapIndex = -1;
        public string sortingLayerName = "Default";
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
        public Vector4 lightmapScaleOffset = new Vector4(1, 1, 0, 0), realtimeLightmapScaleOffset = new Vector4(1, 1, 0, 0);
        public Transform probeAnchor;
        public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
        public bool useLightProbes = true;

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public bool isVisible { get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; } }
        public Material sharedMaterial
        {
            get { return sharedMaterialsValue.Length > 0 ? sharedMaterialsValue[0] : null; }
            set { if (sharedMaterialsValue.Length == 0) sharedMaterialsValue = new Material[1]; else sharedMaterialsValue = (Material[])sharedMaterialsValue.Clone(); sharedMaterialsValue[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])sharedMaterialsValue.Clone(); } set { sharedMaterialsValue = value == null ? new Material[0] : (Material[])value.Clone(); } }
        public Material material
        {
            get { if (sharedMaterialsValue.Length == 0) sharedMaterialsValue = new Material[1]; return Own(0); }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { var a = new Material[sharedMaterialsValue.Length]; for (int i = 0; i < a.Length; i++) a[i] = Own(i); return a; }
            set { sharedMaterials = value; }
        }
        Material Own(int i)
        {
            var m = sharedMaterialsValue[i];
            if (m != null && m.instanceOwner == GetInstanceID()) return m;
            var copy = m != null ? new Material(m) { name = m.name + " (Instance)" } : new Material(Shader.Find("Standard")) { name = "Default-Material (Instance)" };
            copy.instanceOwner = GetInstanceID();
            sharedMaterialsValue = (Material[])sharedMaterialsValue.Clone();
            return sharedMaterialsValue[i] = copy;
        }
        public Bounds bounds
        {
            get
            {
                Mesh mesh = (this as SkinnedMeshRenderer)?.sharedMesh ?? GetComponent<MeshFilter>()?.sharedMesh;
                Bounds local = mesh != null ? mesh.bounds : (this as SpriteRenderer)?.sprite != null ? ((SpriteRenderer)this).sprite.bounds : new Bounds();
                var b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(local.center + Vector3.Scale(local.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }
    }
    public class MeshRenderer : Renderer { public Mesh additionalVertexStreams; }
    public class TextMesh : Component { public string text; }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
        public bool updateWhenOffscreen;
        public Bounds localBounds;
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) RenderCopy.Into(sharedMesh, mesh); }
    }
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh
        {
            get
            {
                if (sharedMesh != null && sharedMesh.instanceOwner == GetInstanceID()) return sharedMesh;
                var m = new Mesh { name = sharedMesh != null ? sharedMesh.name + " Instance" : "" };
                if (sharedMesh != null) RenderCopy.Into(sharedMesh, m);
                m.instanceOwner = GetInstanceID();
                return sharedMesh = m;
            }
            set { sharedMesh = value; }
        }
    }
    public partial class Mesh { internal int instanceOwner; }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2]; int pointsOwner;
        public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true, loop;
        public int positionCount { get { return points.Length; } set { var p = new Vector3[Mathf.Max(0, value)]; Array.Copy(points, p, Mathf.Min(points.Length, p.Length)); points = p; pointsOwner = GetInstanceID(); } }
        public int numPositions { get { return positionCount; } set { positionCount = value; } }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            if (pointsOwner != GetInstanceID()) { points = (Vector3[])points.Clone(); pointsOwner = GetInstanceID(); }
            points[index] = position;
        }
        public Vector3 GetPosition(int index) { return index >= 0 && index < points.Length ? points[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); pointsOwner = GetInstanceID(); }
        public int GetPositions(Vector3[] positions) { int n = Mathf.Min(positions.Length, points.Length); Array.Copy(points, positions, n); return n; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
    /// <summary>A trail: keeps the points its object passed through during the last `time` seconds.</summary>
    public class TrailRenderer : Renderer, IFrameTick
    {
        public float time = 5f, startWidth = 1f, endWidth = 1f, widthMultiplier = 1f, minVertexDistance = 0.1f;
        public Color startColor = Color.white, endColor = Color.white;
        public bool autodestruct, emitting = true;
        readonly List<KeyValuePair<Vector3, float>> points = new List<KeyValuePair<Vector3, float>>();
        public int positionCount { get { return points.Count; } }
        public Vector3 GetPosition(int index) { return points[index].Key; }
        public void Clear() { points.Clear(); }
        void IFrameTick.FrameTick(float deltaTime)
        {
            points.RemoveAll(p => Time.time - p.Value > time);
            if (enabled && emitting && (points.Count == 0 || Vector3.Distance(points[points.Count - 1].Key, transform.position) >= minVertexDistance))
                points.Add(new KeyValuePair<Vector3, float>(transform.position, Time.time));
            if (autodestruct && points.Count == 0 && Time.time > 0) Destroy(gameObject);
        }
    }

    /// <summary>A particle system: plays on awake, emits at its rate over its duration, particles live startLifetime.</summary>
    public class ParticleSystem : Component, IFrameTick
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constant, constantMin, constantMax, curveMultiplier;
            public AnimationCurve curve, curveMin, curveMax;
            public MinMaxCurve(float constant) : this() { this.constant = constantMax = constant; curveMultiplier = 1; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = 1; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; this.curve = curve; }
            public float Evaluate(float time) { return Evaluate(time, 0.5f); }
            public float Evaluate(float time, float lerp)
            {
                switch (mode)
                {
                    case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(constantMin, constantMax, lerp);
                    case ParticleSystemCurveMode.Curve: return curve != null ? curve.Evaluate(time) * curveMultiplier : 0;
                    case ParticleSystemCurveMode.TwoCurves: return Mathf.Lerp(curveMin != null ? curveMin.Evaluate(time) : 0, curveMax != null ? curveMax.Evaluate(time) : 0, lerp) * curveMultiplier;
                    default: return constant;
                }
            }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode;
            public Color color, colorMin, colorMax;
            public MinMaxGradient(Color color) : this() { this.color = colorMax = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; }
            public Color Evaluate(float time) { return mode == ParticleSystemGradientMode.TwoColors ? Color.Lerp(colorMin, colorMax, 0.5f) : color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.durationValue; } set { ps.durationValue = value; } }
            public bool loop { get { return ps.loop; } set { ps.loop = value; } }
            public bool playOnAwake { get { return ps.playOnAwake; } set { ps.playOnAwake = value; } }
            public MinMaxCurve startDelay { get { return ps.startDelayCurve; } set { ps.startDelayCurve = value; } }
            public MinMaxCurve startLifetime { get { return ps.startLifetimeCurve; } set { ps.startLifetimeCurve = value; } }
            public MinMaxCurve startSpeed { get { return ps.startSpeedCurve; } set { ps.startSpeedCurve = value; } }
            public MinMaxCurve startSize { get { return ps.startSizeCurve; } set { ps.startSizeCurve = value; } }
            public MinMaxCurve startRotation { get { return ps.startRotationCurve; } set { ps.startRotationCurve = value; } }
            public MinMaxCurve gravityModifier { get { return ps.gravityCurve; } set { ps.gravityCurve = value; } }
            public MinMaxGradient startColor { get { return ps.startColorGradient; } set { ps.startColorGradient = value; } }
            public float startLifetimeMultiplier { get { return ps.startLifetimeCurve.Evaluate(0); } set { ps.startLifetimeCurve = value; } }
            public float startSpeedMultiplier { get { return ps.startSpeedCurve.Evaluate(0); } set { ps.startSpeedCurve = value; } }
            public float startSizeMultiplier { get { return ps.startSizeCurve.Evaluate(0); } set { ps.startSizeCurve = value; } }
            public float simulationSpeed { get { return ps.playbackSpeed; } set { ps.playbackSpeed = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.simulationSpace; } set { ps.simulationSpace = value; } }
            public int maxParticles { get { return ps.maxParticles; } set { ps.maxParticles = value; } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return ps.rateCurve; } set { ps.rateCurve = value; } }
            public MinMaxCurve rate { get { return ps.rateCurve; } set { ps.rateCurve = value; } }
            public float rateOverTimeMultiplier { get { return ps.rateCurve.Evaluate(0); } set { ps.rateCurve = value; } }
        }

        public bool playOnAwake = true, loop = true;
        public float playbackSpeed = 1f;
        public int maxParticles = 1000;
        public ParticleSystemSimulationSpace simulationSpace;
        float durationValue = 5f, timeValue, delayLeft, emitDue;
        bool emissionEnabled = true;
        MinMaxCurve startDelayCurve = 0f, startLifetimeCurve = 5f, startSpeedCurve = 5f, startSizeCurve = 1f, startRotationCurve = 0f, gravityCurve = 0f, rateCurve = 10f;
        MinMaxGradient startColorGradient = Color.white;
        enum State { Stopped, Playing, Paused }
        State state; bool emitting; int awakeOn, lastTick;
        readonly List<float> particles = new List<float>();

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public float duration { get { return durationValue; } }
        public float time { get { return timeValue; } set { timeValue = value; } }
        public float startDelay { get { return startDelayCurve.Evaluate(0); } set { startDelayCurve = value; } }
        public float startLifetime { get { return startLifetimeCurve.Evaluate(0); } set { startLifetimeCurve = value; } }
        public float startSpeed { get { return startSpeedCurve.Evaluate(0); } set { startSpeedCurve = value; } }
        public float startSize { get { return startSizeCurve.Evaluate(0); } set { startSizeCurve = value; } }
        public float startRotation { get { return startRotationCurve.Evaluate(0); } set { startRotationCurve = value; } }
        public float gravityModifier { get { return gravityCurve.Evaluate(0); } set { gravityCurve = value; } }
        public Color startColor { get { return startColorGradient.Evaluate(0); } set { startColorGradient = value; } }
        public float emissionRate { get { return rateCurve.Evaluate(0); } set { rateCurve = value; } }
        public bool enableEmission { get { return emissionEnabled; } set { emissionEnabled = value; } }
        public bool isPlaying { get { Wake(); return state == State.Playing; } }
        public bool isPaused { get { Wake(); return state == State.Paused; } }
        public bool isStopped { get { Wake(); return state == State.Stopped; } }
        public bool isEmitting { get { Wake(); return state == State.Playing && emitting; } }
        public int particleCount { get { Wake(); return particles.Count; } }

        IEnumerable<ParticleSystem> Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in Systems(withChildren)) { p.Wake(); p.PlayOne(); } }
        void PlayOne()
        {
            if (state == State.Paused) { state = State.Playing; return; }
            if (state == State.Playing) return;
            state = State.Playing; emitting = true; timeValue = 0; emitDue = 0; delayLeft = startDelayCurve.Evaluate(0);
            awakeOn = gameObject.GetInstanceID(); lastTick = Time.frameCount;
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var p in Systems(withChildren)) { p.Wake(); p.state = State.Stopped; p.emitting = false; p.timeValue = 0; if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.particles.Clear(); }
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var p in Systems(withChildren)) { p.Wake(); if (p.state == State.Playing) p.state = State.Paused; } }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var p in Systems(withChildren)) p.particles.Clear(); }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { return Systems(withChildren).Any(p => p.isPlaying || p.particles.Count > 0); }
        public void Emit(int count) { for (int i = 0; i < count && particles.Count < maxParticles; i++) particles.Add(startLifetimeCurve.Evaluate(timeValue / Mathf.Max(durationValue, 1e-4f), (float)rng.NextDouble())); }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren, bool restart = true)
        {
            foreach (var p in Systems(withChildren)) { if (restart) { p.particles.Clear(); p.state = State.Stopped; } p.PlayOne(); p.Advance(t); p.state = State.Paused; }
        }
        static readonly System.Random rng = new System.Random(1);

        // Play on awake: when first seen on an active object, a fresh copy, or back after frames inactive.
        void Wake()
        {
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            bool woke = awakeOn != gameObject.GetInstanceID() || Time.frameCount - lastTick > 1;
            awakeOn = gameObject.GetInstanceID(); lastTick = Time.frameCount;
            if (woke && playOnAwake) { state = State.Stopped; particles.Clear(); PlayOne(); }
        }
        void IFrameTick.FrameTick(float deltaTime) { Wake(); if (state != State.Paused) Advance(deltaTime); }
        void Advance(float deltaTime)
        {
            float dt = deltaTime * playbackSpeed;
            for (int i = particles.Count - 1; i >= 0; i--) if ((particles[i] -= dt) <= 0) particles.RemoveAt(i);
            if (state != State.Playing) return;
            if (delayLeft > 0) { delayLeft -= dt; if (delayLeft > 0) return; dt = -delayLeft; delayLeft = 0; }
            if (emitting)
            {
                float run = loop ? dt : Mathf.Min(dt, durationValue - timeValue);
                timeValue += run;
                if (emissionEnabled) { emitDue += rateCurve.Evaluate(timeValue / Mathf.Max(durationValue, 1e-4f)) * run; int n = (int)emitDue; emitDue -= n; Emit(n); }
                if (timeValue >= durationValue) { if (loop) timeValue %= Mathf.Max(durationValue, 1e-4f); else emitting = false; }
            }
            if (!emitting && particles.Count == 0) { state = State.Stopped; timeValue = 0; }
        }
    }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode;
        public float lengthScale = 2f, velocityScale, cameraVelocityScale, maxParticleSize = 0.5f, minParticleSize;
        public Mesh mesh;
        public Material trailMaterial;
    }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f, bounceIntensity = 1f, shadowStrength = 1f, shadowBias = 0.05f;
        public LightShadows shadows;
        public int cullingMask = -1;
        public Texture cookie;
        public Flare flare;
    }
    public class Flare : Object { }
    public class Projector : Behaviour
    {
        public Material material;
        public float fieldOfView = 60f, nearClipPlane = 0.1f, farClipPlane = 100f, orthographicSize = 10f, aspectRatio = 1f;
        public bool orthographic;
        public int ignoreLayers;
    }

    /// <summary>A material: shader, keywords and property values kept by name (a property never set reads as default,
    /// except "_Color", which reads white).</summary>
    public class Material : Object
    {
        internal sealed class Props
        {
            internal Dictionary<string, float> floats = new Dictionary<string, float>();
            internal Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
            internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
            internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
            internal HashSet<string> keywords = new HashSet<string>();
            internal Props Copy() { return new Props { floats = new Dictionary<string, float>(floats), vectors = new Dictionary<string, Vector4>(vectors), textures = new Dictionary<string, Texture>(textures), offsets = new Dictionary<string, Vector2>(offsets), scales = new Dictionary<string, Vector2>(scales), keywords = new HashSet<string>(keywords) }; }
        }
        Props props; int propsOwner;
        internal int instanceOwner;
        int queue = -1;
        public Shader shader;
        public MaterialGlobalIlluminationFlags globalIlluminationFlags;
        public bool enableInstancing;

        Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; queue = source.queue; name = source.name; }
        public Material(string contents) { shader = Shader.Find(contents); name = ""; }

        Props P { get { if (props == null) props = new Props(); else if (propsOwner != GetInstanceID()) props = props.Copy(); propsOwner = GetInstanceID(); return props; } }
        static readonly string[] common = { "_Color", "_MainTex", "_TintColor" };

        public int renderQueue { get { return queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000; } set { queue = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        public int passCount { get { return shader != null ? shader.passCount : 1; } }
        public string[] shaderKeywords { get { return P.keywords.ToArray(); } set { P.keywords = new HashSet<string>(value ?? new string[0]); } }

        public void SetFloat(string name, float value) { P.floats[name] = value; }
        public float GetFloat(string name) { return P.floats.TryGetValue(name, out var v) ? v : 0f; }
        public void SetInt(string name, int value) { P.floats[name] = value; }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetColor(string name, Color value) { P.vectors[name] = value; }
        public Color GetColor(string name) { return P.vectors.TryGetValue(name, out var v) ? (Color)v : name == "_Color" ? Color.white : new Color(0, 0, 0, 0); }
        public void SetVector(string name, Vector4 value) { P.vectors[name] = value; }
        public Vector4 GetVector(string name) { return P.vectors.TryGetValue(name, out var v) ? v : name == "_Color" ? (Vector4)Color.white : Vector4.zero; }
        public void SetTexture(string name, Texture value) { P.textures[name] = value; }
        public Texture GetTexture(string name) { return P.textures.TryGetValue(name, out var v) ? v : null; }
        public void SetTextureOffset(string name, Vector2 value) { P.offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return P.offsets.TryGetValue(name, out var v) ? v : Vector2.zero; }
        public void SetTextureScale(string name, Vector2 value) { P.scales[name] = value; }
        public Vector2 GetTextureScale(string name) { return P.scales.TryGetValue(name, out var v) ? v : Vector2.one; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.NameOf(nameID), value); }
        public float GetFloat(int nameID) { return GetFloat(Shader.NameOf(nameID)); }
        public void SetInt(int nameID, int value) { SetInt(Shader.NameOf(nameID), value); }
        public int GetInt(int nameID) { return GetInt(Shader.NameOf(nameID)); }
        public void SetColor(int nameID, Color value) { SetColor(Shader.NameOf(nameID), value); }
        public Color GetColor(int nameID) { return GetColor(Shader.NameOf(nameID)); }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.NameOf(nameID), value); }
        public Vector4 GetVector(int nameID) { return GetVector(Shader.NameOf(nameID)); }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.NameOf(nameID), value); }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.NameOf(nameID)); }
        public bool HasProperty(int nameID) { return HasProperty(Shader.NameOf(nameID)); }
        public bool HasProperty(string name)
        {
            var p = P;
            return common.Contains(name) || p.floats.ContainsKey(name) || p.vectors.ContainsKey(name) || p.textures.ContainsKey(name) || p.offsets.ContainsKey(name) || p.scales.ContainsKey(name);
        }
        public void EnableKeyword(string keyword) { P.keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { P.keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return P.keywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) { props = mat.P.Copy(); propsOwner = GetInstanceID(); } }
        public void Lerp(Material start, Material end, float t)
        {
            foreach (var k in start.P.floats.Keys.Intersect(end.P.floats.Keys).ToArray()) SetFloat(k, Mathf.Lerp(start.GetFloat(k), end.GetFloat(k), t));
            foreach (var k in start.P.vectors.Keys.Intersect(end.P.vectors.Keys).ToArray()) SetVector(k, Vector4.Lerp(start.GetVector(k), end.GetVector(k), t));
        }
        /// <summary>Activates a pass for drawing: there is no drawing here, so it only reports that the pass exists.</summary>
        public bool SetPass(int pass) { return pass >= 0 && pass < Mathf.Max(passCount, 1); }
        public string GetTag(string tag, bool searchFallbacks, string defaultValue = "") { return defaultValue; }
    }
    [Flags] public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4, AnyEmissive = 3 }

    /// <summary>Shaders by name: Find gives the same Shader for the same name; all are supported.</summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        static readonly List<string> ids = new List<string>();
        static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();
        static readonly Dictionary<string, Vector4> globalVectors = new Dictionary<string, Vector4>();
        static readonly Dictionary<string, Texture> globalTextures = new Dictionary<string, Texture>();
        public static int globalMaximumLOD = int.MaxValue;
        public int maximumLOD = int.MaxValue, renderQueue = 2000, passCount = 2;
        public bool isSupported { get { return true; } }

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!byName.TryGetValue(name, out var s) || s == null) byName[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name) { int i = ids.IndexOf(name); if (i < 0) { ids.Add(name); i = ids.Count - 1; } return i + 1; }
        internal static string NameOf(int id) { return id >= 1 && id <= ids.Count ? ids[id - 1] : "#" + id; }
        public static void SetGlobalFloat(string name, float value) { globalFloats[name] = value; }
        public static float GetGlobalFloat(string name) { return globalFloats.TryGetValue(name, out var v) ? v : 0f; }
        public static void SetGlobalInt(string name, int value) { globalFloats[name] = value; }
        public static int GetGlobalInt(string name) { return (int)GetGlobalFloat(name); }
        public static void SetGlobalColor(string name, Color value) { globalVectors[name] = value; }
        public static Color GetGlobalColor(string name) { return globalVectors.TryGetValue(name, out var v) ? (Color)v : new Color(0, 0, 0, 0); }
        public static void SetGlobalVector(string name, Vector4 value) { globalVectors[name] = value; }
        public static Vector4 GetGlobalVector(string name) { return globalVectors.TryGetValue(name, out var v) ? v : Vector4.zero; }
        public static void SetGlobalTexture(string name, Texture value) { globalTextures[name] = value; }
        public static Texture GetGlobalTexture(string name) { return globalTextures.TryGetValue(name, out var v) ? v : null; }
        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return globalKeywords.Contains(keyword); }
        static readonly HashSet<string> globalKeywords = new HashSet<string>();
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public bool isEmpty { get { return values.Count == 0; } }
        public void Clear() { values.Clear(); }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetColor(string name, Color value) { values[name] = value; }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public void SetTexture(string name, Texture value) { values[name] = value; }
        public float GetFloat(string name) { return values.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public Color GetColor(string name) { return values.TryGetValue(name, out var v) && v is Color c ? c : new Color(0, 0, 0, 0); }
        public Vector4 GetVector(string name) { return values.TryGetValue(name, out var v) && v is Vector4 c ? c : Vector4.zero; }
        public Texture GetTexture(string name) { return values.TryGetValue(name, out var v) ? v as Texture : null; }
    }

    /// <summary>A render target. GetTemporary reuses released textures of the same size and format.
    /// Graphics.Blit records on the destination what it was made from (stand-in fields lastBlit*).</summary>
    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> pool = new List<RenderTexture>();
        public static RenderTexture active;
        public int depth, antiAliasing = 1, volumeDepth = 1;
        public RenderTextureFormat format = RenderTextureFormat.ARGB32;
        public bool useMipMap, autoGenerateMips = true, enableRandomWrite, sRGB;
        bool created; internal bool temporaryFree;
        /// <summary>Stand-in only: what the last Graphics.Blit into this texture was made from.</summary>
        public Texture lastBlitSource; public Material lastBlitMaterial; public int lastBlitPass = -1; public int blitCount;

        RenderTexture() { }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        { this.width = width; this.height = height; this.depth = depth; this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format; sRGB = readWrite == RenderTextureReadWrite.sRGB; }
        public RenderTexture(RenderTexture source) : this(source.width, source.height, source.depth, source.format) { }

        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        public bool IsCreated() { return created; }
        public void DiscardContents() { lastBlitSource = null; lastBlitMaterial = null; lastBlitPass = -1; }
        public void MarkRestoreExpected() { }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1)
        {
            var fmt = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format;
            var rt = pool.FirstOrDefault(r => r.temporaryFree && r.width == width && r.height == height && r.depth == depthBuffer && r.format == fmt && r.antiAliasing == antiAliasing && r);
            if (rt == null) { rt = new RenderTexture(width, height, depthBuffer, fmt, readWrite) { antiAliasing = antiAliasing, name = "TempBuffer " + (pool.Count + 1) }; pool.Add(rt); }
            rt.temporaryFree = false; rt.created = true;
            return rt;
        }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null && pool.Contains(temp)) { temp.temporaryFree = true; temp.DiscardContents(); } }
        internal static void ResetAll() { pool.Clear(); active = null; }
    }

    public static class Graphics
    {
        /// <summary>Stand-in only: the last texture blitted straight to the screen (a null destination).</summary>
        public static Texture lastScreenBlit;
        public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Blit(source, dest, mat, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            if (mat != null)
            {
                mat.SetTexture("_MainTex", source);
                if (pass < 0) { for (int p = 0; p < mat.passCount; p++) mat.SetPass(p); } else mat.SetPass(pass);
            }
            if (dest == null) { lastScreenBlit = source; return; }
            dest.lastBlitSource = source; dest.lastBlitMaterial = mat; dest.lastBlitPass = pass; dest.blitCount++;
        }
        public static void Blit(Texture source, Material mat) { Blit(source, null, mat, -1); }
        public static void Blit(Texture source, Material mat, int pass) { Blit(source, null, mat, pass); }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawMeshNow(Mesh mesh, Vector3 position, Quaternion rotation) { }
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
        public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }
    }

    public static class GL
    {
        public const int TRIANGLES = 4, TRIANGLE_STRIP = 5, QUADS = 7, LINES = 1, LINE_STRIP = 2;
        public static bool invertCulling, wireframe, sRGBWrite;
        public static Matrix4x4 modelview = Matrix4x4.identity;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void LoadPixelMatrix() { }
        public static void LoadProjectionMatrix(Matrix4x4 mat) { }
        public static void MultMatrix(Matrix4x4 m) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
        public static void Vertex(Vector3 v) { }
        public static void TexCoord2(float x, float y) { }
        public static void TexCoord3(float x, float y, float z) { }
        public static void TexCoord(Vector3 v) { }
        public static void MultiTexCoord2(int unit, float x, float y) { }
        public static void MultiTexCoord(int unit, Vector3 v) { }
        public static void Color(Color c) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1f) { }
        public static void Viewport(Rect pixelRect) { }
        public static void Flush() { }
        public static void IssuePluginEvent(IntPtr callback, int eventID) { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Vector3 scale) { }
        public static void DrawWireMesh(Mesh mesh, Vector3 position, Quaternion rotation, Vector3 scale) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
        public static void DrawGUITexture(Rect screenRect, Texture texture) { }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor = Color.gray, ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f), ambientSkyColor = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f, ambientIntensity = 1f, reflectionIntensity = 1f, haloStrength = 0.5f, flareStrength = 1f;
        public static Material skybox;
        public static Light sun;
    }

    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }
    public class LightmapData { public Texture2D lightmapColor, lightmapDir, shadowMask; public Texture2D lightmapLight { get { return lightmapColor; } set { lightmapColor = value; } } public Texture2D lightmapFar { get { return lightmapColor; } set { lightmapColor = value; } } }
    public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; public static LightmapsMode lightmapsMode; }

    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }
    public static class QualitySettings
    {
        static int level = 2;
        public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int antiAliasing, vSyncCount = 1, pixelLightCount = 1, masterTextureLimit, maximumLODLevel, particleRaycastBudget = 64;
        public static float shadowDistance = 20f, lodBias = 1f;
        public static ShadowQuality shadows = ShadowQuality.HardOnly;
        public static bool softParticles;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level + 1); }
        public static void DecreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level - 1); }
    }

    /// <summary>The device: this machine's values; the supports* flags are stand-in setters for a host or test.</summary>
    public static class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";
        static string id;
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null) return id;
                string seed = Environment.MachineName + "/" + Environment.UserName;
                try { if (System.IO.File.Exists("/etc/machine-id")) seed = System.IO.File.ReadAllText("/etc/machine-id").Trim(); } catch (Exception) { }
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    id = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(seed))).Replace("-", "").ToLowerInvariant();
                return id;
            }
        }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSArchitecture + " " + Environment.MachineName; } }
        public static DeviceType deviceType { get { return Application.isMobilePlatform ? DeviceType.Handheld : DeviceType.Desktop; } }
        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static string graphicsDeviceName = "Null Device", graphicsDeviceVendor = "None", graphicsDeviceVersion = "Null";
        public static int graphicsMemorySize = 0, graphicsShaderLevel = 50, maxTextureSize = 8192;
        public static bool supportsImageEffects = true, supportsRenderTextures = true, supportsGyroscope = true, supportsAccelerometer = true,
            supportsLocationService = true, supportsVibration = true, supportsShadows = true, supportsInstancing = true, supportsComputeShaders;
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
        public static bool SupportsTextureFormat(TextureFormat format) { return true; }
    }

    /// <summary>Copies of meshes for MeshFilter.mesh and BakeMesh: every field, with arrays copied.</summary>
    internal static class RenderCopy
    {
        internal static void Into(Mesh from, Mesh to)
        {
            foreach (var f in typeof(Mesh).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.IsInitOnly || f.Name == nameof(Mesh.instanceOwner)) continue;
                var v = f.GetValue(from);
                f.SetValue(to, v is Array a ? a.Clone() : v);
            }
        }
    }

    public static partial class EngineLoop
    {
        static partial void ResetOther() { Camera.current = null; RenderTexture.ResetAll(); Gizmos.color = Color.white; Gizmos.matrix = Matrix4x4.identity; Screen.Reset(); GUI.Reset(); AudioListener.pause = false; AudioListener.volume = 1f; }
    }
}
