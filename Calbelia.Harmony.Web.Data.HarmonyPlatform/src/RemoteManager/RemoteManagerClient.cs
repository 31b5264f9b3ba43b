namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RemoteManagerClient : System.ServiceModel.ClientBase<IRemoteManager>, IRemoteManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IRemoteManagerClient {
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRegisterSuccessfulCompileDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRegisterSuccessfulCompileDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterSuccessfulCompileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAcceptLicenseAgreementDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAcceptLicenseAgreementDelegate;
        
        private System.Threading.SendOrPostCallback onAcceptLicenseAgreementCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSaveRemotePropertiesDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSaveRemotePropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRemotePropertiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetRemoteDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetGlobalRemoteDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetGlobalRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalRemoteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginNotifySyncStatusDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndNotifySyncStatusDelegate;
        
        private System.Threading.SendOrPostCallback onNotifySyncStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetSyncStatusDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetSyncStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetSyncStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSetRemoteSyncRequiredDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSetRemoteSyncRequiredDelegate;
        
        private System.Threading.SendOrPostCallback onSetRemoteSyncRequiredCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSavePairingsDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSavePairingsDelegate;
        
        private System.Threading.SendOrPostCallback onSavePairingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetRemoteSettingsDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetRemoteSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteSettingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSaveRemoteSettingsDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSaveRemoteSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRemoteSettingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginAddRemoteByModeDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndAddRemoteByModeDelegate;
        
        private System.Threading.SendOrPostCallback onAddRemoteByModeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginRegisterSuccessfulSyncDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndRegisterSuccessfulSyncDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterSuccessfulSyncCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDonglesDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDonglesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDonglesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginSaveDonglesDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndSaveDonglesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveDonglesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginGetDonglesByRFIDDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndGetDonglesByRFIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetDonglesByRFIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IRemoteManager>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public RemoteManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IRemoteManager), "RemoteManager.IRemoteManager")) {
        }
        
        public RemoteManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public RemoteManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public RemoteManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public RemoteManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterSuccessfulCompileCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AcceptLicenseAgreementCompleted;
        
        public event System.EventHandler<SaveRemotePropertiesCompletedEventArgs> SaveRemotePropertiesCompleted;
        
        public event System.EventHandler<GetRemoteCompletedEventArgs> GetRemoteCompleted;
        
        public event System.EventHandler<GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;
        
        public event System.EventHandler<NotifySyncStatusCompletedEventArgs> NotifySyncStatusCompleted;
        
        public event System.EventHandler<GetSyncStatusCompletedEventArgs> GetSyncStatusCompleted;
        
        public event System.EventHandler<SetRemoteSyncRequiredCompletedEventArgs> SetRemoteSyncRequiredCompleted;
        
        public event System.EventHandler<SavePairingsCompletedEventArgs> SavePairingsCompleted;
        
        public event System.EventHandler<GetRemoteSettingsCompletedEventArgs> GetRemoteSettingsCompleted;
        
        public event System.EventHandler<SaveRemoteSettingsCompletedEventArgs> SaveRemoteSettingsCompleted;
        
        public event System.EventHandler<AddRemoteByModeCompletedEventArgs> AddRemoteByModeCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterSuccessfulSyncCompleted;
        
        public event System.EventHandler<GetDonglesCompletedEventArgs> GetDonglesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveDonglesCompleted;
        
        public event System.EventHandler<GetDonglesByRFIDCompletedEventArgs> GetDonglesByRFIDCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IRemoteManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IRemoteManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IRemoteManager)(this)).EndPing(result);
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
        System.IAsyncResult IRemoteManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IRemoteManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IRemoteManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IRemoteManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IRemoteManager.BeginRegisterSuccessfulCompile(RemoteId remoteId, System.DateTime lastSyncDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterSuccessfulCompile(remoteId, lastSyncDate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IRemoteManager.EndRegisterSuccessfulCompile(System.IAsyncResult result) {
            base.Channel.EndRegisterSuccessfulCompile(result);
        }
        
        private System.IAsyncResult OnBeginRegisterSuccessfulCompile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            System.DateTime lastSyncDate = ((System.DateTime)(inValues[1]));
            return ((IRemoteManager)(this)).BeginRegisterSuccessfulCompile(remoteId, lastSyncDate, callback, asyncState);
        }
        
        private object[] OnEndRegisterSuccessfulCompile(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndRegisterSuccessfulCompile(result);
            return null;
        }
        
        private void OnRegisterSuccessfulCompileCompleted(object state) {
            if ((this.RegisterSuccessfulCompileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterSuccessfulCompileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RegisterSuccessfulCompileAsync(RemoteId remoteId, System.DateTime lastSyncDate) {
            this.RegisterSuccessfulCompileAsync(remoteId, lastSyncDate, null);
        }

        public void RegisterSuccessfulCompileAsync(RemoteId remoteId, System.DateTime lastSyncDate, object userState) {
            if ((this.onBeginRegisterSuccessfulCompileDelegate == null)) {
                this.onBeginRegisterSuccessfulCompileDelegate = new BeginOperationDelegate(this.OnBeginRegisterSuccessfulCompile);
            }
            if ((this.onEndRegisterSuccessfulCompileDelegate == null)) {
                this.onEndRegisterSuccessfulCompileDelegate = new EndOperationDelegate(this.OnEndRegisterSuccessfulCompile);
            }
            if ((this.onRegisterSuccessfulCompileCompletedDelegate == null)) {
                this.onRegisterSuccessfulCompileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterSuccessfulCompileCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterSuccessfulCompileDelegate, new object[] {
                        remoteId,
                        lastSyncDate}, this.onEndRegisterSuccessfulCompileDelegate, this.onRegisterSuccessfulCompileCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginAcceptLicenseAgreement(RemoteId remoteId, bool agree, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAcceptLicenseAgreement(remoteId, agree, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IRemoteManager.EndAcceptLicenseAgreement(System.IAsyncResult result) {
            base.Channel.EndAcceptLicenseAgreement(result);
        }
        
        private System.IAsyncResult OnBeginAcceptLicenseAgreement(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            bool agree = ((bool)(inValues[1]));
            return ((IRemoteManager)(this)).BeginAcceptLicenseAgreement(remoteId, agree, callback, asyncState);
        }
        
        private object[] OnEndAcceptLicenseAgreement(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndAcceptLicenseAgreement(result);
            return null;
        }
        
        private void OnAcceptLicenseAgreementCompleted(object state) {
            if ((this.AcceptLicenseAgreementCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AcceptLicenseAgreementCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AcceptLicenseAgreementAsync(RemoteId remoteId, bool agree) {
            this.AcceptLicenseAgreementAsync(remoteId, agree, null);
        }

        public void AcceptLicenseAgreementAsync(RemoteId remoteId, bool agree, object userState) {
            if ((this.onBeginAcceptLicenseAgreementDelegate == null)) {
                this.onBeginAcceptLicenseAgreementDelegate = new BeginOperationDelegate(this.OnBeginAcceptLicenseAgreement);
            }
            if ((this.onEndAcceptLicenseAgreementDelegate == null)) {
                this.onEndAcceptLicenseAgreementDelegate = new EndOperationDelegate(this.OnEndAcceptLicenseAgreement);
            }
            if ((this.onAcceptLicenseAgreementCompletedDelegate == null)) {
                this.onAcceptLicenseAgreementCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAcceptLicenseAgreementCompleted);
            }
            base.InvokeAsync(this.onBeginAcceptLicenseAgreementDelegate, new object[] {
                        remoteId,
                        agree}, this.onEndAcceptLicenseAgreementDelegate, this.onAcceptLicenseAgreementCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginSaveRemoteProperties(RemoteId remoteId, RemoteProperties remoteProperties, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRemoteProperties(remoteId, remoteProperties, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveRemotePropertiesResult IRemoteManager.EndSaveRemoteProperties(System.IAsyncResult result) {
            return base.Channel.EndSaveRemoteProperties(result);
        }
        
        private System.IAsyncResult OnBeginSaveRemoteProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            RemoteProperties remoteProperties = ((RemoteProperties)(inValues[1]));
            return ((IRemoteManager)(this)).BeginSaveRemoteProperties(remoteId, remoteProperties, callback, asyncState);
        }
        
        private object[] OnEndSaveRemoteProperties(System.IAsyncResult result) {
            SaveRemotePropertiesResult retVal = ((IRemoteManager)(this)).EndSaveRemoteProperties(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRemotePropertiesCompleted(object state) {
            if ((this.SaveRemotePropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRemotePropertiesCompleted(this, new SaveRemotePropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SaveRemotePropertiesAsync(RemoteId remoteId, RemoteProperties remoteProperties) {
            this.SaveRemotePropertiesAsync(remoteId, remoteProperties, null);
        }

        public void SaveRemotePropertiesAsync(RemoteId remoteId, RemoteProperties remoteProperties, object userState) {
            if ((this.onBeginSaveRemotePropertiesDelegate == null)) {
                this.onBeginSaveRemotePropertiesDelegate = new BeginOperationDelegate(this.OnBeginSaveRemoteProperties);
            }
            if ((this.onEndSaveRemotePropertiesDelegate == null)) {
                this.onEndSaveRemotePropertiesDelegate = new EndOperationDelegate(this.OnEndSaveRemoteProperties);
            }
            if ((this.onSaveRemotePropertiesCompletedDelegate == null)) {
                this.onSaveRemotePropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRemotePropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRemotePropertiesDelegate, new object[] {
                        remoteId,
                        remoteProperties}, this.onEndSaveRemotePropertiesDelegate, this.onSaveRemotePropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetRemote(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemote(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Remote IRemoteManager.EndGetRemote(System.IAsyncResult result) {
            return base.Channel.EndGetRemote(result);
        }
        
        private System.IAsyncResult OnBeginGetRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetRemote(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRemote(System.IAsyncResult result) {
            Remote retVal = ((IRemoteManager)(this)).EndGetRemote(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteCompleted(object state) {
            if ((this.GetRemoteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteCompleted(this, new GetRemoteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRemoteAsync(RemoteId remoteId) {
            this.GetRemoteAsync(remoteId, null);
        }

        public void GetRemoteAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginGetRemoteDelegate == null)) {
                this.onBeginGetRemoteDelegate = new BeginOperationDelegate(this.OnBeginGetRemote);
            }
            if ((this.onEndGetRemoteDelegate == null)) {
                this.onEndGetRemoteDelegate = new EndOperationDelegate(this.OnEndGetRemote);
            }
            if ((this.onGetRemoteCompletedDelegate == null)) {
                this.onGetRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteCompleted);
            }
            base.InvokeAsync(this.onBeginGetRemoteDelegate, new object[] {
                        remoteId}, this.onEndGetRemoteDelegate, this.onGetRemoteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalRemote(serialNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GlobalRemote IRemoteManager.EndGetGlobalRemote(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalRemote(result);
        }
        
        private System.IAsyncResult OnBeginGetGlobalRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serialNumber = ((string)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetGlobalRemote(serialNumber, callback, asyncState);
        }
        
        private object[] OnEndGetGlobalRemote(System.IAsyncResult result) {
            GlobalRemote retVal = ((IRemoteManager)(this)).EndGetGlobalRemote(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGlobalRemoteCompleted(object state) {
            if ((this.GetGlobalRemoteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalRemoteCompleted(this, new GetGlobalRemoteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetGlobalRemoteAsync(string serialNumber) {
            this.GetGlobalRemoteAsync(serialNumber, null);
        }

        public void GetGlobalRemoteAsync(string serialNumber, object userState) {
            if ((this.onBeginGetGlobalRemoteDelegate == null)) {
                this.onBeginGetGlobalRemoteDelegate = new BeginOperationDelegate(this.OnBeginGetGlobalRemote);
            }
            if ((this.onEndGetGlobalRemoteDelegate == null)) {
                this.onEndGetGlobalRemoteDelegate = new EndOperationDelegate(this.OnEndGetGlobalRemote);
            }
            if ((this.onGetGlobalRemoteCompletedDelegate == null)) {
                this.onGetGlobalRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGlobalRemoteCompleted);
            }
            base.InvokeAsync(this.onBeginGetGlobalRemoteDelegate, new object[] {
                        serialNumber}, this.onEndGetGlobalRemoteDelegate, this.onGetGlobalRemoteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginNotifySyncStatus(RemoteId remoteId, SyncStatus syncStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginNotifySyncStatus(remoteId, syncStatus, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NotifySyncStatusResult IRemoteManager.EndNotifySyncStatus(System.IAsyncResult result) {
            return base.Channel.EndNotifySyncStatus(result);
        }
        
        private System.IAsyncResult OnBeginNotifySyncStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            SyncStatus syncStatus = ((SyncStatus)(inValues[1]));
            return ((IRemoteManager)(this)).BeginNotifySyncStatus(remoteId, syncStatus, callback, asyncState);
        }
        
        private object[] OnEndNotifySyncStatus(System.IAsyncResult result) {
            NotifySyncStatusResult retVal = ((IRemoteManager)(this)).EndNotifySyncStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnNotifySyncStatusCompleted(object state) {
            if ((this.NotifySyncStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.NotifySyncStatusCompleted(this, new NotifySyncStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void NotifySyncStatusAsync(RemoteId remoteId, SyncStatus syncStatus) {
            this.NotifySyncStatusAsync(remoteId, syncStatus, null);
        }

        public void NotifySyncStatusAsync(RemoteId remoteId, SyncStatus syncStatus, object userState) {
            if ((this.onBeginNotifySyncStatusDelegate == null)) {
                this.onBeginNotifySyncStatusDelegate = new BeginOperationDelegate(this.OnBeginNotifySyncStatus);
            }
            if ((this.onEndNotifySyncStatusDelegate == null)) {
                this.onEndNotifySyncStatusDelegate = new EndOperationDelegate(this.OnEndNotifySyncStatus);
            }
            if ((this.onNotifySyncStatusCompletedDelegate == null)) {
                this.onNotifySyncStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnNotifySyncStatusCompleted);
            }
            base.InvokeAsync(this.onBeginNotifySyncStatusDelegate, new object[] {
                        remoteId,
                        syncStatus}, this.onEndNotifySyncStatusDelegate, this.onNotifySyncStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetSyncStatus(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSyncStatus(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSyncStatusResult IRemoteManager.EndGetSyncStatus(System.IAsyncResult result) {
            return base.Channel.EndGetSyncStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetSyncStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetSyncStatus(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetSyncStatus(System.IAsyncResult result) {
            GetSyncStatusResult retVal = ((IRemoteManager)(this)).EndGetSyncStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSyncStatusCompleted(object state) {
            if ((this.GetSyncStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSyncStatusCompleted(this, new GetSyncStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSyncStatusAsync(RemoteId remoteId) {
            this.GetSyncStatusAsync(remoteId, null);
        }

        public void GetSyncStatusAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginGetSyncStatusDelegate == null)) {
                this.onBeginGetSyncStatusDelegate = new BeginOperationDelegate(this.OnBeginGetSyncStatus);
            }
            if ((this.onEndGetSyncStatusDelegate == null)) {
                this.onEndGetSyncStatusDelegate = new EndOperationDelegate(this.OnEndGetSyncStatus);
            }
            if ((this.onGetSyncStatusCompletedDelegate == null)) {
                this.onGetSyncStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSyncStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetSyncStatusDelegate, new object[] {
                        remoteId}, this.onEndGetSyncStatusDelegate, this.onGetSyncStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginSetRemoteSyncRequired(RemoteId remoteId, bool isRemoteSyncRequired, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRemoteSyncRequired(remoteId, isRemoteSyncRequired, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IRemoteManager.EndSetRemoteSyncRequired(System.IAsyncResult result) {
            return base.Channel.EndSetRemoteSyncRequired(result);
        }
        
        private System.IAsyncResult OnBeginSetRemoteSyncRequired(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            bool isRemoteSyncRequired = ((bool)(inValues[1]));
            return ((IRemoteManager)(this)).BeginSetRemoteSyncRequired(remoteId, isRemoteSyncRequired, callback, asyncState);
        }
        
        private object[] OnEndSetRemoteSyncRequired(System.IAsyncResult result) {
            int retVal = ((IRemoteManager)(this)).EndSetRemoteSyncRequired(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetRemoteSyncRequiredCompleted(object state) {
            if ((this.SetRemoteSyncRequiredCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetRemoteSyncRequiredCompleted(this, new SetRemoteSyncRequiredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetRemoteSyncRequiredAsync(RemoteId remoteId, bool isRemoteSyncRequired) {
            this.SetRemoteSyncRequiredAsync(remoteId, isRemoteSyncRequired, null);
        }

        public void SetRemoteSyncRequiredAsync(RemoteId remoteId, bool isRemoteSyncRequired, object userState) {
            if ((this.onBeginSetRemoteSyncRequiredDelegate == null)) {
                this.onBeginSetRemoteSyncRequiredDelegate = new BeginOperationDelegate(this.OnBeginSetRemoteSyncRequired);
            }
            if ((this.onEndSetRemoteSyncRequiredDelegate == null)) {
                this.onEndSetRemoteSyncRequiredDelegate = new EndOperationDelegate(this.OnEndSetRemoteSyncRequired);
            }
            if ((this.onSetRemoteSyncRequiredCompletedDelegate == null)) {
                this.onSetRemoteSyncRequiredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRemoteSyncRequiredCompleted);
            }
            base.InvokeAsync(this.onBeginSetRemoteSyncRequiredDelegate, new object[] {
                        remoteId,
                        isRemoteSyncRequired}, this.onEndSetRemoteSyncRequiredDelegate, this.onSetRemoteSyncRequiredCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginSavePairings(RemoteId hubId, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSavePairings(hubId, pairingInfoList, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SavePairingResult IRemoteManager.EndSavePairings(System.IAsyncResult result) {
            return base.Channel.EndSavePairings(result);
        }
        
        private System.IAsyncResult OnBeginSavePairings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId hubId = ((RemoteId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList = ((System.Collections.ObjectModel.ObservableCollection<PairingInfo>)(inValues[1]));
            return ((IRemoteManager)(this)).BeginSavePairings(hubId, pairingInfoList, callback, asyncState);
        }
        
        private object[] OnEndSavePairings(System.IAsyncResult result) {
            SavePairingResult retVal = ((IRemoteManager)(this)).EndSavePairings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSavePairingsCompleted(object state) {
            if ((this.SavePairingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SavePairingsCompleted(this, new SavePairingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SavePairingsAsync(RemoteId hubId, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList) {
            this.SavePairingsAsync(hubId, pairingInfoList, null);
        }

        public void SavePairingsAsync(RemoteId hubId, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, object userState) {
            if ((this.onBeginSavePairingsDelegate == null)) {
                this.onBeginSavePairingsDelegate = new BeginOperationDelegate(this.OnBeginSavePairings);
            }
            if ((this.onEndSavePairingsDelegate == null)) {
                this.onEndSavePairingsDelegate = new EndOperationDelegate(this.OnEndSavePairings);
            }
            if ((this.onSavePairingsCompletedDelegate == null)) {
                this.onSavePairingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSavePairingsCompleted);
            }
            base.InvokeAsync(this.onBeginSavePairingsDelegate, new object[] {
                        hubId,
                        pairingInfoList}, this.onEndSavePairingsDelegate, this.onSavePairingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetRemoteSettings(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteSettings(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteSettings IRemoteManager.EndGetRemoteSettings(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetRemoteSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetRemoteSettings(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRemoteSettings(System.IAsyncResult result) {
            RemoteSettings retVal = ((IRemoteManager)(this)).EndGetRemoteSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteSettingsCompleted(object state) {
            if ((this.GetRemoteSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteSettingsCompleted(this, new GetRemoteSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRemoteSettingsAsync(RemoteId remoteId) {
            this.GetRemoteSettingsAsync(remoteId, null);
        }

        public void GetRemoteSettingsAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginGetRemoteSettingsDelegate == null)) {
                this.onBeginGetRemoteSettingsDelegate = new BeginOperationDelegate(this.OnBeginGetRemoteSettings);
            }
            if ((this.onEndGetRemoteSettingsDelegate == null)) {
                this.onEndGetRemoteSettingsDelegate = new EndOperationDelegate(this.OnEndGetRemoteSettings);
            }
            if ((this.onGetRemoteSettingsCompletedDelegate == null)) {
                this.onGetRemoteSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRemoteSettingsDelegate, new object[] {
                        remoteId}, this.onEndGetRemoteSettingsDelegate, this.onGetRemoteSettingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginSaveRemoteSettings(RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRemoteSettings(remoteId, remoteSettings, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveRemoteSettingsResult IRemoteManager.EndSaveRemoteSettings(System.IAsyncResult result) {
            return base.Channel.EndSaveRemoteSettings(result);
        }
        
        private System.IAsyncResult OnBeginSaveRemoteSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings = ((System.Collections.ObjectModel.ObservableCollection<RemoteSetting>)(inValues[1]));
            return ((IRemoteManager)(this)).BeginSaveRemoteSettings(remoteId, remoteSettings, callback, asyncState);
        }
        
        private object[] OnEndSaveRemoteSettings(System.IAsyncResult result) {
            SaveRemoteSettingsResult retVal = ((IRemoteManager)(this)).EndSaveRemoteSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRemoteSettingsCompleted(object state) {
            if ((this.SaveRemoteSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRemoteSettingsCompleted(this, new SaveRemoteSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SaveRemoteSettingsAsync(RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings) {
            this.SaveRemoteSettingsAsync(remoteId, remoteSettings, null);
        }

        public void SaveRemoteSettingsAsync(RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, object userState) {
            if ((this.onBeginSaveRemoteSettingsDelegate == null)) {
                this.onBeginSaveRemoteSettingsDelegate = new BeginOperationDelegate(this.OnBeginSaveRemoteSettings);
            }
            if ((this.onEndSaveRemoteSettingsDelegate == null)) {
                this.onEndSaveRemoteSettingsDelegate = new EndOperationDelegate(this.OnEndSaveRemoteSettings);
            }
            if ((this.onSaveRemoteSettingsCompletedDelegate == null)) {
                this.onSaveRemoteSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRemoteSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRemoteSettingsDelegate, new object[] {
                        remoteId,
                        remoteSettings}, this.onEndSaveRemoteSettingsDelegate, this.onSaveRemoteSettingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginAddRemoteByMode(RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddRemoteByMode(remoteInfo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteId IRemoteManager.EndAddRemoteByMode(System.IAsyncResult result) {
            return base.Channel.EndAddRemoteByMode(result);
        }
        
        private System.IAsyncResult OnBeginAddRemoteByMode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteInfo remoteInfo = ((RemoteInfo)(inValues[0]));
            return ((IRemoteManager)(this)).BeginAddRemoteByMode(remoteInfo, callback, asyncState);
        }
        
        private object[] OnEndAddRemoteByMode(System.IAsyncResult result) {
            RemoteId retVal = ((IRemoteManager)(this)).EndAddRemoteByMode(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddRemoteByModeCompleted(object state) {
            if ((this.AddRemoteByModeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddRemoteByModeCompleted(this, new AddRemoteByModeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void AddRemoteByModeAsync(RemoteInfo remoteInfo) {
            this.AddRemoteByModeAsync(remoteInfo, null);
        }

        public void AddRemoteByModeAsync(RemoteInfo remoteInfo, object userState) {
            if ((this.onBeginAddRemoteByModeDelegate == null)) {
                this.onBeginAddRemoteByModeDelegate = new BeginOperationDelegate(this.OnBeginAddRemoteByMode);
            }
            if ((this.onEndAddRemoteByModeDelegate == null)) {
                this.onEndAddRemoteByModeDelegate = new EndOperationDelegate(this.OnEndAddRemoteByMode);
            }
            if ((this.onAddRemoteByModeCompletedDelegate == null)) {
                this.onAddRemoteByModeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddRemoteByModeCompleted);
            }
            base.InvokeAsync(this.onBeginAddRemoteByModeDelegate, new object[] {
                        remoteInfo}, this.onEndAddRemoteByModeDelegate, this.onAddRemoteByModeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginRegisterSuccessfulSync(string remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterSuccessfulSync(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IRemoteManager.EndRegisterSuccessfulSync(System.IAsyncResult result) {
            base.Channel.EndRegisterSuccessfulSync(result);
        }
        
        private System.IAsyncResult OnBeginRegisterSuccessfulSync(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string remoteId = ((string)(inValues[0]));
            return ((IRemoteManager)(this)).BeginRegisterSuccessfulSync(remoteId, callback, asyncState);
        }
        
        private object[] OnEndRegisterSuccessfulSync(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndRegisterSuccessfulSync(result);
            return null;
        }
        
        private void OnRegisterSuccessfulSyncCompleted(object state) {
            if ((this.RegisterSuccessfulSyncCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterSuccessfulSyncCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RegisterSuccessfulSyncAsync(string remoteId) {
            this.RegisterSuccessfulSyncAsync(remoteId, null);
        }

        public void RegisterSuccessfulSyncAsync(string remoteId, object userState) {
            if ((this.onBeginRegisterSuccessfulSyncDelegate == null)) {
                this.onBeginRegisterSuccessfulSyncDelegate = new BeginOperationDelegate(this.OnBeginRegisterSuccessfulSync);
            }
            if ((this.onEndRegisterSuccessfulSyncDelegate == null)) {
                this.onEndRegisterSuccessfulSyncDelegate = new EndOperationDelegate(this.OnEndRegisterSuccessfulSync);
            }
            if ((this.onRegisterSuccessfulSyncCompletedDelegate == null)) {
                this.onRegisterSuccessfulSyncCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterSuccessfulSyncCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterSuccessfulSyncDelegate, new object[] {
                        remoteId}, this.onEndRegisterSuccessfulSyncDelegate, this.onRegisterSuccessfulSyncCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetDongles(System.Collections.ObjectModel.ObservableCollection<long> dongleIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDongles(dongleIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Dongle> IRemoteManager.EndGetDongles(System.IAsyncResult result) {
            return base.Channel.EndGetDongles(result);
        }
        
        private System.IAsyncResult OnBeginGetDongles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<long> dongleIds = ((System.Collections.ObjectModel.ObservableCollection<long>)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetDongles(dongleIds, callback, asyncState);
        }
        
        private object[] OnEndGetDongles(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Dongle> retVal = ((IRemoteManager)(this)).EndGetDongles(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDonglesCompleted(object state) {
            if ((this.GetDonglesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDonglesCompleted(this, new GetDonglesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDonglesAsync(System.Collections.ObjectModel.ObservableCollection<long> dongleIds) {
            this.GetDonglesAsync(dongleIds, null);
        }

        public void GetDonglesAsync(System.Collections.ObjectModel.ObservableCollection<long> dongleIds, object userState) {
            if ((this.onBeginGetDonglesDelegate == null)) {
                this.onBeginGetDonglesDelegate = new BeginOperationDelegate(this.OnBeginGetDongles);
            }
            if ((this.onEndGetDonglesDelegate == null)) {
                this.onEndGetDonglesDelegate = new EndOperationDelegate(this.OnEndGetDongles);
            }
            if ((this.onGetDonglesCompletedDelegate == null)) {
                this.onGetDonglesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDonglesCompleted);
            }
            base.InvokeAsync(this.onBeginGetDonglesDelegate, new object[] {
                        dongleIds}, this.onEndGetDonglesDelegate, this.onGetDonglesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginSaveDongles(System.Collections.ObjectModel.ObservableCollection<Dongle> dongles, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDongles(dongles, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IRemoteManager.EndSaveDongles(System.IAsyncResult result) {
            base.Channel.EndSaveDongles(result);
        }
        
        private System.IAsyncResult OnBeginSaveDongles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Dongle> dongles = ((System.Collections.ObjectModel.ObservableCollection<Dongle>)(inValues[0]));
            return ((IRemoteManager)(this)).BeginSaveDongles(dongles, callback, asyncState);
        }
        
        private object[] OnEndSaveDongles(System.IAsyncResult result) {
            ((IRemoteManager)(this)).EndSaveDongles(result);
            return null;
        }
        
        private void OnSaveDonglesCompleted(object state) {
            if ((this.SaveDonglesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveDonglesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SaveDonglesAsync(System.Collections.ObjectModel.ObservableCollection<Dongle> dongles) {
            this.SaveDonglesAsync(dongles, null);
        }

        public void SaveDonglesAsync(System.Collections.ObjectModel.ObservableCollection<Dongle> dongles, object userState) {
            if ((this.onBeginSaveDonglesDelegate == null)) {
                this.onBeginSaveDonglesDelegate = new BeginOperationDelegate(this.OnBeginSaveDongles);
            }
            if ((this.onEndSaveDonglesDelegate == null)) {
                this.onEndSaveDonglesDelegate = new EndOperationDelegate(this.OnEndSaveDongles);
            }
            if ((this.onSaveDonglesCompletedDelegate == null)) {
                this.onSaveDonglesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDonglesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveDonglesDelegate, new object[] {
                        dongles}, this.onEndSaveDonglesDelegate, this.onSaveDonglesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IRemoteManager.BeginGetDonglesByRFID(System.Collections.ObjectModel.ObservableCollection<long> RFIDs, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDonglesByRFID(RFIDs, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Dongle> IRemoteManager.EndGetDonglesByRFID(System.IAsyncResult result) {
            return base.Channel.EndGetDonglesByRFID(result);
        }
        
        private System.IAsyncResult OnBeginGetDonglesByRFID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<long> RFIDs = ((System.Collections.ObjectModel.ObservableCollection<long>)(inValues[0]));
            return ((IRemoteManager)(this)).BeginGetDonglesByRFID(RFIDs, callback, asyncState);
        }
        
        private object[] OnEndGetDonglesByRFID(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Dongle> retVal = ((IRemoteManager)(this)).EndGetDonglesByRFID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDonglesByRFIDCompleted(object state) {
            if ((this.GetDonglesByRFIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDonglesByRFIDCompleted(this, new GetDonglesByRFIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetDonglesByRFIDAsync(System.Collections.ObjectModel.ObservableCollection<long> RFIDs) {
            this.GetDonglesByRFIDAsync(RFIDs, null);
        }

        public void GetDonglesByRFIDAsync(System.Collections.ObjectModel.ObservableCollection<long> RFIDs, object userState) {
            if ((this.onBeginGetDonglesByRFIDDelegate == null)) {
                this.onBeginGetDonglesByRFIDDelegate = new BeginOperationDelegate(this.OnBeginGetDonglesByRFID);
            }
            if ((this.onEndGetDonglesByRFIDDelegate == null)) {
                this.onEndGetDonglesByRFIDDelegate = new EndOperationDelegate(this.OnEndGetDonglesByRFID);
            }
            if ((this.onGetDonglesByRFIDCompletedDelegate == null)) {
                this.onGetDonglesByRFIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDonglesByRFIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetDonglesByRFIDDelegate, new object[] {
                        RFIDs}, this.onEndGetDonglesByRFIDDelegate, this.onGetDonglesByRFIDCompletedDelegate, userState);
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

        protected override IRemoteManager CreateChannel() {
            return new RemoteManagerClientChannel(this);
        }
        
        private class RemoteManagerClientChannel : ChannelBase<IRemoteManager>, IRemoteManager {
            
            public RemoteManagerClientChannel(System.ServiceModel.ClientBase<IRemoteManager> client) : 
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
            
            public System.IAsyncResult BeginRegisterSuccessfulCompile(RemoteId remoteId, System.DateTime lastSyncDate, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = lastSyncDate;
                System.IAsyncResult _result = base.BeginInvoke("RegisterSuccessfulCompile", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRegisterSuccessfulCompile(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterSuccessfulCompile", _args, result);
            }
            
            public System.IAsyncResult BeginAcceptLicenseAgreement(RemoteId remoteId, bool agree, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = agree;
                System.IAsyncResult _result = base.BeginInvoke("AcceptLicenseAgreement", _args, callback, asyncState);
                return _result;
            }
            
            public void EndAcceptLicenseAgreement(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("AcceptLicenseAgreement", _args, result);
            }
            
            public System.IAsyncResult BeginSaveRemoteProperties(RemoteId remoteId, RemoteProperties remoteProperties, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = remoteProperties;
                System.IAsyncResult _result = base.BeginInvoke("SaveRemoteProperties", _args, callback, asyncState);
                return _result;
            }
            
            public SaveRemotePropertiesResult EndSaveRemoteProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                SaveRemotePropertiesResult _result = ((SaveRemotePropertiesResult)(base.EndInvoke("SaveRemoteProperties", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRemote(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemote", _args, callback, asyncState);
                return _result;
            }
            
            public Remote EndGetRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                Remote _result = ((Remote)(base.EndInvoke("GetRemote", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = serialNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetGlobalRemote", _args, callback, asyncState);
                return _result;
            }
            
            public GlobalRemote EndGetGlobalRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                GlobalRemote _result = ((GlobalRemote)(base.EndInvoke("GetGlobalRemote", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginNotifySyncStatus(RemoteId remoteId, SyncStatus syncStatus, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = syncStatus;
                System.IAsyncResult _result = base.BeginInvoke("NotifySyncStatus", _args, callback, asyncState);
                return _result;
            }
            
            public NotifySyncStatusResult EndNotifySyncStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                NotifySyncStatusResult _result = ((NotifySyncStatusResult)(base.EndInvoke("NotifySyncStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSyncStatus(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetSyncStatus", _args, callback, asyncState);
                return _result;
            }
            
            public GetSyncStatusResult EndGetSyncStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetSyncStatusResult _result = ((GetSyncStatusResult)(base.EndInvoke("GetSyncStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetRemoteSyncRequired(RemoteId remoteId, bool isRemoteSyncRequired, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = isRemoteSyncRequired;
                System.IAsyncResult _result = base.BeginInvoke("SetRemoteSyncRequired", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSetRemoteSyncRequired(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SetRemoteSyncRequired", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSavePairings(RemoteId hubId, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = hubId;
                _args[1] = pairingInfoList;
                System.IAsyncResult _result = base.BeginInvoke("SavePairings", _args, callback, asyncState);
                return _result;
            }
            
            public SavePairingResult EndSavePairings(System.IAsyncResult result) {
                object[] _args = new object[0];
                SavePairingResult _result = ((SavePairingResult)(base.EndInvoke("SavePairings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRemoteSettings(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemoteSettings", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteSettings EndGetRemoteSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteSettings _result = ((RemoteSettings)(base.EndInvoke("GetRemoteSettings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveRemoteSettings(RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = remoteSettings;
                System.IAsyncResult _result = base.BeginInvoke("SaveRemoteSettings", _args, callback, asyncState);
                return _result;
            }
            
            public SaveRemoteSettingsResult EndSaveRemoteSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                SaveRemoteSettingsResult _result = ((SaveRemoteSettingsResult)(base.EndInvoke("SaveRemoteSettings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddRemoteByMode(RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteInfo;
                System.IAsyncResult _result = base.BeginInvoke("AddRemoteByMode", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteId EndAddRemoteByMode(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteId _result = ((RemoteId)(base.EndInvoke("AddRemoteByMode", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRegisterSuccessfulSync(string remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("RegisterSuccessfulSync", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRegisterSuccessfulSync(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterSuccessfulSync", _args, result);
            }
            
            public System.IAsyncResult BeginGetDongles(System.Collections.ObjectModel.ObservableCollection<long> dongleIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = dongleIds;
                System.IAsyncResult _result = base.BeginInvoke("GetDongles", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Dongle> EndGetDongles(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Dongle> _result = ((System.Collections.ObjectModel.ObservableCollection<Dongle>)(base.EndInvoke("GetDongles", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveDongles(System.Collections.ObjectModel.ObservableCollection<Dongle> dongles, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = dongles;
                System.IAsyncResult _result = base.BeginInvoke("SaveDongles", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveDongles(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveDongles", _args, result);
            }
            
            public System.IAsyncResult BeginGetDonglesByRFID(System.Collections.ObjectModel.ObservableCollection<long> RFIDs, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = RFIDs;
                System.IAsyncResult _result = base.BeginInvoke("GetDonglesByRFID", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Dongle> EndGetDonglesByRFID(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Dongle> _result = ((System.Collections.ObjectModel.ObservableCollection<Dongle>)(base.EndInvoke("GetDonglesByRFID", _args, result)));
                return _result;
            }
        }
    }
}
