// Stand-in for Unity's web and JSON helpers (UnityEngine): WWW reads local files (file://, plain paths, Android's jar:file://...!/assets/ from StreamingAssets; no network), JsonUtility on Newtonsoft.Json with Unity's rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>A request that completes at once: local files are read, any network address fails with "no network".</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// WWW does all its work in the constructor: it maps the address to a file path, reads that
        /// file and serves the bytes as text with any UTF-8 byte order mark skipped. JsonUtility
        /// runs Newtonsoft.Json with a contract resolver that chooses fields by Unity's rules,
        /// writes nulls as empty values and turns engine object references into instance IDs in
        /// both directions.
        /// </summary>
        readonly byte[] data = new byte[0];
        public string url { get; private set; }
        public string error { get; private set; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public Dictionary<string, string> responseHeaders { get; private set; }
        /// <summary>Stand-in only: what was posted (null for a GET) and with which headers.</summary>
        public byte[] postData { get; private set; }
        public Dictionary<string, string> requestHeaders { get; private set; }
        public override bool keepWaiting { get { return false; } }

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url; this.postData = postData;
            requestHeaders = headers ?? new Dictionary<string, string>();
            responseHeaders = new Dictionary<string, string>();
            string path = LocalPath(url);
            if (path == null) { error = "no network"; return; }
            if (!File.Exists(path)) { error = "Couldn't open file " + path; return; }
            data = File.ReadAllBytes(path);
            responseHeaders["STATUS"] = "HTTP/1.1 200 OK";
            responseHeaders["CONTENT-LENGTH"] = data.Length.ToString();
        }

        /// <summary>The file an address names, or null for a network address.</summary>
        internal static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
            {
                int i = url.IndexOf("!/assets/", StringComparison.Ordinal);
                return i < 0 ? null : Path.Combine(AppContext.BaseDirectory, "StreamingAssets", Uri.UnescapeDataString(url.Substring(i + 9)));
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string p = Uri.UnescapeDataString(url.Substring(7));
                if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
                return p;
            }
            if (url.Contains("://")) return null;
            return url;
        }

        public void Dispose() { }
    }

    /// <summary>JSON with Unity's rules: public fields (not [NonSerialized]) and [SerializeField] private fields of
    /// serializable types, no properties; null strings and lists are written empty; objects are made without their
    /// constructors' arguments; engine objects are written as {"instanceID":n}.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            FloatParseHandling = FloatParseHandling.Double,
            Culture = System.Globalization.CultureInfo.InvariantCulture,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var type = obj.GetType();
            if (type.IsPrimitive || obj is string || type.IsEnum || obj is IEnumerable) return "{}";
            var sw = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            using (var w = new JsonTextWriter(sw) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 })
                JsonSerializer.Create(settings).Serialize(w, obj);
            return sw.ToString();
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return JsonConvert.DeserializeObject(json, type, settings);
        }

        sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                {
                    if (t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t)) break;
                    list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsInitOnly && !f.IsLiteral && (f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType, true)));
                }
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                var t = p.PropertyType;
                if (typeof(Object).IsAssignableFrom(t)) p.Converter = ObjectRef.Instance;
                else if (Element(t) != null && typeof(Object).IsAssignableFrom(Element(t))) p.ItemConverter = ObjectRef.Instance;
                if (t == typeof(string) || Element(t) != null || typeof(Object).IsAssignableFrom(t)) p.ValueProvider = new EmptyForNull(p.ValueProvider, t);
                return p;
            }
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var c = base.CreateObjectContract(objectType);
                var ctor = objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                c.DefaultCreator = ctor != null ? () => ctor.Invoke(null) : objectType.IsValueType ? () => Activator.CreateInstance(objectType) : () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(objectType);
                c.DefaultCreatorNonPublic = false;
                return c;
            }
            static Type Element(Type t)
            {
                if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
                return null;
            }
            static bool Serializable(Type t, bool allowList)
            {
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
                if (typeof(Object).IsAssignableFrom(t)) return true;
                var e = Element(t);
                if (e != null) return allowList && Serializable(e, false);
                if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
                return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
            }
        }
        sealed class EmptyForNull : IValueProvider
        {
            readonly IValueProvider inner; readonly Type type;
            public EmptyForNull(IValueProvider inner, Type type) { this.inner = inner; this.type = type; }
            public void SetValue(object target, object value) { inner.SetValue(target, value); }
            public object GetValue(object target)
            {
                var v = inner.GetValue(target);
                if (v != null) return v;
                if (type == typeof(string)) return "";
                if (typeof(Object).IsAssignableFrom(type)) return ObjectRef.NullRef;
                return type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type);
            }
        }
        sealed class ObjectRef : JsonConverter
        {
            internal static readonly ObjectRef Instance = new ObjectRef();
            internal static readonly object NullRef = new object();
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject(); writer.WritePropertyName("instanceID"); writer.WriteValue(value is Object o && o ? o.GetInstanceID() : 0); writer.WriteEndObject();
            }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var token = Newtonsoft.Json.Linq.JToken.Load(reader);
                int id = token.Type == Newtonsoft.Json.Linq.JTokenType.Object ? (int?)token["instanceID"] ?? 0 : 0;
                if (id == 0) return null;
                if (existingValue is Object e && e && e.GetInstanceID() == id) return e;
                return GameObject.all.SelectMany(g => new Object[] { g }.Concat(g.components)).FirstOrDefault(x => x.GetInstanceID() == id);
            }
        }
    }
}
