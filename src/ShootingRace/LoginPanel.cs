/*
 * Signs the device into GameSparks automatically when the panel is shown, using the device's
 * unique identifier as both user name and password. Showing the panel starts a coroutine that
 * waits for the service, registers, and then logs in whatever the registration outcome. A
 * successful login fetches account details, adds the player to ShootingRaceModel with its flag set
 * to true and sets loginSuccess. Failed logins retry every second, and once loginSuccess is set,
 * later Show calls skip the whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Api.Messages;
using GameSparks.Api.Responses;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ShootingRace
{
    public class LoginPanel :PanelBase
    {
        [SerializeField]
        Button startBtn;
        [SerializeField]
        Button exitBtn;

        [SerializeField]
        Button loadingExitBtn;

        [SerializeField]
        GameObject loadingObj;
        [SerializeField]
        GameObject panelObj;
   
        [HideInInspector]
        public bool loginSuccess;

        string m_userName;
        string m_password;

        LoginManager loginManager = new LoginManager();
        private void Start()
        {
        }
        /// <summary>
        /// Started by name from Show, so renaming it breaks the StartCoroutine string call without
        /// a compile error.
        /// </summary>
        IEnumerator Restart()
        {
            if (loginSuccess)
            {
                yield return null;
               
            }
            else
            {
                m_userName = SystemInfo.deviceUniqueIdentifier;
                m_password = SystemInfo.deviceUniqueIdentifier;
                // Waits frame by frame until the GameSparks connection reports available, with no
                // timeout, so the coroutine keeps polling while the service is unavailable.
                while (!GameSparks.Core.GS.Available)
                {
                    yield return null;
                }
                //先注册
                Register();
            }
        }

        public override void Show()
        {
            base.Show();
            StartCoroutine("Restart");
        }

        public override void Hide()
        {

        }

        public void OnStartBtnClick()
        {

        }
      public  void OnExitBtnClick()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        }

        void Login()
        {
            //登录           
            loginManager.Login(m_userName,m_password, OnLoginSuccess, OnLoginError);
        }

        void Register()
        {
            //注册
            loginManager.Register(m_userName, m_password, m_userName, OnRegistrationSuccess, OnRegistrationError);
        }

        //取得个人信息
        void OnGetPlayerDetail(AccountDetailsResponse response)
        {
            //登录成功
            print("获取个人信息" + response.UserId + response.DisplayName);
            ShootingRaceModel.Instance.AddPlayer(response.UserId, response.DisplayName, true); 
            loginSuccess = true;
            
        }

        void OnLoginSuccess(AuthenticationResponse response)
        {
            //登录成功
            print(response.DisplayName + "登录成功" + response.UserId);          
            loginManager.GetPlayerDetail(OnGetPlayerDetail);
            
        }

        void OnLoginError(AuthenticationResponse response)
        {
            //登录失败
            print("登录失败");
            Debug.LogWarning("GSM| Error Authenticating User \n" + response.Errors.JSON);
            // Retries by method name after one second with no limit, so login keeps being
            // attempted until it succeeds.
            Invoke("Login", 1f);
            //继续登录
        }

        void OnRegistrationSuccess(RegistrationResponse response)
        {
            print("注册成功");
            //调用登录
            Login();
        }

        /// <summary>
        /// Every branch ends in Login: a null response or missing NewPlayer, an existing account
        /// (NewPlayer false) and any other error alike, so a registration failure never stops the
        /// sequence.
        /// </summary>
        void OnRegistrationError(RegistrationResponse response)
        {
            print("注册失败");
            //先看一下是否是这个师傅已经被注册了
            if (response == null || response.NewPlayer == null)
            {
                Login();
                return;
            }
            if (!response.NewPlayer.Value)
            {
                //是被注册了
                Debug.LogWarning("GSM| Existing User, Switching to Authentication");
                Login();
            }
            else
            {
                //不知道什么错
                Debug.LogWarning("GSM| Error Registration User \n" + response.Errors.JSON);
                Login();
            }
        }
    }
}
