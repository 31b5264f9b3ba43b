using System;
using System.Windows.Browser;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    /// <summary>
    /// The sign-in to another account whose devices and activities are imported: the member web
    /// sign-in, telling the import page when the import starts and when the account's
    /// information has come.
    /// </summary>
    public class MyharmonyAuthenticationUserControlViewModel : AuthentificationMemberWebDevicesViewModel
    {
        public MyharmonyAuthenticationUserControlViewModel()
        {
            OnAccountInfoRetrieved += (sender, e) =>
            {
                if (OnImportCompleted != null)
                {
                    OnImportCompleted();
                }
            };
        }

        public Action OnImportStarted { get; set; }

        public Action OnImportCompleted { get; set; }

        public void HandleSignInForImportClick()
        {
            if (OnImportStarted != null)
            {
                OnImportStarted();
            }

            HandleImportClick();
        }
    

        private DispatcherTimer _responsePollingTimer;
        private string _currentProvider;
        private string _stateId = string.Empty;
        private int _pollTimeOutCounter;
        private int _maxPollTimeOutCounter = 72;
        private bool _pollSuccess;

        [Ninject.Core.Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        private LoginController SocialLoginController
        {
            get { return (LoginController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(LoginController)); }
        }

        /// <summary>
        /// Forgets a social sign-in in progress: stops polling and asks the account site to forget
        /// its state.
        /// </summary>
        public void ResetSocialData()
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            if (!string.IsNullOrEmpty(_stateId))
            {
                SocialLoginController.ClearSocialState(_stateId);
            }
            _stateId = string.Empty;
            _currentProvider = null;
            _pollSuccess = false;
            _pollTimeOutCounter = 0;
        }

        /// <summary>
        /// Signs in to the account to import from with a social provider: opens the provider's
        /// sign-in page for a new state and polls the account site until it has the code; the code
        /// gives that account's LIP tokens, with which its household is authorized as after a
        /// sign-in with e-mail and password.
        /// </summary>
        public void HandleLaunchOAuthSignIn(string provider)
        {
            ResetSocialData();
            Status = string.Empty;

            Uri harmonyConfig = HtmlPage.Document.DocumentUri;
            _currentProvider = provider;
            _stateId = string.Format("{0}_WebOAuth_{1}", harmonyConfig.Host.Replace(".remotesetup.example", ""), Guid.NewGuid().ToString());

            string url = harmonyConfig.Scheme + "://" + harmonyConfig.Host + "/martiniweb/account/LaunchOAuth?provider=" + _currentProvider + "&state=" + _stateId;
            HtmlPage.Window.Navigate(new Uri(url), "_blank");

            ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            SetStackVisibility(false, true, false, false);

            _responsePollingTimer = new DispatcherTimer();
            _responsePollingTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
            _responsePollingTimer.Tick += new EventHandler(ResponsePollingTimer_Tick);
            _responsePollingTimer.Start();
        }

        private void ResponsePollingTimer_Tick(object sender, EventArgs e)
        {
            _responsePollingTimer.Stop();

            Uri harmonyConfig = HtmlPage.Document.DocumentUri;
            string pollUri = harmonyConfig.Scheme + "://" + harmonyConfig.Host + "/martiniweb/account/PollOAuthCompletion?provider=" + _currentProvider;

            RestPlatformCommunicator.Post(pollUri, string.Empty, _stateId, OAuthPollCheckCompleted, null);
        }

        /// <summary>
        /// A pending answer polls again until the time-out; a denied or failed one returns to the
        /// login stack with the login error; a code is exchanged once for the account's tokens.
        /// </summary>
        private void OAuthPollCheckCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                string result = ex == null && jsonResponseData != null && jsonResponseData.Result != null ? jsonResponseData.Result.ToString() : null;
                if (result != null && result.ToLower().Contains("pending") && ++_pollTimeOutCounter < _maxPollTimeOutCounter)
                {
                    _responsePollingTimer.Start();
                    return;
                }

                if (result == null || result.Length <= 2 || result.ToLower().Contains("pending") || result.ToLower().Contains("access_denied"))
                {
                    SocialSignInFailed();
                    return;
                }

                if (_pollSuccess)
                {
                    return;
                }
                _pollSuccess = true;

                string authCode = result.Substring(1, result.Length - 2);
                string stateId = _stateId;
                SocialLoginController.GetLIPSignInResponse(authCode, "lids", stateId, tokens => SmartDispatcher.BeginInvoke(() =>
                {
                    if (tokens == null || string.IsNullOrEmpty(tokens.access_token))
                    {
                        SocialSignInFailed();
                        return;
                    }

                    if (OnImportStarted != null)
                    {
                        OnImportStarted();
                    }

                    ImportText = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.RetrievingRemotes;
                    SecurityDirector.AuthorizeOnHouseholdAsync(new Calbelia.Harmony.Web.Data.Web.SecurityDirector.HouseholdRequest { access_token = tokens.access_token, id_token = tokens.id_token },
                        AccountAuthorizationCompleted, null);
                }));
            });
        }

        private void SocialSignInFailed()
        {
            ResetSocialData();
            Status = Resources.MyharmonyAuthenticationView.LoginError;
            SetStackVisibility(true, false, false, false);
        }
    }
}
