using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    public class SecurityClient : System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.ISecurity>, Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.ISecurity, ISecurityDirectorClient
    {

        private BeginOperationDelegate onBeginPingDelegate;

        private EndOperationDelegate onEndPingDelegate;

        private System.Threading.SendOrPostCallback onPingCompletedDelegate;

        private BeginOperationDelegate onBeginBuildInfoDelegate;

        private EndOperationDelegate onEndBuildInfoDelegate;

        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;

        private BeginOperationDelegate onBeginGetUserAuthTokenDelegate;

        private EndOperationDelegate onEndGetUserAuthTokenDelegate;

        private System.Threading.SendOrPostCallback onGetUserAuthTokenCompletedDelegate;

        private BeginOperationDelegate onBeginGetAuthenticatedUserAuthTokenDelegate;

        private EndOperationDelegate onEndGetAuthenticatedUserAuthTokenDelegate;

        private System.Threading.SendOrPostCallback onGetAuthenticatedUserAuthTokenCompletedDelegate;

        private BeginOperationDelegate onBeginCreateUserAccountDelegate;

        private EndOperationDelegate onEndCreateUserAccountDelegate;

        private System.Threading.SendOrPostCallback onCreateUserAccountCompletedDelegate;

        private BeginOperationDelegate onBeginLogoutUserDelegate;

        private EndOperationDelegate onEndLogoutUserDelegate;

        private System.Threading.SendOrPostCallback onLogoutUserCompletedDelegate;

        private BeginOperationDelegate onBeginIsLoggedInDelegate;

        private EndOperationDelegate onEndIsLoggedInDelegate;

        private System.Threading.SendOrPostCallback onIsLoggedInCompletedDelegate;

        private BeginOperationDelegate onBeginLoginUserDelegate;

        private EndOperationDelegate onEndLoginUserDelegate;

        private System.Threading.SendOrPostCallback onLoginUserCompletedDelegate;

        private BeginOperationDelegate onBeginImpersonateDelegate;

        private EndOperationDelegate onEndImpersonateDelegate;

        private System.Threading.SendOrPostCallback onImpersonateCompletedDelegate;

        private BeginOperationDelegate onBeginLoginForHubSetupDelegate;

        private EndOperationDelegate onEndLoginForHubSetupDelegate;

        private System.Threading.SendOrPostCallback onLoginForHubSetupCompletedDelegate;

        private BeginOperationDelegate onBeginLoginWithEmailTokenDelegate;

        private EndOperationDelegate onEndLoginWithEmailTokenDelegate;

        private System.Threading.SendOrPostCallback onLoginWithEmailTokenCompletedDelegate;

        private BeginOperationDelegate onBeginSendPasswordResetMailDelegate;

        private EndOperationDelegate onEndSendPasswordResetMailDelegate;

        private System.Threading.SendOrPostCallback onSendPasswordResetMailCompletedDelegate;

        private BeginOperationDelegate onBeginResetPasswordDelegate;

        private EndOperationDelegate onEndResetPasswordDelegate;

        private System.Threading.SendOrPostCallback onResetPasswordCompletedDelegate;

        private BeginOperationDelegate onBeginAuthorizeOnHouseholdDelegate;

        private EndOperationDelegate onEndAuthorizeOnHouseholdDelegate;

        private System.Threading.SendOrPostCallback onAuthorizeOnHouseholdCompletedDelegate;

        private BeginOperationDelegate onBeginInitiateLoginDelegate;

        private EndOperationDelegate onEndInitiateLoginDelegate;

        private System.Threading.SendOrPostCallback onInitiateLoginCompletedDelegate;

        private BeginOperationDelegate onBeginValidateEmailOrAccountDelegate;

        private EndOperationDelegate onEndValidateEmailOrAccountDelegate;

        private System.Threading.SendOrPostCallback onValidateEmailOrAccountCompletedDelegate;

        private BeginOperationDelegate onBeginSignUpDelegate;

        private EndOperationDelegate onEndSignUpDelegate;

        private System.Threading.SendOrPostCallback onSignUpCompletedDelegate;

        private BeginOperationDelegate onBeginSignInDelegate;

        private EndOperationDelegate onEndSignInDelegate;

        private System.Threading.SendOrPostCallback onSignInCompletedDelegate;

        private BeginOperationDelegate onBeginSignIn2Delegate;

        private EndOperationDelegate onEndSignIn2Delegate;

        private System.Threading.SendOrPostCallback onSignIn2CompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUserInfoDelegate;

        private EndOperationDelegate onEndGetUserInfoDelegate;

        private System.Threading.SendOrPostCallback onGetUserInfoCompletedDelegate;

        private BeginOperationDelegate onBeginGetADLDSUserDetailsDelegate;

        private EndOperationDelegate onEndGetADLDSUserDetailsDelegate;

        private System.Threading.SendOrPostCallback onGetADLDSUserDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;

        private EndOperationDelegate onEndOpenDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private BeginOperationDelegate onBeginCloseDelegate;

        private EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;


        /// <summary>
        /// The <see cref="SecurityClient"/> constructor
        /// </summary>
        public SecurityClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(ISecurity), "SecurityDirector.ISecurity"))
        {
        }

        /// <summary>
        /// The <see cref="SecurityClient"/> constructor
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in the WCF configuration</param>
        public SecurityClient(string endpointConfigurationName)
            : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName))
        {
        }

        /// <summary>
        /// The <see cref="SecurityClient"/> constructor
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in the WCF configuration</param>
        /// <param name="remoteAddress">The remote address to connect to</param>
        public SecurityClient(string endpointConfigurationName, string remoteAddress)
            : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }

        /// <summary>
        /// The <see cref="SecurityClient"/> constructor
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in the WCF configuration</param>
        /// <param name="remoteAddress">The remote address to connect to</param>
        public SecurityClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress)
        {
        }

        /// <summary>
        /// The <see cref="SecurityClient"/> constructor
        /// </summary>
        /// <param name="binding">The binding to use for the communication</param>
        /// <param name="remoteAddress">The remote address to connect to</param>
        public SecurityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }


        /// <summary>
        /// The cookie container for the client's WCF channel - allows setting/retrieving authentication cookies
        /// </summary>
        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager manager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((object)manager != null)
                {
                    return manager.CookieContainer;
                }

                return null;
            }

            set
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager manager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((object)manager != null)
                {
                    manager.CookieContainer = value;
                    return;
                }

                throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
            }
        }


        /// <summary>
        /// The completion event for the asynchronous Ping method
        /// </summary>
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;

        /// <summary>
        /// The completion event for the asynchronous BuildInfo method
        /// </summary>
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;

        /// <summary>
        /// The completion event for the asynchronous GetUserAuthToken method
        /// </summary>
        public event System.EventHandler<GetUserAuthTokenCompletedEventArgs> GetUserAuthTokenCompleted;

        /// <summary>
        /// The completion event for the asynchronous GetAuthenticatedUserAuthToken method
        /// </summary>
        public event System.EventHandler<GetAuthenticatedUserAuthTokenCompletedEventArgs> GetAuthenticatedUserAuthTokenCompleted;

        /// <summary>
        /// The completion event for the asynchronous CreateUserAccount method
        /// </summary>
        public event System.EventHandler<CreateUserAccountCompletedEventArgs> CreateUserAccountCompleted;

        /// <summary>
        /// The completion event for the asynchronous LogoutUser method
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutUserCompleted;

        /// <summary>
        /// The completion event for the asynchronous IsLoggedIn method
        /// </summary>
        public event System.EventHandler<IsLoggedInCompletedEventArgs> IsLoggedInCompleted;

        /// <summary>
        /// The completion event for the asynchronous LoginUser method
        /// </summary>
        public event System.EventHandler<LoginUserCompletedEventArgs> LoginUserCompleted;

        /// <summary>
        /// The completion event for the asynchronous Impersonate method
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ImpersonateCompleted;

        /// <summary>
        /// The completion event for the asynchronous LoginForHubSetup method
        /// </summary>
        public event System.EventHandler<LoginForHubSetupCompletedEventArgs> LoginForHubSetupCompleted;

        /// <summary>
        /// The completion event for the asynchronous LoginWithEmailToken method
        /// </summary>
        public event System.EventHandler<LoginWithEmailTokenCompletedEventArgs> LoginWithEmailTokenCompleted;

        /// <summary>
        /// The completion event for the asynchronous SendPasswordResetMail method
        /// </summary>
        public event System.EventHandler<SendPasswordResetMailCompletedEventArgs> SendPasswordResetMailCompleted;

        /// <summary>
        /// The completion event for the asynchronous ResetPassword method
        /// </summary>
        public event System.EventHandler<ResetPasswordCompletedEventArgs> ResetPasswordCompleted;

        /// <summary>
        /// The completion event for the asynchronous AuthorizeOnHousehold method
        /// </summary>
        public event System.EventHandler<AuthorizeOnHouseholdCompletedEventArgs> AuthorizeOnHouseholdCompleted;

        /// <summary>
        /// The completion event for the asynchronous InitiateLogin method
        /// </summary>
        public event System.EventHandler<InitiateLoginCompletedEventArgs> InitiateLoginCompleted;

        /// <summary>
        /// The completion event for the asynchronous ValidateEmailOrAccount method
        /// </summary>
        public event System.EventHandler<ValidateEmailOrAccountCompletedEventArgs> ValidateEmailOrAccountCompleted;

        /// <summary>
        /// The completion event for the asynchronous SignUp method
        /// </summary>
        public event System.EventHandler<SignUpCompletedEventArgs> SignUpCompleted;

        /// <summary>
        /// The completion event for the asynchronous SignIn method
        /// </summary>
        public event System.EventHandler<SignInCompletedEventArgs> SignInCompleted;

        /// <summary>
        /// The completion event for the asynchronous SignIn2 method
        /// </summary>
        public event System.EventHandler<SignIn2CompletedEventArgs> SignIn2Completed;

        /// <summary>
        /// The completion event for the asynchronous GetUserInfo method
        /// </summary>
        public event System.EventHandler<GetUserInfoCompletedEventArgs> GetUserInfoCompleted;

        /// <summary>
        /// The completion event for the asynchronous GetADLDSUserDetails method
        /// </summary>
        public event System.EventHandler<GetADLDSUserDetailsCompletedEventArgs> GetADLDSUserDetailsCompleted;

        /// <summary>
        /// The completion event for the asynchronous Open method
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <summary>
        /// The completion event for the asynchronous Close method
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginPing(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginPing(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime ISecurity.EndPing(System.IAsyncResult result)
        {
            return base.Channel.EndPing(result);
        }

        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((ISecurity)(this)).BeginPing(callback, asyncState);
        }

        private object[] OnEndPing(System.IAsyncResult result)
        {
            System.DateTime retVal = ((ISecurity)(this)).EndPing(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnPingCompleted(object state)
        {
            if ((this.PingCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous Ping method
        /// </summary>
        public void PingAsync()
        {
            this.PingAsync(null);
        }

        /// <summary>
        /// The asynchronous Ping method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void PingAsync(object userState)
        {
            if ((this.onBeginPingDelegate == null))
            {
                this.onBeginPingDelegate = new BeginOperationDelegate(this.OnBeginPing);
            }

            if ((this.onEndPingDelegate == null))
            {
                this.onEndPingDelegate = new EndOperationDelegate(this.OnEndPing);
            }

            if ((this.onPingCompletedDelegate == null))
            {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }

            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginBuildInfo(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.BuildInfo ISecurity.EndBuildInfo(System.IAsyncResult result)
        {
            return base.Channel.EndBuildInfo(result);
        }

        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((ISecurity)(this)).BeginBuildInfo(callback, asyncState);
        }

        private object[] OnEndBuildInfo(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.BuildInfo retVal = ((ISecurity)(this)).EndBuildInfo(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnBuildInfoCompleted(object state)
        {
            if ((this.BuildInfoCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous BuildInfo method
        /// </summary>
        public void BuildInfoAsync()
        {
            this.BuildInfoAsync(null);
        }

        /// <summary>
        /// The asynchronous BuildInfo method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void BuildInfoAsync(object userState)
        {
            if ((this.onBeginBuildInfoDelegate == null))
            {
                this.onBeginBuildInfoDelegate = new BeginOperationDelegate(this.OnBeginBuildInfo);
            }

            if ((this.onEndBuildInfoDelegate == null))
            {
                this.onEndBuildInfoDelegate = new EndOperationDelegate(this.OnEndBuildInfo);
            }

            if ((this.onBuildInfoCompletedDelegate == null))
            {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }

            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginGetUserAuthToken(string email, string password, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUserAuthToken(email, password, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse ISecurity.EndGetUserAuthToken(System.IAsyncResult result)
        {
            return base.Channel.EndGetUserAuthToken(result);
        }

        private System.IAsyncResult OnBeginGetUserAuthToken(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((ISecurity)(this)).BeginGetUserAuthToken(email, password, callback, asyncState);
        }

        private object[] OnEndGetUserAuthToken(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse retVal = ((ISecurity)(this)).EndGetUserAuthToken(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnGetUserAuthTokenCompleted(object state)
        {
            if ((this.GetUserAuthTokenCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUserAuthTokenCompleted(this, new GetUserAuthTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous GetUserAuthToken method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="password">The password argument</param>
        public void GetUserAuthTokenAsync(string email, string password)
        {
            this.GetUserAuthTokenAsync(email, password, null);
        }

        /// <summary>
        /// The asynchronous GetUserAuthToken method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="password">The password argument</param>
        /// <param name="userState">The operation ID</param>
        public void GetUserAuthTokenAsync(string email, string password, object userState)
        {
            if ((this.onBeginGetUserAuthTokenDelegate == null))
            {
                this.onBeginGetUserAuthTokenDelegate = new BeginOperationDelegate(this.OnBeginGetUserAuthToken);
            }

            if ((this.onEndGetUserAuthTokenDelegate == null))
            {
                this.onEndGetUserAuthTokenDelegate = new EndOperationDelegate(this.OnEndGetUserAuthToken);
            }

            if ((this.onGetUserAuthTokenCompletedDelegate == null))
            {
                this.onGetUserAuthTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserAuthTokenCompleted);
            }

            base.InvokeAsync(this.onBeginGetUserAuthTokenDelegate, new object[]
                    {
                        email, 
                        password
                    }, this.onEndGetUserAuthTokenDelegate, this.onGetUserAuthTokenCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginGetAuthenticatedUserAuthToken(long accountId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAuthenticatedUserAuthToken(accountId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse ISecurity.EndGetAuthenticatedUserAuthToken(System.IAsyncResult result)
        {
            return base.Channel.EndGetAuthenticatedUserAuthToken(result);
        }

        private System.IAsyncResult OnBeginGetAuthenticatedUserAuthToken(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            long accountId = ((long)(inValues[0]));
            return ((ISecurity)(this)).BeginGetAuthenticatedUserAuthToken(accountId, callback, asyncState);
        }

        private object[] OnEndGetAuthenticatedUserAuthToken(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse retVal = ((ISecurity)(this)).EndGetAuthenticatedUserAuthToken(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnGetAuthenticatedUserAuthTokenCompleted(object state)
        {
            if ((this.GetAuthenticatedUserAuthTokenCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAuthenticatedUserAuthTokenCompleted(this, new GetAuthenticatedUserAuthTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous GetAuthenticatedUserAuthToken method
        /// </summary>
        /// <param name="accountId">The accountId argument</param>
        public void GetAuthenticatedUserAuthTokenAsync(long accountId)
        {
            this.GetAuthenticatedUserAuthTokenAsync(accountId, null);
        }

        /// <summary>
        /// The asynchronous GetAuthenticatedUserAuthToken method
        /// </summary>
        /// <param name="accountId">The accountId argument</param>
        /// <param name="userState">The operation ID</param>
        public void GetAuthenticatedUserAuthTokenAsync(long accountId, object userState)
        {
            if ((this.onBeginGetAuthenticatedUserAuthTokenDelegate == null))
            {
                this.onBeginGetAuthenticatedUserAuthTokenDelegate = new BeginOperationDelegate(this.OnBeginGetAuthenticatedUserAuthToken);
            }

            if ((this.onEndGetAuthenticatedUserAuthTokenDelegate == null))
            {
                this.onEndGetAuthenticatedUserAuthTokenDelegate = new EndOperationDelegate(this.OnEndGetAuthenticatedUserAuthToken);
            }

            if ((this.onGetAuthenticatedUserAuthTokenCompletedDelegate == null))
            {
                this.onGetAuthenticatedUserAuthTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAuthenticatedUserAuthTokenCompleted);
            }

            base.InvokeAsync(this.onBeginGetAuthenticatedUserAuthTokenDelegate, new object[]
                    {
                        accountId
                    }, this.onEndGetAuthenticatedUserAuthTokenDelegate, this.onGetAuthenticatedUserAuthTokenCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginCreateUserAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateUserAccount(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse ISecurity.EndCreateUserAccount(System.IAsyncResult result)
        {
            return base.Channel.EndCreateUserAccount(result);
        }

        private System.IAsyncResult OnBeginCreateUserAccount(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginCreateUserAccount(request, callback, asyncState);
        }

        private object[] OnEndCreateUserAccount(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse retVal = ((ISecurity)(this)).EndCreateUserAccount(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnCreateUserAccountCompleted(object state)
        {
            if ((this.CreateUserAccountCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateUserAccountCompleted(this, new CreateUserAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous CreateUserAccount method
        /// </summary>
        /// <param name="request">The request argument</param>
        public void CreateUserAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest request)
        {
            this.CreateUserAccountAsync(request, null);
        }

        /// <summary>
        /// The asynchronous CreateUserAccount method
        /// </summary>
        /// <param name="request">The request argument</param>
        /// <param name="userState">The operation ID</param>
        public void CreateUserAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest request, object userState)
        {
            if ((this.onBeginCreateUserAccountDelegate == null))
            {
                this.onBeginCreateUserAccountDelegate = new BeginOperationDelegate(this.OnBeginCreateUserAccount);
            }

            if ((this.onEndCreateUserAccountDelegate == null))
            {
                this.onEndCreateUserAccountDelegate = new EndOperationDelegate(this.OnEndCreateUserAccount);
            }

            if ((this.onCreateUserAccountCompletedDelegate == null))
            {
                this.onCreateUserAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateUserAccountCompleted);
            }

            base.InvokeAsync(this.onBeginCreateUserAccountDelegate, new object[]
                    {
                        request
                    }, this.onEndCreateUserAccountDelegate, this.onCreateUserAccountCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginLogoutUser(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLogoutUser(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ISecurity.EndLogoutUser(System.IAsyncResult result)
        {
            base.Channel.EndLogoutUser(result);
        }

        private System.IAsyncResult OnBeginLogoutUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((ISecurity)(this)).BeginLogoutUser(callback, asyncState);
        }

        private object[] OnEndLogoutUser(System.IAsyncResult result)
        {
            ((ISecurity)(this)).EndLogoutUser(result);
            return null;
        }

        private void OnLogoutUserCompleted(object state)
        {
            if ((this.LogoutUserCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogoutUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous LogoutUser method
        /// </summary>
        public void LogoutUserAsync()
        {
            this.LogoutUserAsync(null);
        }

        /// <summary>
        /// The asynchronous LogoutUser method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void LogoutUserAsync(object userState)
        {
            if ((this.onBeginLogoutUserDelegate == null))
            {
                this.onBeginLogoutUserDelegate = new BeginOperationDelegate(this.OnBeginLogoutUser);
            }

            if ((this.onEndLogoutUserDelegate == null))
            {
                this.onEndLogoutUserDelegate = new EndOperationDelegate(this.OnEndLogoutUser);
            }

            if ((this.onLogoutUserCompletedDelegate == null))
            {
                this.onLogoutUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutUserCompleted);
            }

            base.InvokeAsync(this.onBeginLogoutUserDelegate, null, this.onEndLogoutUserDelegate, this.onLogoutUserCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginIsLoggedIn(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginIsLoggedIn(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ISecurity.EndIsLoggedIn(System.IAsyncResult result)
        {
            return base.Channel.EndIsLoggedIn(result);
        }

        private System.IAsyncResult OnBeginIsLoggedIn(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((ISecurity)(this)).BeginIsLoggedIn(callback, asyncState);
        }

        private object[] OnEndIsLoggedIn(System.IAsyncResult result)
        {
            bool retVal = ((ISecurity)(this)).EndIsLoggedIn(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnIsLoggedInCompleted(object state)
        {
            if ((this.IsLoggedInCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsLoggedInCompleted(this, new IsLoggedInCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous IsLoggedIn method
        /// </summary>
        public void IsLoggedInAsync()
        {
            this.IsLoggedInAsync(null);
        }

        /// <summary>
        /// The asynchronous IsLoggedIn method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void IsLoggedInAsync(object userState)
        {
            if ((this.onBeginIsLoggedInDelegate == null))
            {
                this.onBeginIsLoggedInDelegate = new BeginOperationDelegate(this.OnBeginIsLoggedIn);
            }

            if ((this.onEndIsLoggedInDelegate == null))
            {
                this.onEndIsLoggedInDelegate = new EndOperationDelegate(this.OnEndIsLoggedIn);
            }

            if ((this.onIsLoggedInCompletedDelegate == null))
            {
                this.onIsLoggedInCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsLoggedInCompleted);
            }

            base.InvokeAsync(this.onBeginIsLoggedInDelegate, null, this.onEndIsLoggedInDelegate, this.onIsLoggedInCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginLoginUser(string email, string password, string customCredential, bool isPresistent, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLoginUser(email, password, customCredential, isPresistent, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndLoginUser(System.IAsyncResult result)
        {
            return base.Channel.EndLoginUser(result);
        }

        private System.IAsyncResult OnBeginLoginUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string customCredential = ((string)(inValues[2]));
            bool isPresistent = ((bool)(inValues[3]));
            return ((ISecurity)(this)).BeginLoginUser(email, password, customCredential, isPresistent, callback, asyncState);
        }

        private object[] OnEndLoginUser(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndLoginUser(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnLoginUserCompleted(object state)
        {
            if ((this.LoginUserCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginUserCompleted(this, new LoginUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous LoginUser method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="password">The password argument</param>
        /// <param name="customCredential">The customCredential argument</param>
        /// <param name="isPresistent">The isPresistent argument</param>
        public void LoginUserAsync(string email, string password, string customCredential, bool isPresistent)
        {
            this.LoginUserAsync(email, password, customCredential, isPresistent, null);
        }

        /// <summary>
        /// The asynchronous LoginUser method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="password">The password argument</param>
        /// <param name="customCredential">The customCredential argument</param>
        /// <param name="isPresistent">The isPresistent argument</param>
        /// <param name="userState">The operation ID</param>
        public void LoginUserAsync(string email, string password, string customCredential, bool isPresistent, object userState)
        {
            if ((this.onBeginLoginUserDelegate == null))
            {
                this.onBeginLoginUserDelegate = new BeginOperationDelegate(this.OnBeginLoginUser);
            }

            if ((this.onEndLoginUserDelegate == null))
            {
                this.onEndLoginUserDelegate = new EndOperationDelegate(this.OnEndLoginUser);
            }

            if ((this.onLoginUserCompletedDelegate == null))
            {
                this.onLoginUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserCompleted);
            }

            base.InvokeAsync(this.onBeginLoginUserDelegate, new object[]
                    {
                        email,
                        password,
                        customCredential,
                        isPresistent
                    }, this.onEndLoginUserDelegate, this.onLoginUserCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginImpersonate(string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginImpersonate(token, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ISecurity.EndImpersonate(System.IAsyncResult result)
        {
            base.Channel.EndImpersonate(result);
        }

        private System.IAsyncResult OnBeginImpersonate(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string token = ((string)(inValues[0]));
            return ((ISecurity)(this)).BeginImpersonate(token, callback, asyncState);
        }

        private object[] OnEndImpersonate(System.IAsyncResult result)
        {
            ((ISecurity)(this)).EndImpersonate(result);
            return null;
        }

        private void OnImpersonateCompleted(object state)
        {
            if ((this.ImpersonateCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ImpersonateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous Impersonate method
        /// </summary>
        /// <param name="token">The token argument</param>
        public void ImpersonateAsync(string token)
        {
            this.ImpersonateAsync(token, null);
        }

        /// <summary>
        /// The asynchronous Impersonate method
        /// </summary>
        /// <param name="token">The token argument</param>
        /// <param name="userState">The operation ID</param>
        public void ImpersonateAsync(string token, object userState)
        {
            if ((this.onBeginImpersonateDelegate == null))
            {
                this.onBeginImpersonateDelegate = new BeginOperationDelegate(this.OnBeginImpersonate);
            }

            if ((this.onEndImpersonateDelegate == null))
            {
                this.onEndImpersonateDelegate = new EndOperationDelegate(this.OnEndImpersonate);
            }

            if ((this.onImpersonateCompletedDelegate == null))
            {
                this.onImpersonateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImpersonateCompleted);
            }

            base.InvokeAsync(this.onBeginImpersonateDelegate, new object[]
                    {
                        token
                    }, this.onEndImpersonateDelegate, this.onImpersonateCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginLoginForHubSetup(string authToken, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLoginForHubSetup(authToken, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndLoginForHubSetup(System.IAsyncResult result)
        {
            return base.Channel.EndLoginForHubSetup(result);
        }

        private System.IAsyncResult OnBeginLoginForHubSetup(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string authToken = ((string)(inValues[0]));
            return ((ISecurity)(this)).BeginLoginForHubSetup(authToken, callback, asyncState);
        }

        private object[] OnEndLoginForHubSetup(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndLoginForHubSetup(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnLoginForHubSetupCompleted(object state)
        {
            if ((this.LoginForHubSetupCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginForHubSetupCompleted(this, new LoginForHubSetupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous LoginForHubSetup method
        /// </summary>
        /// <param name="authToken">The authToken argument</param>
        public void LoginForHubSetupAsync(string authToken)
        {
            this.LoginForHubSetupAsync(authToken, null);
        }

        /// <summary>
        /// The asynchronous LoginForHubSetup method
        /// </summary>
        /// <param name="authToken">The authToken argument</param>
        /// <param name="userState">The operation ID</param>
        public void LoginForHubSetupAsync(string authToken, object userState)
        {
            if ((this.onBeginLoginForHubSetupDelegate == null))
            {
                this.onBeginLoginForHubSetupDelegate = new BeginOperationDelegate(this.OnBeginLoginForHubSetup);
            }

            if ((this.onEndLoginForHubSetupDelegate == null))
            {
                this.onEndLoginForHubSetupDelegate = new EndOperationDelegate(this.OnEndLoginForHubSetup);
            }

            if ((this.onLoginForHubSetupCompletedDelegate == null))
            {
                this.onLoginForHubSetupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginForHubSetupCompleted);
            }

            base.InvokeAsync(this.onBeginLoginForHubSetupDelegate, new object[]
                    {
                        authToken
                    }, this.onEndLoginForHubSetupDelegate, this.onLoginForHubSetupCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginLoginWithEmailToken(string authToken, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginLoginWithEmailToken(authToken, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndLoginWithEmailToken(System.IAsyncResult result)
        {
            return base.Channel.EndLoginWithEmailToken(result);
        }

        private System.IAsyncResult OnBeginLoginWithEmailToken(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string authToken = ((string)(inValues[0]));
            return ((ISecurity)(this)).BeginLoginWithEmailToken(authToken, callback, asyncState);
        }

        private object[] OnEndLoginWithEmailToken(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndLoginWithEmailToken(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnLoginWithEmailTokenCompleted(object state)
        {
            if ((this.LoginWithEmailTokenCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginWithEmailTokenCompleted(this, new LoginWithEmailTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous LoginWithEmailToken method
        /// </summary>
        /// <param name="authToken">The authToken argument</param>
        public void LoginWithEmailTokenAsync(string authToken)
        {
            this.LoginWithEmailTokenAsync(authToken, null);
        }

        /// <summary>
        /// The asynchronous LoginWithEmailToken method
        /// </summary>
        /// <param name="authToken">The authToken argument</param>
        /// <param name="userState">The operation ID</param>
        public void LoginWithEmailTokenAsync(string authToken, object userState)
        {
            if ((this.onBeginLoginWithEmailTokenDelegate == null))
            {
                this.onBeginLoginWithEmailTokenDelegate = new BeginOperationDelegate(this.OnBeginLoginWithEmailToken);
            }

            if ((this.onEndLoginWithEmailTokenDelegate == null))
            {
                this.onEndLoginWithEmailTokenDelegate = new EndOperationDelegate(this.OnEndLoginWithEmailToken);
            }

            if ((this.onLoginWithEmailTokenCompletedDelegate == null))
            {
                this.onLoginWithEmailTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginWithEmailTokenCompleted);
            }

            base.InvokeAsync(this.onBeginLoginWithEmailTokenDelegate, new object[]
                    {
                        authToken
                    }, this.onEndLoginWithEmailTokenDelegate, this.onLoginWithEmailTokenCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginSendPasswordResetMail(string destination, string documentUri, string assetsUriBase, string resetPageUri, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendPasswordResetMail(destination, documentUri, assetsUriBase, resetPageUri, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int ISecurity.EndSendPasswordResetMail(System.IAsyncResult result)
        {
            return base.Channel.EndSendPasswordResetMail(result);
        }

        private System.IAsyncResult OnBeginSendPasswordResetMail(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string destination = ((string)(inValues[0]));
            string documentUri = ((string)(inValues[1]));
            string assetsUriBase = ((string)(inValues[2]));
            string resetPageUri = ((string)(inValues[3]));
            return ((ISecurity)(this)).BeginSendPasswordResetMail(destination, documentUri, assetsUriBase, resetPageUri, callback, asyncState);
        }

        private object[] OnEndSendPasswordResetMail(System.IAsyncResult result)
        {
            int retVal = ((ISecurity)(this)).EndSendPasswordResetMail(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnSendPasswordResetMailCompleted(object state)
        {
            if ((this.SendPasswordResetMailCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendPasswordResetMailCompleted(this, new SendPasswordResetMailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous SendPasswordResetMail method
        /// </summary>
        /// <param name="destination">The destination argument</param>
        /// <param name="documentUri">The documentUri argument</param>
        /// <param name="assetsUriBase">The assetsUriBase argument</param>
        /// <param name="resetPageUri">The resetPageUri argument</param>
        public void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri)
        {
            this.SendPasswordResetMailAsync(destination, documentUri, assetsUriBase, resetPageUri, null);
        }

        /// <summary>
        /// The asynchronous SendPasswordResetMail method
        /// </summary>
        /// <param name="destination">The destination argument</param>
        /// <param name="documentUri">The documentUri argument</param>
        /// <param name="assetsUriBase">The assetsUriBase argument</param>
        /// <param name="resetPageUri">The resetPageUri argument</param>
        /// <param name="userState">The operation ID</param>
        public void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri, object userState)
        {
            if ((this.onBeginSendPasswordResetMailDelegate == null))
            {
                this.onBeginSendPasswordResetMailDelegate = new BeginOperationDelegate(this.OnBeginSendPasswordResetMail);
            }

            if ((this.onEndSendPasswordResetMailDelegate == null))
            {
                this.onEndSendPasswordResetMailDelegate = new EndOperationDelegate(this.OnEndSendPasswordResetMail);
            }

            if ((this.onSendPasswordResetMailCompletedDelegate == null))
            {
                this.onSendPasswordResetMailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendPasswordResetMailCompleted);
            }

            base.InvokeAsync(this.onBeginSendPasswordResetMailDelegate, new object[]
                    {
                        destination,
                        documentUri,
                        assetsUriBase,
                        resetPageUri
                    }, this.onEndSendPasswordResetMailDelegate, this.onSendPasswordResetMailCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginResetPassword(string token, string password, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginResetPassword(token, password, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int ISecurity.EndResetPassword(System.IAsyncResult result)
        {
            return base.Channel.EndResetPassword(result);
        }

        private System.IAsyncResult OnBeginResetPassword(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string token = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return ((ISecurity)(this)).BeginResetPassword(token, password, callback, asyncState);
        }

        private object[] OnEndResetPassword(System.IAsyncResult result)
        {
            int retVal = ((ISecurity)(this)).EndResetPassword(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnResetPasswordCompleted(object state)
        {
            if ((this.ResetPasswordCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetPasswordCompleted(this, new ResetPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous ResetPassword method
        /// </summary>
        /// <param name="token">The token argument</param>
        /// <param name="password">The password argument</param>
        public void ResetPasswordAsync(string token, string password)
        {
            this.ResetPasswordAsync(token, password, null);
        }

        /// <summary>
        /// The asynchronous ResetPassword method
        /// </summary>
        /// <param name="token">The token argument</param>
        /// <param name="password">The password argument</param>
        /// <param name="userState">The operation ID</param>
        public void ResetPasswordAsync(string token, string password, object userState)
        {
            if ((this.onBeginResetPasswordDelegate == null))
            {
                this.onBeginResetPasswordDelegate = new BeginOperationDelegate(this.OnBeginResetPassword);
            }

            if ((this.onEndResetPasswordDelegate == null))
            {
                this.onEndResetPasswordDelegate = new EndOperationDelegate(this.OnEndResetPassword);
            }

            if ((this.onResetPasswordCompletedDelegate == null))
            {
                this.onResetPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetPasswordCompleted);
            }

            base.InvokeAsync(this.onBeginResetPasswordDelegate, new object[]
                    {
                        token,
                        password
                    }, this.onEndResetPasswordDelegate, this.onResetPasswordCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginAuthorizeOnHousehold(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAuthorizeOnHousehold(householdRequest, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndAuthorizeOnHousehold(System.IAsyncResult result)
        {
            return base.Channel.EndAuthorizeOnHousehold(result);
        }

        private System.IAsyncResult OnBeginAuthorizeOnHousehold(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginAuthorizeOnHousehold(householdRequest, callback, asyncState);
        }

        private object[] OnEndAuthorizeOnHousehold(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndAuthorizeOnHousehold(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnAuthorizeOnHouseholdCompleted(object state)
        {
            if ((this.AuthorizeOnHouseholdCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AuthorizeOnHouseholdCompleted(this, new AuthorizeOnHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous AuthorizeOnHousehold method
        /// </summary>
        /// <param name="householdRequest">The householdRequest argument</param>
        public void AuthorizeOnHouseholdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest)
        {
            this.AuthorizeOnHouseholdAsync(householdRequest, null);
        }

        /// <summary>
        /// The asynchronous AuthorizeOnHousehold method
        /// </summary>
        /// <param name="householdRequest">The householdRequest argument</param>
        /// <param name="userState">The operation ID</param>
        public void AuthorizeOnHouseholdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest, object userState)
        {
            if ((this.onBeginAuthorizeOnHouseholdDelegate == null))
            {
                this.onBeginAuthorizeOnHouseholdDelegate = new BeginOperationDelegate(this.OnBeginAuthorizeOnHousehold);
            }

            if ((this.onEndAuthorizeOnHouseholdDelegate == null))
            {
                this.onEndAuthorizeOnHouseholdDelegate = new EndOperationDelegate(this.OnEndAuthorizeOnHousehold);
            }

            if ((this.onAuthorizeOnHouseholdCompletedDelegate == null))
            {
                this.onAuthorizeOnHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAuthorizeOnHouseholdCompleted);
            }

            base.InvokeAsync(this.onBeginAuthorizeOnHouseholdDelegate, new object[]
                    {
                        householdRequest
                    }, this.onEndAuthorizeOnHouseholdDelegate, this.onAuthorizeOnHouseholdCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginInitiateLogin(string email, string token, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInitiateLogin(email, token, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndInitiateLogin(System.IAsyncResult result)
        {
            return base.Channel.EndInitiateLogin(result);
        }

        private System.IAsyncResult OnBeginInitiateLogin(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string email = ((string)(inValues[0]));
            string token = ((string)(inValues[1]));
            return ((ISecurity)(this)).BeginInitiateLogin(email, token, callback, asyncState);
        }

        private object[] OnEndInitiateLogin(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndInitiateLogin(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnInitiateLoginCompleted(object state)
        {
            if ((this.InitiateLoginCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InitiateLoginCompleted(this, new InitiateLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous InitiateLogin method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="token">The token argument</param>
        public void InitiateLoginAsync(string email, string token)
        {
            this.InitiateLoginAsync(email, token, null);
        }

        /// <summary>
        /// The asynchronous InitiateLogin method
        /// </summary>
        /// <param name="email">The email argument</param>
        /// <param name="token">The token argument</param>
        /// <param name="userState">The operation ID</param>
        public void InitiateLoginAsync(string email, string token, object userState)
        {
            if ((this.onBeginInitiateLoginDelegate == null))
            {
                this.onBeginInitiateLoginDelegate = new BeginOperationDelegate(this.OnBeginInitiateLogin);
            }

            if ((this.onEndInitiateLoginDelegate == null))
            {
                this.onEndInitiateLoginDelegate = new EndOperationDelegate(this.OnEndInitiateLogin);
            }

            if ((this.onInitiateLoginCompletedDelegate == null))
            {
                this.onInitiateLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitiateLoginCompleted);
            }

            base.InvokeAsync(this.onBeginInitiateLoginDelegate, new object[]
                    {
                        email,
                        token
                    }, this.onEndInitiateLoginDelegate, this.onInitiateLoginCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginValidateEmailOrAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginValidateEmailOrAccount(userDetails, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserResponse ISecurity.EndValidateEmailOrAccount(System.IAsyncResult result)
        {
            return base.Channel.EndValidateEmailOrAccount(result);
        }

        private System.IAsyncResult OnBeginValidateEmailOrAccount(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginValidateEmailOrAccount(userDetails, callback, asyncState);
        }

        private object[] OnEndValidateEmailOrAccount(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserResponse retVal = ((ISecurity)(this)).EndValidateEmailOrAccount(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnValidateEmailOrAccountCompleted(object state)
        {
            if ((this.ValidateEmailOrAccountCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ValidateEmailOrAccountCompleted(this, new ValidateEmailOrAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous ValidateEmailOrAccount method
        /// </summary>
        /// <param name="userDetails">The userDetails argument</param>
        public void ValidateEmailOrAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails)
        {
            this.ValidateEmailOrAccountAsync(userDetails, null);
        }

        /// <summary>
        /// The asynchronous ValidateEmailOrAccount method
        /// </summary>
        /// <param name="userDetails">The userDetails argument</param>
        /// <param name="userState">The operation ID</param>
        public void ValidateEmailOrAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, object userState)
        {
            if ((this.onBeginValidateEmailOrAccountDelegate == null))
            {
                this.onBeginValidateEmailOrAccountDelegate = new BeginOperationDelegate(this.OnBeginValidateEmailOrAccount);
            }

            if ((this.onEndValidateEmailOrAccountDelegate == null))
            {
                this.onEndValidateEmailOrAccountDelegate = new EndOperationDelegate(this.OnEndValidateEmailOrAccount);
            }

            if ((this.onValidateEmailOrAccountCompletedDelegate == null))
            {
                this.onValidateEmailOrAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateEmailOrAccountCompleted);
            }

            base.InvokeAsync(this.onBeginValidateEmailOrAccountDelegate, new object[]
                    {
                        userDetails
                    }, this.onEndValidateEmailOrAccountDelegate, this.onValidateEmailOrAccountCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginSignUp(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest signUpRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSignUp(signUpRequest, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse ISecurity.EndSignUp(System.IAsyncResult result)
        {
            return base.Channel.EndSignUp(result);
        }

        private System.IAsyncResult OnBeginSignUp(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest signUpRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginSignUp(signUpRequest, callback, asyncState);
        }

        private object[] OnEndSignUp(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse retVal = ((ISecurity)(this)).EndSignUp(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnSignUpCompleted(object state)
        {
            if ((this.SignUpCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SignUpCompleted(this, new SignUpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous SignUp method
        /// </summary>
        /// <param name="signUpRequest">The signUpRequest argument</param>
        public void SignUpAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest signUpRequest)
        {
            this.SignUpAsync(signUpRequest, null);
        }

        /// <summary>
        /// The asynchronous SignUp method
        /// </summary>
        /// <param name="signUpRequest">The signUpRequest argument</param>
        /// <param name="userState">The operation ID</param>
        public void SignUpAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest signUpRequest, object userState)
        {
            if ((this.onBeginSignUpDelegate == null))
            {
                this.onBeginSignUpDelegate = new BeginOperationDelegate(this.OnBeginSignUp);
            }

            if ((this.onEndSignUpDelegate == null))
            {
                this.onEndSignUpDelegate = new EndOperationDelegate(this.OnEndSignUp);
            }

            if ((this.onSignUpCompletedDelegate == null))
            {
                this.onSignUpCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignUpCompleted);
            }

            base.InvokeAsync(this.onBeginSignUpDelegate, new object[]
                    {
                        signUpRequest
                    }, this.onEndSignUpDelegate, this.onSignUpCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginSignIn(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest signInRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSignIn(signInRequest, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndSignIn(System.IAsyncResult result)
        {
            return base.Channel.EndSignIn(result);
        }

        private System.IAsyncResult OnBeginSignIn(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest signInRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginSignIn(signInRequest, callback, asyncState);
        }

        private object[] OnEndSignIn(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndSignIn(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnSignInCompleted(object state)
        {
            if ((this.SignInCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SignInCompleted(this, new SignInCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous SignIn method
        /// </summary>
        /// <param name="signInRequest">The signInRequest argument</param>
        public void SignInAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest signInRequest)
        {
            this.SignInAsync(signInRequest, null);
        }

        /// <summary>
        /// The asynchronous SignIn method
        /// </summary>
        /// <param name="signInRequest">The signInRequest argument</param>
        /// <param name="userState">The operation ID</param>
        public void SignInAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest signInRequest, object userState)
        {
            if ((this.onBeginSignInDelegate == null))
            {
                this.onBeginSignInDelegate = new BeginOperationDelegate(this.OnBeginSignIn);
            }

            if ((this.onEndSignInDelegate == null))
            {
                this.onEndSignInDelegate = new EndOperationDelegate(this.OnEndSignIn);
            }

            if ((this.onSignInCompletedDelegate == null))
            {
                this.onSignInCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignInCompleted);
            }

            base.InvokeAsync(this.onBeginSignInDelegate, new object[]
                    {
                        signInRequest
                    }, this.onEndSignInDelegate, this.onSignInCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginSignIn2(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request signInRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSignIn2(signInRequest, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse ISecurity.EndSignIn2(System.IAsyncResult result)
        {
            return base.Channel.EndSignIn2(result);
        }

        private System.IAsyncResult OnBeginSignIn2(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request signInRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request)(inValues[0]));
            return ((ISecurity)(this)).BeginSignIn2(signInRequest, callback, asyncState);
        }

        private object[] OnEndSignIn2(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse retVal = ((ISecurity)(this)).EndSignIn2(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnSignIn2Completed(object state)
        {
            if ((this.SignIn2Completed != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SignIn2Completed(this, new SignIn2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous SignIn2 method
        /// </summary>
        /// <param name="signInRequest">The signInRequest argument</param>
        public void SignIn2Async(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request signInRequest)
        {
            this.SignIn2Async(signInRequest, null);
        }

        /// <summary>
        /// The asynchronous SignIn2 method
        /// </summary>
        /// <param name="signInRequest">The signInRequest argument</param>
        /// <param name="userState">The operation ID</param>
        public void SignIn2Async(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request signInRequest, object userState)
        {
            if ((this.onBeginSignIn2Delegate == null))
            {
                this.onBeginSignIn2Delegate = new BeginOperationDelegate(this.OnBeginSignIn2);
            }

            if ((this.onEndSignIn2Delegate == null))
            {
                this.onEndSignIn2Delegate = new EndOperationDelegate(this.OnEndSignIn2);
            }

            if ((this.onSignIn2CompletedDelegate == null))
            {
                this.onSignIn2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSignIn2Completed);
            }

            base.InvokeAsync(this.onBeginSignIn2Delegate, new object[]
                    {
                        signInRequest
                    }, this.onEndSignIn2Delegate, this.onSignIn2CompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginGetUserInfo(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetUserInfo(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoResult ISecurity.EndGetUserInfo(System.IAsyncResult result)
        {
            return base.Channel.EndGetUserInfo(result);
        }

        private System.IAsyncResult OnBeginGetUserInfo(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginGetUserInfo(request, callback, asyncState);
        }

        private object[] OnEndGetUserInfo(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoResult retVal = ((ISecurity)(this)).EndGetUserInfo(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnGetUserInfoCompleted(object state)
        {
            if ((this.GetUserInfoCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUserInfoCompleted(this, new GetUserInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous GetUserInfo method
        /// </summary>
        /// <param name="request">The request argument</param>
        public void GetUserInfoAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest request)
        {
            this.GetUserInfoAsync(request, null);
        }

        /// <summary>
        /// The asynchronous GetUserInfo method
        /// </summary>
        /// <param name="request">The request argument</param>
        /// <param name="userState">The operation ID</param>
        public void GetUserInfoAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest request, object userState)
        {
            if ((this.onBeginGetUserInfoDelegate == null))
            {
                this.onBeginGetUserInfoDelegate = new BeginOperationDelegate(this.OnBeginGetUserInfo);
            }

            if ((this.onEndGetUserInfoDelegate == null))
            {
                this.onEndGetUserInfoDelegate = new EndOperationDelegate(this.OnEndGetUserInfo);
            }

            if ((this.onGetUserInfoCompletedDelegate == null))
            {
                this.onGetUserInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserInfoCompleted);
            }

            base.InvokeAsync(this.onBeginGetUserInfoDelegate, new object[]
                    {
                        request
                    }, this.onEndGetUserInfoDelegate, this.onGetUserInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ISecurity.BeginGetADLDSUserDetails(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetADLDSUserDetails(userDetails, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralADUserDetails ISecurity.EndGetADLDSUserDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetADLDSUserDetails(result);
        }

        private System.IAsyncResult OnBeginGetADLDSUserDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest)(inValues[0]));
            return ((ISecurity)(this)).BeginGetADLDSUserDetails(userDetails, callback, asyncState);
        }

        private object[] OnEndGetADLDSUserDetails(System.IAsyncResult result)
        {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralADUserDetails retVal = ((ISecurity)(this)).EndGetADLDSUserDetails(result);
            return new object[]
                {
                    retVal
                };
        }

        private void OnGetADLDSUserDetailsCompleted(object state)
        {
            if ((this.GetADLDSUserDetailsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetADLDSUserDetailsCompleted(this, new GetADLDSUserDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous GetADLDSUserDetails method
        /// </summary>
        /// <param name="userDetails">The userDetails argument</param>
        public void GetADLDSUserDetailsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails)
        {
            this.GetADLDSUserDetailsAsync(userDetails, null);
        }

        /// <summary>
        /// The asynchronous GetADLDSUserDetails method
        /// </summary>
        /// <param name="userDetails">The userDetails argument</param>
        /// <param name="userState">The operation ID</param>
        public void GetADLDSUserDetailsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, object userState)
        {
            if ((this.onBeginGetADLDSUserDetailsDelegate == null))
            {
                this.onBeginGetADLDSUserDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetADLDSUserDetails);
            }

            if ((this.onEndGetADLDSUserDetailsDelegate == null))
            {
                this.onEndGetADLDSUserDetailsDelegate = new EndOperationDelegate(this.OnEndGetADLDSUserDetails);
            }

            if ((this.onGetADLDSUserDetailsCompletedDelegate == null))
            {
                this.onGetADLDSUserDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetADLDSUserDetailsCompleted);
            }

            base.InvokeAsync(this.onBeginGetADLDSUserDetailsDelegate, new object[]
                    {
                        userDetails
                    }, this.onEndGetADLDSUserDetailsDelegate, this.onGetADLDSUserDetailsCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }

        private object[] OnEndOpen(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state)
        {
            if ((this.OpenCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous Open method
        /// </summary>
        public void OpenAsync()
        {
            this.OpenAsync(null);
        }

        /// <summary>
        /// The asynchronous Open method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void OpenAsync(object userState)
        {
            if ((this.onBeginOpenDelegate == null))
            {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }

            if ((this.onEndOpenDelegate == null))
            {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }

            if ((this.onOpenCompletedDelegate == null))
            {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }

            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(System.IAsyncResult result)
        {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if ((this.CloseCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// The asynchronous Close method
        /// </summary>
        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        /// <summary>
        /// The asynchronous Close method
        /// </summary>
        /// <param name="userState">The operation ID</param>
        public void CloseAsync(object userState)
        {
            if ((this.onBeginCloseDelegate == null))
            {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }

            if ((this.onEndCloseDelegate == null))
            {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }

            if ((this.onCloseCompletedDelegate == null))
            {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }

            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        /// <summary>
        /// Creates the proxy channel used by this client
        /// </summary>
        /// <returns>A new <see cref="SecurityClientChannel"/> instance</returns>
        protected override ISecurity CreateChannel()
        {
            return new SecurityClientChannel(this);
        }

        /// <summary>
        /// The proxy channel class
        /// </summary>
        private class SecurityClientChannel : System.ServiceModel.ClientBase<ISecurity>.ChannelBase<ISecurity>, ISecurity
        {

            /// <summary>
            /// The client proxy channel for <see cref="ISecurity"/>
            /// </summary>
            /// <param name="client">The <see cref="ISecurity"/> client</param>
            public SecurityClientChannel(System.ServiceModel.ClientBase<ISecurity> client)
                : base(client)
            {
            }

            public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[0];
                return base.BeginInvoke("Ping", _args, callback, asyncState);
            }

            public System.DateTime EndPing(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((System.DateTime)(base.EndInvoke("Ping", _args, result)));
            }

            public System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[0];
                return base.BeginInvoke("BuildInfo", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.BuildInfo EndBuildInfo(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
            }

            public System.IAsyncResult BeginGetUserAuthToken(string email, string password, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[2];
                _args[0] = email;
                _args[1] = password;
                return base.BeginInvoke("GetUserAuthToken", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse EndGetUserAuthToken(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse)(base.EndInvoke("GetUserAuthToken", _args, result)));
            }

            public System.IAsyncResult BeginGetAuthenticatedUserAuthToken(long accountId, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = accountId;
                return base.BeginInvoke("GetAuthenticatedUserAuthToken", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse EndGetAuthenticatedUserAuthToken(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserAuthTokenResponse)(base.EndInvoke("GetAuthenticatedUserAuthToken", _args, result)));
            }

            public System.IAsyncResult BeginCreateUserAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountRequest request, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = request;
                return base.BeginInvoke("CreateUserAccount", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse EndCreateUserAccount(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse)(base.EndInvoke("CreateUserAccount", _args, result)));
            }

            public System.IAsyncResult BeginLogoutUser(System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[0];
                return base.BeginInvoke("LogoutUser", _args, callback, asyncState);
            }

            public void EndLogoutUser(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                base.EndInvoke("LogoutUser", _args, result);
            }

            public System.IAsyncResult BeginIsLoggedIn(System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[0];
                return base.BeginInvoke("IsLoggedIn", _args, callback, asyncState);
            }

            public bool EndIsLoggedIn(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((bool)(base.EndInvoke("IsLoggedIn", _args, result)));
            }

            public System.IAsyncResult BeginLoginUser(string email, string password, string customCredential, bool isPresistent, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = email;
                _args[1] = password;
                _args[2] = customCredential;
                _args[3] = isPresistent;
                return base.BeginInvoke("LoginUser", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndLoginUser(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("LoginUser", _args, result)));
            }

            public System.IAsyncResult BeginImpersonate(string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = token;
                return base.BeginInvoke("Impersonate", _args, callback, asyncState);
            }

            public void EndImpersonate(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                base.EndInvoke("Impersonate", _args, result);
            }

            public System.IAsyncResult BeginLoginForHubSetup(string authToken, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = authToken;
                return base.BeginInvoke("LoginForHubSetup", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndLoginForHubSetup(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("LoginForHubSetup", _args, result)));
            }

            public System.IAsyncResult BeginLoginWithEmailToken(string authToken, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = authToken;
                return base.BeginInvoke("LoginWithEmailToken", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndLoginWithEmailToken(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("LoginWithEmailToken", _args, result)));
            }

            public System.IAsyncResult BeginSendPasswordResetMail(string destination, string documentUri, string assetsUriBase, string resetPageUri, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[4];
                _args[0] = destination;
                _args[1] = documentUri;
                _args[2] = assetsUriBase;
                _args[3] = resetPageUri;
                return base.BeginInvoke("SendPasswordResetMail", _args, callback, asyncState);
            }

            public int EndSendPasswordResetMail(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((int)(base.EndInvoke("SendPasswordResetMail", _args, result)));
            }

            public System.IAsyncResult BeginResetPassword(string token, string password, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[2];
                _args[0] = token;
                _args[1] = password;
                return base.BeginInvoke("ResetPassword", _args, callback, asyncState);
            }

            public int EndResetPassword(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((int)(base.EndInvoke("ResetPassword", _args, result)));
            }

            public System.IAsyncResult BeginAuthorizeOnHousehold(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = householdRequest;
                return base.BeginInvoke("AuthorizeOnHousehold", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndAuthorizeOnHousehold(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("AuthorizeOnHousehold", _args, result)));
            }

            public System.IAsyncResult BeginInitiateLogin(string email, string token, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[2];
                _args[0] = email;
                _args[1] = token;
                return base.BeginInvoke("InitiateLogin", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndInitiateLogin(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("InitiateLogin", _args, result)));
            }

            public System.IAsyncResult BeginValidateEmailOrAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = userDetails;
                return base.BeginInvoke("ValidateEmailOrAccount", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserResponse EndValidateEmailOrAccount(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserResponse)(base.EndInvoke("ValidateEmailOrAccount", _args, result)));
            }

            public System.IAsyncResult BeginSignUp(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignUpRequest signUpRequest, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = signUpRequest;
                return base.BeginInvoke("SignUp", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse EndSignUp(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.CreateAccountResponse)(base.EndInvoke("SignUp", _args, result)));
            }

            public System.IAsyncResult BeginSignIn(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignInRequest signInRequest, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = signInRequest;
                return base.BeginInvoke("SignIn", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndSignIn(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("SignIn", _args, result)));
            }

            public System.IAsyncResult BeginSignIn2(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.SignIn2Request signInRequest, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = signInRequest;
                return base.BeginInvoke("SignIn2", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse EndSignIn2(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.LoginResponse)(base.EndInvoke("SignIn2", _args, result)));
            }

            public System.IAsyncResult BeginGetUserInfo(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoRequest request, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = request;
                return base.BeginInvoke("GetUserInfo", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoResult EndGetUserInfo(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.UserInfoResult)(base.EndInvoke("GetUserInfo", _args, result)));
            }

            public System.IAsyncResult BeginGetADLDSUserDetails(Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState)
            {
                object[] _args = new object[1];
                _args[0] = userDetails;
                return base.BeginInvoke("GetADLDSUserDetails", _args, callback, asyncState);
            }

            public Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralADUserDetails EndGetADLDSUserDetails(System.IAsyncResult result)
            {
                object[] _args = new object[0];
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector.GeneralADUserDetails)(base.EndInvoke("GetADLDSUserDetails", _args, result)));
            }
        }
    }
}
