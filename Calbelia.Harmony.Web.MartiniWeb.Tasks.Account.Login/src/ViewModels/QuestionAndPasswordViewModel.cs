/*
 * Drives a forgotten-password reset by security answer. StateListChanged loads the question and
 * email address from interaction state. The bound setters store each value and then throw
 * ArgumentException when it breaks a rule. UpdatePasswordBySecurityAnswer sends the update
 * asynchronously through AccountManager. On success, the completion handler stores the credentials
 * in global state, posts a deauthorize request to an OAuth endpoint built from global state, and
 * navigates "next". On failure, it sets Status, raises PasswordUpdateFailed and runs the caller's
 * callback. Deactivation clears every field.
 */
#region Using

using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Access;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Net;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class QuestionAndPasswordViewModel : ViewModel
    {
        private UpdatePasswordStatus m_Status;
        private string m_SecurityQuestion, m_EmailAddress, m_SecurityAnswer, m_NewPassword, m_NewPasswordRetyped;
        /// <summary>
        /// Raised only on the failed completion path, before the caller's callback runs.
        /// </summary>
        public event EventHandler<EventArgs> PasswordUpdateFailed;
        /// <summary>
        /// {0} is the scheme and host taken from the time server URL, and {1} is the host of the
        /// discovery service address.
        /// </summary>
        private const string DeAuthorizeURLFormat = "{0}/oauth2/deauthorize?calbelia_domain={1}";
        /// <summary>
        /// Both values are URI-escaped before they are placed into this form body.
        /// </summary>
        private const string DeAuthorizeBodyFormat = "username={0}&password={1}";
        /// <summary>
        /// Set by Ninject injection, and it must be present before UpdatePasswordBySecurityAnswer
        /// is called.
        /// </summary>
        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        public UpdatePasswordStatus Status
        {
            get { return m_Status; }
            set
            {
                if (m_Status != value)
                {
                    m_Status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public String SecurityQuestion
        {
            get { return m_SecurityQuestion; }
            private set
            {
                if (m_SecurityQuestion != value)
                {
                    m_SecurityQuestion = value;
                    RaisePropertyChanged("SecurityQuestion");
                }
            }
        }

        public String EmailAddress
        {
            get { return m_EmailAddress; }
            private set
            {
                if (m_EmailAddress != value)
                {
                    m_EmailAddress = value;
                    RaisePropertyChanged("EmailAddress");
                }
            }
        }

        public string SecurityAnswer
        {
            get { return m_SecurityAnswer; }
            set
            {
                if (m_SecurityAnswer != value)
                {
                    m_SecurityAnswer = value;
                    RaisePropertyChanged("SecurityAnswer");
                }
                // The check runs after the value has been stored and notified, so an empty answer
                // is kept even though the setter throws.
                if ((string.IsNullOrEmpty(m_SecurityAnswer)))
                {
                    throw new ArgumentException(Login.Resources.Tasks_Account_Login_QuestionAndPasswordView.MustEnterSecurityAnswer);
                }
            }
        }

        public String NewPassword
        {
            get { return m_NewPassword; }
            set
            {
                if (m_NewPassword != value)
                {
                    m_NewPassword = value;
                    RaisePropertyChanged("NewPassword");
                }
                // Null or empty values and values shorter than 4 throw, so "abc" is rejected and
                // "abcd" is accepted. The value is stored before the throw either way.
                if ((string.IsNullOrEmpty(m_NewPassword) || m_NewPassword.Length < 4))
                {
                    throw new ArgumentException(Login.Resources.Tasks_Account_Login_QuestionAndPasswordView.ReTypePasswordLengthException);
                }
            }
        }

        public String NewPasswordRetyped
        {
            get { return m_NewPasswordRetyped; }
            set
            {
                if (m_NewPasswordRetyped != value)
                {
                    m_NewPasswordRetyped = value;
                    RaisePropertyChanged("NewPasswordRetyped");
                }
                // The comparison uses NewPassword as it stands when the retype is set. Changing
                // NewPassword later does not rerun this check, but IsValid and
                // UpdatePasswordBySecurityAnswer compare the two again.
                if (NewPassword != m_NewPasswordRetyped)
                {
                    throw new ArgumentException(Login.Resources.Tasks_Account_Login_QuestionAndPasswordView.PasswordRetypeMisMatchException);
                }
            }
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            ResetValues();
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters, because the setters would
        /// throw on empty strings. The notifications then clear any bound views.
        /// </summary>
        private void ResetValues()
        {
            m_EmailAddress = String.Empty;
            m_SecurityQuestion = String.Empty;
            m_SecurityAnswer = String.Empty;
            m_NewPassword = String.Empty;
            m_NewPasswordRetyped = String.Empty;

            RaisePropertyChanged("EmailAddress");
            RaisePropertyChanged("SecurityQuestion");
            RaisePropertyChanged("SecurityAnswer");
            RaisePropertyChanged("NewPassword");
            RaisePropertyChanged("NewPasswordRetyped");
        }

        public void UpdatePasswordBySecurityAnswer(Action callback)
        {
            // When the passwords differ, nothing is sent and the callback is never invoked.
            if (NewPassword == NewPasswordRetyped)
            {
                // The callback travels in the user state so the completion handler can get it back
                // from responseData.UserState.
                var webUserState = new HarmonyWebUserState(EmailAddress, callback);

                AccountManager.UpdatePasswordByPasswordAnswerAsync(EmailAddress, NewPassword,
                               SecurityAnswer,
                                 UpdatePasswordByPasswordAnswerCompleted, webUserState);
            }
        }

        protected void UpdatePasswordByPasswordAnswerCompleted(bool result, ResponseData responseData)
        {
            // On success the callback is not invoked. Navigation replaces it, either after the
            // deauthorize upload or right away.
            if (result)
            {
                Status = UpdatePasswordStatus.Success;
                // The new credentials are stored in global state before tokens are invalidated.
                SetUserAccountParameters();
                try
                {
                    // Only exceptions thrown while the request is built or started are caught
                    // here. Those clear the busy indicator and navigate, while later upload errors
                    // reach the completed handler.
                    InvalidateAccountTokens();
                }
                catch
                {
                    UIStateHelper.HideBusy();
                    Navigate("next");
                }
            }
            else
            {
                Status = UpdatePasswordStatus.PasswordUpdateFailed;
                RaisePasswordUpdateFailed(EventArgs.Empty);

                // The cast assumes UserState is a HarmonyWebUserState, as set up in
                // UpdatePasswordBySecurityAnswer.
                if (((responseData != null) && (responseData.UserState != null)) && (((HarmonyWebUserState)(responseData.UserState)).Callback != null))
                {
                    ((Action)(((HarmonyWebUserState)(responseData.UserState)).Callback))();
                }
            }
        }

        private void InvalidateAccountTokens()
        {
            // Both helpers must return a non-empty value for the request to be sent. Otherwise the
            // step navigates directly, without showing the busy indicator.
            if (!string.IsNullOrEmpty(GetOpenAuthBaseURL()) && !string.IsNullOrEmpty(GetDiscoveryHost()))
            {
                UIStateHelper.ShowBusy();
                Uri oauthUrl = new Uri(string.Format(DeAuthorizeURLFormat, GetOpenAuthBaseURL(), GetDiscoveryHost()));
                // A null email or password is sent as an empty value.
                string body = string.Format(DeAuthorizeBodyFormat, Uri.EscapeDataString(EmailAddress ?? string.Empty), Uri.EscapeDataString(NewPassword ?? string.Empty));
                WebClient wc = new WebClient();
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                wc.UploadStringCompleted += new UploadStringCompletedEventHandler(webClient_UploadStringCompleted);
                wc.UploadStringAsync(oauthUrl, POST_Request, body);
            }
            else
            {
                Navigate("next");
            }
        }

        /// <summary>
        /// Keeps only the scheme and host, so the port and path are dropped. Any exception while
        /// reading or parsing the value yields an empty string.
        /// </summary>
        private string GetOpenAuthBaseURL()
        {
            try
            {
                Uri timeService = new Uri(GlobalState.GetValue<string>("/martiniweb/TimeServerUrl"));
                return (timeService.Scheme + "://" + timeService.Host);
            }
            catch
            {
                return string.Empty;
            }
        }

        private string GetDiscoveryHost()
        {
            try
            {
                // Any exception while reading or parsing the address yields an empty string.
                return new Uri(GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress")).Host;
            }
            catch
            {
                return string.Empty;
            }
        }

        private const string POST_Request = "POST";
        /// <summary>
        /// Navigates whether the upload succeeded, failed or was cancelled, because the result in e
        /// is never read.
        /// </summary>
        private void webClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            UIStateHelper.HideBusy();
            Navigate("next");
        }

        void SetUserAccountParameters()
        {
            var userParams = new UserParameters();
            userParams.Add("email", EmailAddress);
            userParams.Add("password", NewPassword);

            // The parameters are saved as one serialized string under a single global key.
            this.State[StateType.GlobalState].SetState<string>("/martiniWeb/userParameters", userParams.ToString());
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // These are read again on every state list change, and each setter notifies only when
            // the value differs.
            SecurityQuestion = GetStateValue<string>(StateType.InteractionState, "ForgottenPasswordSecurityQuestion");
            EmailAddress = GetStateValue<string>(StateType.InteractionState, "ForgottenPasswordEmailAddress");
        }

        protected void RaisePasswordUpdateFailed(EventArgs args)
        {
            if (PasswordUpdateFailed != null)
            {
                PasswordUpdateFailed(this, args);
            }
        }

        public bool IsValid()
        {
            // Applies the same rules as the setters without throwing. Length > 3 matches the
            // setter's minimum of 4 characters.
            return ((!string.IsNullOrEmpty(SecurityAnswer)) && (!string.IsNullOrEmpty(NewPassword)) && ((NewPassword.Length > 3)) && (NewPassword == NewPasswordRetyped));
        }
    }
}
