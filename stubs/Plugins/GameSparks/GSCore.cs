// Stand-in for GameSparks (a game server and sign-in service, not rebuilt): in process, no network. This file: GSData/GSRequestData, GS, the typed request/response bases, settings, and the hidden runner that delivers callbacks on the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace GameSparks.Platforms
{
    /// <summary>A timer the SDK drives (named by src/GameSparks/Platforms/IControlledTimer.cs).</summary>
    public interface IGameSparksTimer { }
}

namespace GameSparks.RT
{
    /// <summary>The real-time SDK's entry; named so that the scripts' `using GameSparks.RT;` finds the namespace (an empty namespace is not exported).</summary>
    public static class GameSparksRT { }
}

namespace GameSparks.Core
{
    /// <summary>A JSON object kept as a dictionary: values are string, long, double, bool, GSData or List&lt;object&gt;.</summary>
    public class GSData
    {
        protected readonly Dictionary<string, object> data;
        public GSData() { data = new Dictionary<string, object>(); }
        object Get(string name) { object v; return name != null && data.TryGetValue(name, out v) ? v : null; }
        public string GetString(string name) { var v = Get(name); return v == null || v is GSData || v is List<object> ? (v as string) : Convert.ToString(v, CultureInfo.InvariantCulture); }
        public double? GetNumber(string name) { var v = Get(name); if (v is long || v is double || v is int || v is float) return Convert.ToDouble(v, CultureInfo.InvariantCulture); double d; return v is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (double?)null; }
        public int? GetInt(string name) { var n = GetNumber(name); return n.HasValue ? (int)n.Value : (int?)null; }
        public long? GetLong(string name) { var n = GetNumber(name); return n.HasValue ? (long)n.Value : (long?)null; }
        public bool? GetBoolean(string name) { var v = Get(name); return v is bool b ? b : (bool?)null; }
        public GSData GetGSData(string name) { return Get(name) as GSData; }
        public List<GSData> GetGSDataList(string name) { return (Get(name) as List<object>)?.OfType<GSData>().ToList(); }
        public string JSON { get { return JsonConvert.SerializeObject(Plain(this)); } }
        public override string ToString() { return JSON; }

        internal void Put(string name, object value) { data[name] = value; }
        static object Plain(object v)
        {
            if (v is GSData g) return g.data.ToDictionary(kv => kv.Key, kv => Plain(kv.Value));
            if (v is List<object> l) return l.Select(Plain).ToList();
            return v;
        }
    }

    /// <summary>A GSData being built for a request.</summary>
    public class GSRequestData : GSData
    {
        public GSRequestData() { }
    }

    /// <summary>A typed view of a response or message's JSON.</summary>
    public class GSTypedResponse
    {
        protected readonly GSData response;
        public GSTypedResponse(GSData data) { response = data ?? new GSData(); }
        public string JSONString { get { return response.JSON; } }
        public GSData Errors { get { return response.GetGSData("error"); } }
        public bool HasErrors { get { return Errors != null; } }
        public GSData ScriptData { get { return response.GetGSData("scriptData"); } }

        /// <summary>A challenge as the server describes it (shared by the challenge messages and GetChallengeResponse, which name it as their nested _Challenge).</summary>
        public class _Challenge : GSTypedResponse
        {
            public _Challenge(GSData data) : base(data) { }
            public string ChallengeId { get { return response.GetString("challengeId"); } }
            public string NextPlayer { get { return response.GetString("nextPlayer"); } }
            public _PlayerDetail Challenger { get { var d = response.GetGSData("challenger"); return d == null ? null : new _PlayerDetail(d); } }
            public IEnumerable<_PlayerDetail> Accepted { get { return (response.GetGSDataList("accepted") ?? new List<GSData>()).Select(d => new _PlayerDetail(d)).ToList(); } }

            public class _PlayerDetail : GSTypedResponse
            {
                public _PlayerDetail(GSData data) : base(data) { }
                public string Id { get { return response.GetString("id"); } }
                public string Name { get { return response.GetString("name"); } }
            }
        }
    }

    /// <summary>Base of the requests: fluent setters, then Send runs the in-memory server and queues the callback for the next frame.</summary>
    public abstract class GSTypedRequest<TRequest, TResponse> where TRequest : GSTypedRequest<TRequest, TResponse> where TResponse : GSTypedResponse
    {
        protected readonly GSRequestData request = new GSRequestData();
        protected GSTypedRequest(string requestClass) { request.Put("@class", "." + requestClass); }
        protected TRequest Set(string name, object value) { request.Put(name, value); return (TRequest)this; }
        /// <summary>The callback gets the response, with or without errors.</summary>
        public void Send(Action<TResponse> callback) { Send(callback, callback); }
        public void Send(Action<TResponse> successCallback, Action<TResponse> errorCallback)
        {
            TResponse typed = null;
            GSStandIn.Enqueue(() => { var cb = typed.HasErrors ? errorCallback : successCallback; if (cb != null) cb(typed); }); // queued before the messages the request causes
            typed = (TResponse)Activator.CreateInstance(typeof(TResponse), GSStandIn.HandleLocal(request));
        }
    }

    /// <summary>The SDK's entry: Available is true while the (in-process) service is reachable.</summary>
    public static class GS
    {
        public static bool Available { get { return GSStandIn.online; } }
    }

    /// <summary>Hidden DontDestroyOnLoad object whose Update delivers queued callbacks and messages (one frame late, like the SDK).</summary>
    internal class GSStandInRunner : MonoBehaviour
    {
        void Update() { GSStandIn.Pump(); }
    }
}

/// <summary>The SDK's settings asset (API key and secret; unused in process).</summary>
public class GameSparksSettings : ScriptableObject
{
    public static void SetInstance(GameSparksSettings settings) { }
}

/// <summary>The SDK's scene component (holds the settings; the service itself is the in-process stand-in).</summary>
public class GameSparksUnity : MonoBehaviour { }
