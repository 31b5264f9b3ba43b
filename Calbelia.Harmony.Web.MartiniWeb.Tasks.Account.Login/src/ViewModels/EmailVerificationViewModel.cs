/*
 * Drives an email-verification screen. On activation it has the login controller send a
 * verification email, then requests the user's info at once and again every five seconds. The
 * timer tick and the asynchronous info callback share two flags: m_Polling stops the tick from
 * starting a request while one is pending, and m_Cancelled ends the loop. Polling ends through
 * HandleCancelClick, which stops the timer and navigates with "done".
 */
using System;


using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using System.Windows.Threading;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class EmailVerificationViewModel : ViewModel
    {
        private LoginController LoginController { get; set; }
        [Inject] public IRemoteCommunicator RemoteCommunicator;
        private bool m_Cancelled = false;
        private bool m_Polling = false;
        private DispatcherTimer _responsePollingTimer = null;


        protected override void Activated()
        {
            base.Activated();
            // Both flags are reset because an earlier activation may have ended with m_Cancelled
            // true or with a request still marked pending.
            m_Cancelled = false;
            m_Polling = false;
            IsResendEnable = true;
            LoginController = (LoginController) ServiceLocator.GetInstance().Get(typeof(LoginController));
            LoginController.SendLIPEmailVerification(new Action<bool>(SendLIPEmailVerificationCompleted));
            StartPolling();
            if (_responsePollingTimer == null)
            {
                _responsePollingTimer = new DispatcherTimer();
            }
            else
            {
                _responsePollingTimer.Stop();
            }
            _responsePollingTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
            // Removing before adding keeps a reused timer from holding two subscriptions, which
            // would run the tick logic twice per interval.
            _responsePollingTimer.Tick -= new EventHandler(responsePollingTimer_Tick);
            _responsePollingTimer.Tick += new EventHandler(responsePollingTimer_Tick);
            _responsePollingTimer.Start();

            // The descriptions embed an email read from global state, so the view is told to
            // re-read them on each activation.
            this.RaisePropertyChanged("EmailVerificationDesc1");
            this.RaisePropertyChanged("EmailVerificationDesc2");

        }

        public void SendLIPEmailVerificationCompleted(bool status)
        {
            ClientSideLogger.Log(TargetOperation.HarmonyClient_ClickLink, UserEventType.Clicked, TargetType.Button, SubType.Button, new NameValuePair() { Name = "LoginController: Email Status Sent : ", Value = status.ToString() });
        }

        private void StartPolling()
        {
            m_Polling = true;
            LoginController.GetLIPUserInfo(new Action<LIPUserInfo>(GetLIPUserInfoCompleted));
        }

        public void GetLIPUserInfoCompleted(LIPUserInfo response)
        {
            // Example: a non-null reply with the address unverified and no cancel clears
            // m_Polling, so the next tick requests again. A verified reply, a null reply or a
            // cancel ends the screen instead.
            if (response != null && response.email_verified != true && !m_Cancelled)
            {
                m_Polling = false;
                return;
            }
             
            
            // Queued through SmartDispatcher rather than called directly, so the timer stop and
            // navigation run from the dispatcher instead of inside the callback.
            SmartDispatcher.BeginInvoke(() =>          
                HandleCancelClick()         
                 ); 
        }

        /// <summary>
        /// A round is skipped while a request is still pending, so slow replies do not stack up
        /// requests.
        /// </summary>
        private void responsePollingTimer_Tick(object sender, EventArgs e)
        {
            if (!m_Cancelled)
            {
                if (!m_Polling)
                {
                    StartPolling();
                }
            }
            else
            {
                _responsePollingTimer.Stop();
            }
        }

        private bool m_IsResendEnable = true;
        public void ReSendClick()
        {
            IsResendEnable = true;
            LoginController.SendLIPEmailVerification(new Action<bool>(SendLIPEmailVerificationCompleted));
        }

        protected override void Deactivated()
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            base.Deactivated();
        }

        /// <summary>
        /// Serves both the user's cancel and the end of polling. Once m_Cancelled is set, later
        /// replies also end here and later ticks stop the timer.
        /// </summary>
        public void HandleCancelClick()
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            m_Cancelled = true;
            Navigate("done");
        }

        public bool IsResendEnable
        {
            get { return m_IsResendEnable; }
            set
            {
                m_IsResendEnable = value;
                RaisePropertyChanged("IsResendEnable");
            }
        }
        public string EmailVerificationDesc1
        {
            get
            {
                // Prefers the account email stored under /martiniWeb/account, then the sign-in
                // response's email, then an empty string.
                Calbelia.Harmony.Web.Data.Web.Account account = GetStateValue<Calbelia.Harmony.Web.Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
                string email = string.Empty;
                if (account != null)
                {
                    email = account.Properties.Email;
                }
                if (String.IsNullOrEmpty(email))
                {
                    email = GlobalState.HPSignInResponse != null ? GlobalState.HPSignInResponse.Email : string.Empty;
                }
                return string.Format(MartiniWeb.Tasks.Account.Login.Resources.ConfirmProductView.EmailVerificationDesc1, email);
            }
        }
        public string EmailVerificationDesc2
        {
            get
            {
                // Uses only the sign-in response's email, so it can differ from
                // EmailVerificationDesc1 when an account email is stored.
                return string.Format(MartiniWeb.Tasks.Account.Login.Resources.ConfirmProductView.EmailVerificationDesc2, (GlobalState.HPSignInResponse != null ? GlobalState.HPSignInResponse.Email : string.Empty));
            }
        }

    }
}
