/*
 * Stands in for the authentication service by answering each async call at once, on the caller's
 * thread, by raising its completion event. LoginAsync decides a result from the injected
 * ExpectedLogin and MockDataModel and stores it in m_Login. ValidateUserAsync and IsLoggedInAsync
 * report that stored value, and LogoutAsync clears it, so results depend on call order.
 */
using System;
using System.ComponentModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service {

    public class MockAuthenticationManagerClient : IAuthenticationManagerClient {

        /// <summary>
        /// Shared result for validate, login and is-logged-in. It is false until a LoginAsync
        /// succeeds and is reset by LogoutAsync.
        /// </summary>
        private bool m_Login;

        [Inject]
        public MockDataModel MockDataModel;

        /// <summary>
        /// Injected by Ninject. When false, every login fails whatever the password.
        /// </summary>
        [Inject]
        public bool ExpectedLogin { get; set; }

        public event EventHandler<ValidateUserCompletedEventArgs> ValidateUserCompleted;
        public event EventHandler<LoginCompletedEventArgs> LoginCompleted;
        public event EventHandler<IsLoggedInCompletedEventArgs> IsLoggedInCompleted;
        public event EventHandler<AsyncCompletedEventArgs> LogoutCompleted;

        public void ValidateUserAsync(string username, string password, string customCredential) {
            ValidateUserAsync(username, password, customCredential, null);
        }

        public void ValidateUserAsync(string username, string password, string customCredential,
                                      object userState) {

            // The arguments go unchecked. The reply is the state left by the last LoginAsync or
            // LogoutAsync, and the event is raised directly, so a handler must be attached before
            // the call.
            ValidateUserCompleted(
                this,
                new ValidateUserCompletedEventArgs(
                    new object[] { m_Login },
                    null,
                    false,
                    userState));
        }

        public void LoginAsync(string username, string password, string customCredential,
                               bool isPersistent) {
            LoginAsync(username, password, customCredential, isPersistent, null);
        }

        public void LoginAsync(string username, string password, string customCredential,
                               bool isPersistent, object userState) {
            // Sign-in succeeds only when the injected ExpectedLogin is true, and with the password
            // that the account manager set for the account, where one was set.
            m_Login = ExpectedLogin && MockDataModel.IsPasswordOf(username, password);

            // The name is stored even when m_Login came out false.
            MockDataModel.LoggedInUserName = username;

            // The result array holds m_Login, with no error and not cancelled.
            LoginCompleted(
                this,
                new LoginCompletedEventArgs(
                    new object[] { m_Login },
                    null,
                    false,
                    userState));
        }

        public void IsLoggedInAsync() {
            IsLoggedInAsync(null);
        }

        public void IsLoggedInAsync(object userState) {
            IsLoggedInCompleted(
                this,
                new IsLoggedInCompletedEventArgs(
                    new object[] { m_Login },
                    null,
                    false,
                    userState));
        }

        public void LogoutAsync() {
            LogoutAsync(null);
        }

        public void LogoutAsync(object userState) {
            // Afterwards ValidateUserAsync and IsLoggedInAsync report false.
            m_Login = false;

            LogoutCompleted(
                this,
                new AsyncCompletedEventArgs(
                    null,
                    false,
                    userState));
        }
    }
}
