/*
 * Subscribes caller-supplied callbacks to the SDK's global matchmaking messages and starts a
 * matchmaking request. AddListener keeps the delegates in fields so that RemoveListener can detach
 * exactly the same instances, so the two should be called in pairs. MatchMakingRequest only sends
 * the request. Found, updated or timed-out matches arrive later through the subscribed messages.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;
using System;
using GameSparks.Api.Messages;

public class MatchManager
{

    private Action<MatchNotFoundMessage> OnMatchTimeOut;
    private Action<MatchFoundMessage> OnMatchSuccess;
    private Action<MatchUpdatedMessage> OnMatchUpdate;

    public MatchManager()
    {

    }

    public void AddListener(Action<MatchNotFoundMessage> OnMatchTimeOut_, Action<MatchFoundMessage> OnMatchSuccess_, Action<MatchUpdatedMessage> OnMatchUpdate_)
    {
        Debug.Log("add listener");
        Debug.Log(DateTime.UtcNow);
        // Calling this again before RemoveListener overwrites these fields, which leaves the
        // earlier delegates attached with no way to remove them from here.
        OnMatchTimeOut = OnMatchTimeOut_;
        OnMatchSuccess = OnMatchSuccess_;
        OnMatchUpdate = OnMatchUpdate_;
        MatchUpdatedMessage.Listener += OnMatchUpdate;
        MatchNotFoundMessage.Listener += OnMatchTimeOut;
        MatchFoundMessage.Listener += OnMatchSuccess;
    }

    public void RemoveListener()
    {
        Debug.Log("remove listener");
        Debug.Log(DateTime.UtcNow);
        MatchUpdatedMessage.Listener -= OnMatchUpdate;
        MatchNotFoundMessage.Listener -= OnMatchTimeOut;
        MatchFoundMessage.Listener -= OnMatchSuccess;
    }

    public void MatchMakingRequest(Action<MatchmakingResponse> matchSuccess, Action<MatchmakingResponse> matchError)
    {
        // Uses a fixed match short code and skill. The success or error callback reports only on
        // the request itself.
        new MatchmakingRequest()
            .SetMatchShortCode("Garlevan")
            .SetSkill(100)
            .Send(matchSuccess, matchError);
    }


    void MatchNotFoundMessage_Listener(MatchNotFoundMessage obj)
    {
        Debug.Log("匹配失败，超时!" + obj.JSONString);
    }

    void MatchUpdatedMessage_Listener(MatchUpdatedMessage obj)
    {
        Debug.Log("MatchUpdatedMessage_Listener");
        Debug.Log(obj.JSONString);
    }

    void MatchFoundMessage_Listener(MatchFoundMessage obj)
    {
        Debug.Log("匹配成功");
        Debug.Log(obj.JSONString);
    }
}
