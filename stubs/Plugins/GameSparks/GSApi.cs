// Stand-in for GameSparks (a game server and sign-in service, not rebuilt): in process, no network. This file: the requests, responses and messages the game uses.
using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
    public class RegistrationRequest : GSTypedRequest<RegistrationRequest, Responses.RegistrationResponse>
    {
        public RegistrationRequest() : base("RegistrationRequest") { }
        public RegistrationRequest SetUserName(string v) { return Set("userName", v); }
        public RegistrationRequest SetPassword(string v) { return Set("password", v); }
        public RegistrationRequest SetDisplayName(string v) { return Set("displayName", v); }
    }
    public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, Responses.AuthenticationResponse>
    {
        public AuthenticationRequest() : base("AuthenticationRequest") { }
        public AuthenticationRequest SetUserName(string v) { return Set("userName", v); }
        public AuthenticationRequest SetPassword(string v) { return Set("password", v); }
    }
    public class AccountDetailsRequest : GSTypedRequest<AccountDetailsRequest, Responses.AccountDetailsResponse>
    {
        public AccountDetailsRequest() : base("AccountDetailsRequest") { }
    }
    public class LogEventRequest : GSTypedRequest<LogEventRequest, Responses.LogEventResponse>
    {
        public LogEventRequest() : base("LogEventRequest") { }
        public LogEventRequest SetEventKey(string v) { return Set("eventKey", v); }
        public LogEventRequest SetEventAttribute(string name, string value) { return Set(name, value); }
        public LogEventRequest SetEventAttribute(string name, long value) { return Set(name, value); }
    }
    public class LogChallengeEventRequest : GSTypedRequest<LogChallengeEventRequest, Responses.LogChallengeEventResponse>
    {
        public LogChallengeEventRequest() : base("LogChallengeEventRequest") { }
        public LogChallengeEventRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
        public LogChallengeEventRequest SetEventKey(string v) { return Set("eventKey", v); }
        public LogChallengeEventRequest SetEventAttribute(string name, long value) { return Set(name, value); }
    }
    public class ChatOnChallengeRequest : GSTypedRequest<ChatOnChallengeRequest, Responses.ChatOnChallengeResponse>
    {
        public ChatOnChallengeRequest() : base("ChatOnChallengeRequest") { }
        public ChatOnChallengeRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
        public ChatOnChallengeRequest SetMessage(string v) { return Set("message", v); }
    }
    public class GetChallengeRequest : GSTypedRequest<GetChallengeRequest, Responses.GetChallengeResponse>
    {
        public GetChallengeRequest() : base("GetChallengeRequest") { }
        public GetChallengeRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
    }
    public class AcceptChallengeRequest : GSTypedRequest<AcceptChallengeRequest, Responses.AcceptChallengeResponse>
    {
        public AcceptChallengeRequest() : base("AcceptChallengeRequest") { }
        public AcceptChallengeRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
    }
    public class WithdrawChallengeRequest : GSTypedRequest<WithdrawChallengeRequest, Responses.WithdrawChallengeResponse>
    {
        public WithdrawChallengeRequest() : base("WithdrawChallengeRequest") { }
        public WithdrawChallengeRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
    }
    public class LeaderboardDataRequest : GSTypedRequest<LeaderboardDataRequest, Responses.LeaderboardDataResponse>
    {
        public LeaderboardDataRequest() : base("LeaderboardDataRequest") { }
        public LeaderboardDataRequest SetChallengeInstanceId(string v) { return Set("challengeInstanceId", v); }
        public LeaderboardDataRequest SetEntryCount(long v) { return Set("entryCount", v); }
    }
    public class MatchmakingRequest : GSTypedRequest<MatchmakingRequest, Responses.MatchmakingResponse>
    {
        public MatchmakingRequest() : base("MatchmakingRequest") { }
        public MatchmakingRequest SetMatchShortCode(string v) { return Set("matchShortCode", v); }
        public MatchmakingRequest SetSkill(long v) { return Set("skill", v); }
    }
}

namespace GameSparks.Api.Responses
{
    public class AuthenticationResponse : GSTypedResponse
    {
        public AuthenticationResponse(GSData data) : base(data) { }
        public string DisplayName { get { return response.GetString("displayName"); } }
        public bool? NewPlayer { get { return response.GetBoolean("newPlayer"); } }
        public string UserId { get { return response.GetString("userId"); } }
    }
    public class RegistrationResponse : AuthenticationResponse { public RegistrationResponse(GSData data) : base(data) { } }
    public class AccountDetailsResponse : GSTypedResponse
    {
        public AccountDetailsResponse(GSData data) : base(data) { }
        public string DisplayName { get { return response.GetString("displayName"); } }
        public string UserId { get { return response.GetString("userId"); } }
        public _Location Location { get { var d = response.GetGSData("location"); return d == null ? null : new _Location(d); } }
        public class _Location : GSTypedResponse
        {
            public _Location(GSData data) : base(data) { }
            public double? Latitide { get { return response.GetNumber("latitide"); } }
            public double? Longditute { get { return response.GetNumber("longditute"); } }
        }
    }
    public class LogEventResponse : GSTypedResponse { public LogEventResponse(GSData data) : base(data) { } }
    public class LogChallengeEventResponse : GSTypedResponse { public LogChallengeEventResponse(GSData data) : base(data) { } }
    public class ChatOnChallengeResponse : GSTypedResponse
    {
        public ChatOnChallengeResponse(GSData data) : base(data) { }
        public string ChallengeInstanceId { get { return response.GetString("challengeInstanceId"); } }
    }
    public class AcceptChallengeResponse : ChatOnChallengeResponse { public AcceptChallengeResponse(GSData data) : base(data) { } }
    public class WithdrawChallengeResponse : ChatOnChallengeResponse { public WithdrawChallengeResponse(GSData data) : base(data) { } }
    public class GetChallengeResponse : GSTypedResponse
    {
        public GetChallengeResponse(GSData data) : base(data) { }
        public _Challenge Challenge { get { var d = response.GetGSData("challenge"); return d == null ? null : new _Challenge(d); } }
    }
    public class LeaderboardDataResponse : GSTypedResponse
    {
        public LeaderboardDataResponse(GSData data) : base(data) { }
        public IEnumerable<_LeaderboardData> Data { get { return (response.GetGSDataList("data") ?? new List<GSData>()).Select(d => new _LeaderboardData(d)).ToList(); } }
        public class _LeaderboardData : GSTypedResponse
        {
            public _LeaderboardData(GSData data) : base(data) { }
            public long? Rank { get { return response.GetLong("rank"); } }
            public string UserName { get { return response.GetString("userName"); } }
            public double? GetNumberValue(string name) { return response.GetNumber(name); }
        }
    }
    public class MatchmakingResponse : GSTypedResponse { public MatchmakingResponse(GSData data) : base(data) { } }
}

namespace GameSparks.Api.Messages
{
    /// <summary>Base of the messages the server pushes; Deliver hands one to its type's static Listener.</summary>
    public abstract class GSMessage : GSTypedResponse
    {
        protected GSMessage(GSData data) : base(data) { }
        public string MessageId { get { return response.GetString("messageId"); } }

        internal static void Deliver(GSData m)
        {
            // A message of any @class not listed here is dropped without a call; GameSparks has
            // further message types, each with its own Listener.
            switch (m.GetString("@class"))
            {
                case ".ChallengeStartedMessage": ChallengeStartedMessage.Listener?.Invoke(new ChallengeStartedMessage(m)); break;
                case ".ChallengeJoinedMessage": ChallengeJoinedMessage.Listener?.Invoke(new ChallengeJoinedMessage(m)); break;
                case ".ChallengeWithdrawnMessage": ChallengeWithdrawnMessage.Listener?.Invoke(new ChallengeWithdrawnMessage(m)); break;
                case ".ChallengeWonMessage": ChallengeWonMessage.Listener?.Invoke(new ChallengeWonMessage(m)); break;
                case ".ChallengeLostMessage": ChallengeLostMessage.Listener?.Invoke(new ChallengeLostMessage(m)); break;
                case ".ChallengeDrawnMessage": ChallengeDrawnMessage.Listener?.Invoke(new ChallengeDrawnMessage(m)); break;
                case ".ChallengeTurnTakenMessage": ChallengeTurnTakenMessage.Listener?.Invoke(new ChallengeTurnTakenMessage(m)); break;
                case ".ChallengeChatMessage": ChallengeChatMessage.Listener?.Invoke(new ChallengeChatMessage(m)); break;
                case ".ChallengeChangedMessage": ChallengeChangedMessage.Listener?.Invoke(new ChallengeChangedMessage(m)); break;
                case ".MatchFoundMessage": MatchFoundMessage.Listener?.Invoke(new MatchFoundMessage(m)); break;
                case ".MatchNotFoundMessage": MatchNotFoundMessage.Listener?.Invoke(new MatchNotFoundMessage(m)); break;
                case ".MatchUpdatedMessage": MatchUpdatedMessage.Listener?.Invoke(new MatchUpdatedMessage(m)); break;
            }
        }
        internal static void ClearListeners()
        {
            ChallengeStartedMessage.Listener = null; ChallengeJoinedMessage.Listener = null; ChallengeWithdrawnMessage.Listener = null;
            ChallengeWonMessage.Listener = null; ChallengeLostMessage.Listener = null; ChallengeDrawnMessage.Listener = null;
            ChallengeTurnTakenMessage.Listener = null; ChallengeChatMessage.Listener = null; ChallengeChangedMessage.Listener = null;
            MatchFoundMessage.Listener = null; MatchNotFoundMessage.Listener = null; MatchUpdatedMessage.Listener = null;
        }
    }

    /// <summary>A message about a challenge: Challenge, plus Message and Who where the server sets them.</summary>
    public abstract class ChallengeMessage : GSMessage
    {
        protected ChallengeMessage(GSData data) : base(data) { }
        public _Challenge Challenge { get { var d = response.GetGSData("challenge"); return d == null ? null : new _Challenge(d); } }
        public string Message { get { return response.GetString("message"); } }
        public string Who { get { return response.GetString("who"); } }
    }
    public class ChallengeStartedMessage : ChallengeMessage { public ChallengeStartedMessage(GSData d) : base(d) { } public static Action<ChallengeStartedMessage> Listener; }
    public class ChallengeJoinedMessage : ChallengeMessage { public ChallengeJoinedMessage(GSData d) : base(d) { } public static Action<ChallengeJoinedMessage> Listener; }
    public class ChallengeWithdrawnMessage : ChallengeMessage { public ChallengeWithdrawnMessage(GSData d) : base(d) { } public static Action<ChallengeWithdrawnMessage> Listener; }
    public class ChallengeWonMessage : ChallengeMessage { public ChallengeWonMessage(GSData d) : base(d) { } public static Action<ChallengeWonMessage> Listener; }
    public class ChallengeLostMessage : ChallengeMessage { public ChallengeLostMessage(GSData d) : base(d) { } public static Action<ChallengeLostMessage> Listener; }
    public class ChallengeDrawnMessage : ChallengeMessage { public ChallengeDrawnMessage(GSData d) : base(d) { } public static Action<ChallengeDrawnMessage> Listener; }
    public class ChallengeTurnTakenMessage : ChallengeMessage { public ChallengeTurnTakenMessage(GSData d) : base(d) { } public static Action<ChallengeTurnTakenMessage> Listener; }
    public class ChallengeChatMessage : ChallengeMessage { public ChallengeChatMessage(GSData d) : base(d) { } public static Action<ChallengeChatMessage> Listener; }
    public class ChallengeChangedMessage : ChallengeMessage { public ChallengeChangedMessage(GSData d) : base(d) { } public static Action<ChallengeChangedMessage> Listener; }

    /// <summary>
    /// Carries only MessageId in this stub; GameSparks' MatchFoundMessage also exposes the match's
    /// details, such as its id and participants.
    /// </summary>
    public class MatchFoundMessage : GSMessage
    {
        public MatchFoundMessage(GSData d) : base(d) { }
        public static Action<MatchFoundMessage> Listener;
    }
    public class MatchNotFoundMessage : GSMessage { public MatchNotFoundMessage(GSData d) : base(d) { } public static Action<MatchNotFoundMessage> Listener; }
    public class MatchUpdatedMessage : GSMessage
    {
        public MatchUpdatedMessage(GSData d) : base(d) { }
        public static Action<MatchUpdatedMessage> Listener;
    }
}
