// Stand-in for Unity's rendering (UnityEngine): cameras with their projection maths and render-event messages, renderers, materials, shaders, render textures, particles, lights, GL/Gizmos and the device/quality settings; values are kept and reported back, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }

    /// <summary>A camera: projection maths from its transform, field of view and the screen size. Each frame it
    /// "renders": OnPreCull/OnPreRender/OnPostRender on its object's scripts, OnRenderObject on all scripts, then the
    /// image effects (OnRenderImage) chained through screen-sized RenderTextures.</summary>
    public class Camera : Behaviour, IFrameTick
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, orthographicSize = 5f;
        public bool orthographic;
        public RenderTexture targetTexture;
        public DepthTextureMode depthTextureMode;
        public Rect rect = new Rect(0, 0, 1, 1);
        /// <summary>Stand-in only: the image the last frame ended in (the screen, or targetTexture).</summary>
        public RenderTexture lastImage;
        float aspectValue = -1f;

        public static Camera current;
        public static Camera main { get { foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) foreach (var c in go.GetComponents<Camera>()) if (c.enabled) return c; return null; } }

        public Rect pixelRect
        {
            get { float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height; return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h); }
            set { float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height; rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h); }
        }
        public int pixelWidth { get { return Mathf.RoundToInt(pixelRect.width); } }
        public int pixelHeight { get { return Mathf.RoundToInt(pixelRect.height); } }
        public float aspect { get { return aspectValue > 0 ? aspectValue : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { aspectValue = value; } }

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
        /// <summary>
        /// Each camera renders when its own frame tick runs, so several cameras render in tick
        /// order rather than sorted by depth as in Unity.
        /// </summary>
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
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset = new Vector4(1, 1, 0, 0);

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public Material sharedMaterial
        {
            get { return sharedMaterialsValue.Length > 0 ? sharedMaterialsValue[0] : null; }
            set { if (sharedMaterialsValue.Length == 0) sharedMaterialsValue = new Material[1]; else sharedMaterialsValue = (Material[])sharedMaterialsValue.Clone(); sharedMaterialsValue[0] = value; }
        }
        public Material material
        {
            get { if (sharedMaterialsValue.Length == 0) sharedMaterialsValue = new Material[1]; return Own(0); }
            set { sharedMaterial = value; }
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
    }
    public class MeshRenderer : Renderer { }
    public class TextMesh : Component { public string text; }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2]; int pointsOwner;
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            if (pointsOwner != GetInstanceID()) { points = (Vector3[])points.Clone(); pointsOwner = GetInstanceID(); }
            points[index] = position;
        }
    }
    /// <summary>A trail: keeps the points its object passed through during the last `time` seconds.</summary>
    public class TrailRenderer : Renderer, IFrameTick
    {
        public float time = 5f, startWidth = 1f, minVertexDistance = 0.1f;
        public bool autodestruct, emitting = true;
        readonly List<KeyValuePair<Vector3, float>> points = new List<KeyValuePair<Vector3, float>>();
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
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public float duration { get { return ps.durationValue; } set { ps.durationValue = value; } }
            public bool loop { get { return ps.loop; } set { ps.loop = value; } }
            public MinMaxCurve startLifetime { get { return ps.startLifetimeCurve; } set { ps.startLifetimeCurve = value; } }
        }

        public bool playOnAwake = true, loop = true;
        public float playbackSpeed = 1f;
        public int maxParticles = 1000;
        float durationValue = 5f, timeValue, delayLeft, emitDue;
        bool emissionEnabled = true;
        MinMaxCurve startDelayCurve = 0f, startLifetimeCurve = 5f, rateCurve = 10f;
        enum State { Stopped, Playing, Paused }
        State state; bool emitting; int awakeOn, lastTick;
        /// <summary>
        /// Particles are only lifetimes counting down. Emission comes from the rate over time
        /// alone, with no bursts, positions or velocities as Unity's particle systems have.
        /// </summary>
        readonly List<float> particles = new List<float>();

        public MainModule main { get { return new MainModule(this); } }
        public bool isStopped { get { Wake(); return state == State.Stopped; } }

        void PlayOne()
        {
            if (state == State.Paused) { state = State.Playing; return; }
            if (state == State.Playing) return;
            state = State.Playing; emitting = true; timeValue = 0; emitDue = 0; delayLeft = startDelayCurve.Evaluate(0);
            awakeOn = gameObject.GetInstanceID(); lastTick = Time.frameCount;
        }
        public void Emit(int count) { for (int i = 0; i < count && particles.Count < maxParticles; i++) particles.Add(startLifetimeCurve.Evaluate(timeValue / Mathf.Max(durationValue, 1e-4f), (float)rng.NextDouble())); }
        /// <summary>
        /// One generator with a fixed seed serves every particle system, so lifetimes repeat from
        /// run to run, unlike Unity, where each system gets its own random seed by default.
        /// </summary>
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

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }
    public class Projector : Behaviour
    {
        public Material material;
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

        Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; queue = source.queue; name = source.name; }

        Props P { get { if (props == null) props = new Props(); else if (propsOwner != GetInstanceID()) props = props.Copy(); propsOwner = GetInstanceID(); return props; } }

        public int renderQueue { get { return queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000; } set { queue = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public int passCount { get { return shader != null ? shader.passCount : 1; } }

        public void SetFloat(string name, float value) { P.floats[name] = value; }
        public float GetFloat(string name) { return P.floats.TryGetValue(name, out var v) ? v : 0f; }
        public void SetColor(string name, Color value) { P.vectors[name] = value; }
        public Color GetColor(string name) { return P.vectors.TryGetValue(name, out var v) ? (Color)v : name == "_Color" ? Color.white : new Color(0, 0, 0, 0); }
        public void SetTexture(string name, Texture value) { P.textures[name] = value; }
        public Texture GetTexture(string name) { return P.textures.TryGetValue(name, out var v) ? v : null; }
        public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) { props = mat.P.Copy(); propsOwner = GetInstanceID(); } }
        /// <summary>Activates a pass for drawing: there is no drawing here, so it only reports that the pass exists.</summary>
        public bool SetPass(int pass) { return pass >= 0 && pass < Mathf.Max(passCount, 1); }
    }

    /// <summary>Shaders by name: Find gives the same Shader for the same name; all are supported.</summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        /// <summary>
        /// Every shader reports queue 2000 and two passes, unlike Unity, where both come from the
        /// shader's own source.
        /// </summary>
        public int renderQueue = 2000, passCount = 2;
        public bool isSupported { get { return true; } }

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Any non-empty name yields a shader, unlike Unity, where Find gives null for a name
            // that no shader has.
            if (!byName.TryGetValue(name, out var s) || s == null) byName[name] = s = new Shader { name = name };
            return s;
        }
    }

    /// <summary>A render target. GetTemporary reuses released textures of the same size and format.
    /// Graphics.Blit records on the destination what it was made from (stand-in fields lastBlit*).</summary>
    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> pool = new List<RenderTexture>();
        public static RenderTexture active;
        public int depth, antiAliasing = 1;
        public RenderTextureFormat format = RenderTextureFormat.ARGB32;
        public bool sRGB;
        internal bool temporaryFree;
        /// <summary>Stand-in only: what the last Graphics.Blit into this texture was made from.</summary>
        public Texture lastBlitSource; public Material lastBlitMaterial; public int lastBlitPass = -1; public int blitCount;

        RenderTexture() { }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        /// <summary>
        /// With RenderTextureReadWrite.Default the texture is marked not sRGB here, unlike Unity,
        /// where Default follows the project's color space and gives an sRGB texture in linear
        /// space.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        { this.width = width; this.height = height; this.depth = depth; this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format; sRGB = readWrite == RenderTextureReadWrite.sRGB; }

        public void DiscardContents() { lastBlitSource = null; lastBlitMaterial = null; lastBlitPass = -1; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1)
        {
            var fmt = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format;
            var rt = pool.FirstOrDefault(r => r.temporaryFree && r.width == width && r.height == height && r.depth == depthBuffer && r.format == fmt && r.antiAliasing == antiAliasing && r);
            if (rt == null) { rt = new RenderTexture(width, height, depthBuffer, fmt, readWrite) { antiAliasing = antiAliasing, name = "TempBuffer " + (pool.Count + 1) }; pool.Add(rt); }
            rt.temporaryFree = false;
            return rt;
        }
        /// <summary>
        /// Released textures stay in the pool until ResetAll, unlike Unity, which frees temporary
        /// textures left unused for a few frames.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null && pool.Contains(temp)) { temp.temporaryFree = true; temp.DiscardContents(); } }
        internal static void ResetAll() { pool.Clear(); active = null; }
    }

    public static class Graphics
    {
        /// <summary>Stand-in only: the last texture blitted straight to the screen (a null destination).</summary>
        public static Texture lastScreenBlit;
        public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Blit(source, dest, mat, -1); }
        /// <summary>
        /// Nothing is drawn, and RenderTexture.active is left as it was, unlike Unity, where Blit
        /// makes dest the active render target. The destination only records its source, material
        /// and pass.
        /// </summary>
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
    }

    public static class GL
    {
        public const int QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
        public static void TexCoord2(float x, float y) { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// The level is fixed at 2 with no way to change it here, unlike Unity, where it comes from
        /// the project's quality settings and can be set with SetQualityLevel.
        /// </summary>
        static int level = 2;
        public static int GetQualityLevel() { return level; }
    }

    /// <summary>The device: this machine's values; the supports* flags are stand-in setters for a host or test.</summary>
    public static class SystemInfo
    {
        static string id;
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null) return id;
                // The identifier is the lowercase hex MD5 of the machine id file's text, or else
                // of the machine and user names, and is computed once per process. Unity instead
                // derives it from platform-specific hardware or system ids.
                string seed = Environment.MachineName + "/" + Environment.UserName;
                try { if (System.IO.File.Exists("/etc/machine-id")) seed = System.IO.File.ReadAllText("/etc/machine-id").Trim(); } catch (Exception) { }
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    id = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(seed))).Replace("-", "").ToLowerInvariant();
                return id;
            }
        }
        public static bool supportsImageEffects = true, supportsRenderTextures = true, supportsGyroscope = true;
    }

    public static partial class EngineLoop
    {
        static partial void ResetOther() { Camera.current = null; RenderTexture.ResetAll(); Gizmos.color = Color.white; Gizmos.matrix = Matrix4x4.identity; Screen.Reset(); GUI.Reset(); AudioListener.pause = false; AudioListener.volume = 1f; }
    }
}
