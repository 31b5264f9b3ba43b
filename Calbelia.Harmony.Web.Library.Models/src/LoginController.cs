using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.AccountManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using LoginResponse = Calbelia.Harmony.Web.Data.Web.SecurityDirector.LoginResponse;
using HouseholdRequest = Calbelia.Harmony.Web.Data.Web.SecurityDirector.HouseholdRequest;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Signs the user in through the platform's data access and fills GlobalState with the
    /// signed-in user's accounts (remotes, devices, activities). One instance is shared by every
    /// view that signs in or reloads the account.
    /// </summary>
    [Singleton]
    public class LoginController
    {
        [Inject]
        public IWebAuthenticationManager AuthenticationManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }

        [Inject]
        public IWebActivityManager ActivityManager { get; set; }

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        /// <summary>
        /// Set once LoginCompleted has been raised for the current sign-in.
        /// </summary>
        public bool _loginCompletedRaised;

        /// <summary>
        /// When false, a sign-in only checks the credentials and leaves the loaded accounts as they
        /// are. It is reset to true after each sign-in.
        /// </summary>
        public bool IsUpdateAccounts { get; set; }

        public event EventHandler<EventArgs<LoginCompletedResult>> LoginCompleted;

        public event EventHandler<EventArgs<int>> UpdateUILoadingStatus;

        public event EventHandler<LIPErrorEventArgs> ErrorOccuredInLIP;

        public event EventHandler UpdateGlobalStateValuesCompleted;

        public event EventHandler RemoteContextRefreshed;

        public LoginController()
        {
            IsUpdateAccounts = true;
        }

        /// <summary>
        /// The address of the page that hosts the program.
        /// </summary>
        public Uri DocumentUri
        {
            get { return HtmlPage.Document.DocumentUri; }
        }

        private string AccountSiteUri(string action)
        {
            return new Uri(DocumentUri, "/martiniweb/account/" + action).ToString();
        }

        #region Sign in

        /// <summary>
        /// Signs in with the email and password; with no email, signs in with the LIP tokens that
        /// GlobalState holds.
        /// </summary>
        public void Login(string email, string password, bool rememberMe)
        {
            _loginCompletedRaised = false;
            RaiseUpdateUILoadingStatus(LoadStatusLevel.Level1);

            if (string.IsNullOrEmpty(email) && GlobalState.LIPSignInResponse != null)
            {
                var request = new HouseholdRequest
                {
                    access_token = GlobalState.LIPSignInResponse.access_token,
                    id_token = GlobalState.LIPSignInResponse.id_token
                };
                SecurityDirector.AuthorizeOnHouseholdAsync(request, LoginWithResponse, null);
                return;
            }

            AuthenticationManager.LoginAsync(email, password, null, rememberMe, AuthenticationManager_LoginCompleted, email);
        }

        private void AuthenticationManager_LoginCompleted(bool success, ResponseData data)
        {
            if (!success || data.Error != null || data.Cancelled)
            {
                RaiseLoginCompleted(new LoginCompletedResult(false, data.Cancelled, false, data.Error, data.UserState));
                return;
            }

            SignedIn();
        }

        /// <summary>
        /// Carries on a sign-in that the security director answered.
        /// </summary>
        public void LoginWithResponse(LoginResponse response, ResponseData data)
        {
            if (data == null || data.Error != null || data.Cancelled || response == null || response.IsLockedOut)
            {
                RaiseLoginCompleted(new LoginCompletedResult(false, data != null && data.Cancelled,
                    response != null && response.IsLockedOut, data != null ? data.Error : null, data != null ? data.UserState : null));
                return;
            }

            if (!string.IsNullOrEmpty(response.AuthToken))
            {
                GlobalState.SetValue("/martiniweb/AuthToken", response.AuthToken);
            }

            SignedIn();
        }

        /// <summary>
        /// Signs in as the user that the impersonation token names.
        /// </summary>
        public void LoginWithImpersonation(string token)
        {
            _loginCompletedRaised = false;
            SecurityDirector.ImpersonateAsync(token, data =>
            {
                if (data.Error != null || data.Cancelled)
                {
                    RaiseLoginCompleted(new LoginCompletedResult(false, data.Cancelled, false, data.Error, data.UserState));
                    return;
                }
                SignedIn();
            }, null);
        }

        /// <summary>
        /// The page has already signed the user in: only the accounts are loaded.
        /// </summary>
        public void BypassLogin()
        {
            _loginCompletedRaised = false;
            SignedIn();
        }

        private void SignedIn()
        {
            RaiseUpdateUILoadingStatus(LoadStatusLevel.Level2);

            if (!IsUpdateAccounts)
            {
                IsUpdateAccounts = true;
                RaiseLoginCompleted(new LoginCompletedResult(true, false, false, null, null));
                return;
            }

            UpdateAccountInfo(false);
        }

        #endregion

        #region Accounts

        /// <summary>
        /// Loads the signed-in user's account, with its activities, into GlobalState and raises
        /// LoginCompleted, then tells the views the household was retrieved. With loadHousehold the
        /// other accounts of the household are loaded too.
        /// </summary>
        public void UpdateAccountInfo(bool loadHousehold)
        {
            AccountManager.GetMyAccountAsync((account, data) =>
            {
                if (data.Error != null || data.Cancelled || account == null)
                {
                    RaiseLoginCompleted(new LoginCompletedResult(false, data.Cancelled, false, data.Error, data.UserState));
                    return;
                }

                if (loadHousehold)
                {
                    AccountManager.GetMyHousehold((household, householdData) =>
                    {
                        var accounts = new List<Account> { account };
                        if (householdData.Error == null && household != null && household.Accounts != null)
                        {
                            accounts.AddRange(household.Accounts.Where(a => a != null && a.Id != null && (account.Id == null || a.Id.Value != account.Id.Value)));
                        }
                        LoadActivities(accounts, account);
                    }, null);
                }
                else
                {
                    LoadActivities(new List<Account> { account }, account);
                }
            }, null);
        }

        private void LoadActivities(List<Account> accounts, Account current)
        {
            RaiseUpdateUILoadingStatus(LoadStatusLevel.Level3);
            int pending = accounts.Count;

            foreach (var account in accounts)
            {
                var forAccount = account;
                UserAccountDirector.SimpleGetActivitiesAsync(forAccount.Id, (activities, data) =>
                {
                    if (data.Error == null && activities != null)
                    {
                        forAccount.Activities = activities;
                    }
                    else if (forAccount.Activities == null)
                    {
                        forAccount.Activities = new ObservableCollection<Data.Web.Activity>();
                    }

                    if (--pending == 0)
                    {
                        LoadProducts(accounts, current);
                    }
                }, null);
            }
        }

        /// <summary>
        /// The household's products (each account's remote) into GlobalState.AccountProducts, which
        /// GlobalState.Product reads for the signed-in account, when the platform names its product.
        /// </summary>
        private void LoadProducts(List<Account> accounts, Account current)
        {
            var accountIds = new ObservableCollection<AccountId>(accounts.Where(a => a.Id != null).Select(a => a.Id));
            UserAccountDirector.GetHouseholdProductsAsync(accountIds, (products, data) =>
            {
                if (products != null && current.Id != null && products.ContainsKey(Convert.ToInt64(current.Id.Value)))
                {
                    GlobalState.AccountProducts = products;
                }
                SetAccounts(accounts, current);
            }, null);
        }

        private void SetAccounts(List<Account> accounts, Account current)
        {
            GlobalState.Accounts = accounts;
            GlobalState.Account = current;
            GlobalState.SetValue("/martiniWeb/accountId", current.Id != null ? current.Id.Value.ToString() : null);
            // the active remote's context (its household's user profile), which the pages read from GlobalState
            GetRemoteContext();

            RaiseUpdateUILoadingStatus(LoadStatusLevel.Level4);
            RaiseUpdateGlobalStateValuesCompleted();
            RaiseLoginCompleted(new LoginCompletedResult(true, false, false, null, null));
            Messenger.Publish(new Messages.HouseholdRetreivedMessage());
        }

        /// <summary>
        /// Reloads the current account's devices through its household, then calls back.
        /// </summary>
        public void LoadDeviceData(Account account, Action callback)
        {
            var request = new AccountHouseholdRequest { accountId = Convert.ToInt64(account.Id.Value) };
            AccountManager.GetHouseHoldAsync(request, (household, data) =>
            {
                if (data.Error == null && household != null && household.Accounts != null)
                {
                    var loaded = household.Accounts.FirstOrDefault(a => a.Id != null && a.Id.Value == account.Id.Value);
                    if (loaded != null && loaded.Devices != null)
                    {
                        account.Devices = loaded.Devices;
                    }
                }

                if (callback != null)
                {
                    callback();
                }
            }, null);
        }

        /// <summary>
        /// Reloads the current account's devices and tells the views that GlobalState changed.
        /// </summary>
        public void GetUpdatedDeviceData()
        {
            LoadDeviceData(GlobalState.Account, RaiseUpdateGlobalStateValuesCompleted);
        }

        /// <summary>
        /// Reloads the remotes of the current account.
        /// </summary>
        public void UpdateRemotes()
        {
            AccountManager.GetMyAccountAsync((account, data) =>
            {
                if (data.Error == null && account != null && GlobalState.Account != null)
                {
                    GlobalState.Account.Remotes = account.Remotes;
                    RaiseUpdateGlobalStateValuesCompleted();
                }
            }, null);
        }

        /// <summary>
        /// Reloads the context (user profile addresses) of the active remote into GlobalState.
        /// </summary>
        public void GetRemoteContext()
        {
            var remote = GlobalState.Account != null ? GlobalState.Account.ActiveRemote : null;
            if (remote == null || remote.Id == null)
            {
                RaiseRemoteContextRefreshed();
                return;
            }

            AccountManager.GetRemoteContextAsync(remote.Id.Value.ToString(), (context, data) =>
            {
                if (data.Error == null && context != null)
                {
                    GlobalState.SetValue(WebURI.REMOTECONTEXT, context);
                }
                RaiseRemoteContextRefreshed();
            }, null);
        }

        #endregion

        #region Sign out

        /// <summary>
        /// Signs out, forgets the remembered password (the e-mail stays) and clears GlobalState;
        /// with reload, the page is loaded again to show the sign-in view.
        /// </summary>
        public void Logout(bool reload)
        {
            AuthenticationManager.LogoutAsync(data => { }, null);
            var settings = UserAccount.Settings.Load();
            settings.RememberMe = false;
            settings.Password = string.Empty;
            settings.Save();
            GlobalState.ClearGlobalState();
            _loginCompletedRaised = false;

            if (reload)
            {
                HtmlPage.Window.Navigate(DocumentUri);
            }
        }

        #endregion

        #region LIP (the identity platform) and the account site

        /// <summary>
        /// Signs in with the code that the identity platform gave for the social sign-in state.
        /// </summary>
        public void ProceedWithLIPLogin(string code, string provider, string stateId, bool isNewSignIn, object userState,
            bool eSgmtFlag = false, bool hasSignInAuthAlreadyCompleted = false)
        {
            if (hasSignInAuthAlreadyCompleted && GlobalState.LIPSignInResponse != null)
            {
                Login(null, null, false);
                return;
            }

            var body = new JObject(new JProperty("code", code), new JProperty("provider", provider), new JProperty("state", stateId),
                new JProperty("isNewSignIn", isNewSignIn), new JProperty("eSgmt", eSgmtFlag));
            RestPlatformCommunicator.Post(AccountSiteUri("LIPSignIn"), string.Empty, body.ToString(Formatting.None), (response, error) =>
            {
                var signIn = error == null && response != null && response.StatusCode == System.Net.HttpStatusCode.OK
                    ? Parse<LIPSignInResponse>(response) : null;
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (signIn == null || string.IsNullOrEmpty(signIn.access_token))
                    {
                        RaiseErrorOccuredInLIP(response != null && response.StatusCode != 0 && response.StatusCode != System.Net.HttpStatusCode.OK
                            ? ((int)response.StatusCode).ToString() : "UnknownError");
                        return;
                    }
                    GlobalState.LIPSignInResponse = signIn;
                    Login(null, null, false);
                });
            }, userState);
        }

        /// <summary>
        /// Asks the account site to forget a social sign-in state.
        /// </summary>
        public void ClearSocialState(string stateId)
        {
            if (string.IsNullOrEmpty(stateId))
            {
                return;
            }
            RestPlatformCommunicator.Post(AccountSiteUri("ClearOAuthState"), string.Empty, stateId, (response, error) => { }, null);
        }

        /// <summary>
        /// Gets new LIP tokens for a refresh token; calls back with null when they can't be had.
        /// </summary>
        public void Refresh_RefreshToken(Action<LIPSignInResponse> callback, string refreshToken)
        {
            var body = new JObject(new JProperty("refresh_token", refreshToken));
            RestPlatformCommunicator.Post(AccountSiteUri("RefreshToken"), string.Empty, body.ToString(Formatting.None), (response, error) =>
            {
                callback(error == null ? Parse<LIPSignInResponse>(response) : null);
            }, null);
        }

        /// <summary>
        /// Gets the signed-in user's profile from the identity platform; null when it can't be had.
        /// </summary>
        public void GetLIPUserInfo(Action<LIPUserInfo> callback)
        {
            RestPlatformCommunicator.Post(AccountSiteUri("GetLIPUserInfo"), string.Empty, LIPTokenBody(), (response, error) =>
            {
                callback(error == null ? Parse<LIPUserInfo>(response) : null);
            }, null);
        }

        /// <summary>
        /// Asks the identity platform to send the verification email again.
        /// </summary>
        public void SendLIPEmailVerification(Action<bool> callback)
        {
            RestPlatformCommunicator.Post(AccountSiteUri("SendLIPEmailVerification"), string.Empty, LIPTokenBody(), (response, error) =>
            {
                callback(error == null && response != null && response.StatusCode == System.Net.HttpStatusCode.OK);
            }, null);
        }

        /// <summary>
        /// Records that the user accepted the terms of use, then loads the accounts.
        /// </summary>
        public void UpdateToUAcceptedFlag(object userState)
        {
            RestPlatformCommunicator.Post(AccountSiteUri("UpdateToUAcceptedFlag"), string.Empty, LIPTokenBody(), (response, error) =>
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (error != null)
                    {
                        RaiseLoginCompleted(new LoginCompletedResult(false, false, false, error, userState));
                        return;
                    }
                    UpdateAccountInfo(false);
                });
            }, userState);
        }

        /// <summary>
        /// Creates a new account on the account site; the callback gets the site's answer.
        /// </summary>
        public void CreateAccount(string firstName, string lastName, string email, string password, bool sendEmail, bool dataConsent,
            string countryCode, Action<JsonResponseData, Exception> callback)
        {
            var body = new JObject(
                new JProperty("firstName", firstName), new JProperty("lastName", lastName), new JProperty("email", email),
                new JProperty("password", password), new JProperty("contactMe", sendEmail), new JProperty("dataConsent", dataConsent),
                new JProperty("country", countryCode));
            GlobalState.ContactMe = sendEmail;
            GlobalState.DataConsent = dataConsent;
            RestPlatformCommunicator.Post(AccountSiteUri("CreateAccount"), string.Empty, body.ToString(Formatting.None), callback, null);
        }

        private static string LIPTokenBody()
        {
            var tokens = GlobalState.LIPSignInResponse;
            return new JObject(
                new JProperty("access_token", tokens != null ? tokens.access_token : null),
                new JProperty("id_token", tokens != null ? tokens.id_token : null)).ToString(Formatting.None);
        }

        private static T Parse<T>(JsonResponseData response) where T : class
        {
            if (response == null || response.Result == null)
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Result.ToString());
            }
            catch (JsonException)
            {
                return null;
            }
        }

        #endregion

        #region Events

        private void RaiseLoginCompleted(LoginCompletedResult result)
        {
            IsUpdateAccounts = true;
            _loginCompletedRaised = true;
            var handler = LoginCompleted;
            if (handler != null)
            {
                handler(this, new EventArgs<LoginCompletedResult>(result));
            }
        }

        private void RaiseUpdateUILoadingStatus(LoadStatusLevel level)
        {
            var handler = UpdateUILoadingStatus;
            if (handler != null)
            {
                handler(this, new EventArgs<int>((int)level));
            }
        }

        private void RaiseErrorOccuredInLIP(string errorCode)
        {
            var handler = ErrorOccuredInLIP;
            if (handler != null)
            {
                handler(this, new LIPErrorEventArgs { ErrorCode = errorCode });
            }
        }

        private void RaiseUpdateGlobalStateValuesCompleted()
        {
            var handler = UpdateGlobalStateValuesCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseRemoteContextRefreshed()
        {
            var handler = RemoteContextRefreshed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Gets the LIP tokens for the code that the identity platform gave for a social sign-in
        /// state, leaving the signed-in user as is (the sign-in of another account, to import from
        /// it); calls back with null when they can't be had.
        /// </summary>
        public void GetLIPSignInResponse(string code, string provider, string stateId, Action<LIPSignInResponse> callback)
        {
            var body = new JObject(new JProperty("code", code), new JProperty("provider", provider), new JProperty("state", stateId),
                new JProperty("isNewSignIn", true), new JProperty("eSgmt", false));
            RestPlatformCommunicator.Post(AccountSiteUri("LIPSignIn"), string.Empty, body.ToString(Formatting.None), (response, error) =>
            {
                callback(error == null && response != null && response.StatusCode == System.Net.HttpStatusCode.OK
                    ? Parse<LIPSignInResponse>(response) : null);
            }, null);
        }
    }
}
