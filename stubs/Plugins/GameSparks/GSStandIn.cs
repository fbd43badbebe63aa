// Stand-in for GameSparks (a game server and sign-in service, not rebuilt): in process, no network. This file: the in-memory server (accounts, challenges, the game's server-side event scripts, matchmaking) and GSStandIn, the stand-in API a test or host uses to play other players.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GameSparks.Api.Messages;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameSparks.Core
{
    /// <summary>
    /// The GameSparks service in process (stand-in only, not GameSparks API). Accounts and challenges live in memory.
    /// The local game is the "current player" (the last one to register or authenticate through its requests); its
    /// callbacks and the messages addressed to it are delivered on the next frame by a hidden runner object.
    /// Other players are played by a test or host: RegisterPlayer, then LogEventAs / JoinAs / ChatAs / LogChallengeEventAs
    /// run the same server code as the game's own requests.
    /// Server-side events (the game's Cloud Code, computed from the challenge state):
    ///  LogEvent StoreChallengeLocation(latitude, longitude); CreateChallenge(latitude, longitude[, category]) -> scriptData.challengeId;
    ///  FindNearChallenge(latitude, longitude[, category]) -> scriptData.nearChallenge (nearest open challenge of the same category, or "");
    ///  JoinChallenge(challengeId[, category]) -> scriptData.challengeId (the id, or its state RUNNING/COMPLETE/WITHDRAWN, or "" when missing or full);
    ///  ReadyChallenge(isReady, currentChallengeId) -> chat "1*isReady" or "2*0" from the player; DisconnectChallenge(isInitiative) -> chat "4" (1) or "3" (0) from the player, who leaves;
    ///  ShootingRace_UpdateScore(score, turn, challengeId) -> chat "11"; FishingParty_UpdateFishes(fishesList) -> chat "6*fishesList" from the player.
    ///  LogChallengeEvent ShootingRace_ConsumeTurn -> ChallengeTurnTaken (or chat "9" at the end); FishingParty_Score(score = the player's total); FishingParty_CoinUseUp -> chat "8" to the player, "9*[ranks]" when all are done.
    /// A challenge with a category (Shooting Race) is for 2 players and starts when the second joins: chat "5*scene" (from the
    /// Resources text "ShootingRaceSceneData", entry id == category) and ChallengeStarted, the challenger's turn first; turns = totalArrowNum/turnArrowNum per player.
    /// A challenge without one (Fishing Party) takes up to fishingPartyMaxPlayers and starts when at least 2 joined and all are ready:
    /// ChallengeStarted and chat "5*[{fishId,curvyId}...]" (fishPerWave fish from fishIds and curvyCount paths; a new wave when a player reports no fish left).
    /// Leaving a running challenge so that one player is left makes that player win (ChallengeWon, the leaver ChallengeLost); the challenger leaving
    /// an open one that others wait in withdraws it and reopens it for them (ChallengeWithdrawn whose Message is the new challenge id).
    /// </summary>
    public static class GSStandIn
    {
        /// <summary>
        /// GS.Available returns this flag, so the service counts as reachable until a caller sets
        /// it false (Reset sets it back to true); the GameSparks SDK instead reports whether its
        /// connection is up. While it is false, Handle answers every request at once with the error
        /// timeout.
        /// </summary>
        public static bool online = true;
        public static float matchmakingTimeout = 30f;
        public static int fishingPartyMaxPlayers = 4, fishPerWave = 8, curvyCount = 4;
        public static int[] fishIds = { 0, 1, 2, 3, 4 };

        class Account { public string id, userName, password, displayName, challengeId; public double lat, lon; }
        class Challenge
        {
            public string id, category, challenger, state = "ISSUED", nextPlayer;
            public double lat, lon;
            public int turnNum, totalTurns = 1;
            public readonly List<string> accepted = new List<string>();
            public readonly HashSet<string> ready = new HashSet<string>(), done = new HashSet<string>();
            public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
            public readonly List<List<KeyValuePair<string, long>>> turns = new List<List<KeyValuePair<string, long>>>();
        }
        class Pending { public string player, code; public long skill; public float since; }

        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static readonly Dictionary<string, Challenge> challenges = new Dictionary<string, Challenge>();
        static readonly List<Pending> matchmaking = new List<Pending>();
        static readonly List<Action> queue = new List<Action>();
        static int nextId = 1;
        static GSStandInRunner runner;
        static System.Random random = new System.Random(1);

        /// <summary>The local game's player (userId), or null before it signs in.</summary>
        public static string CurrentPlayerId { get; private set; }

        /// <summary>Forgets accounts, challenges, queued callbacks and message listeners.</summary>
        public static void Reset()
        {
            accounts.Clear(); challenges.Clear(); matchmaking.Clear(); queue.Clear();
            CurrentPlayerId = null; online = true; nextId = 1; random = new System.Random(1);
            GSMessage.ClearListeners();
        }

        /// <summary>Registers another player (user name and password = displayName); returns the userId (the existing one if taken).</summary>
        public static string RegisterPlayer(string displayName)
        {
            var a = ByName(displayName);
            if (a != null) return a.id;
            a = new Account { id = NewId("player"), userName = displayName, password = displayName, displayName = displayName };
            accounts[a.id] = a;
            return a.id;
        }
        /// <summary>Runs a LogEventRequest as that player; returns the whole response (scriptData, error).</summary>
        public static GSData LogEventAs(string userId, string eventKey, params object[] nameValuePairs) { return Handle(Req("LogEventRequest", "eventKey", eventKey, nameValuePairs), userId, false); }
        /// <summary>Runs a LogChallengeEventRequest as that player.</summary>
        public static GSData LogChallengeEventAs(string userId, string challengeId, string eventKey, params object[] nameValuePairs) { return Handle(Req("LogChallengeEventRequest", "eventKey", eventKey, nameValuePairs, "challengeInstanceId", challengeId), userId, false); }
        /// <summary>Joins the challenge as that player (JoinChallenge event); returns what the script answers (the id or a state, "" on failure).</summary>
        public static string JoinAs(string userId, string challengeId)
        {
            var c = Find(challengeId);
            var pairs = c?.category != null ? new object[] { "challengeId", challengeId, "category", c.category } : new object[] { "challengeId", challengeId };
            return LogEventAs(userId, "JoinChallenge", pairs).GetGSData("scriptData")?.GetString("challengeId");
        }
        /// <summary>Sends a challenge chat message as that player.</summary>
        public static GSData ChatAs(string userId, string challengeId, string message) { return Handle(Req("ChatOnChallengeRequest", "challengeInstanceId", challengeId, null, "message", message), userId, false); }
        /// <summary>The userId registered under that user name, or null.</summary>
        public static string PlayerId(string userName) { return ByName(userName)?.id; }

        // ---- delivery ----
        internal static GSData HandleLocal(GSData request) { return Handle(request, CurrentPlayerId, true); }
        internal static void Enqueue(Action a)
        {
            if (runner == null)
            {
                queue.Clear(); // whatever was queued belonged to a world EngineLoop.Reset has destroyed
                var go = new GameObject("GameSparksStandIn") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<GSStandInRunner>();
            }
            queue.Add(a);
        }
        internal static void Pump()
        {
            var now = queue.ToArray(); queue.Clear();
            foreach (var a in now) { try { a(); } catch (Exception e) { Debug.LogException(e); } }
            foreach (var p in matchmaking.ToArray())
                if (Time.time - p.since >= matchmakingTimeout) { matchmaking.Remove(p); Push(p.player, Msg("MatchNotFoundMessage", "matchShortCode", p.code)); }
        }
        static void Push(string userId, GSData message)
        {
            Account a; if (!accounts.TryGetValue(userId, out a)) return;
            message.Put("messageId", NewId("msg"));
            // Only the local game's player receives messages here: a message pushed to any other
            // registered account gets a messageId and is then dropped, whereas the GameSparks
            // service sends messages to each connected player; a test playing other players sees
            // only what LogEventAs and the like return.
            if (userId == CurrentPlayerId) Enqueue(() => GSMessage.Deliver(message));
        }

        // ---- requests ----
        static GSData Handle(GSData q, string playerId, bool local)
        {
            var r = new GSData();
            string cls = q.GetString("@class");
            r.Put("@class", cls.Replace("Request", "Response"));
            if (!online) return Error(r, "error", "timeout");
            Account me = null;
            if (cls != ".RegistrationRequest" && cls != ".AuthenticationRequest" && (playerId == null || !accounts.TryGetValue(playerId, out me)))
                return Error(r, "authentication", "NOTAUTHORIZED");
            switch (cls)
            {
                case ".RegistrationRequest":
                    {
                        string user = q.GetString("userName") ?? "";
                        if (ByName(user) != null) { r.Put("newPlayer", false); return Error(r, "USERNAME", "TAKEN"); }
                        var a = new Account { id = NewId("player"), userName = user, password = q.GetString("password") ?? "", displayName = q.GetString("displayName") ?? user };
                        accounts[a.id] = a;
                        if (local) CurrentPlayerId = a.id;
                        return SignedIn(r, a, true);
                    }
                case ".AuthenticationRequest":
                    {
                        var a = ByName(q.GetString("userName"));
                        if (a == null || a.password != (q.GetString("password") ?? "")) return Error(r, "DETAILS", "UNRECOGNISED");
                        if (local) CurrentPlayerId = a.id;
                        return SignedIn(r, a, false);
                    }
                case ".AccountDetailsRequest":
                    r.Put("userId", me.id); r.Put("displayName", me.displayName);
                    r.Put("location", Obj("latitide", me.lat, "longditute", me.lon, "city", "", "country", ""));
                    return r;
                case ".LogEventRequest": return LogEvent(q, r, me);
                case ".LogChallengeEventRequest": return LogChallengeEvent(q, r, me);
                case ".ChatOnChallengeRequest":
                    {
                        var c = Find(q.GetString("challengeInstanceId"));
                        if (c == null || !c.accepted.Contains(me.id)) return Error(r, "challengeInstanceId", "INVALID");
                        Chat(c, me, q.GetString("message") ?? "");
                        r.Put("challengeInstanceId", c.id); return r;
                    }
                case ".GetChallengeRequest":
                    {
                        var c = Find(q.GetString("challengeInstanceId"));
                        if (c == null) return Error(r, "challengeInstanceId", "INVALID");
                        r.Put("challenge", Describe(c)); return r;
                    }
                case ".AcceptChallengeRequest":
                    {
                        var c = Find(q.GetString("challengeInstanceId"));
                        if (c == null || (!c.accepted.Contains(me.id) && Join(c, me) != c.id)) return Error(r, "challengeInstanceId", "INVALID");
                        r.Put("challengeInstanceId", c.id); return r;
                    }
                case ".WithdrawChallengeRequest":
                    {
                        var c = Find(q.GetString("challengeInstanceId"));
                        if (c == null || c.challenger != me.id || c.state != "ISSUED") return Error(r, "challengeInstanceId", "INVALID");
                        c.state = "WITHDRAWN";
                        foreach (var p in c.accepted) { accounts[p].challengeId = null; if (p != me.id) Push(p, ChallengeMsg("ChallengeWithdrawnMessage", c, "message", q.GetString("message") ?? "")); }
                        r.Put("challengeInstanceId", c.id); return r;
                    }
                case ".LeaderboardDataRequest":
                    {
                        // Only challenge leaderboards are served here: without a known
                        // challengeInstanceId the request fails, and any leaderboardShortCode is
                        // ignored, unlike GameSparks, which returns the entries of the named
                        // leaderboard.
                        var c = Find(q.GetString("challengeInstanceId"));
                        if (c == null) return Error(r, "challengeInstanceId", "INVALID");
                        long count = q.GetLong("entryCount") ?? 50;
                        var rows = new List<object>();
                        foreach (var p in Ranked(c).Take((int)count)) rows.Add(Obj("userId", p.Key, "userName", accounts[p.Key].displayName, "score", p.Value, "rank", (long)RankOf(c, p.Key)));
                        r.Put("challengeInstanceId", c.id); r.Put("data", rows); return r;
                    }
                case ".MatchmakingRequest":
                    {
                        string code = q.GetString("matchShortCode") ?? "";
                        matchmaking.RemoveAll(p => p.player == me.id);
                        var other = matchmaking.FirstOrDefault(p => p.code == code);
                        // The skill value is stored but never used for pairing: the first waiting
                        // player with the same matchShortCode is taken, while GameSparks
                        // matchmaking pairs players by skill within the thresholds configured for
                        // the match.
                        if (other == null) { matchmaking.Add(new Pending { player = me.id, code = code, skill = q.GetLong("skill") ?? 0, since = Time.time }); return r; }
                        matchmaking.Remove(other);
                        var parts = new[] { other.player, me.id }.Select((p, i) => (object)Obj("id", p, "displayName", accounts[p].displayName, "peerId", (long)(i + 1))).ToList();
                        string matchId = NewId("match");
                        foreach (var p in new[] { other.player, me.id }) Push(p, Msg("MatchFoundMessage", "matchId", matchId, "matchShortCode", code, "participants", parts));
                        return r;
                    }
            }
            // Request classes not handled above, such as device sign-in, get the error UNSUPPORTED
            // in this stub, while the GameSparks service serves them.
            return Error(r, "@class", "UNSUPPORTED");
        }

        static GSData LogEvent(GSData q, GSData r, Account me)
        {
            var script = new GSData();
            switch (q.GetString("eventKey"))
            {
                case "StoreChallengeLocation": me.lat = Num(q, "latitude"); me.lon = Num(q, "longitude"); break;
                case "CreateChallenge":
                    {
                        Leave(me, true);
                        me.lat = Num(q, "latitude"); me.lon = Num(q, "longitude");
                        var c = Open(me, q.GetString("category"), me.lat, me.lon);
                        script.Put("challengeId", c.id);
                        break;
                    }
                case "FindNearChallenge":
                    {
                        me.lat = Num(q, "latitude"); me.lon = Num(q, "longitude");
                        string cat = q.GetString("category");
                        var near = challenges.Values.Where(c => c.state == "ISSUED" && c.category == cat && !c.accepted.Contains(me.id) && c.accepted.Count < Max(c))
                            .OrderBy(c => (c.lat - me.lat) * (c.lat - me.lat) + (c.lon - me.lon) * (c.lon - me.lon)).FirstOrDefault();
                        script.Put("nearChallenge", near == null ? "" : near.id);
                        break;
                    }
                case "JoinChallenge":
                    {
                        var c = Find(q.GetString("challengeId"));
                        if (c != null && c.accepted.Contains(me.id)) { script.Put("challengeId", c.id); break; }
                        if (c != null && c.state == "ISSUED" && c.accepted.Count < Max(c)) Leave(me, true);
                        script.Put("challengeId", c == null ? "" : Join(c, me));
                        break;
                    }
                case "ReadyChallenge":
                    {
                        var c = Find(q.GetString("currentChallengeId") ?? me.challengeId);
                        if (c == null || !c.accepted.Contains(me.id) || c.state != "ISSUED") return Error(r, "currentChallengeId", "INVALID");
                        long isReady = q.GetLong("isReady") ?? 0;
                        if (isReady != 0) c.ready.Add(me.id); else c.ready.Remove(me.id);
                        Chat(c, me, isReady != 0 ? "1*" + isReady : "2*0");
                        if (c.category == null && c.accepted.Count >= 2 && c.accepted.All(c.ready.Contains)) Start(c);
                        break;
                    }
                case "DisconnectChallenge": Leave(me, (q.GetLong("isInitiative") ?? 1) != 0); break;
                case "ShootingRace_UpdateScore":
                    {
                        var c = Find(q.GetString("challengeId") ?? me.challengeId);
                        if (c == null || c.state != "RUNNING" || !c.accepted.Contains(me.id)) return Error(r, "challengeId", "INVALID");
                        int turn = Math.Max(0, q.GetInt("turn") ?? 0);
                        while (c.turns.Count <= turn) c.turns.Add(new List<KeyValuePair<string, long>>());
                        long score = q.GetLong("score") ?? 0;
                        c.turns[turn].Add(new KeyValuePair<string, long>(me.id, score));
                        c.scores[me.id] = (c.scores.TryGetValue(me.id, out long s) ? s : 0) + score;
                        Chat(c, me, "11");
                        break;
                    }
                case "FishingParty_UpdateFishes":
                    {
                        var c = Find(me.challengeId);
                        if (c == null || c.state != "RUNNING") return Error(r, "challengeId", "INVALID");
                        string list = q.GetString("fishesList") ?? "";
                        Chat(c, me, "6*" + list);
                        if (FishCount(list) == 0) Chat(c, null, "5*" + FishWave());
                        break;
                    }
                default: return Error(r, "eventKey", "INVALID");
            }
            r.Put("scriptData", script);
            return r;
        }

        static GSData LogChallengeEvent(GSData q, GSData r, Account me)
        {
            var c = Find(q.GetString("challengeInstanceId"));
            if (c == null || !c.accepted.Contains(me.id) || c.state != "RUNNING") return Error(r, "challengeInstanceId", "INVALID");
            switch (q.GetString("eventKey"))
            {
                case "ShootingRace_ConsumeTurn":
                    if (c.nextPlayer != me.id) return Error(r, "challengeInstanceId", "NOT_YOUR_TURN");
                    c.turnNum++;
                    c.nextPlayer = c.accepted[(c.accepted.IndexOf(me.id) + 1) % c.accepted.Count];
                    while (c.turns.Count <= Math.Min(c.turnNum / c.accepted.Count, c.totalTurns - 1)) c.turns.Add(new List<KeyValuePair<string, long>>());
                    if (c.turnNum >= c.totalTurns * c.accepted.Count) { c.state = "COMPLETE"; Chat(c, null, "9"); Release(c); }
                    else foreach (var p in c.accepted) Push(p, ChallengeMsg("ChallengeTurnTakenMessage", c, "who", me.displayName));
                    break;
                case "FishingParty_Score": c.scores[me.id] = q.GetLong("score") ?? 0; break;
                case "FishingParty_CoinUseUp":
                    c.done.Add(me.id);
                    Push(me.id, ChallengeMsg("ChallengeChatMessage", c, "message", "8", "who", me.displayName));
                    if (c.accepted.All(c.done.Contains)) EndFishing(c);
                    break;
                default: return Error(r, "eventKey", "INVALID");
            }
            r.Put("scriptData", new GSData());
            return r;
        }

        // ---- challenge rules ----
        static int Max(Challenge c) { return c.category != null ? 2 : fishingPartyMaxPlayers; }
        static Challenge Open(Account owner, string category, double lat, double lon)
        {
            var c = new Challenge { id = NewId("challenge"), category = category, challenger = owner.id, lat = lat, lon = lon };
            c.accepted.Add(owner.id); owner.challengeId = c.id;
            challenges[c.id] = c;
            return c;
        }
        static string Join(Challenge c, Account me)
        {
            if (c.state != "ISSUED") return c.state;
            if (c.accepted.Count >= Max(c)) return "";
            c.accepted.Add(me.id); me.challengeId = c.id;
            foreach (var p in c.accepted) if (p != me.id) Push(p, ChallengeMsg("ChallengeJoinedMessage", c, "who", me.displayName));
            if (c.category != null && c.accepted.Count == 2) Start(c);
            return c.id;
        }
        static void Start(Challenge c)
        {
            c.state = "RUNNING"; c.nextPlayer = c.challenger; c.turnNum = 0;
            if (c.category != null)
            {
                string scene = ShootingScene(c);
                Chat(c, null, "5*" + scene);
                foreach (var p in c.accepted) Push(p, ChallengeMsg("ChallengeStartedMessage", c));
            }
            else
            {
                foreach (var p in c.accepted) Push(p, ChallengeMsg("ChallengeStartedMessage", c));
                Chat(c, null, "5*" + FishWave());
            }
        }
        /// <summary>The player leaves their open or running challenge, telling the others by chat (4 = chose to, 3 = dropped).</summary>
        static void Leave(Account me, bool initiative)
        {
            var c = Find(me.challengeId);
            me.challengeId = null;
            if (c == null || !c.accepted.Contains(me.id) || (c.state != "ISSUED" && c.state != "RUNNING")) return;
            Chat(c, me, initiative ? "4" : "3");
            c.accepted.Remove(me.id); c.ready.Remove(me.id);
            if (c.state == "ISSUED")
            {
                if (c.accepted.Count == 0) c.state = "WITHDRAWN";
                else if (c.challenger == me.id)
                {
                    c.state = "WITHDRAWN";
                    var owner = accounts[c.accepted[0]];
                    var n = Open(owner, c.category, c.lat, c.lon);
                    foreach (var p in c.accepted.Skip(1)) { n.accepted.Add(p); accounts[p].challengeId = n.id; if (c.ready.Contains(p)) n.ready.Add(p); }
                    foreach (var p in c.accepted) Push(p, ChallengeMsg("ChallengeWithdrawnMessage", c, "message", n.id));
                }
                return;
            }
            if (c.accepted.Count == 1)
            {
                c.state = "COMPLETE";
                Push(c.accepted[0], ChallengeMsg("ChallengeWonMessage", c));
                Push(me.id, ChallengeMsg("ChallengeLostMessage", c));
                Release(c);
            }
            else if (c.accepted.Count == 0) c.state = "COMPLETE";
            else
            {
                if (c.nextPlayer == me.id) c.nextPlayer = c.accepted[0];
                if (c.category == null && c.accepted.All(c.done.Contains)) EndFishing(c);
            }
        }
        static void Release(Challenge c) { foreach (var p in c.accepted) if (accounts[p].challengeId == c.id) accounts[p].challengeId = null; }
        static void EndFishing(Challenge c)
        {
            c.state = "COMPLETE";
            var ranks = new JArray(Ranked(c).Select(p => new JObject { ["playerName"] = accounts[p.Key].displayName, ["rank"] = RankOf(c, p.Key) }));
            Chat(c, null, "9*" + ranks.ToString(Newtonsoft.Json.Formatting.None));
            Release(c);
        }
        static IEnumerable<KeyValuePair<string, long>> Ranked(Challenge c) { return c.accepted.Select(p => new KeyValuePair<string, long>(p, c.scores.TryGetValue(p, out long s) ? s : 0)).OrderByDescending(p => p.Value).ToList(); }
        static int RankOf(Challenge c, string player) { long mine = c.scores.TryGetValue(player, out long s) ? s : 0; return 1 + c.accepted.Count(p => (c.scores.TryGetValue(p, out long o) ? o : 0) > mine); }

        /// <summary>Shooting Race's scene for the challenge's category: the entry of ShootingRaceSceneData with that id, wind drawn in its range.</summary>
        static string ShootingScene(Challenge c)
        {
            int sceneId; int.TryParse(c.category, out sceneId);
            JObject row = null;
            var asset = Resources.Load("ShootingRaceSceneData") as TextAsset;
            try { if (asset != null) row = JArray.Parse(asset.text).OfType<JObject>().FirstOrDefault(o => (int?)o["id"] == sceneId); } catch (Exception e) { Debug.LogException(e); }
            if (row == null) Debug.LogError("GameSparks stand-in: no ShootingRaceSceneData entry with id " + sceneId);
            Func<string, double> f = k => row?[k] != null && row[k].Type != JTokenType.Array ? (double)row[k] : 0;
            var curvies = (row?["targetCurvyId"] as JArray)?.Select(t => (int)t).ToArray() ?? new int[0];
            double min = f("windMin"), max = f("windMax");
            double wind = (min + random.NextDouble() * (max - min)) * (random.Next(2) == 0 ? -1 : 1);
            int turnArrows = (int)f("turnArrowNum"), total = (int)f("arrowNum");
            c.totalTurns = turnArrows > 0 ? Math.Max(1, total / turnArrows) : 1;
            return new JObject { ["sceneId"] = sceneId, ["wind"] = wind, ["reward"] = (int)f("reward"), ["curvyId"] = curvies.Length > 0 ? curvies[random.Next(curvies.Length)] : 0,
                ["targetMoveSpeed"] = f("targetMoveSpeed"), ["turnArrowNum"] = turnArrows, ["totalArrowNum"] = total }.ToString(Newtonsoft.Json.Formatting.None);
        }
        static string FishWave()
        {
            var a = new JArray();
            for (int i = 0; i < fishPerWave && fishIds.Length > 0; i++) a.Add(new JObject { ["fishId"] = fishIds[random.Next(fishIds.Length)], ["curvyId"] = random.Next(Math.Max(1, curvyCount)) });
            return a.ToString(Newtonsoft.Json.Formatting.None);
        }
        static int FishCount(string json)
        {
            try { var t = JToken.Parse(json); var items = t is JObject o ? o["Items"] : t; return items is JArray arr ? arr.Count : -1; } catch { return -1; }
        }

        // ---- JSON the server sends ----
        static void Chat(Challenge c, Account from, string text)
        {
            foreach (var p in c.accepted.ToArray()) Push(p, ChallengeMsg("ChallengeChatMessage", c, "message", text, "who", from?.displayName ?? "", "playerId", from?.id ?? ""));
        }
        static GSData ChallengeMsg(string cls, Challenge c, params object[] pairs) { var m = Msg(cls, pairs); m.Put("challenge", Describe(c)); return m; }
        static GSData Msg(string cls, params object[] pairs) { var m = Obj(pairs); m.Put("@class", "." + cls); return m; }
        static GSData Describe(Challenge c)
        {
            var turns = c.turns.Select((t, i) => (object)Obj("turnId", (long)i, "scores", t.Select(s => (object)Obj("playerId", s.Key, "score", s.Value)).ToList())).ToList();
            var script = Obj("turnNum", (long)c.turnNum, "turns", Obj("winnerId", "", "turns", turns));
            return Obj("challengeId", c.id, "shortCode", c.category != null ? "ShootingRace" : "FishingParty", "state", c.state, "nextPlayer", c.nextPlayer ?? "",
                "turnCount", (long)c.turnNum, "challenger", Player(c.challenger), "accepted", c.accepted.Select(p => (object)Player(p)).ToList(), "scriptData", script);
        }
        static GSData Player(string id) { return Obj("id", id, "name", accounts[id].displayName); }
        /// <summary>
        /// The authToken is only a prefixed counter and is never checked afterwards; later requests
        /// are tied to a player by CurrentPlayerId or by the userId passed in, not by a session
        /// token as with GameSparks.
        /// </summary>
        static GSData SignedIn(GSData r, Account a, bool isNew) { r.Put("authToken", NewId("token")); r.Put("displayName", a.displayName); r.Put("userId", a.id); r.Put("newPlayer", isNew); return r; }
        static GSData Error(GSData r, string key, string value) { r.Put("error", Obj(key, value)); return r; }
        static GSData Obj(params object[] pairs)
        {
            var g = new GSData();
            for (int i = 0; i + 1 < pairs.Length; i += 2) g.Put((string)pairs[i], pairs[i + 1] is int n ? (long)n : pairs[i + 1]);
            return g;
        }
        static GSData Req(string cls, string k1, object v1, object[] pairs, string k2 = null, object v2 = null)
        {
            var g = Obj(pairs ?? new object[0]); g.Put("@class", "." + cls); g.Put(k1, v1);
            if (k2 != null) g.Put(k2, v2);
            return g;
        }
        static double Num(GSData q, string key) { return q.GetNumber(key) ?? 0; }
        static Account ByName(string userName) { return accounts.Values.FirstOrDefault(a => a.userName == userName); }
        static Challenge Find(string id) { Challenge c; return id != null && challenges.TryGetValue(id, out c) ? c : null; }
        static string NewId(string prefix) { return prefix + (nextId++).ToString(CultureInfo.InvariantCulture); }
    }
}
