/*
 * Signs the device in to GameSparks whenever the panel shows, until a login has succeeded. It
 * waits for GameSparks to be available and registers with the device identifier as name, password
 * and display name, then logs in after either registration result. A failed login retries every
 * second; success fetches account details, adds this player to the model and sets loginSuccess.
 * The start button goes to matching through the loading panel, and exit returns to the Menu scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Responses;

namespace FishingParty
{
    public class LoginPanel : PanelBase
    {
        [SerializeField]
        Button startBtn;
        [SerializeField]
        Button exitBtn;

        [HideInInspector]
        public bool loginSuccess;

        string m_userName;
        string m_password;

        LoginManager loginManager = new LoginManager();

        private void Start()
        {
            startBtn.onClick.AddListener(OnStartBtnClick);
            exitBtn.onClick.AddListener(OnExitBtnClick);
        }

        /// <summary>
        /// Does nothing once loginSuccess is true; Show starts it by name.
        /// </summary>
        IEnumerator Restart()
        {
            if (!loginSuccess)
            {
                m_userName = SystemInfo.deviceUniqueIdentifier;
                m_password = SystemInfo.deviceUniqueIdentifier;
                // Checks once per frame, with no time limit.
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

        public void OnStartBtnClick()
        {
            // Does not check loginSuccess before matching.
            UIManager.Instance.ShowMatchPanelWithLoading();
            AudioManager.Instance.PlayBtnSound();
        }

        public void OnExitBtnClick()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        }

        void Login()
        {
            //登录
            loginManager.Login(m_userName, m_password, OnLoginSuccess, OnLoginError);
        }

        void Register()
        {
            //注册
            loginManager.Register(m_userName, m_password, m_userName, OnRegistrationSuccess, OnRegistrationError);
        }

        //取得个人信息
        void OnGetPlayerDetail(AccountDetailsResponse response)
        {
            FishingPartyGameModel.Instance.AddPlayer(response.UserId, response.DisplayName, true);
            loginSuccess = true;
        }

        void OnLoginSuccess(AuthenticationResponse response)
        {
            //登录成功
            loginManager.GetPlayerDetail(OnGetPlayerDetail);
        }

        void OnLoginError(AuthenticationResponse response)
        {
            //登录失败,继续登录
            Debug.LogWarning("GSM| Error Authenticating User \n" + response.Errors.JSON);
            // Retries by name after one second, without a limit, until a login succeeds.
            Invoke("Login", 1f);
        }

        void OnRegistrationSuccess(RegistrationResponse response)
        {
            Login();
        }

        /// <summary>
        /// Any registration error leads to a login, not only an existing account.
        /// </summary>
        void OnRegistrationError(RegistrationResponse response)
        {
            //已经被注册了,则登录
            Login();
        }
    }
}
