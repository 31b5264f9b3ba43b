/*
 * Decides how to sign the user in without showing the login page, then routes the signed-in user
 * to a destination. Initialize gathers credentials or tokens from page state, isolated-storage
 * settings or cookies and picks one path: impersonation, bypass, refresh token, installer-code
 * lookup, web-token lookup, or a plain credential login through the lazily created
 * LoginController. The token and installer lookups post to the host's martiniweb account endpoints
 * through the injected communicator and retry on empty replies. They store the parsed tokens in
 * GlobalState before calling Login with no credentials. A completed login ends in
 * controller_LoginCompleted, which inspects GlobalState.Accounts to choose home, a guided flow or
 * a resolved support destination, and the "login" route is the fallback when sign-in cannot
 * proceed.
 */
using System;
using System.Linq;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{    
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
    using Calbelia.Harmony.Web.Library.Common.Utils;
    using Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
    using Calbelia.Harmony.Web.Data.Web;
    using User = Calbelia.Harmony.Web.Library.Models.UserAccount;
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// The Guided Setup LoginViewModel
    /// </summary>
    public class InitialViewModel : ViewModel
    {
        /// <summary>
        /// Backing field for the LoginController property; it stays null until first use, so the
        /// controller is fetched from the service locator and subscribed to only once per view
        /// model.
        /// </summary>
        private LoginController m_controller;
        /// <summary>
        /// Captured from interaction state in Initialize and read only when login completes, where
        /// a true value keeps the single-unfinished-account case from taking the home route.
        /// </summary>
        private bool isFromRemoteGallery = false;
        /// <summary>
        /// Filled by Ninject property injection, so it is only usable after the kernel has built
        /// this instance; the installer and token lookups and the analytic setup events all go
        /// through it.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Called when [state list property changed] occurs.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        /// <summary>
        /// Gets the login controller.
        /// </summary>
        /// <value>
        /// The login controller.
        /// </value>
        private LoginController LoginController
        {
            // Lazy getter: the first read resolves the controller and attaches
            // controller_LoginCompleted, and later reads return the same instance. Because the
            // handler detaches itself when it runs and the subscription is never renewed, a second
            // Login on this instance raises LoginCompleted with no handler here.
            get
            {
                if (m_controller == null)
                {
                    m_controller = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
                    m_controller.LoginCompleted += controller_LoginCompleted;
                }

                return m_controller;
            }
        }

        /// <summary>
        /// Callback for Refresh_RefreshToken. A non-null response is copied field by field into a
        /// new LIPSignInResponse in GlobalState, which the following Login(null, null, false)
        /// relies on in place of an email and password. A null response clears HPSignInResponse and
        /// sends the user to the login route.
        /// </summary>
        public void GetRefreshTokenCompleted(Data.Web.LIPSignInResponse response)
        {
            if (response != null)
            {
                GlobalState.LIPSignInResponse = new LIPSignInResponse
                {
                    access_token = response.access_token,
                    id_token = response.id_token,
                    email_verified = response.email_verified,
                    expires_in = response.expires_in,
                    refresh_token = response.refresh_token
                };

                // The follow-up runs through SmartDispatcher so the controller calls happen on the
                // dispatcher rather than on the thread that delivered the reply.
                SmartDispatcher.BeginInvoke(() =>
                {
                    // Removing before adding keeps exactly one subscription even when several
                    // paths in this class reach Login on the same controller; the same pair
                    // appears before each Login call below.
                    LoginController.UpdateUILoadingStatus -= controller_UpdateUILoadingStatus;
                    LoginController.UpdateUILoadingStatus += controller_UpdateUILoadingStatus;
                   
                    LoginController.Login(null, null, false);                    
                    
                }
                );
            }
            else
            {
                SmartDispatcher.BeginInvoke(() =>
                    {
                        GlobalState.HPSignInResponse = null;
                        Navigate("login");
                    }
                );                
            }
        }
        

        /// <summary>
        /// Credentials come from the one-time "/martiniWeb/userParameters" value first; only when
        /// that is absent are a web token, the remembered settings or the cookies consulted. The
        /// sign-in path is then picked in a fixed priority: impersonation token, Google
        /// authentication, stored refresh token, installer code, host-app mode with nothing to sign
        /// in with, and finally a credential login.
        /// </summary>
        public void Initialize()
        {
            // Read before anything else so the completion handler can use it; ExitGuidedFlow runs
            // before any credential is gathered.
            isFromRemoteGallery = State.Interaction.GetState<bool>("temp/FromRemoteGallery");
            ExitGuidedFlow();
            
            string password = null;
            string email = null;
            bool rememberMe = false;
            // Loaded up front because the parameter branch writes to it and the later branches
            // read RememberMe, Email, Password and RT from it.
            User.Settings settings = User.Settings.Load();

            // GetCredentials reports through its return value whether the stored parameter string
            // yielded credentials; only then are the out values used.
            if (Harmony.Web.Data.Web.UserAccountParameter.GetCredentials(GetStateValue<string>(Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/userParameters"), out email, out password))
            {
                // Removed right away so the passed-in parameters are consumed only once, even if
                // saving them below fails.
                RemoveStateValue(Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/userParameters");

                // Saving these credentials with RememberMe set means a later start with no
                // parameters picks them up through the settings branch below.
                try
                {
                    settings.Email = email;
                    settings.Password = password;
                    rememberMe = true;
                    settings.RememberMe = rememberMe;
                    settings.Save();
                }
                catch (Exception)
                {
                    //Failure to store the username/password isn't fatal.  Failure can be caused due to problems with the isolated storage, which is non-essential.
                }
            }
            else
            {
                // A non-empty web token short-circuits the rest of Initialize: the token lookup
                // takes over, and no impersonation, refresh or installer path is tried from here.
                if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/webToken")))
                {
                    GetTokenDetails(0);
                    return;
                }

                // Remembered credentials are used only when no LIP sign-in response is present
                // yet; with one present, email and password stay null and Login relies on the
                // stored tokens.
                if (settings.RememberMe && GlobalState.LIPSignInResponse == null)
                {
                    email = settings.Email;
                    password = settings.Password;
                    rememberMe = settings.RememberMe;
                }
                else
                {
                    if (GlobalState.LIPSignInResponse == null)
                    {
                        // Cookie fallback, also only when no LIP sign-in response is present;
                        // rememberMe stays false on this path.
                        email = Calbelia.Harmony.Web.Library.Common.Utils.SilverlightCookieUtils.GetCookie("username");
                        password = Calbelia.Harmony.Web.Library.Common.Utils.SilverlightCookieUtils.GetCookie("password");
                    }
                }
            }

            // Read after credentials are gathered, but both outrank them: with an impersonation
            // token or the Google flag, the gathered email and password go unused.
            var impersonationToken = State.Global.GetState<string>("/martiniWeb/account/impersonate/token");
            var isGoogleAuthenticated = State.Global.GetState<bool>("/martiniWeb/account/isgoogleauthenticated");

            if (!string.IsNullOrEmpty(impersonationToken))
            {
                LoginController.LoginWithImpersonation(impersonationToken);
                // Set after the impersonated login is started; only the final branch below writes
                // false, so the Google and refresh-token paths leave any earlier value in place.
                GlobalState.SetValue("IsImpersonated", true);
            }
            else if (isGoogleAuthenticated)
            {
                LoginController.BypassLogin();
            }            
            else if (!string.IsNullOrEmpty(settings.RT))
            {
                // A stored refresh token wins over credentials; the reply comes back to
                // GetRefreshTokenCompleted, which performs the actual Login.
                LoginController.Refresh_RefreshToken(GetRefreshTokenCompleted, settings.RT);
            }
            else
            {
                
                GlobalState.SetValue("IsImpersonated", false);

                // An installer code routes through GetInstallerDetails starting at attempt 0, and
                // that path calls Login only after the installer data is stored.
                if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/InstallerCode")))
                {
                    GetInstallerDetails(0);
                }
                else if (string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/InstallerCode")) &&
                    GlobalState.LIPSignInResponse == null && string.IsNullOrEmpty(email) &&
                    GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
                {
                    // Reached only in host-app mode with no installer code, no LIP response and no
                    // email, where there is nothing to sign in with, so the login page is shown
                    // instead.
                    Navigate("login");
                }
                else
                {
                    LoginController.UpdateUILoadingStatus -= controller_UpdateUILoadingStatus;
                    LoginController.UpdateUILoadingStatus += controller_UpdateUILoadingStatus;
                    // Last resort; email and password may both be null here, for example when a
                    // LIP response already exists, and rememberMe is true only when the values
                    // came from parameters or settings.
                    LoginController.Login(email, password, rememberMe);
                }
            }

          


        }
        /// <summary>
        /// Starts an installer-details lookup. userObject is the attempt count handed to Post;
        /// Initialize and GetTokenDetailsCompleted start it at 0, and the completion handler
        /// increments it on each retry.
        /// </summary>
        private void GetInstallerDetails(object userObject)
        {

            System.Uri url = HtmlPage.Document.DocumentUri;
            // Only the page's scheme and host are used, so the page's port and path do not carry
            // over to the request; the installer code from global state is appended to the query
            // as it is.
            string baseAddress = url.Scheme + "://" + url.Host + "/martiniweb/account/GetInstallerDetails?installerCode=" + GlobalState.GetValue<string>("/martiniweb/InstallerCode");

            // The reply is handled in GetInstallerDetailsCompleted; both string arguments are
            // empty.
            RestPlatformCommunicator.Post(baseAddress, string.Empty, string.Empty, GetInstallerDetailsCompleted, userObject);

        }

        /// <summary>
        /// Forwards loading progress from the controller to the root busy indicator. An int that
        /// matches no LoadStatusLevel member is dropped rather than cast, so the indicator only
        /// ever receives defined levels.
        /// </summary>
        private void controller_UpdateUILoadingStatus(object sender, EventArgs<int> e)
        {
            if (Enum.IsDefined(typeof(LoadStatusLevel), e.Value))
            {
                UIHelper.UpdateUIRootBusyStatus((LoadStatusLevel)e.Value);
            }
        }
        /// <summary>
        /// Turns the installer reply into GlobalState.InstallerAuthorizeResponse and then logs in
        /// with no credentials. An empty payload is retried up to three times, five seconds apart.
        /// A missing reply or result logs the status code and returns to the login route. Unusable
        /// data ends in an InvalidInstallerData exception when no installer response is stored.
        /// </summary>
        private void GetInstallerDetailsCompleted(JsonResponseData jsonResponseData, Exception ex)
        {

            SmartDispatcher.BeginInvoke(() =>
            {
                if (jsonResponseData != null && jsonResponseData.Result != null)
                {
                    // The result arrives as a JSON string holding JSON. Example: the text
                    // "{\"email\":\"x\"}", including its outer quotes, loses every backslash,
                    // giving "{"email":"x"}"; then the first character goes here and the last on
                    // the next line, leaving {"email":"x"}. The two Replace calls unwrap nested
                    // objects sent as quoted strings, so "access_policy":"{...}" becomes
                    // "access_policy":{...}.
                    var result = jsonResponseData.Result.ToString().Replace("\\", "").Substring(1);
                    result = result.Substring(0, result.Length - 1);
                    result = result.Replace("\"{", "{");
                    result = result.Replace("}\"", "}");
                    // An empty string here means the reply was an empty JSON string, two quote
                    // characters, which is treated as not ready yet.
                    if (string.IsNullOrEmpty(result.ToString()))
                    {
                        // UserState is read as the attempt number, and anything that is not an int
                        // counts as 0. Attempts 0, 1 and 2 schedule a retry, so at most three
                        // extra requests are made before the empty text falls through to parsing.
                        int counter = (jsonResponseData.UserState as int?) ?? 0;
                        if (counter < 3)
                        {
                            // The wait happens on a thread-pool thread so the dispatcher is not
                            // blocked for five seconds; the next request is then sent from the
                            // dispatcher again.
                            System.Threading.ThreadPool.QueueUserWorkItem(s =>
                            {
                                System.Threading.Thread.Sleep(5000);
                                SmartDispatcher.BeginInvoke(() => GetInstallerDetails(counter + 1));
                            });
                            return;
                        }
                    }

                    // A parse or conversion failure, such as a missing isOOH that cannot be cast
                    // to bool, is swallowed here and handled by the null check below.
                    try
                    {
                        JObject jResult = JObject.Parse(result);

                        if (jResult != null)
                        {
                            // access_policy is kept as the raw JToken, while the other fields are
                            // converted; the explicit bool cast on isOOH needs that field present
                            // with a boolean value.
                            GlobalState.InstallerAuthorizeResponse = new Data.Web.LIP.InstallerAuthorizeResponse
                            {
                                access_policy = jResult["access_policy"],
                                access_token = (string)jResult["access_token"],
                                account_id = (string)jResult["account_id"],
                                email = (string)jResult["email"],
                                hpToken = (string)jResult["hpToken"],
                                id_token = (string)jResult["id_token"],
                                isOOH = (bool)jResult["isOOH"],
                                installer_id = (string)jResult["installer_id"]
                            };
                        }
                    }
                    catch
                    {

                    }

                    // Null here means neither this reply nor anything earlier stored installer
                    // data; a value left from before also lets the login continue.
                    if (GlobalState.InstallerAuthorizeResponse == null)
                    {
                        throw new ApplicationException { ErrorCode = CustomErrorCodes.InvalidInstallerData, CustomMessage = "Missing/Invalid Installer Data" };
                    }
                    else
                    {
                        Library.Common.ClientSideLogger.Log(TargetOperation.InstallerProfile, UserEventType.Action, TargetType.Login, SubType.Started, new NameValuePair { Name = "InitialViewModel: GetInstallerDetailsCompleted" });

                        SmartDispatcher.BeginInvoke(() =>
                        {
                            LoginController.UpdateUILoadingStatus -= controller_UpdateUILoadingStatus;
                            LoginController.UpdateUILoadingStatus += controller_UpdateUILoadingStatus;

                            // Login with null credentials relies on the installer response just
                            // stored in GlobalState.
                            LoginController.Login(null, null, false);

                        }
                    );
                    }

                }
                else
                {
                    // Covers both a null reply and a reply without a result; the status code is
                    // appended only when the reply object exists.
                    Library.Common.ClientSideLogger.Log(TargetOperation.InstallerProfile, UserEventType.Action, TargetType.Login, SubType.Started, new NameValuePair { Name = "InitialViewModel: GetInstallerDetailsCompleted failed " + (jsonResponseData != null ? jsonResponseData.StatusCode.ToString() : string.Empty) });

                    SmartDispatcher.BeginInvoke(() =>
                    {
                        GlobalState.HPSignInResponse = null;
                        Navigate("login");
                    }
                );
                }
            }
            );

        }
        /// <summary>
        /// Starts a web-token lookup with userObject as the attempt count; Initialize calls it with
        /// 0 when "/martiniWeb/webToken" is set, and the completion handler increments it on retry.
        /// </summary>
        private void GetTokenDetails(int userObject)
        {

            System.Uri url = HtmlPage.Document.DocumentUri;
            // Built the same way as the installer address: the page's scheme and host, with the
            // token appended to the query as it is.
            string baseAddress = url.Scheme + "://" + url.Host + "/martiniweb/account/GetTokenDetails?webToken=" + GlobalState.GetValue<string>("/martiniWeb/webToken");


            RestPlatformCommunicator.Post(baseAddress, string.Empty, string.Empty, GetTokenDetailsCompleted, userObject);

        }

        /// <summary>
        /// Turns the web-token reply into GlobalState.LIPSignInResponse. Empty payloads are retried
        /// up to five times, three seconds apart. Once the tokens are stored, an installer code
        /// hands over to the installer lookup; otherwise Login runs with no credentials. Parse
        /// failures are only logged, and a missing reply or result goes to the login route.
        /// </summary>
        private void GetTokenDetailsCompleted(JsonResponseData jsonResponseData, Exception ex)
        {

            SmartDispatcher.BeginInvoke(() =>
            {
                if (jsonResponseData != null && jsonResponseData.Result != null)
                {
                    // Same unwrapping as the installer reply: backslashes removed, outer quotes
                    // stripped, quoted nested objects turned back into objects.
                    var result = jsonResponseData.Result.ToString().Replace("\\", "").Substring(1);
                    result = result.Substring(0, result.Length - 1);
                    result = result.Replace("\"{", "{");
                    result = result.Replace("}\"", "}");

                    if (string.IsNullOrEmpty(result.ToString()))
                    {
                        // Attempts 0 through 4 retry; at attempt 5 the user is sent back to the
                        // login route instead.
                        int counter = (jsonResponseData.UserState as int?) ?? 0;
                        if (counter < 5)
                        {
                            System.Threading.ThreadPool.QueueUserWorkItem(s =>
                            {
                                System.Threading.Thread.Sleep(3000);
                                SmartDispatcher.BeginInvoke(() => GetTokenDetails(counter + 1));
                            });
                            return;
                        }
                        else
                        {
                            GlobalState.HPSignInResponse = null;
                            Navigate("login");
                        }
                      
                    }
                    try
                    {
                        JObject jResult = JObject.Parse(result);

                        if (jResult != null)
                        {
                            // expires_in is read as an int and stored as its decimal text, so 3600
                            // becomes "3600"; email_verified and expires_in must be present for
                            // the casts to succeed, otherwise the catch below only logs.
                            GlobalState.LIPSignInResponse = new LIPSignInResponse
                            {
                                access_token = (string)jResult["access_token"],
                                id_token = (string)jResult["id_token"],
                                email_verified = (bool)jResult["email_verified"],
                                expires_in = ((int)jResult["expires_in"]).ToString(),
                                refresh_token = (string)jResult["refresh_token"]
                            };
                        }



                        // An installer code takes over here: the installer lookup starts at
                        // attempt 0 and performs the Login itself, so returning avoids a second
                        // Login.
                        if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/InstallerCode")))
                        {
                            GetInstallerDetails(0);
                            return;
                        }


                        SmartDispatcher.BeginInvoke(() =>
                        {
                            LoginController.UpdateUILoadingStatus -= controller_UpdateUILoadingStatus;
                            LoginController.UpdateUILoadingStatus += controller_UpdateUILoadingStatus;

                            LoginController.Login(null, null, false);

                        }
                    );


                    }
                    catch (Exception lex)
                    {
                        // A failure leaves the user on this view; only the message is logged, with
                        // an empty value when the message is null.
                        Library.Common.ClientSideLogger.Log(TargetOperation.InstallerProfile, UserEventType.Action, TargetType.Login, SubType.Started, new NameValuePair { Name = "InitialViewModel: GetTokenDetailsCompleted Failed", Value = lex.Message ?? string.Empty });
                    }

                }
                else
                {
                    Library.Common.ClientSideLogger.Log(TargetOperation.InstallerProfile, UserEventType.Action, TargetType.Login, SubType.Started, new NameValuePair { Name = "InitialViewModel: GetTokenDetailsCompleted", Value = "webToken not found" });

                    GlobalState.HPSignInResponse = null;
                    Navigate("login");

                }
            }
            );

        }

        /// <summary>
        /// Controllers the login completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Library.Common.EventArgs{LoginCompletedResult}"/> instance containing the event data.</param>
        /// <exception cref="ApplicationException">A application exception might have occurred while logging in</exception>
        protected void controller_LoginCompleted(object sender, Library.Common.EventArgs<LoginCompletedResult> e)
        {
            // Marks login as succeeded on the root busy indicator before the result is checked,
            // and detaches itself so this handler runs at most once per controller.
            UIHelper.UpdateUIRootBusyStatus(LoadStatusLevel.LoginSucceeded);
            LoginController.LoginCompleted -= controller_LoginCompleted;
            #region EXT / TAPJS
            // Cleared on every completion so a value from an earlier external invocation does not
            // carry into this run; the support branches below set it again.
            GlobalState.SetValue("temp/ExternalInvocation", string.Empty);
            #endregion

            // In host-app mode a failed, cancelled or erroring login returns to the login route;
            // otherwise the error is logged and an AutoLoginFailed application exception is thrown
            // out of this handler.
            if (!e.Value.Success || e.Value.Cancelled || e.Value.Error != null)
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
                {
                    Navigate("login");
                   
                }
                else
                {
                    if (e.Value != null)
                    {
                        ClientSideLogger.LogException(TargetOperation.Login, UserEventType.Action, TargetType.Unknown, SubType.Error, "InitialViewModel - controller_LoginCompleted", e.Value.Error);                  
                    }
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.AutoLoginFailed };
                }
            }
            else
            {
                // Counts accounts that have an active remote; more than one marks the user as
                // having several hubs.
                bool hasMultipleHarmonyHubs = (GlobalState.Accounts != null
                        && GlobalState.Accounts.Count(a => a.ActiveRemote != null) > 1);
                bool hasSynchronizedRemote;

                // hasSynchronizedRemote is true only when exactly one account has an active remote
                // and some account has a remote with a sync date; the account found this way need
                // not be the one with the active remote.
                if (GlobalState.Accounts != null && GlobalState.Accounts.Count(a => a.ActiveRemote != null ) == 1)
                {
                    var account = GlobalState.Accounts.FirstOrDefault(a =>
                        a.Remotes != null && a.Remotes.Any(r => !string.IsNullOrEmpty(r.LastSyncDate)));

                    hasSynchronizedRemote = account != null;
                }
                else
                {
                    hasSynchronizedRemote = false;
                }

                UIHelper.UpdateUIRootBusyStatus(LoadStatusLevel.SignInSucceeded);

                // && binds tighter than ||, so this reads: no several hubs and no synced remote on
                // either check, or one account in the new-user setup state. Example: one account
                // with one active remote never synced and a setup type other than 1 makes both
                // sync checks false, so isGuided becomes true and the replacement flow is switched
                // off.
                if ( !hasMultipleHarmonyHubs && !HasSynchronizedRemote() && !hasSynchronizedRemote || HasOneAccountInNewUserState())
                {
                    GlobalState.SetValue("/martiniWeb/isGuided", true);
                    this.State[StateType.GlobalState].SetState<bool>("/martiniWeb/isReplacementFlow", false);
                }

                // Home is chosen when there is a synced remote, or when there are several hubs and
                // every account has an active but unsynced remote, unless the single account is in
                // the new-user state; a keyboard account with a setup client always goes home.
                if ((hasSynchronizedRemote || (hasMultipleHarmonyHubs && GlobalState.Accounts.All(a => a.ActiveRemote != null && string.IsNullOrEmpty(a.ActiveRemote.LastSyncDate)))) && !HasOneAccountInNewUserState() || HasOneKeyboardAccountInWifiConfiguredState())
                {
                    // Overrides the guided flag possibly set above, so this case never starts
                    // guided.
                    if(HasOneKeyboardAccountInWifiConfiguredState())
                    {
                        GlobalState.SetValue("/martiniWeb/isGuided", false);
                    }

                    // The same setup event, plus a usage event when the account has a household,
                    // is submitted on each of the three routes below before navigating.
                    RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");
                    if (GlobalState.Account != null && GlobalState.Account.HouseholdId != null) { RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login"); }
                    Navigate("home");	
                }
                else if (HasOneAccountInNonSetUpState() && !isFromRemoteGallery)
                {
                    RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");
                    if (GlobalState.Account != null && GlobalState.Account.HouseholdId != null) { RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login"); }
                    // Records that the single-unfinished-account case was taken and turns guided
                    // mode off before going home.
                    GlobalState.SetValue("temp/HasOneAccountInNewUserState", true);
                    GlobalState.SetValue("/martiniWeb/isGuided", false);
                    Navigate("home");
                }
                else
                {
                    string navigationString;
                    RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");
                    if (GlobalState.Account != null && GlobalState.Account.HouseholdId != null) { RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login"); }

                    // The destination comes from the navigation controller for the AutoLoginFailed
                    // key; the support device or activity ids read next decide what state is
                    // prepared for it.
                    navigationString = NavigationController.ResolveNavigation(this, NavigationStings.AutoLoginFailed.ToString());

                    var deviceId = GlobalState.GetValue<string>("/martiniweb/csDeviceId");
                    var activityId = GlobalState.GetValue<string>("/martiniweb/csActivityId");
                    // A fresh StateBase passed with the navigation; values meant only for the
                    // target view go here instead of into global state.
                    var state = new StateBase();

                    // Set before branching, so every destination in this block sees the add-device
                    // flow path as the web URL value.
                    GlobalState.SetValue("temp/adddevice/adddeviceflowpath", DeviceFlow.CSWebUrl);

                    // A device id takes precedence over an activity id when both are present.
                    if (deviceId != null)
                    {
                        // The id text is converted to a long and matched against each device's id;
                        // no match leaves device null, and the cases below store it as is.
                        var device = GlobalState.Account.Devices.Where(dev => dev.DeviceId.Equals(Convert.ToInt64(deviceId))).FirstOrDefault();
                        switch (navigationString)
                        {
                            // Each button-mapping case writes the destination name into its own
                            // Flask key and clears the other three, so at most one of them is
                            // non-empty.
                            case "csbuttonmapping":
                                GlobalState.SetValue("ButtonCustomizationDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/FlaskButtonMapping", navigationString);
                                GlobalState.SetValue("temp/FlaskWatchTvSetUpButtomMapping", string.Empty);
                                GlobalState.SetValue("temp/FlaskVolumeSetupButtonMappting", string.Empty);
                                GlobalState.SetValue("temp/FlaskCustomizeSetUpButtomMapping", string.Empty);
                                break;
                            case "csvolumemapping":
                                GlobalState.SetValue("ButtonCustomizationDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/FlaskVolumeSetupButtonMappting", navigationString);
                                GlobalState.SetValue("temp/FlaskWatchTvSetUpButtomMapping", string.Empty);
                                GlobalState.SetValue("temp/FlaskCustomizeSetUpButtomMapping", string.Empty);
                                GlobalState.SetValue("temp/FlaskButtonMapping", string.Empty);
                                break;
                            case "cswatchtvmapping":
                                GlobalState.SetValue("ButtonCustomizationDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/FlaskWatchTvSetUpButtomMapping", navigationString);
                                GlobalState.SetValue("temp/FlaskVolumeSetupButtonMappting", string.Empty);
                                GlobalState.SetValue("temp/FlaskCustomizeSetUpButtomMapping", string.Empty);
                                GlobalState.SetValue("temp/FlaskButtonMapping", string.Empty);
                                break;
                            case "customizebuttonmapping":
                                GlobalState.SetValue("ButtonCustomizationDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/FlaskCustomizeSetUpButtomMapping", navigationString);
                                GlobalState.SetValue("temp/FlaskVolumeSetupButtonMappting", string.Empty);
                                GlobalState.SetValue("temp/FlaskWatchTvSetUpButtomMapping", string.Empty);
                                GlobalState.SetValue("temp/FlaskButtonMapping", string.Empty);
                                break;
                            case "cskeyboardlanguage":
                                GlobalState.SetValue("ButtonCustomizationDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                break;
                            case "cskeyboardkeys":
                            case "cslcdbuttonmapping":
                            case "cshardbuttonmapping":
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/buttoncustomizationselecteditem", device);
                                break;
                            // The channel device goes on the navigation state rather than global
                            // state.
                            case "csfavoritechannel":
                                state.SetState("ChannelChangingDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                break;
                            case "csaddfavchannel":
                                state.SetState("ChannelChangingDevice", device);

                                GlobalState.SetValue("/temp/selectedDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                break;
                            case "cseditfavchannel":
                                state.SetState("ChannelChangingDevice", device);

                                GlobalState.SetValue("/temp/selectedDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/Flaskflow", navigationString);
                                break;
                            case "csinputsettings":
                                GlobalState.SetValue("/temp/selectedDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                // Logs the device id and the account email, both flagged as PII.
                                ClientSideLogger.Log(TargetOperation.CustomerSupportGoToStart, UserEventType.Action, TargetType.DeviceDetails, SubType.Completed, new NameValuePair { Name = "deviceId", Value = device.DeviceId.ToString(), IsPiiData = true }, new NameValuePair { Name = "mail", Value = GlobalState.Account.Email, IsPiiData = true });
                                break;
                            case "cspowersettings":
                                GlobalState.SetValue("/temp/selectedDevice", device);
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                break;
                        }

                        // Every device case, matched or not, navigates with the prepared state.
                        Navigate(navigationString, state);
                        return;
                    }
                    else if (activityId != null)
                    {
                        // The activity is matched by id the same way as devices; no match leaves
                        // it null.
                        var activity = GlobalState.Account.Activities.Where(act => act.ActivityId.Equals(Convert.ToInt64(activityId))).FirstOrDefault();
                        switch (navigationString)
                        {
                            case "cschangeactivity":
                                // Resolved from the service locator; the UI stays suspended until
                                // the store finishes initializing, and navigation happens only
                                // inside that callback.
                                var activityStore = ServiceLocator.GetInstance().Get<ActivityStore>();
                                GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.Edit);
                                UIStateHelper.SuspendUI();
                                activityStore.Initialize(activity, () =>
                                {
                                    state.SetState("temp/activityStore", activityStore);
                                    GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                    UIStateHelper.ResumeUI();
                                    Navigate("cschangeactivity", state);
                                });

                                // Returning here keeps the shared Navigate below from running
                                // before the store is ready.
                                return;
                            case "cskeyboardkeys":
                            case "cslcdbuttonmapping":
                            case "cshardbuttonmapping":
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                GlobalState.SetValue("temp/buttoncustomizationselecteditem", activity);
                                break;
                            case "csactivityreorder":
                                GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                                // Publishes a request for the reordering view with the prepared
                                // state; the Navigate after the switch still runs for this case as
                                // well.
                                Messenger.Publish(new WFMNavigationRequest("activityReordering", state));
                                break;
                        }

                        Navigate(navigationString, state);
                        return;
                    }
                    else if (string.Equals(navigationString, "csaddactivity", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Reached on a case-insensitive match of the resolved name; the new
                        // activity flow is recorded before navigating without extra state.
                        GlobalState.SetValue("temp/ExternalInvocation", "Flask");
                        GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.New);
                        Navigate(navigationString);
                        return;
                    }
                    else if (string.Equals(navigationString, "csupdateprofile", StringComparison.CurrentCultureIgnoreCase))
                    {
                        GlobalState.SetValue("temp/ExternalInvocation", "Flask");                            
                        Navigate(navigationString);
                        return;
                    }
						
                    // Any other resolved destination is navigated to without prepared state.
                    Navigate(navigationString);
                }
            }
        }
        


        /// <summary>
        /// Determines whether [has one keyboard account in wifi configured state].
        /// </summary>  
        /// <returns></returns>
        private bool HasOneKeyboardAccountInWifiConfiguredState()
        {
            // True when the first account whose OriginalProductIdentifier equals "97.101" has a
            // setup session with a client; only that one account is examined, whatever the total
            // count.
            if (GlobalState.Accounts != null)
            {
                var account = GlobalState.Accounts.Where(acc => acc.OriginalProductIdentifier != null && acc.OriginalProductIdentifier.Equals("97.101")).FirstOrDefault();
                if (account != null && account.SetupSession != null && account.SetupSession.Client != null)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Determines whether [has one account in new user state].
        /// </summary>  
        /// <returns></returns>
        private bool HasOneAccountInNewUserState()
        {
            // True only for exactly one account whose setup session has Type 1; zero or several
            // accounts give false.
            if (GlobalState.Accounts != null && GlobalState.Accounts.Count == 1 && GlobalState.Accounts.FirstOrDefault().SetupSession != null && GlobalState.Accounts.FirstOrDefault().SetupSession.Type == 1)
            {                
                return true;                
            }

            return false;
        }

        /// <summary>
        /// Considers only accounts that pass IsNonRemovedAccountWithRemotes, and exactly one must.
        /// That account qualifies when its setup session Type is 1 or, failing that, when its
        /// active remote has no sync date. Example: with two accounts, one removed and the other
        /// holding an active remote never synced, the count is 1 and the result is true.
        /// </summary>
        private bool HasOneAccountInNonSetUpState()
        {
            bool hasOneAccountInNonSetUpState = false;
            if (GlobalState.Accounts != null)
            {
                var count = GlobalState.Accounts.Count(IsNonRemovedAccountWithRemotes);

                if (count == 1)
                {
                    var account = GlobalState.Accounts.First(IsNonRemovedAccountWithRemotes);
                    hasOneAccountInNonSetUpState = account.SetupSession != null && account.SetupSession.Type == 1;

                    if (!hasOneAccountInNonSetUpState)
                    {
                        if (account.ActiveRemote != null && string.IsNullOrEmpty(account.ActiveRemote.LastSyncDate))
                        {
                            hasOneAccountInNonSetUpState = true;
                        }
                    }
                }
            }

            return hasOneAccountInNonSetUpState;
        }

        /// <summary>
        /// Used as the predicate for both the count and the First call above, so First always finds
        /// the account the count found.
        /// </summary>
        private bool IsNonRemovedAccountWithRemotes(Data.Web.Account account)
        {
            return !account.IsRemoved && account.Remotes != null && account.Remotes.Count > 0;
        }

        /// <summary>
        /// Looks only at the current GlobalState.Account: true when any of its remotes marked
        /// active has a non-empty LastSyncDate; a missing account or remote list gives false.
        /// </summary>
        private bool HasSynchronizedRemote()
        {             
            var hasSynchronizedRemote = false;
            if(GlobalState.Account != null && GlobalState.Account.Remotes != null)
            {
                var remotes = GlobalState.Account.Remotes.Where(r => r.IsActiveRemote).ToList();
                if (remotes != null && remotes.Count > 0 )
                {
                    var remote = remotes.FirstOrDefault(r => !string.IsNullOrEmpty(r.LastSyncDate));
                    if (remote != null)
                    {
                        hasSynchronizedRemote = true;
                    }
                }
            }
            return hasSynchronizedRemote;


        }

        /// <summary>
        /// The possible navigation strings
        /// </summary>
        public enum NavigationStings
        {
            /// <summary>
            /// Its ToString value is the key passed to NavigationController.ResolveNavigation when
            /// login completes.
            /// </summary>
            AutoLoginFailed
        }
    }
}
