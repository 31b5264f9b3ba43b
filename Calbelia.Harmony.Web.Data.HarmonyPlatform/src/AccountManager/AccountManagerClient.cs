namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AccountManagerClient : System.ServiceModel.ClientBase<IAccountManager>, IAccountManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IAccountManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginImpersonateDelegate;
        
        private EndOperationDelegate onEndImpersonateDelegate;
        
        private System.Threading.SendOrPostCallback onImpersonateCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMyAccountDelegate;
        
        private EndOperationDelegate onEndGetMyAccountDelegate;
        
        private System.Threading.SendOrPostCallback onGetMyAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateNewAccountInHouseholdDelegate;
        
        private EndOperationDelegate onEndCreateNewAccountInHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onCreateNewAccountInHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateNewAccountInMyHouseholdDelegate;
        
        private EndOperationDelegate onEndCreateNewAccountInMyHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onCreateNewAccountInMyHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginRemoveAccountFromHouseholdDelegate;
        
        private EndOperationDelegate onEndRemoveAccountFromHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAccountFromHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdatePasswordByPasswordAnswerDelegate;
        
        private EndOperationDelegate onEndUpdatePasswordByPasswordAnswerDelegate;
        
        private System.Threading.SendOrPostCallback onUpdatePasswordByPasswordAnswerCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdatePasswordByOldPasswordDelegate;
        
        private EndOperationDelegate onEndUpdatePasswordByOldPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onUpdatePasswordByOldPasswordCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdatePasswordQuestionAndAnswerDelegate;
        
        private EndOperationDelegate onEndUpdatePasswordQuestionAndAnswerDelegate;
        
        private System.Threading.SendOrPostCallback onUpdatePasswordQuestionAndAnswerCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPasswordQuestionDelegate;
        
        private EndOperationDelegate onEndGetPasswordQuestionDelegate;
        
        private System.Threading.SendOrPostCallback onGetPasswordQuestionCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddSetupRatingDelegate;
        
        private EndOperationDelegate onEndAddSetupRatingDelegate;
        
        private System.Threading.SendOrPostCallback onAddSetupRatingCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMyHouseholdDelegate;
        
        private EndOperationDelegate onEndGetMyHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onGetMyHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetHouseholdDelegate;
        
        private EndOperationDelegate onEndGetHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onGetHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginStartSetupSessionDelegate;
        
        private EndOperationDelegate onEndStartSetupSessionDelegate;
        
        private System.Threading.SendOrPostCallback onStartSetupSessionCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMyAccountPropertiesDelegate;
        
        private EndOperationDelegate onEndUpdateMyAccountPropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMyAccountPropertiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateAccountPropertiesDelegate;
        
        private EndOperationDelegate onEndUpdateAccountPropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAccountPropertiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateUserPropertiesDelegate;
        
        private EndOperationDelegate onEndUpdateUserPropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateUserPropertiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureUpdateAccountPropertiesDelegate;
        
        private EndOperationDelegate onEndSecureUpdateAccountPropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onSecureUpdateAccountPropertiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureControllerHandshakeDelegate;
        
        private EndOperationDelegate onEndSecureControllerHandshakeDelegate;
        
        private System.Threading.SendOrPostCallback onSecureControllerHandshakeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureControllerCreateAccountDelegate;
        
        private EndOperationDelegate onEndSecureControllerCreateAccountDelegate;
        
        private System.Threading.SendOrPostCallback onSecureControllerCreateAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureControllerLoginDelegate;
        
        private EndOperationDelegate onEndSecureControllerLoginDelegate;
        
        private System.Threading.SendOrPostCallback onSecureControllerLoginCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteContextDelegate;
        
        private EndOperationDelegate onEndGetRemoteContextDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteContextCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMyHouseholdDelegate;
        
        private EndOperationDelegate onEndUpdateMyHouseholdDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMyHouseholdCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutExternalAccountDataDelegate;
        
        private EndOperationDelegate onEndPutExternalAccountDataDelegate;
        
        private System.Threading.SendOrPostCallback onPutExternalAccountDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetExternalAccountDataDelegate;
        
        private EndOperationDelegate onEndGetExternalAccountDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetExternalAccountDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginCheckEmailAvailabilityDelegate;
        
        private EndOperationDelegate onEndCheckEmailAvailabilityDelegate;
        
        private System.Threading.SendOrPostCallback onCheckEmailAvailabilityCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEmailPreferencesDelegate;
        
        private EndOperationDelegate onEndGetEmailPreferencesDelegate;
        
        private System.Threading.SendOrPostCallback onGetEmailPreferencesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveEmailPreferencesDelegate;
        
        private EndOperationDelegate onEndSaveEmailPreferencesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveEmailPreferencesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateUserDelegate;
        
        private EndOperationDelegate onEndUpdateUserDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureRenameUserDelegate;
        
        private EndOperationDelegate onEndSecureRenameUserDelegate;
        
        private System.Threading.SendOrPostCallback onSecureRenameUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginChangeClaimsDelegate;
        
        private EndOperationDelegate onEndChangeClaimsDelegate;
        
        private System.Threading.SendOrPostCallback onChangeClaimsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public AccountManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IAccountManager), "AccountManager.IAccountManager")) {
        }
        
        public AccountManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public AccountManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public AccountManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public AccountManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding conta" +
                            "ins an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ImpersonateCompleted;
        
        public event System.EventHandler<GetMyAccountCompletedEventArgs> GetMyAccountCompleted;
        
        public event System.EventHandler<CreateNewAccountInHouseholdCompletedEventArgs> CreateNewAccountInHouseholdCompleted;
        
        public event System.EventHandler<CreateNewAccountInMyHouseholdCompletedEventArgs> CreateNewAccountInMyHouseholdCompleted;
        
        public event System.EventHandler<RemoveAccountFromHouseholdCompletedEventArgs> RemoveAccountFromHouseholdCompleted;
        
        public event System.EventHandler<UpdatePasswordByPasswordAnswerCompletedEventArgs> UpdatePasswordByPasswordAnswerCompleted;
        
        public event System.EventHandler<UpdatePasswordByOldPasswordCompletedEventArgs> UpdatePasswordByOldPasswordCompleted;
        
        public event System.EventHandler<UpdatePasswordQuestionAndAnswerCompletedEventArgs> UpdatePasswordQuestionAndAnswerCompleted;
        
        public event System.EventHandler<GetPasswordQuestionCompletedEventArgs> GetPasswordQuestionCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddSetupRatingCompleted;
        
        public event System.EventHandler<GetMyHouseholdCompletedEventArgs> GetMyHouseholdCompleted;
        
        public event System.EventHandler<GetHouseholdCompletedEventArgs> GetHouseholdCompleted;
        
        public event System.EventHandler<StartSetupSessionCompletedEventArgs> StartSetupSessionCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateMyAccountPropertiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateAccountPropertiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateUserPropertiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SecureUpdateAccountPropertiesCompleted;
        
        public event System.EventHandler<SecureControllerHandshakeCompletedEventArgs> SecureControllerHandshakeCompleted;
        
        public event System.EventHandler<SecureControllerCreateAccountCompletedEventArgs> SecureControllerCreateAccountCompleted;
        
        public event System.EventHandler<SecureControllerLoginCompletedEventArgs> SecureControllerLoginCompleted;
        
        public event System.EventHandler<GetRemoteContextCompletedEventArgs> GetRemoteContextCompleted;
        
        public event System.EventHandler<UpdateMyHouseholdCompletedEventArgs> UpdateMyHouseholdCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutExternalAccountDataCompleted;
        
        public event System.EventHandler<GetExternalAccountDataCompletedEventArgs> GetExternalAccountDataCompleted;
        
        public event System.EventHandler<CheckEmailAvailabilityCompletedEventArgs> CheckEmailAvailabilityCompleted;
        
        public event System.EventHandler<GetEmailPreferencesCompletedEventArgs> GetEmailPreferencesCompleted;
        
        public event System.EventHandler<SaveEmailPreferencesCompletedEventArgs> SaveEmailPreferencesCompleted;
        
        public event System.EventHandler<UpdateUserCompletedEventArgs> UpdateUserCompleted;
        
        public event System.EventHandler<SecureRenameUserCompletedEventArgs> SecureRenameUserCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ChangeClaimsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IAccountManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IAccountManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IAccountManager)(this)).EndPing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IAccountManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IAccountManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IAccountManager)(this)).EndBuildInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            if ((this.BuildInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginImpersonate(string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImpersonate(token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndImpersonate(System.IAsyncResult result) {
            base.Channel.EndImpersonate(result);
        }
        
        private System.IAsyncResult OnBeginImpersonate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string token = ((string)(inValues[0]));
            return ((IAccountManager)(this)).BeginImpersonate(token, callback, asyncState);
        }
        
        private object[] OnEndImpersonate(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndImpersonate(result);
            return null;
        }
        
        private void OnImpersonateCompleted(object state) {
            if ((this.ImpersonateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ImpersonateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ImpersonateAsync(string token) {
            this.ImpersonateAsync(token, null);
        }
        
        public void ImpersonateAsync(string token, object userState) {
            if ((this.onBeginImpersonateDelegate == null)) {
                this.onBeginImpersonateDelegate = new BeginOperationDelegate(this.OnBeginImpersonate);
            }
            if ((this.onEndImpersonateDelegate == null)) {
                this.onEndImpersonateDelegate = new EndOperationDelegate(this.OnEndImpersonate);
            }
            if ((this.onImpersonateCompletedDelegate == null)) {
                this.onImpersonateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImpersonateCompleted);
            }
            base.InvokeAsync(this.onBeginImpersonateDelegate, new object[] {
                        token}, this.onEndImpersonateDelegate, this.onImpersonateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetMyAccount(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMyAccount(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Account IAccountManager.EndGetMyAccount(System.IAsyncResult result) {
            return base.Channel.EndGetMyAccount(result);
        }
        
        private System.IAsyncResult OnBeginGetMyAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IAccountManager)(this)).BeginGetMyAccount(callback, asyncState);
        }
        
        private object[] OnEndGetMyAccount(System.IAsyncResult result) {
            Account retVal = ((IAccountManager)(this)).EndGetMyAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMyAccountCompleted(object state) {
            if ((this.GetMyAccountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMyAccountCompleted(this, new GetMyAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMyAccountAsync() {
            this.GetMyAccountAsync(null);
        }
        
        public void GetMyAccountAsync(object userState) {
            if ((this.onBeginGetMyAccountDelegate == null)) {
                this.onBeginGetMyAccountDelegate = new BeginOperationDelegate(this.OnBeginGetMyAccount);
            }
            if ((this.onEndGetMyAccountDelegate == null)) {
                this.onEndGetMyAccountDelegate = new EndOperationDelegate(this.OnEndGetMyAccount);
            }
            if ((this.onGetMyAccountCompletedDelegate == null)) {
                this.onGetMyAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMyAccountCompleted);
            }
            base.InvokeAsync(this.onBeginGetMyAccountDelegate, null, this.onEndGetMyAccountDelegate, this.onGetMyAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginCreateNewAccountInHousehold(bool contactMe, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateNewAccountInHousehold(contactMe, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Account IAccountManager.EndCreateNewAccountInHousehold(System.IAsyncResult result) {
            return base.Channel.EndCreateNewAccountInHousehold(result);
        }
        
        private System.IAsyncResult OnBeginCreateNewAccountInHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            bool contactMe = ((bool)(inValues[0]));
            return ((IAccountManager)(this)).BeginCreateNewAccountInHousehold(contactMe, callback, asyncState);
        }
        
        private object[] OnEndCreateNewAccountInHousehold(System.IAsyncResult result) {
            Account retVal = ((IAccountManager)(this)).EndCreateNewAccountInHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateNewAccountInHouseholdCompleted(object state) {
            if ((this.CreateNewAccountInHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateNewAccountInHouseholdCompleted(this, new CreateNewAccountInHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateNewAccountInHouseholdAsync(bool contactMe) {
            this.CreateNewAccountInHouseholdAsync(contactMe, null);
        }
        
        public void CreateNewAccountInHouseholdAsync(bool contactMe, object userState) {
            if ((this.onBeginCreateNewAccountInHouseholdDelegate == null)) {
                this.onBeginCreateNewAccountInHouseholdDelegate = new BeginOperationDelegate(this.OnBeginCreateNewAccountInHousehold);
            }
            if ((this.onEndCreateNewAccountInHouseholdDelegate == null)) {
                this.onEndCreateNewAccountInHouseholdDelegate = new EndOperationDelegate(this.OnEndCreateNewAccountInHousehold);
            }
            if ((this.onCreateNewAccountInHouseholdCompletedDelegate == null)) {
                this.onCreateNewAccountInHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateNewAccountInHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginCreateNewAccountInHouseholdDelegate, new object[] {
                        contactMe}, this.onEndCreateNewAccountInHouseholdDelegate, this.onCreateNewAccountInHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginCreateNewAccountInMyHousehold(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateNewAccountInMyHousehold(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Account IAccountManager.EndCreateNewAccountInMyHousehold(System.IAsyncResult result) {
            return base.Channel.EndCreateNewAccountInMyHousehold(result);
        }
        
        private System.IAsyncResult OnBeginCreateNewAccountInMyHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IAccountManager)(this)).BeginCreateNewAccountInMyHousehold(callback, asyncState);
        }
        
        private object[] OnEndCreateNewAccountInMyHousehold(System.IAsyncResult result) {
            Account retVal = ((IAccountManager)(this)).EndCreateNewAccountInMyHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateNewAccountInMyHouseholdCompleted(object state) {
            if ((this.CreateNewAccountInMyHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateNewAccountInMyHouseholdCompleted(this, new CreateNewAccountInMyHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateNewAccountInMyHouseholdAsync() {
            this.CreateNewAccountInMyHouseholdAsync(null);
        }
        
        public void CreateNewAccountInMyHouseholdAsync(object userState) {
            if ((this.onBeginCreateNewAccountInMyHouseholdDelegate == null)) {
                this.onBeginCreateNewAccountInMyHouseholdDelegate = new BeginOperationDelegate(this.OnBeginCreateNewAccountInMyHousehold);
            }
            if ((this.onEndCreateNewAccountInMyHouseholdDelegate == null)) {
                this.onEndCreateNewAccountInMyHouseholdDelegate = new EndOperationDelegate(this.OnEndCreateNewAccountInMyHousehold);
            }
            if ((this.onCreateNewAccountInMyHouseholdCompletedDelegate == null)) {
                this.onCreateNewAccountInMyHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateNewAccountInMyHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginCreateNewAccountInMyHouseholdDelegate, null, this.onEndCreateNewAccountInMyHouseholdDelegate, this.onCreateNewAccountInMyHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginRemoveAccountFromHousehold(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAccountFromHousehold(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveAccountFromHouseholdResult IAccountManager.EndRemoveAccountFromHousehold(System.IAsyncResult result) {
            return base.Channel.EndRemoveAccountFromHousehold(result);
        }
        
        private System.IAsyncResult OnBeginRemoveAccountFromHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IAccountManager)(this)).BeginRemoveAccountFromHousehold(accountId, callback, asyncState);
        }
        
        private object[] OnEndRemoveAccountFromHousehold(System.IAsyncResult result) {
            RemoveAccountFromHouseholdResult retVal = ((IAccountManager)(this)).EndRemoveAccountFromHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveAccountFromHouseholdCompleted(object state) {
            if ((this.RemoveAccountFromHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAccountFromHouseholdCompleted(this, new RemoveAccountFromHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RemoveAccountFromHouseholdAsync(AccountId accountId) {
            this.RemoveAccountFromHouseholdAsync(accountId, null);
        }
        
        public void RemoveAccountFromHouseholdAsync(AccountId accountId, object userState) {
            if ((this.onBeginRemoveAccountFromHouseholdDelegate == null)) {
                this.onBeginRemoveAccountFromHouseholdDelegate = new BeginOperationDelegate(this.OnBeginRemoveAccountFromHousehold);
            }
            if ((this.onEndRemoveAccountFromHouseholdDelegate == null)) {
                this.onEndRemoveAccountFromHouseholdDelegate = new EndOperationDelegate(this.OnEndRemoveAccountFromHousehold);
            }
            if ((this.onRemoveAccountFromHouseholdCompletedDelegate == null)) {
                this.onRemoveAccountFromHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAccountFromHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAccountFromHouseholdDelegate, new object[] {
                        accountId}, this.onEndRemoveAccountFromHouseholdDelegate, this.onRemoveAccountFromHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdatePasswordByPasswordAnswer(string email, string password, string passwordAnswer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePasswordByPasswordAnswer(email, password, passwordAnswer, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndUpdatePasswordByPasswordAnswer(System.IAsyncResult result) {
            return base.Channel.EndUpdatePasswordByPasswordAnswer(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePasswordByPasswordAnswer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string passwordAnswer = ((string)(inValues[2]));
            return ((IAccountManager)(this)).BeginUpdatePasswordByPasswordAnswer(email, password, passwordAnswer, callback, asyncState);
        }
        
        private object[] OnEndUpdatePasswordByPasswordAnswer(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndUpdatePasswordByPasswordAnswer(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdatePasswordByPasswordAnswerCompleted(object state) {
            if ((this.UpdatePasswordByPasswordAnswerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePasswordByPasswordAnswerCompleted(this, new UpdatePasswordByPasswordAnswerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer) {
            this.UpdatePasswordByPasswordAnswerAsync(email, password, passwordAnswer, null);
        }
        
        public void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer, object userState) {
            if ((this.onBeginUpdatePasswordByPasswordAnswerDelegate == null)) {
                this.onBeginUpdatePasswordByPasswordAnswerDelegate = new BeginOperationDelegate(this.OnBeginUpdatePasswordByPasswordAnswer);
            }
            if ((this.onEndUpdatePasswordByPasswordAnswerDelegate == null)) {
                this.onEndUpdatePasswordByPasswordAnswerDelegate = new EndOperationDelegate(this.OnEndUpdatePasswordByPasswordAnswer);
            }
            if ((this.onUpdatePasswordByPasswordAnswerCompletedDelegate == null)) {
                this.onUpdatePasswordByPasswordAnswerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePasswordByPasswordAnswerCompleted);
            }
            base.InvokeAsync(this.onBeginUpdatePasswordByPasswordAnswerDelegate, new object[] {
                        email,
                        password,
                        passwordAnswer}, this.onEndUpdatePasswordByPasswordAnswerDelegate, this.onUpdatePasswordByPasswordAnswerCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdatePasswordByOldPassword(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePasswordByOldPassword(email, oldPassword, newPassword, socialIdentity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndUpdatePasswordByOldPassword(System.IAsyncResult result) {
            return base.Channel.EndUpdatePasswordByOldPassword(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePasswordByOldPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string oldPassword = ((string)(inValues[1]));
            string newPassword = ((string)(inValues[2]));
            SocialIdentity socialIdentity = ((SocialIdentity)(inValues[3]));
            return ((IAccountManager)(this)).BeginUpdatePasswordByOldPassword(email, oldPassword, newPassword, socialIdentity, callback, asyncState);
        }
        
        private object[] OnEndUpdatePasswordByOldPassword(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndUpdatePasswordByOldPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdatePasswordByOldPasswordCompleted(object state) {
            if ((this.UpdatePasswordByOldPasswordCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePasswordByOldPasswordCompleted(this, new UpdatePasswordByOldPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity) {
            this.UpdatePasswordByOldPasswordAsync(email, oldPassword, newPassword, socialIdentity, null);
        }
        
        public void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity, object userState) {
            if ((this.onBeginUpdatePasswordByOldPasswordDelegate == null)) {
                this.onBeginUpdatePasswordByOldPasswordDelegate = new BeginOperationDelegate(this.OnBeginUpdatePasswordByOldPassword);
            }
            if ((this.onEndUpdatePasswordByOldPasswordDelegate == null)) {
                this.onEndUpdatePasswordByOldPasswordDelegate = new EndOperationDelegate(this.OnEndUpdatePasswordByOldPassword);
            }
            if ((this.onUpdatePasswordByOldPasswordCompletedDelegate == null)) {
                this.onUpdatePasswordByOldPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePasswordByOldPasswordCompleted);
            }
            base.InvokeAsync(this.onBeginUpdatePasswordByOldPasswordDelegate, new object[] {
                        email,
                        oldPassword,
                        newPassword,
                        socialIdentity}, this.onEndUpdatePasswordByOldPasswordDelegate, this.onUpdatePasswordByOldPasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdatePasswordQuestionAndAnswer(string password, string newPasswordQuestion, string newPasswordAnswer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePasswordQuestionAndAnswer(password, newPasswordQuestion, newPasswordAnswer, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndUpdatePasswordQuestionAndAnswer(System.IAsyncResult result) {
            return base.Channel.EndUpdatePasswordQuestionAndAnswer(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePasswordQuestionAndAnswer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string password = ((string)(inValues[0]));
            string newPasswordQuestion = ((string)(inValues[1]));
            string newPasswordAnswer = ((string)(inValues[2]));
            return ((IAccountManager)(this)).BeginUpdatePasswordQuestionAndAnswer(password, newPasswordQuestion, newPasswordAnswer, callback, asyncState);
        }
        
        private object[] OnEndUpdatePasswordQuestionAndAnswer(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndUpdatePasswordQuestionAndAnswer(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdatePasswordQuestionAndAnswerCompleted(object state) {
            if ((this.UpdatePasswordQuestionAndAnswerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePasswordQuestionAndAnswerCompleted(this, new UpdatePasswordQuestionAndAnswerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer) {
            this.UpdatePasswordQuestionAndAnswerAsync(password, newPasswordQuestion, newPasswordAnswer, null);
        }
        
        public void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer, object userState) {
            if ((this.onBeginUpdatePasswordQuestionAndAnswerDelegate == null)) {
                this.onBeginUpdatePasswordQuestionAndAnswerDelegate = new BeginOperationDelegate(this.OnBeginUpdatePasswordQuestionAndAnswer);
            }
            if ((this.onEndUpdatePasswordQuestionAndAnswerDelegate == null)) {
                this.onEndUpdatePasswordQuestionAndAnswerDelegate = new EndOperationDelegate(this.OnEndUpdatePasswordQuestionAndAnswer);
            }
            if ((this.onUpdatePasswordQuestionAndAnswerCompletedDelegate == null)) {
                this.onUpdatePasswordQuestionAndAnswerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePasswordQuestionAndAnswerCompleted);
            }
            base.InvokeAsync(this.onBeginUpdatePasswordQuestionAndAnswerDelegate, new object[] {
                        password,
                        newPasswordQuestion,
                        newPasswordAnswer}, this.onEndUpdatePasswordQuestionAndAnswerDelegate, this.onUpdatePasswordQuestionAndAnswerCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetPasswordQuestion(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPasswordQuestion(email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPasswordQuestionResult IAccountManager.EndGetPasswordQuestion(System.IAsyncResult result) {
            return base.Channel.EndGetPasswordQuestion(result);
        }
        
        private System.IAsyncResult OnBeginGetPasswordQuestion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((IAccountManager)(this)).BeginGetPasswordQuestion(email, callback, asyncState);
        }
        
        private object[] OnEndGetPasswordQuestion(System.IAsyncResult result) {
            GetPasswordQuestionResult retVal = ((IAccountManager)(this)).EndGetPasswordQuestion(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPasswordQuestionCompleted(object state) {
            if ((this.GetPasswordQuestionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPasswordQuestionCompleted(this, new GetPasswordQuestionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPasswordQuestionAsync(string email) {
            this.GetPasswordQuestionAsync(email, null);
        }
        
        public void GetPasswordQuestionAsync(string email, object userState) {
            if ((this.onBeginGetPasswordQuestionDelegate == null)) {
                this.onBeginGetPasswordQuestionDelegate = new BeginOperationDelegate(this.OnBeginGetPasswordQuestion);
            }
            if ((this.onEndGetPasswordQuestionDelegate == null)) {
                this.onEndGetPasswordQuestionDelegate = new EndOperationDelegate(this.OnEndGetPasswordQuestion);
            }
            if ((this.onGetPasswordQuestionCompletedDelegate == null)) {
                this.onGetPasswordQuestionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPasswordQuestionCompleted);
            }
            base.InvokeAsync(this.onBeginGetPasswordQuestionDelegate, new object[] {
                        email}, this.onEndGetPasswordQuestionDelegate, this.onGetPasswordQuestionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginAddSetupRating(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddSetupRating(rating, comment, commentCategory, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndAddSetupRating(System.IAsyncResult result) {
            base.Channel.EndAddSetupRating(result);
        }
        
        private System.IAsyncResult OnBeginAddSetupRating(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte rating = ((byte)(inValues[0]));
            string comment = ((string)(inValues[1]));
            SetupRatingCommentCategoryType commentCategory = ((SetupRatingCommentCategoryType)(inValues[2]));
            return ((IAccountManager)(this)).BeginAddSetupRating(rating, comment, commentCategory, callback, asyncState);
        }
        
        private object[] OnEndAddSetupRating(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndAddSetupRating(result);
            return null;
        }
        
        private void OnAddSetupRatingCompleted(object state) {
            if ((this.AddSetupRatingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddSetupRatingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory) {
            this.AddSetupRatingAsync(rating, comment, commentCategory, null);
        }
        
        public void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, object userState) {
            if ((this.onBeginAddSetupRatingDelegate == null)) {
                this.onBeginAddSetupRatingDelegate = new BeginOperationDelegate(this.OnBeginAddSetupRating);
            }
            if ((this.onEndAddSetupRatingDelegate == null)) {
                this.onEndAddSetupRatingDelegate = new EndOperationDelegate(this.OnEndAddSetupRating);
            }
            if ((this.onAddSetupRatingCompletedDelegate == null)) {
                this.onAddSetupRatingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddSetupRatingCompleted);
            }
            base.InvokeAsync(this.onBeginAddSetupRatingDelegate, new object[] {
                        rating,
                        comment,
                        commentCategory}, this.onEndAddSetupRatingDelegate, this.onAddSetupRatingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetMyHousehold(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMyHousehold(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Household IAccountManager.EndGetMyHousehold(System.IAsyncResult result) {
            return base.Channel.EndGetMyHousehold(result);
        }
        
        private System.IAsyncResult OnBeginGetMyHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IAccountManager)(this)).BeginGetMyHousehold(callback, asyncState);
        }
        
        private object[] OnEndGetMyHousehold(System.IAsyncResult result) {
            Household retVal = ((IAccountManager)(this)).EndGetMyHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMyHouseholdCompleted(object state) {
            if ((this.GetMyHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMyHouseholdCompleted(this, new GetMyHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMyHouseholdAsync() {
            this.GetMyHouseholdAsync(null);
        }
        
        public void GetMyHouseholdAsync(object userState) {
            if ((this.onBeginGetMyHouseholdDelegate == null)) {
                this.onBeginGetMyHouseholdDelegate = new BeginOperationDelegate(this.OnBeginGetMyHousehold);
            }
            if ((this.onEndGetMyHouseholdDelegate == null)) {
                this.onEndGetMyHouseholdDelegate = new EndOperationDelegate(this.OnEndGetMyHousehold);
            }
            if ((this.onGetMyHouseholdCompletedDelegate == null)) {
                this.onGetMyHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMyHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginGetMyHouseholdDelegate, null, this.onEndGetMyHouseholdDelegate, this.onGetMyHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetHousehold(AccountHouseholdRequest accountHouseholdRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHousehold(accountHouseholdRequest, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Household IAccountManager.EndGetHousehold(System.IAsyncResult result) {
            return base.Channel.EndGetHousehold(result);
        }
        
        private System.IAsyncResult OnBeginGetHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountHouseholdRequest accountHouseholdRequest = ((AccountHouseholdRequest)(inValues[0]));
            return ((IAccountManager)(this)).BeginGetHousehold(accountHouseholdRequest, callback, asyncState);
        }
        
        private object[] OnEndGetHousehold(System.IAsyncResult result) {
            Household retVal = ((IAccountManager)(this)).EndGetHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHouseholdCompleted(object state) {
            if ((this.GetHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHouseholdCompleted(this, new GetHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest) {
            this.GetHouseholdAsync(accountHouseholdRequest, null);
        }
        
        public void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest, object userState) {
            if ((this.onBeginGetHouseholdDelegate == null)) {
                this.onBeginGetHouseholdDelegate = new BeginOperationDelegate(this.OnBeginGetHousehold);
            }
            if ((this.onEndGetHouseholdDelegate == null)) {
                this.onEndGetHouseholdDelegate = new EndOperationDelegate(this.OnEndGetHousehold);
            }
            if ((this.onGetHouseholdCompletedDelegate == null)) {
                this.onGetHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginGetHouseholdDelegate, new object[] {
                        accountHouseholdRequest}, this.onEndGetHouseholdDelegate, this.onGetHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginStartSetupSession(string accountId, string client, string type, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartSetupSession(accountId, client, type, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndStartSetupSession(System.IAsyncResult result) {
            return base.Channel.EndStartSetupSession(result);
        }
        
        private System.IAsyncResult OnBeginStartSetupSession(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string client = ((string)(inValues[1]));
            string type = ((string)(inValues[2]));
            return ((IAccountManager)(this)).BeginStartSetupSession(accountId, client, type, callback, asyncState);
        }
        
        private object[] OnEndStartSetupSession(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndStartSetupSession(result);
            return new object[] {
                    retVal};
        }
        
        private void OnStartSetupSessionCompleted(object state) {
            if ((this.StartSetupSessionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.StartSetupSessionCompleted(this, new StartSetupSessionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void StartSetupSessionAsync(string accountId, string client, string type) {
            this.StartSetupSessionAsync(accountId, client, type, null);
        }
        
        public void StartSetupSessionAsync(string accountId, string client, string type, object userState) {
            if ((this.onBeginStartSetupSessionDelegate == null)) {
                this.onBeginStartSetupSessionDelegate = new BeginOperationDelegate(this.OnBeginStartSetupSession);
            }
            if ((this.onEndStartSetupSessionDelegate == null)) {
                this.onEndStartSetupSessionDelegate = new EndOperationDelegate(this.OnEndStartSetupSession);
            }
            if ((this.onStartSetupSessionCompletedDelegate == null)) {
                this.onStartSetupSessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartSetupSessionCompleted);
            }
            base.InvokeAsync(this.onBeginStartSetupSessionDelegate, new object[] {
                        accountId,
                        client,
                        type}, this.onEndStartSetupSessionDelegate, this.onStartSetupSessionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdateMyAccountProperties(AccountProperties accountProperties, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMyAccountProperties(accountProperties, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndUpdateMyAccountProperties(System.IAsyncResult result) {
            base.Channel.EndUpdateMyAccountProperties(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMyAccountProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountProperties accountProperties = ((AccountProperties)(inValues[0]));
            return ((IAccountManager)(this)).BeginUpdateMyAccountProperties(accountProperties, callback, asyncState);
        }
        
        private object[] OnEndUpdateMyAccountProperties(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndUpdateMyAccountProperties(result);
            return null;
        }
        
        private void OnUpdateMyAccountPropertiesCompleted(object state) {
            if ((this.UpdateMyAccountPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMyAccountPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties) {
            this.UpdateMyAccountPropertiesAsync(accountProperties, null);
        }
        
        public void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties, object userState) {
            if ((this.onBeginUpdateMyAccountPropertiesDelegate == null)) {
                this.onBeginUpdateMyAccountPropertiesDelegate = new BeginOperationDelegate(this.OnBeginUpdateMyAccountProperties);
            }
            if ((this.onEndUpdateMyAccountPropertiesDelegate == null)) {
                this.onEndUpdateMyAccountPropertiesDelegate = new EndOperationDelegate(this.OnEndUpdateMyAccountProperties);
            }
            if ((this.onUpdateMyAccountPropertiesCompletedDelegate == null)) {
                this.onUpdateMyAccountPropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMyAccountPropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMyAccountPropertiesDelegate, new object[] {
                        accountProperties}, this.onEndUpdateMyAccountPropertiesDelegate, this.onUpdateMyAccountPropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAccountProperties(accountId, accountProperties, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndUpdateAccountProperties(System.IAsyncResult result) {
            base.Channel.EndUpdateAccountProperties(result);
        }
        
        private System.IAsyncResult OnBeginUpdateAccountProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            AccountProperties accountProperties = ((AccountProperties)(inValues[1]));
            return ((IAccountManager)(this)).BeginUpdateAccountProperties(accountId, accountProperties, callback, asyncState);
        }
        
        private object[] OnEndUpdateAccountProperties(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndUpdateAccountProperties(result);
            return null;
        }
        
        private void OnUpdateAccountPropertiesCompleted(object state) {
            if ((this.UpdateAccountPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAccountPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties) {
            this.UpdateAccountPropertiesAsync(accountId, accountProperties, null);
        }
        
        public void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, object userState) {
            if ((this.onBeginUpdateAccountPropertiesDelegate == null)) {
                this.onBeginUpdateAccountPropertiesDelegate = new BeginOperationDelegate(this.OnBeginUpdateAccountProperties);
            }
            if ((this.onEndUpdateAccountPropertiesDelegate == null)) {
                this.onEndUpdateAccountPropertiesDelegate = new EndOperationDelegate(this.OnEndUpdateAccountProperties);
            }
            if ((this.onUpdateAccountPropertiesCompletedDelegate == null)) {
                this.onUpdateAccountPropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAccountPropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateAccountPropertiesDelegate, new object[] {
                        accountId,
                        accountProperties}, this.onEndUpdateAccountPropertiesDelegate, this.onUpdateAccountPropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdateUserProperties(UpdateUserPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateUserProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndUpdateUserProperties(System.IAsyncResult result) {
            base.Channel.EndUpdateUserProperties(result);
        }
        
        private System.IAsyncResult OnBeginUpdateUserProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UpdateUserPropertiesRequest request = ((UpdateUserPropertiesRequest)(inValues[0]));
            return ((IAccountManager)(this)).BeginUpdateUserProperties(request, callback, asyncState);
        }
        
        private object[] OnEndUpdateUserProperties(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndUpdateUserProperties(result);
            return null;
        }
        
        private void OnUpdateUserPropertiesCompleted(object state) {
            if ((this.UpdateUserPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateUserPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateUserPropertiesAsync(UpdateUserPropertiesRequest request) {
            this.UpdateUserPropertiesAsync(request, null);
        }
        
        public void UpdateUserPropertiesAsync(UpdateUserPropertiesRequest request, object userState) {
            if ((this.onBeginUpdateUserPropertiesDelegate == null)) {
                this.onBeginUpdateUserPropertiesDelegate = new BeginOperationDelegate(this.OnBeginUpdateUserProperties);
            }
            if ((this.onEndUpdateUserPropertiesDelegate == null)) {
                this.onEndUpdateUserPropertiesDelegate = new EndOperationDelegate(this.OnEndUpdateUserProperties);
            }
            if ((this.onUpdateUserPropertiesCompletedDelegate == null)) {
                this.onUpdateUserPropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateUserPropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateUserPropertiesDelegate, new object[] {
                        request}, this.onEndUpdateUserPropertiesDelegate, this.onUpdateUserPropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSecureUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, byte[] challenge, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureUpdateAccountProperties(accountId, accountProperties, challenge, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndSecureUpdateAccountProperties(System.IAsyncResult result) {
            base.Channel.EndSecureUpdateAccountProperties(result);
        }
        
        private System.IAsyncResult OnBeginSecureUpdateAccountProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            AccountProperties accountProperties = ((AccountProperties)(inValues[1]));
            byte[] challenge = ((byte[])(inValues[2]));
            return ((IAccountManager)(this)).BeginSecureUpdateAccountProperties(accountId, accountProperties, challenge, callback, asyncState);
        }
        
        private object[] OnEndSecureUpdateAccountProperties(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndSecureUpdateAccountProperties(result);
            return null;
        }
        
        private void OnSecureUpdateAccountPropertiesCompleted(object state) {
            if ((this.SecureUpdateAccountPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SecureUpdateAccountPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge) {
            this.SecureUpdateAccountPropertiesAsync(accountId, accountProperties, challenge, null);
        }
        
        public void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge, object userState) {
            if ((this.onBeginSecureUpdateAccountPropertiesDelegate == null)) {
                this.onBeginSecureUpdateAccountPropertiesDelegate = new BeginOperationDelegate(this.OnBeginSecureUpdateAccountProperties);
            }
            if ((this.onEndSecureUpdateAccountPropertiesDelegate == null)) {
                this.onEndSecureUpdateAccountPropertiesDelegate = new EndOperationDelegate(this.OnEndSecureUpdateAccountProperties);
            }
            if ((this.onSecureUpdateAccountPropertiesCompletedDelegate == null)) {
                this.onSecureUpdateAccountPropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureUpdateAccountPropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginSecureUpdateAccountPropertiesDelegate, new object[] {
                        accountId,
                        accountProperties,
                        challenge}, this.onEndSecureUpdateAccountPropertiesDelegate, this.onSecureUpdateAccountPropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSecureControllerHandshake(long nonce, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureControllerHandshake(nonce, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HandshakeResponse IAccountManager.EndSecureControllerHandshake(System.IAsyncResult result) {
            return base.Channel.EndSecureControllerHandshake(result);
        }
        
        private System.IAsyncResult OnBeginSecureControllerHandshake(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long nonce = ((long)(inValues[0]));
            return ((IAccountManager)(this)).BeginSecureControllerHandshake(nonce, callback, asyncState);
        }
        
        private object[] OnEndSecureControllerHandshake(System.IAsyncResult result) {
            HandshakeResponse retVal = ((IAccountManager)(this)).EndSecureControllerHandshake(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSecureControllerHandshakeCompleted(object state) {
            if ((this.SecureControllerHandshakeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SecureControllerHandshakeCompleted(this, new SecureControllerHandshakeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SecureControllerHandshakeAsync(long nonce) {
            this.SecureControllerHandshakeAsync(nonce, null);
        }
        
        public void SecureControllerHandshakeAsync(long nonce, object userState) {
            if ((this.onBeginSecureControllerHandshakeDelegate == null)) {
                this.onBeginSecureControllerHandshakeDelegate = new BeginOperationDelegate(this.OnBeginSecureControllerHandshake);
            }
            if ((this.onEndSecureControllerHandshakeDelegate == null)) {
                this.onEndSecureControllerHandshakeDelegate = new EndOperationDelegate(this.OnEndSecureControllerHandshake);
            }
            if ((this.onSecureControllerHandshakeCompletedDelegate == null)) {
                this.onSecureControllerHandshakeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureControllerHandshakeCompleted);
            }
            base.InvokeAsync(this.onBeginSecureControllerHandshakeDelegate, new object[] {
                        nonce}, this.onEndSecureControllerHandshakeDelegate, this.onSecureControllerHandshakeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSecureControllerCreateAccount(string serialNumber, string password, byte[] challenge, string sno, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureControllerCreateAccount(serialNumber, password, challenge, sno, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IAccountManager.EndSecureControllerCreateAccount(System.IAsyncResult result) {
            return base.Channel.EndSecureControllerCreateAccount(result);
        }
        
        private System.IAsyncResult OnBeginSecureControllerCreateAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serialNumber = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            byte[] challenge = ((byte[])(inValues[2]));
            string sno = ((string)(inValues[3]));
            return ((IAccountManager)(this)).BeginSecureControllerCreateAccount(serialNumber, password, challenge, sno, callback, asyncState);
        }
        
        private object[] OnEndSecureControllerCreateAccount(System.IAsyncResult result) {
            string retVal = ((IAccountManager)(this)).EndSecureControllerCreateAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSecureControllerCreateAccountCompleted(object state) {
            if ((this.SecureControllerCreateAccountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SecureControllerCreateAccountCompleted(this, new SecureControllerCreateAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SecureControllerCreateAccountAsync(string serialNumber, string password, byte[] challenge, string sno) {
            this.SecureControllerCreateAccountAsync(serialNumber, password, challenge, sno, null);
        }
        
        public void SecureControllerCreateAccountAsync(string serialNumber, string password, byte[] challenge, string sno, object userState) {
            if ((this.onBeginSecureControllerCreateAccountDelegate == null)) {
                this.onBeginSecureControllerCreateAccountDelegate = new BeginOperationDelegate(this.OnBeginSecureControllerCreateAccount);
            }
            if ((this.onEndSecureControllerCreateAccountDelegate == null)) {
                this.onEndSecureControllerCreateAccountDelegate = new EndOperationDelegate(this.OnEndSecureControllerCreateAccount);
            }
            if ((this.onSecureControllerCreateAccountCompletedDelegate == null)) {
                this.onSecureControllerCreateAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureControllerCreateAccountCompleted);
            }
            base.InvokeAsync(this.onBeginSecureControllerCreateAccountDelegate, new object[] {
                        serialNumber,
                        password,
                        challenge,
                        sno}, this.onEndSecureControllerCreateAccountDelegate, this.onSecureControllerCreateAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSecureControllerLogin(string userName, string password, byte[] challenge, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureControllerLogin(userName, password, challenge, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndSecureControllerLogin(System.IAsyncResult result) {
            return base.Channel.EndSecureControllerLogin(result);
        }
        
        private System.IAsyncResult OnBeginSecureControllerLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userName = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            byte[] challenge = ((byte[])(inValues[2]));
            return ((IAccountManager)(this)).BeginSecureControllerLogin(userName, password, challenge, callback, asyncState);
        }
        
        private object[] OnEndSecureControllerLogin(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndSecureControllerLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSecureControllerLoginCompleted(object state) {
            if ((this.SecureControllerLoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SecureControllerLoginCompleted(this, new SecureControllerLoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SecureControllerLoginAsync(string userName, string password, byte[] challenge) {
            this.SecureControllerLoginAsync(userName, password, challenge, null);
        }
        
        public void SecureControllerLoginAsync(string userName, string password, byte[] challenge, object userState) {
            if ((this.onBeginSecureControllerLoginDelegate == null)) {
                this.onBeginSecureControllerLoginDelegate = new BeginOperationDelegate(this.OnBeginSecureControllerLogin);
            }
            if ((this.onEndSecureControllerLoginDelegate == null)) {
                this.onEndSecureControllerLoginDelegate = new EndOperationDelegate(this.OnEndSecureControllerLogin);
            }
            if ((this.onSecureControllerLoginCompletedDelegate == null)) {
                this.onSecureControllerLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureControllerLoginCompleted);
            }
            base.InvokeAsync(this.onBeginSecureControllerLoginDelegate, new object[] {
                        userName,
                        password,
                        challenge}, this.onEndSecureControllerLoginDelegate, this.onSecureControllerLoginCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetRemoteContext(string remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteContext(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteContext IAccountManager.EndGetRemoteContext(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteContext(result);
        }
        
        private System.IAsyncResult OnBeginGetRemoteContext(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string remoteId = ((string)(inValues[0]));
            return ((IAccountManager)(this)).BeginGetRemoteContext(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRemoteContext(System.IAsyncResult result) {
            RemoteContext retVal = ((IAccountManager)(this)).EndGetRemoteContext(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteContextCompleted(object state) {
            if ((this.GetRemoteContextCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteContextCompleted(this, new GetRemoteContextCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRemoteContextAsync(string remoteId) {
            this.GetRemoteContextAsync(remoteId, null);
        }
        
        public void GetRemoteContextAsync(string remoteId, object userState) {
            if ((this.onBeginGetRemoteContextDelegate == null)) {
                this.onBeginGetRemoteContextDelegate = new BeginOperationDelegate(this.OnBeginGetRemoteContext);
            }
            if ((this.onEndGetRemoteContextDelegate == null)) {
                this.onEndGetRemoteContextDelegate = new EndOperationDelegate(this.OnEndGetRemoteContext);
            }
            if ((this.onGetRemoteContextCompletedDelegate == null)) {
                this.onGetRemoteContextCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteContextCompleted);
            }
            base.InvokeAsync(this.onBeginGetRemoteContextDelegate, new object[] {
                        remoteId}, this.onEndGetRemoteContextDelegate, this.onGetRemoteContextCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdateMyHousehold(Household household, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMyHousehold(household, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndUpdateMyHousehold(System.IAsyncResult result) {
            return base.Channel.EndUpdateMyHousehold(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMyHousehold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Household household = ((Household)(inValues[0]));
            return ((IAccountManager)(this)).BeginUpdateMyHousehold(household, callback, asyncState);
        }
        
        private object[] OnEndUpdateMyHousehold(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndUpdateMyHousehold(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMyHouseholdCompleted(object state) {
            if ((this.UpdateMyHouseholdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMyHouseholdCompleted(this, new UpdateMyHouseholdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMyHouseholdAsync(Household household) {
            this.UpdateMyHouseholdAsync(household, null);
        }
        
        public void UpdateMyHouseholdAsync(Household household, object userState) {
            if ((this.onBeginUpdateMyHouseholdDelegate == null)) {
                this.onBeginUpdateMyHouseholdDelegate = new BeginOperationDelegate(this.OnBeginUpdateMyHousehold);
            }
            if ((this.onEndUpdateMyHouseholdDelegate == null)) {
                this.onEndUpdateMyHouseholdDelegate = new EndOperationDelegate(this.OnEndUpdateMyHousehold);
            }
            if ((this.onUpdateMyHouseholdCompletedDelegate == null)) {
                this.onUpdateMyHouseholdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMyHouseholdCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMyHouseholdDelegate, new object[] {
                        household}, this.onEndUpdateMyHouseholdDelegate, this.onUpdateMyHouseholdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginPutExternalAccountData(string source, string accountKey, string data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutExternalAccountData(source, accountKey, data, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndPutExternalAccountData(System.IAsyncResult result) {
            base.Channel.EndPutExternalAccountData(result);
        }
        
        private System.IAsyncResult OnBeginPutExternalAccountData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string source = ((string)(inValues[0]));
            string accountKey = ((string)(inValues[1]));
            string data = ((string)(inValues[2]));
            return ((IAccountManager)(this)).BeginPutExternalAccountData(source, accountKey, data, callback, asyncState);
        }
        
        private object[] OnEndPutExternalAccountData(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndPutExternalAccountData(result);
            return null;
        }
        
        private void OnPutExternalAccountDataCompleted(object state) {
            if ((this.PutExternalAccountDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PutExternalAccountDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutExternalAccountDataAsync(string source, string accountKey, string data) {
            this.PutExternalAccountDataAsync(source, accountKey, data, null);
        }
        
        public void PutExternalAccountDataAsync(string source, string accountKey, string data, object userState) {
            if ((this.onBeginPutExternalAccountDataDelegate == null)) {
                this.onBeginPutExternalAccountDataDelegate = new BeginOperationDelegate(this.OnBeginPutExternalAccountData);
            }
            if ((this.onEndPutExternalAccountDataDelegate == null)) {
                this.onEndPutExternalAccountDataDelegate = new EndOperationDelegate(this.OnEndPutExternalAccountData);
            }
            if ((this.onPutExternalAccountDataCompletedDelegate == null)) {
                this.onPutExternalAccountDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutExternalAccountDataCompleted);
            }
            base.InvokeAsync(this.onBeginPutExternalAccountDataDelegate, new object[] {
                        source,
                        accountKey,
                        data}, this.onEndPutExternalAccountDataDelegate, this.onPutExternalAccountDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetExternalAccountData(string source, string accountKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExternalAccountData(source, accountKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IAccountManager.EndGetExternalAccountData(System.IAsyncResult result) {
            return base.Channel.EndGetExternalAccountData(result);
        }
        
        private System.IAsyncResult OnBeginGetExternalAccountData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string source = ((string)(inValues[0]));
            string accountKey = ((string)(inValues[1]));
            return ((IAccountManager)(this)).BeginGetExternalAccountData(source, accountKey, callback, asyncState);
        }
        
        private object[] OnEndGetExternalAccountData(System.IAsyncResult result) {
            string retVal = ((IAccountManager)(this)).EndGetExternalAccountData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetExternalAccountDataCompleted(object state) {
            if ((this.GetExternalAccountDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetExternalAccountDataCompleted(this, new GetExternalAccountDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetExternalAccountDataAsync(string source, string accountKey) {
            this.GetExternalAccountDataAsync(source, accountKey, null);
        }
        
        public void GetExternalAccountDataAsync(string source, string accountKey, object userState) {
            if ((this.onBeginGetExternalAccountDataDelegate == null)) {
                this.onBeginGetExternalAccountDataDelegate = new BeginOperationDelegate(this.OnBeginGetExternalAccountData);
            }
            if ((this.onEndGetExternalAccountDataDelegate == null)) {
                this.onEndGetExternalAccountDataDelegate = new EndOperationDelegate(this.OnEndGetExternalAccountData);
            }
            if ((this.onGetExternalAccountDataCompletedDelegate == null)) {
                this.onGetExternalAccountDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExternalAccountDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetExternalAccountDataDelegate, new object[] {
                        source,
                        accountKey}, this.onEndGetExternalAccountDataDelegate, this.onGetExternalAccountDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginCheckEmailAvailability(string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckEmailAvailability(email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndCheckEmailAvailability(System.IAsyncResult result) {
            return base.Channel.EndCheckEmailAvailability(result);
        }
        
        private System.IAsyncResult OnBeginCheckEmailAvailability(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            return ((IAccountManager)(this)).BeginCheckEmailAvailability(email, callback, asyncState);
        }
        
        private object[] OnEndCheckEmailAvailability(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndCheckEmailAvailability(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckEmailAvailabilityCompleted(object state) {
            if ((this.CheckEmailAvailabilityCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckEmailAvailabilityCompleted(this, new CheckEmailAvailabilityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckEmailAvailabilityAsync(string email) {
            this.CheckEmailAvailabilityAsync(email, null);
        }
        
        public void CheckEmailAvailabilityAsync(string email, object userState) {
            if ((this.onBeginCheckEmailAvailabilityDelegate == null)) {
                this.onBeginCheckEmailAvailabilityDelegate = new BeginOperationDelegate(this.OnBeginCheckEmailAvailability);
            }
            if ((this.onEndCheckEmailAvailabilityDelegate == null)) {
                this.onEndCheckEmailAvailabilityDelegate = new EndOperationDelegate(this.OnEndCheckEmailAvailability);
            }
            if ((this.onCheckEmailAvailabilityCompletedDelegate == null)) {
                this.onCheckEmailAvailabilityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckEmailAvailabilityCompleted);
            }
            base.InvokeAsync(this.onBeginCheckEmailAvailabilityDelegate, new object[] {
                        email}, this.onEndCheckEmailAvailabilityDelegate, this.onCheckEmailAvailabilityCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginGetEmailPreferences(string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEmailPreferences(token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EmailPreferenceResponse IAccountManager.EndGetEmailPreferences(System.IAsyncResult result) {
            return base.Channel.EndGetEmailPreferences(result);
        }
        
        private System.IAsyncResult OnBeginGetEmailPreferences(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string token = ((string)(inValues[0]));
            return ((IAccountManager)(this)).BeginGetEmailPreferences(token, callback, asyncState);
        }
        
        private object[] OnEndGetEmailPreferences(System.IAsyncResult result) {
            EmailPreferenceResponse retVal = ((IAccountManager)(this)).EndGetEmailPreferences(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEmailPreferencesCompleted(object state) {
            if ((this.GetEmailPreferencesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEmailPreferencesCompleted(this, new GetEmailPreferencesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEmailPreferencesAsync(string token) {
            this.GetEmailPreferencesAsync(token, null);
        }
        
        public void GetEmailPreferencesAsync(string token, object userState) {
            if ((this.onBeginGetEmailPreferencesDelegate == null)) {
                this.onBeginGetEmailPreferencesDelegate = new BeginOperationDelegate(this.OnBeginGetEmailPreferences);
            }
            if ((this.onEndGetEmailPreferencesDelegate == null)) {
                this.onEndGetEmailPreferencesDelegate = new EndOperationDelegate(this.OnEndGetEmailPreferences);
            }
            if ((this.onGetEmailPreferencesCompletedDelegate == null)) {
                this.onGetEmailPreferencesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEmailPreferencesCompleted);
            }
            base.InvokeAsync(this.onBeginGetEmailPreferencesDelegate, new object[] {
                        token}, this.onEndGetEmailPreferencesDelegate, this.onGetEmailPreferencesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSaveEmailPreferences(System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences, string token, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveEmailPreferences(emailPreferences, token, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndSaveEmailPreferences(System.IAsyncResult result) {
            return base.Channel.EndSaveEmailPreferences(result);
        }
        
        private System.IAsyncResult OnBeginSaveEmailPreferences(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences = ((System.Collections.ObjectModel.ObservableCollection<EmailPreference>)(inValues[0]));
            string token = ((string)(inValues[1]));
            return ((IAccountManager)(this)).BeginSaveEmailPreferences(emailPreferences, token, callback, asyncState);
        }
        
        private object[] OnEndSaveEmailPreferences(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndSaveEmailPreferences(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveEmailPreferencesCompleted(object state) {
            if ((this.SaveEmailPreferencesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveEmailPreferencesCompleted(this, new SaveEmailPreferencesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveEmailPreferencesAsync(System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences, string token) {
            this.SaveEmailPreferencesAsync(emailPreferences, token, null);
        }
        
        public void SaveEmailPreferencesAsync(System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences, string token, object userState) {
            if ((this.onBeginSaveEmailPreferencesDelegate == null)) {
                this.onBeginSaveEmailPreferencesDelegate = new BeginOperationDelegate(this.OnBeginSaveEmailPreferences);
            }
            if ((this.onEndSaveEmailPreferencesDelegate == null)) {
                this.onEndSaveEmailPreferencesDelegate = new EndOperationDelegate(this.OnEndSaveEmailPreferences);
            }
            if ((this.onSaveEmailPreferencesCompletedDelegate == null)) {
                this.onSaveEmailPreferencesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveEmailPreferencesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveEmailPreferencesDelegate, new object[] {
                        emailPreferences,
                        token}, this.onEndSaveEmailPreferencesDelegate, this.onSaveEmailPreferencesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginUpdateUser(byte[] data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateUser(data, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IAccountManager.EndUpdateUser(System.IAsyncResult result) {
            return base.Channel.EndUpdateUser(result);
        }
        
        private System.IAsyncResult OnBeginUpdateUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] data = ((byte[])(inValues[0]));
            return ((IAccountManager)(this)).BeginUpdateUser(data, callback, asyncState);
        }
        
        private object[] OnEndUpdateUser(System.IAsyncResult result) {
            bool retVal = ((IAccountManager)(this)).EndUpdateUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateUserCompleted(object state) {
            if ((this.UpdateUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateUserCompleted(this, new UpdateUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateUserAsync(byte[] data) {
            this.UpdateUserAsync(data, null);
        }
        
        public void UpdateUserAsync(byte[] data, object userState) {
            if ((this.onBeginUpdateUserDelegate == null)) {
                this.onBeginUpdateUserDelegate = new BeginOperationDelegate(this.OnBeginUpdateUser);
            }
            if ((this.onEndUpdateUserDelegate == null)) {
                this.onEndUpdateUserDelegate = new EndOperationDelegate(this.OnEndUpdateUser);
            }
            if ((this.onUpdateUserCompletedDelegate == null)) {
                this.onUpdateUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateUserCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateUserDelegate, new object[] {
                        data}, this.onEndUpdateUserDelegate, this.onUpdateUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginSecureRenameUser(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureRenameUser(accountId, accountDetails, challenge, socialIdentity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IAccountManager.EndSecureRenameUser(System.IAsyncResult result) {
            return base.Channel.EndSecureRenameUser(result);
        }
        
        private System.IAsyncResult OnBeginSecureRenameUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long accountId = ((long)(inValues[0]));
            CreateAccountRequest accountDetails = ((CreateAccountRequest)(inValues[1]));
            byte[] challenge = ((byte[])(inValues[2]));
            SocialIdentity socialIdentity = ((SocialIdentity)(inValues[3]));
            return ((IAccountManager)(this)).BeginSecureRenameUser(accountId, accountDetails, challenge, socialIdentity, callback, asyncState);
        }
        
        private object[] OnEndSecureRenameUser(System.IAsyncResult result) {
            int retVal = ((IAccountManager)(this)).EndSecureRenameUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSecureRenameUserCompleted(object state) {
            if ((this.SecureRenameUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SecureRenameUserCompleted(this, new SecureRenameUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity) {
            this.SecureRenameUserAsync(accountId, accountDetails, challenge, socialIdentity, null);
        }
        
        public void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, object userState) {
            if ((this.onBeginSecureRenameUserDelegate == null)) {
                this.onBeginSecureRenameUserDelegate = new BeginOperationDelegate(this.OnBeginSecureRenameUser);
            }
            if ((this.onEndSecureRenameUserDelegate == null)) {
                this.onEndSecureRenameUserDelegate = new EndOperationDelegate(this.OnEndSecureRenameUser);
            }
            if ((this.onSecureRenameUserCompletedDelegate == null)) {
                this.onSecureRenameUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureRenameUserCompleted);
            }
            base.InvokeAsync(this.onBeginSecureRenameUserDelegate, new object[] {
                        accountId,
                        accountDetails,
                        challenge,
                        socialIdentity}, this.onEndSecureRenameUserDelegate, this.onSecureRenameUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IAccountManager.BeginChangeClaims(ChangeClaimRequest request, string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeClaims(request, email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IAccountManager.EndChangeClaims(System.IAsyncResult result) {
            base.Channel.EndChangeClaims(result);
        }
        
        private System.IAsyncResult OnBeginChangeClaims(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ChangeClaimRequest request = ((ChangeClaimRequest)(inValues[0]));
            string email = ((string)(inValues[1]));
            return ((IAccountManager)(this)).BeginChangeClaims(request, email, callback, asyncState);
        }
        
        private object[] OnEndChangeClaims(System.IAsyncResult result) {
            ((IAccountManager)(this)).EndChangeClaims(result);
            return null;
        }
        
        private void OnChangeClaimsCompleted(object state) {
            if ((this.ChangeClaimsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ChangeClaimsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangeClaimsAsync(ChangeClaimRequest request, string email) {
            this.ChangeClaimsAsync(request, email, null);
        }
        
        public void ChangeClaimsAsync(ChangeClaimRequest request, string email, object userState) {
            if ((this.onBeginChangeClaimsDelegate == null)) {
                this.onBeginChangeClaimsDelegate = new BeginOperationDelegate(this.OnBeginChangeClaims);
            }
            if ((this.onEndChangeClaimsDelegate == null)) {
                this.onEndChangeClaimsDelegate = new EndOperationDelegate(this.OnEndChangeClaims);
            }
            if ((this.onChangeClaimsCompletedDelegate == null)) {
                this.onChangeClaimsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeClaimsCompleted);
            }
            base.InvokeAsync(this.onBeginChangeClaimsDelegate, new object[] {
                        request,
                        email}, this.onEndChangeClaimsDelegate, this.onChangeClaimsCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IAccountManager CreateChannel() {
            return new AccountManagerClientChannel(this);
        }
        
        private class AccountManagerClientChannel : ChannelBase<IAccountManager>, IAccountManager {
            
            public AccountManagerClientChannel(System.ServiceModel.ClientBase<IAccountManager> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Ping", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime EndPing(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("Ping", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("BuildInfo", _args, callback, asyncState);
                return _result;
            }
            
            public BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                BuildInfo _result = ((BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginImpersonate(string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = token;
                System.IAsyncResult _result = base.BeginInvoke("Impersonate", _args, callback, asyncState);
                return _result;
            }
            
            public void EndImpersonate(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Impersonate", _args, result);
            }
            
            public System.IAsyncResult BeginGetMyAccount(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetMyAccount", _args, callback, asyncState);
                return _result;
            }
            
            public Account EndGetMyAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                Account _result = ((Account)(base.EndInvoke("GetMyAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreateNewAccountInHousehold(bool contactMe, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = contactMe;
                System.IAsyncResult _result = base.BeginInvoke("CreateNewAccountInHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public Account EndCreateNewAccountInHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                Account _result = ((Account)(base.EndInvoke("CreateNewAccountInHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreateNewAccountInMyHousehold(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("CreateNewAccountInMyHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public Account EndCreateNewAccountInMyHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                Account _result = ((Account)(base.EndInvoke("CreateNewAccountInMyHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRemoveAccountFromHousehold(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("RemoveAccountFromHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public RemoveAccountFromHouseholdResult EndRemoveAccountFromHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoveAccountFromHouseholdResult _result = ((RemoveAccountFromHouseholdResult)(base.EndInvoke("RemoveAccountFromHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdatePasswordByPasswordAnswer(string email, string password, string passwordAnswer, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = email;
                _args[1] = password;
                _args[2] = passwordAnswer;
                System.IAsyncResult _result = base.BeginInvoke("UpdatePasswordByPasswordAnswer", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdatePasswordByPasswordAnswer(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdatePasswordByPasswordAnswer", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdatePasswordByOldPassword(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = email;
                _args[1] = oldPassword;
                _args[2] = newPassword;
                _args[3] = socialIdentity;
                System.IAsyncResult _result = base.BeginInvoke("UpdatePasswordByOldPassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdatePasswordByOldPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdatePasswordByOldPassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdatePasswordQuestionAndAnswer(string password, string newPasswordQuestion, string newPasswordAnswer, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = password;
                _args[1] = newPasswordQuestion;
                _args[2] = newPasswordAnswer;
                System.IAsyncResult _result = base.BeginInvoke("UpdatePasswordQuestionAndAnswer", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdatePasswordQuestionAndAnswer(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdatePasswordQuestionAndAnswer", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPasswordQuestion(string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = email;
                System.IAsyncResult _result = base.BeginInvoke("GetPasswordQuestion", _args, callback, asyncState);
                return _result;
            }
            
            public GetPasswordQuestionResult EndGetPasswordQuestion(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetPasswordQuestionResult _result = ((GetPasswordQuestionResult)(base.EndInvoke("GetPasswordQuestion", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddSetupRating(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = rating;
                _args[1] = comment;
                _args[2] = commentCategory;
                System.IAsyncResult _result = base.BeginInvoke("AddSetupRating", _args, callback, asyncState);
                return _result;
            }
            
            public void EndAddSetupRating(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("AddSetupRating", _args, result);
            }
            
            public System.IAsyncResult BeginGetMyHousehold(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetMyHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public Household EndGetMyHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                Household _result = ((Household)(base.EndInvoke("GetMyHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetHousehold(AccountHouseholdRequest accountHouseholdRequest, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountHouseholdRequest;
                System.IAsyncResult _result = base.BeginInvoke("GetHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public Household EndGetHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                Household _result = ((Household)(base.EndInvoke("GetHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginStartSetupSession(string accountId, string client, string type, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = client;
                _args[2] = type;
                System.IAsyncResult _result = base.BeginInvoke("StartSetupSession", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndStartSetupSession(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("StartSetupSession", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMyAccountProperties(AccountProperties accountProperties, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountProperties;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMyAccountProperties", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateMyAccountProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateMyAccountProperties", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = accountProperties;
                System.IAsyncResult _result = base.BeginInvoke("UpdateAccountProperties", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateAccountProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateAccountProperties", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateUserProperties(UpdateUserPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("UpdateUserProperties", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateUserProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateUserProperties", _args, result);
            }
            
            public System.IAsyncResult BeginSecureUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, byte[] challenge, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = accountProperties;
                _args[2] = challenge;
                System.IAsyncResult _result = base.BeginInvoke("SecureUpdateAccountProperties", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSecureUpdateAccountProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SecureUpdateAccountProperties", _args, result);
            }
            
            public System.IAsyncResult BeginSecureControllerHandshake(long nonce, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = nonce;
                System.IAsyncResult _result = base.BeginInvoke("SecureControllerHandshake", _args, callback, asyncState);
                return _result;
            }
            
            public HandshakeResponse EndSecureControllerHandshake(System.IAsyncResult result) {
                object[] _args = new object[0];
                HandshakeResponse _result = ((HandshakeResponse)(base.EndInvoke("SecureControllerHandshake", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSecureControllerCreateAccount(string serialNumber, string password, byte[] challenge, string sno, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = serialNumber;
                _args[1] = password;
                _args[2] = challenge;
                _args[3] = sno;
                System.IAsyncResult _result = base.BeginInvoke("SecureControllerCreateAccount", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSecureControllerCreateAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SecureControllerCreateAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSecureControllerLogin(string userName, string password, byte[] challenge, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = userName;
                _args[1] = password;
                _args[2] = challenge;
                System.IAsyncResult _result = base.BeginInvoke("SecureControllerLogin", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSecureControllerLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SecureControllerLogin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRemoteContext(string remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemoteContext", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteContext EndGetRemoteContext(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteContext _result = ((RemoteContext)(base.EndInvoke("GetRemoteContext", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMyHousehold(Household household, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = household;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMyHousehold", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdateMyHousehold(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdateMyHousehold", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPutExternalAccountData(string source, string accountKey, string data, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = source;
                _args[1] = accountKey;
                _args[2] = data;
                System.IAsyncResult _result = base.BeginInvoke("PutExternalAccountData", _args, callback, asyncState);
                return _result;
            }
            
            public void EndPutExternalAccountData(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("PutExternalAccountData", _args, result);
            }
            
            public System.IAsyncResult BeginGetExternalAccountData(string source, string accountKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = source;
                _args[1] = accountKey;
                System.IAsyncResult _result = base.BeginInvoke("GetExternalAccountData", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetExternalAccountData(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetExternalAccountData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCheckEmailAvailability(string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = email;
                System.IAsyncResult _result = base.BeginInvoke("CheckEmailAvailability", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCheckEmailAvailability(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CheckEmailAvailability", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEmailPreferences(string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = token;
                System.IAsyncResult _result = base.BeginInvoke("GetEmailPreferences", _args, callback, asyncState);
                return _result;
            }
            
            public EmailPreferenceResponse EndGetEmailPreferences(System.IAsyncResult result) {
                object[] _args = new object[0];
                EmailPreferenceResponse _result = ((EmailPreferenceResponse)(base.EndInvoke("GetEmailPreferences", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveEmailPreferences(System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences, string token, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = emailPreferences;
                _args[1] = token;
                System.IAsyncResult _result = base.BeginInvoke("SaveEmailPreferences", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSaveEmailPreferences(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SaveEmailPreferences", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateUser(byte[] data, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = data;
                System.IAsyncResult _result = base.BeginInvoke("UpdateUser", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndUpdateUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UpdateUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSecureRenameUser(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = accountId;
                _args[1] = accountDetails;
                _args[2] = challenge;
                _args[3] = socialIdentity;
                System.IAsyncResult _result = base.BeginInvoke("SecureRenameUser", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSecureRenameUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SecureRenameUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangeClaims(ChangeClaimRequest request, string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = request;
                _args[1] = email;
                System.IAsyncResult _result = base.BeginInvoke("ChangeClaims", _args, callback, asyncState);
                return _result;
            }
            
            public void EndChangeClaims(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ChangeClaims", _args, result);
            }
        }
    }
}
