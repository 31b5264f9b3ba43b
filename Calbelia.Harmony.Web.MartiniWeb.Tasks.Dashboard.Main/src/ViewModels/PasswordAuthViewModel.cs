/*
 * Re-checks the signed-in account's password and offers a reset mail. Authenticate reads the
 * account from global state, shows the busy indicator, and passes the email and typed Password to
 * a lazily created LoginController. The completion handler either navigates to myAccount, or hides
 * the busy indicator and sets the failure text. SendPasswordResetMail builds the mobile document
 * and reset-page URIs from global settings and the UI culture, then calls the injected security
 * director asynchronously. Its completion marks IsEmailSent, logs errors and runs the caller's
 * callback carried in the user state.
 */
using System;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Analytics;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Threading;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class PasswordAuthViewModel : ViewModel
    {
        private LoginController m_LoginController;
        /// <summary>
        /// Starts empty so the bound error text is blank before the first attempt. It is cleared
        /// again on each Authenticate call and on success.
        /// </summary>
        private string m_LoginFailText = string.Empty;
        private string m_Password;
        private bool m_IsEmailSent;

        [Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; RaisePropertyChanged("Password"); }
        }

        public LoginController LoginController
        {
            get
            {
                // The controller is created on first read, so the completion handler is attached
                // once per view model instance, and later reads reuse the same controller.
                if (m_LoginController == null)
                {
                    CreateLoginController();
                }
                return m_LoginController;
            }
        }

        public string LoginFailText
        {
            get { return m_LoginFailText; }
            set { m_LoginFailText = value; RaisePropertyChanged("LoginFailText"); }
        }

        public bool IsEmailSent
        {
            get { return m_IsEmailSent; }
            set { m_IsEmailSent = value; RaisePropertyChanged("IsEmailSent"); }
        }

        public string PasswordResetLink
        {
            get
            {
                // The account's email fills the resource format. This requires an account to be
                // stored under this key.
                Calbelia.Harmony.Web.Data.Web.Account account = GetStateValue<Calbelia.Harmony.Web.Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
                return string.Format(Tasks_Dashboard_Main_RemoteGalleryView.PasswordResetLink, account.Properties.Email);
            }
        }

        protected override void Activated()
        {
            base.Activated();
            // Clears the sent confirmation left over from an earlier visit.
            IsEmailSent = false;
        }

        private void CreateLoginController()
        {
            m_LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            m_LoginController.IsUpdateAccounts = false;
            m_LoginController.LoginCompleted += new EventHandler<EventArgs<LoginCompletedResult>>(LoginController_LoginCompleted);
        }

        private void LoginController_LoginCompleted(object sender, EventArgs<LoginCompletedResult> e)
        {
            // Success needs all three conditions: Success set, no Error and not Cancelled. Any
            // other combination is a failure, and only the failure branch hides the busy indicator
            // that Authenticate showed.
            if (e.Value.Success && e.Value.Error == null && !e.Value.Cancelled)
            {
                LoginFailText = string.Empty;
                Navigate("myAccount");
            }
            else
            {
                UIStateHelper.HideBusy();
                LoginFailText = Tasks_Dashboard_Main_RemoteGalleryView.PasswordErrotText;
            }
        }

        public void Authenticate()
        {
            LoginFailText = string.Empty;
            IsEmailSent = false;
            UIStateHelper.ShowBusy();
            Calbelia.Harmony.Web.Data.Web.Account account = GetStateValue<Calbelia.Harmony.Web.Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
            // Reading the LoginController property creates the controller and attaches its
            // completion handler before Login is called.
            LoginController.Login(account.Properties.Email, Password, false);
        }

        public void SendPasswordResetMail(System.Action callback)
        {
            IsEmailSent = false;
            Calbelia.Harmony.Web.Data.Web.Account account = GetStateValue<Calbelia.Harmony.Web.Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
            // Without an email no request is sent. The busy indicator is hidden and the callback
            // runs at once, so the caller still gets its callback on this path.
            if (!string.IsNullOrEmpty(account.Properties.Email))
            {
                try
                {
                    // Analytics failures are swallowed so that tracking cannot stop the reset mail
                    // from being sent.
                    GoogleAnalyticsTracker.TrackEvent("ForgotPasswordAccess",
                                                               "ForgotPasswordView",
                                                               "ForgotPassword Email Triggered");
                }
                catch { }

                // For example, a UI culture of fr-FR gives "fr", which both URI formats receive.
                string appDocumentCulture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                string baseMobileUri = GlobalState.GetValue<string>("/martiniweb/MobileBaseUri");
                // The document format takes the base URI and then the language code. The
                // reset-page format takes the base URI, bucket, language and discovery address, in
                // that order.
                string mobileAppDocumentUri = string.Format(GlobalState.GetValue<string>("/martiniweb/MobileDocumentUri"),
                                                 baseMobileUri,
                                                 appDocumentCulture);

                string passwordResetMailPageUri = string.Format(GlobalState.GetValue<string>("/martiniweb/MobilePasswordResetPageUri"),
                                                                     baseMobileUri,
                                                                     GlobalState.GetValue<string>("/martiniweb/MobileBucket"),
                                                                     appDocumentCulture,
                                                                     GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"));
                // The callback travels in the user state so the completion handler, which receives
                // only the result and response data, can run it.
                HarmonyWebUserState HarmonyWebUserState = new HarmonyWebUserState(null, callback);
                SecurityDirector.SendPasswordResetMailAsync(account.Properties.Email,
                                                            mobileAppDocumentUri,
                                                            baseMobileUri,
                                                            passwordResetMailPageUri,
                                                            SendPasswordResetMailCompleted,
                                                            HarmonyWebUserState);
            }
            else
            {
                UIStateHelper.HideBusy();
                if (callback != null)
                    callback();
            }
        }

        protected void SendPasswordResetMailCompleted(Int32 result, ResponseData responseData)
        {
            // A response with no error that was not cancelled sets IsEmailSent. A cancelled
            // response without an error neither sets the flag nor logs.
            if (responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                IsEmailSent = true;
            }
            else if (responseData != null && responseData.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.remoteProgramming,
                UserEventType.Failure,
               TargetType.Remote,
                SubType.normal,
                new NameValuePair { Name = "comment", Value = "PasswordAuthViewModel : SendPasswordResetMailCompleted Failed" },
                new NameValuePair { Name = "Error:", Value = responseData.Error.Message ?? string.Empty });
            }
            // The callback runs for success, error and cancellation alike, as long as the user
            // state is a HarmonyWebUserState. A null response skips it.
            if (responseData != null && responseData.UserState != null && responseData.UserState is HarmonyWebUserState)
            {
                HarmonyWebUserState HarmonyWebUserState = responseData.UserState as HarmonyWebUserState;
                System.Action callback = (HarmonyWebUserState.Callback as System.Action);
                if (callback != null)
                {
                    callback();
                }
            }
        }
    }

}
