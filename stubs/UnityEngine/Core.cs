// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour with its lifecycle, coroutines and Invoke, messages, and the frame loop that a host
// or test drives through EngineLoop (stand-in only, not Unity API). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags;
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
        static bool IsNull(Object o) { return o is null || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b); return ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child marks its root here. Unity applies DontDestroyOnLoad only to root objects or
            // their components and warns for a child.
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in GameObject.all.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) { var so = (ScriptableObject)Activator.CreateInstance(type, true); Lifecycle.Call(so, "Awake"); Lifecycle.Call(so, "OnEnable"); return so; }
    }

    public sealed partial class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy, isPrefab;
        bool activeSelfValue = true;
        Transform transformValue;
        /// <summary>
        /// Any string is accepted, including a tag that is not defined. Unity throws when a tag
        /// that is not defined is set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transformValue = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transformValue.gameObjectValue = this;
            this.components.Add(transformValue);
            foreach (var t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform { get { return transformValue; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return !destroyed && activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        /// <summary>Active as component lookups see it: a registered prefab's own objects answer by their own flags, as a prefab asset's do.</summary>
        bool activeForLookup { get { return !destroyed && (isPrefab || activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeForLookup)); } }
        public void SetActive(bool value)
        {
            if (activeSelfValue == value || destroyed) return;
            activeSelfValue = value;
            Lifecycle.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(transformValue is RectTransform)) transformValue.ReplaceWith(new RectTransform());
                return transformValue;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectValue = this;
            components.Add(c);
            Lifecycle.Added(c);
            return c;
        }
        internal void SetTransform(Transform t) { transformValue = t; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            Walk(transformValue, includeInactive, t => list.AddRange(t.gameObject.GetComponents(type)));
            return list.ToArray();
        }
        static void Walk(Transform t, bool includeInactive, Action<Transform> visit)
        {
            if (!includeInactive && !t.gameObject.activeForLookup) return;
            visit(t);
            foreach (var child in t.children.ToArray()) Walk(child, includeInactive, visit);
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = transformValue; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeForLookup) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Lifecycle.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (var t = transformValue; t != null; t = t.parent) any |= Lifecycle.Send(t.gameObject, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            Walk(transformValue, false, t => any |= Lifecycle.Send(t.gameObject, methodName, parameter));
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed && g.activeInHierarchy).ToArray(); }
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split('/');
                foreach (var root in Live().Where(g => g.transform.parent == null && g.name == parts[0]))
                {
                    var t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Live().FirstOrDefault(g => g.name == name);
        }
        /// <summary>
        /// A tag that is not defined gives null here, or an empty array in FindGameObjectsWithTag,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Live().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Live().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject gameObjectValue;
        public GameObject gameObject { get { return gameObjectValue; } }
        public Transform transform { get { return gameObjectValue?.transform; } }
        public override string name { get { return gameObjectValue != null ? gameObjectValue.name : base.name; } set { if (gameObjectValue != null) gameObjectValue.name = value; else base.name = value; } }
        public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }
        public bool CompareTag(string t) { return gameObjectValue.tag == t; }
        public T GetComponent<T>() { return gameObjectValue.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObjectValue.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObjectValue.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObjectValue.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectValue.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObjectValue.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return gameObjectValue.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string methodName) { gameObjectValue.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectValue.SendMessage(methodName, value); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObjectValue.SendMessageUpwards(methodName, value, options); }
        public void BroadcastMessage(string methodName) { gameObjectValue.BroadcastMessage(methodName); }
    }

    public partial class Behaviour : Component
    {
        internal void SetEnabledQuiet(bool value) { enabledValue = value; }
        bool enabledValue = true;
        public bool enabled { get { return enabledValue; } set { if (enabledValue == value) return; enabledValue = value; if (gameObjectValue != null) Lifecycle.Refresh(this); } }
        public bool isActiveAndEnabled { get { return enabledValue && gameObjectValue != null && gameObjectValue.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<InvokeTimer> invokes = new List<InvokeTimer>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // There is no check that the object is active. Unity refuses to start a coroutine on
            // an inactive object, logs an error and returns null.
            if (routine == null) return null;
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Tick(EngineLoop.Phase.Update, true);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Lifecycle.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var c = StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null));
            if (c != null) c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (var c in coroutines) if (c.methodName == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }

        public void Invoke(string methodName, float time) { invokes.Add(new InvokeTimer { method = methodName, due = Time.time + time, rate = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new InvokeTimer { method = methodName, due = Time.time + time, rate = repeatRate }); }
        public void CancelInvoke() { foreach (var i in invokes) i.cancelled = true; }
        public void CancelInvoke(string methodName) { foreach (var i in invokes) if (i.method == methodName) i.cancelled = true; }
    }

    internal class InvokeTimer { public string method; public float due, rate; public bool cancelled; }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal string methodName;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        Func<bool> ready;
        EngineLoop.Phase waitPhase = EngineLoop.Phase.Update;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal void Tick(EngineLoop.Phase phase, bool starting = false)
        {
            if (done) return;
            if (!starting && (phase != waitPhase || (ready != null && !ready()))) return;
            ready = null; waitPhase = EngineLoop.Phase.Update;
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { done = true; Debug.LogException(e); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var y = top.Current;
                if (y is WaitForSeconds w) { float until = Time.time + w.seconds; ready = () => Time.time >= until - 1e-5f; }
                else if (y is WaitForEndOfFrame) waitPhase = EngineLoop.Phase.EndOfFrame;
                else if (y is Coroutine c) ready = () => c.done;
                else if (y is CustomYieldInstruction cy) ready = () => !cy.keepWaiting;
                else if (y is AsyncOperation op) ready = () => op.isDone;
                else if (y is IEnumerator nested) { stack.Push(nested); continue; }
                else { int frame = Time.frameCount; ready = () => Time.frameCount > frame; }
                return;
            }
            done = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
        public event Action<AsyncOperation> completed;
        internal void Complete() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    /// <summary>Finds and calls the message methods of scripts (private ones included), as Unity does.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return cache[(type, name)] = m;
        }
        internal static bool Call(object target, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { hasArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            if (ps.Length == 1 && arg == null && !hasArg && ps[0].HasDefaultValue) args[0] = ps[0].DefaultValue;
            object result;
            try { result = m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            return true;
        }
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Find(c.GetType(), name) != null) { any = true; Call(c, name, value, value != null); }
            return any;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb) { EngineLoop.behaviours.Add(mb); Refresh(mb); }
            else if (c is Behaviour b) Refresh(b);
        }
        internal static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToArray()) if (c is Behaviour b) Refresh(b);
            foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }
        internal static void Refresh(Behaviour b)
        {
            if (b.destroyed || b.gameObject == null) return;
            bool active = b.gameObject.activeInHierarchy;
            if (b is MonoBehaviour mb)
            {
                if (active && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); if (mb.destroyed) return; }
                bool shouldEnable = active && mb.enabled;
                if (shouldEnable && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
                else if (!shouldEnable && mb.onEnabled)
                {
                    mb.onEnabled = false; Call(mb, "OnDisable");
                    if (!active) mb.StopAllCoroutines();
                }
            }
            else if (b is IEngineBehaviour eb) eb.OnStateChanged(active && b.enabled);
        }
    }

    /// <summary>Engine components that follow their object's active and enabled state (stand-in only).</summary>
    internal interface IEngineBehaviour { void OnStateChanged(bool activeAndEnabled); }
    /// <summary>Engine components that advance each frame, after the scripts' Update (stand-in only).</summary>
    internal interface IFrameTick { void FrameTick(float deltaTime); }
    /// <summary>Engine components that advance each fixed step, after FixedUpdate (stand-in only).</summary>
    internal interface IFixedTick { void FixedTick(float deltaTime); }

    /// <summary>Deep copies of objects for Instantiate, with references inside the copy remapped.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
            {
                var srcGo = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<object, object>();
                var copy = CopyTree(srcGo, map);
                copy.name = srcGo.name + "(Clone)";
                var t = copy.transform;
                if (parent != null) { t.SetParent(parent, false); }
                if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
                else if (parent != null && worldSpace) { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
                foreach (var pair in map.ToArray()) if (pair.Value is Component c) Remap(pair.Key, c, map);
                copy.dontDestroy = false;
                if (srcGo.isPrefab) copy.SetActiveQuiet(true);
                WakeTree(copy);
                return original is GameObject ? copy : (Object)map[original];
            }
            var clone = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, true);
            clone.name = original.name + "(Clone)";
            clone.destroyed = false;
            return clone;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.SetActiveQuiet(false);
            map[src] = go;
            var st = src.transform;
            if (st is RectTransform && !(go.transform is RectTransform)) go.transform.ReplaceWith(new RectTransform());
            map[st] = go.transform;
            foreach (var c in src.components)
            {
                if (c.destroyed || c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObjectValue = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            CopyFields(st, go.transform, true);
            foreach (var child in st.children)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.SetParent(go.transform, false);
            }
            go.SetActiveQuiet(src.activeSelf);
            return go;
        }

        static void Remap(object src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform) return;
            CopyFields(src, dst, src.GetType().Assembly == typeof(Object).Assembly, map);
        }

        internal static void CopyFields(object src, object dst, bool allFields, Dictionary<object, object> map = null)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && t.Assembly == typeof(Object).Assembly && !f.FieldType.IsValueType) continue;
                    bool serialized = allFields || (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsLiteral) continue;
                    if (t == typeof(Transform) && (f.Name == "parentValue" || f.Name == "children")) continue;
                    f.SetValue(dst, map == null ? f.GetValue(src) : Map(f.GetValue(src), map));
                }
            }
            if (src is Behaviour sb && dst is Behaviour db) db.SetEnabledQuiet(sb.enabled);
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Map(na.GetValue(i), map), i);
                return na;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var nl = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) nl.Add(Map(item, map));
                return nl;
            }
            return value;
        }

        static void WakeTree(GameObject go) { Lifecycle.Refresh(go); foreach (var c in go.components) if (c is MonoBehaviour mb && !EngineLoop.behaviours.Contains(mb)) EngineLoop.behaviours.Add(mb); foreach (var ch in go.transform.children.ToArray()) RegisterTree(ch.gameObject); Lifecycle.Refresh(go); }
        static void RegisterTree(GameObject go) { foreach (var c in go.components) if (c is MonoBehaviour mb && !EngineLoop.behaviours.Contains(mb)) EngineLoop.behaviours.Add(mb); foreach (var ch in go.transform.children) RegisterTree(ch.gameObject); }
    }

    public sealed partial class GameObject
    {
        internal void SetActiveQuiet(bool value) { activeSelfValue = value; }
    }

    /// <summary>The frame loop a host or test drives (stand-in only, not Unity API).</summary>
    public static partial class EngineLoop
    {
        internal enum Phase { Update, EndOfFrame }
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static float fixedAccumulator;

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            // Unlike Unity, deltaTime is not capped at Time.maximumDeltaTime, so one long step
            // runs every fixed step that fits. For example, Step(1) with fixedDeltaTime 0.02 runs
            // 50 rounds of FixedUpdate before Update.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            StartPending();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                ForEach(mb => Lifecycle.Call(mb, "FixedUpdate"));
                foreach (var c in Live<IFixedTick>()) c.FixedTick(Time.fixedDeltaTime);
                PhysicsStep();
            }
            ForEach(mb => Lifecycle.Call(mb, "Update"));
            foreach (var mb in behaviours.ToArray()) RunTimers(mb);
            foreach (var mb in behaviours.ToArray()) RunCoroutines(mb, Phase.Update);
            foreach (var c in Live<IFrameTick>()) c.FrameTick(Time.deltaTime);
            ForEach(mb => Lifecycle.Call(mb, "LateUpdate"));
            ForEach(mb => Lifecycle.Call(mb, "OnGUI"));
            foreach (var mb in behaviours.ToArray()) RunCoroutines(mb, Phase.EndOfFrame);
            InputEndFrame();
            ProcessDestroy();
            SceneManager.ProcessPending();
        }

        /// <summary>Runs frames of deltaTime until the given seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            int frames = Mathf.CeilToInt(seconds / deltaTime - 1e-4f);
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }

        /// <summary>Destroys every object and clears timers, scene and input (PlayerPrefs stay).</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            GameObject.all.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            fixedAccumulator = 0;
            Time.ResetClock();
            SceneManager.ResetScenes();
            ResetInput();
            ResetOther();
        }

        static partial void PhysicsStep();
        static partial void InputEndFrame();
        static partial void ResetInput();
        static partial void ResetOther();

        internal static IEnumerable<T> Live<T>()
        {
            foreach (var go in GameObject.all.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is T t && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return t;
        }

        static void ForEach(Action<MonoBehaviour> action)
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) { if (!mb.started) StartOne(mb); action(mb); }
        }
        static void StartPending() { foreach (var mb in behaviours.ToArray()) if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) StartOne(mb); }
        static void StartOne(MonoBehaviour mb) { mb.started = true; Lifecycle.Call(mb, "Start"); }

        static void RunTimers(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            foreach (var inv in mb.invokes.ToArray())
            {
                if (inv.cancelled || Time.time < inv.due - 1e-5f) continue;
                if (inv.rate < 0) inv.cancelled = true; else inv.due += Mathf.Max(inv.rate, 1e-4f);
                if (!Lifecycle.Call(mb, inv.method)) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + inv.method + " couldn't be called.");
                if (mb.destroyed) return;
            }
            mb.invokes.RemoveAll(i => i.cancelled);
        }
        static void RunCoroutines(MonoBehaviour mb, Phase phase)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            foreach (var c in mb.coroutines.ToArray()) c.Tick(phase);
            mb.coroutines.RemoveAll(c => c.done);
        }

        static void ProcessDestroy()
        {
            var due = pendingDestroy.Where(p => Time.time >= p.Value - 1e-5f).ToList();
            pendingDestroy.RemoveAll(p => due.Contains(p));
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
                go.destroyed = true;
                go.transform.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                GameObject.all.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Lifecycle.Call(mb, "OnDisable"); }
                    if (mb.awoken) Lifecycle.Call(mb, "OnDestroy");
                    mb.coroutines.Clear(); mb.invokes.Clear();
                    behaviours.Remove(mb);
                }
                else if (c is IEngineBehaviour eb) eb.OnStateChanged(false);
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
            }
            else obj.destroyed = true;
        }
    }

    public static class Time
    {
        /// <summary>
        /// These are plain writable fields that EngineLoop advances. In Unity these clocks and
        /// frameCount are read-only properties; of the ones here, only timeScale and fixedDeltaTime
        /// can be set.
        /// </summary>
        public static float time, deltaTime = 0.02f, unscaledDeltaTime = 0.02f, unscaledTime, realtimeSinceStartup, fixedTime, timeSinceLevelLoad;
        public static float timeScale = 1f, fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static void ResetClock() { time = unscaledTime = realtimeSinceStartup = fixedTime = timeSinceLevelLoad = 0; deltaTime = unscaledDeltaTime = 0.02f; timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; }
    }
}
