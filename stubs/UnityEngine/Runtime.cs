// Stand-in for Unity's runtime services (UnityEngine, UnityEngine.SceneManagement): Debug, Application,
// PlayerPrefs (in memory, saved to a file), Resources (text files beside the game, registered
// prefabs, blank art), scenes, attributes and the small value types the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services so the scripts can run outside the engine, using plain
    /// in-memory or file-backed state. The notes below mark where this stub does less than Unity or
    /// behaves differently.
    /// </summary>
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        /// <summary>
        /// Both methods draw nothing in this stub, whereas Unity shows the line or ray in the Scene
        /// view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, message is Exception e ? e.StackTrace : "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }

        /// <summary>The language the device reports (a host or test sets it: stand-in setter).</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        /// <summary>
        /// This is a settable field, fixed to Android by default, whereas Unity's read-only
        /// property reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isPlaying = true, isEditor = false;
        public static int targetFrameRate = -1;
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
        public static string persistentDataPath
        {
            // This is a folder beside the program, created on each read, whereas Unity gives a
            // per-platform user data folder.
            get { var p = Path.Combine(AppContext.BaseDirectory, "PersistentData"); Directory.CreateDirectory(p); return p; }
        }
        /// <summary>The last address OpenURL was given (stand-in only).</summary>
        public static string openedURL;
        /// <summary>
        /// Only records and logs the address, whereas Unity hands it to the browser or registered
        /// app.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; Debug.Log("OpenURL: " + url); }
        /// <summary>True once Quit was called (stand-in only).</summary>
        public static bool quitRequested;
        /// <summary>
        /// Does not end the process, unlike a Unity player: it saves the prefs and sets
        /// quitRequested for the host to act on.
        /// </summary>
        public static void Quit() { PlayerPrefs.Save(); quitRequested = true; Debug.Log("Application.Quit"); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var parts = line.Split(new[] { '\t' }, 3);
                        if (parts.Length < 3) continue;
                        string v = Uri.UnescapeDataString(parts[2]);
                        values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? int.Parse(v) : parts[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
                + Uri.EscapeDataString(p.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString())));
        }
    }

    public class TextAsset : Object
    {
        string textValue; byte[] bytesValue;
        public TextAsset() { }
        internal TextAsset(byte[] bytes) { bytesValue = bytes; }
        public string text { get { return textValue ?? System.Text.Encoding.UTF8.GetString(bytesValue ?? new byte[0]); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly HashSet<string> artTypes = new HashSet<string> { "AudioClip", "Sprite", "Texture", "Texture2D", "RenderTexture", "Material", "VideoClip", "RuntimeAnimatorController", "AnimationClip", "Font", "Mesh", "Shader", "PhysicMaterial" };

        /// <summary>Makes an asset loadable at path (stand-in only: a host or test registers it). A prefab is an
        /// inactive object kept across scene loads whose copies come out active, as a prefab asset's do.</summary>
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
            if (asset is GameObject go) { go.SetActive(false); go.isPrefab = go.dontDestroy = true; }
        }
        /// <summary>Forgets the registered assets (stand-in only).</summary>
        public static void ClearRegistered() { registered.Clear(); }
        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                var file = FindFile(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            // Any path for an art type gives a new blank asset here, even with nothing behind it,
            // whereas Unity returns null when no asset is found.
            if (IsArt(type)) { var art = (Object)Activator.CreateInstance(type, true); art.name = Path.GetFileName(path); return art; }
            return null;
        }

        static bool IsArt(Type type) { for (var t = type; t != null; t = t.BaseType) if (artTypes.Contains(t.Name)) return true; return false; }
        static string FindFile(string path)
        {
            string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string n = Path.GetFileName(path);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == n || Path.GetFileName(f) == n);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    /// <summary>
    /// Drops min and max, which Unity's RangeAttribute keeps as public fields.
    /// </summary>
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        /// <summary>
        /// Only the one-type constructor exists here, whereas Unity also offers two- and three-type
        /// constructors that fill m_Type1 and m_Type2.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [Serializable]
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        int mask;
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
        /// <summary>Layer names come from the project settings in Unity; here an unknown name gets the next free layer.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i < 0) { names.Add(layerName); i = names.Count - 1; }
            return i;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName; internal int index;
        public string name { get { return sceneName; } }
        public int buildIndex { get { return index; } }
        /// <summary>
        /// Scenes compare by name here, whereas Unity compares an internal handle.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return (sceneName ?? "").GetHashCode(); }
    }

    public static class SceneManager
    {
        /// <summary>The scenes in build order, so that a scene can be loaded by its index (stand-in setter).</summary>
        public static List<string> buildScenes = new List<string>();
        static Scene active = new Scene { sceneName = "", index = -1 };
        static Scene? pending;
        static AsyncOperation pendingOp;
        static readonly List<KeyValuePair<Scene, AsyncOperation>> loading = new List<KeyValuePair<Scene, AsyncOperation>>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return active; }
        static Scene Make(string name) { return new Scene { sceneName = name, index = buildScenes.IndexOf(name) }; }
        static Scene Make(int index) { return new Scene { sceneName = index >= 0 && index < buildScenes.Count ? buildScenes[index] : index.ToString(), index = index }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        /// <summary>
        /// The mode is ignored: an additive load is handled like a single one, replacing the active
        /// scene and destroying its root objects, which Unity would keep.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Debug.Log("LoadScene: " + sceneName); pending = Make(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Debug.Log("LoadScene: " + sceneBuildIndex); pending = Make(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return StartAsync(Make(sceneName)); }
        static AsyncOperation StartAsync(Scene scene)
        {
            Debug.Log("LoadSceneAsync: " + scene.name);
            var op = new AsyncOperation();
            loading.Add(new KeyValuePair<Scene, AsyncOperation>(scene, op));
            return op;
        }

        /// <summary>End of frame: async loads advance, and a requested scene replaces the active one.</summary>
        internal static void ProcessPending()
        {
            foreach (var l in loading.ToArray())
            {
                var op = l.Value;
                op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation && pending == null) { loading.Remove(l); pending = l.Key; pendingOp = op; break; }
            }
            if (pending == null) return;
            var next = pending.Value; pending = null;
            var old = active;
            foreach (var go in GameObject.all.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) EngineLoop.DestroyNow(go);
            active = next;
            Time.timeSinceLevelLoad = 0;
            sceneUnloaded?.Invoke(old);
            activeSceneChanged?.Invoke(old, next);
            var op2 = pendingOp; pendingOp = null;
            sceneLoaded?.Invoke(next, LoadSceneMode.Single);
            op2?.Complete();
        }
        internal static void ResetScenes() { active = new Scene { sceneName = "", index = -1 }; pending = null; pendingOp = null; loading.Clear(); }
        /// <summary>Makes name the active scene at once, without events (stand-in only: a host opens its first scene).</summary>
        public static void SetActiveSceneName(string name) { active = Make(name); }
    }
}
