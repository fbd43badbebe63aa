/*
 * Thin wrappers over GameSparks account requests: log in, register, fetch account details and log
 * a location event. Each method builds one request and sends it. The methods share no state.
 * Results reach the caller through the callbacks passed in, except in SaveLocationInfo, which only
 * logs.
 */
using System;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;


public class LoginManager
{
    public LoginManager()
    {
    }

    public void Login(String userName, String password, Action<AuthenticationResponse> loginSuccess, Action<AuthenticationResponse> loginFail)
    {
        // Both callbacks are given to Send, and the SDK calls one of them depending on whether the
        // response carries errors.
        new AuthenticationRequest()
            .SetUserName(userName)
            .SetPassword(password)
            .Send(loginSuccess, loginFail);

    }

    public void Register(string userName, string password, string displayName, Action<RegistrationResponse> registerSuccess, Action<RegistrationResponse> registerFail)
    {
        new RegistrationRequest()
            .SetUserName(userName)
            .SetDisplayName(displayName)
            .SetPassword(password)
            .Send(registerSuccess, registerFail);
    }

    //in challenge
    public void SaveLocationInfo()
    {
        // Sends fixed literal coordinates, not the device's location.
        new LogEventRequest()
            .SetEventKey("StoreChallengeLocation")
            .SetEventAttribute("latitude", 233)
            .SetEventAttribute("longitude", 2333)
            .Send((response) => { Debug.Log("store location"); });
    }

    public void GetPlayerDetail(Action<AccountDetailsResponse> GetPlayerDetailCallBack)
    {
        new AccountDetailsRequest()
            .Send((response) =>
            {
                // The display name and location are read only for logging. The whole response
                // still goes to the callback.
                string playerName = response.DisplayName;
                var playerLoc = response.Location;
                Debug.Log("player positon:" + playerLoc.Longditute + playerLoc.Latitide);
                GetPlayerDetailCallBack(response);
            });
    }
}
