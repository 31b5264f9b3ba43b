#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompileManagerClient : System.ServiceModel.ClientBase<ICompileManager>, ICompileManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.ICompileManagerClient {
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginStartCompileDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndStartCompileDelegate;
        
        private System.Threading.SendOrPostCallback onStartCompileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginGetRestCommandListDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndGetRestCommandListDelegate;
        
        private System.Threading.SendOrPostCallback onGetRestCommandListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginStartCompileWithLocaleDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndStartCompileWithLocaleDelegate;
        
        private System.Threading.SendOrPostCallback onStartCompileWithLocaleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginStartCompileWithLocaleAndSettingsDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndStartCompileWithLocaleAndSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onStartCompileWithLocaleAndSettingsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginIsUserConfigChangedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndIsUserConfigChangedDelegate;
        
        private System.Threading.SendOrPostCallback onIsUserConfigChangedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginIsRemoteSyncRequiredDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndIsRemoteSyncRequiredDelegate;
        
        private System.Threading.SendOrPostCallback onIsRemoteSyncRequiredCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public CompileManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(ICompileManager), "CompileManager.ICompileManager")) {
        }
        
        public CompileManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public CompileManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public CompileManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public CompileManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
    #region ICompileManager.Ping Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime ICompileManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ICompileManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((ICompileManager)(this)).EndPing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.BuildInfo Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo ICompileManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ICompileManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((ICompileManager)(this)).EndBuildInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            if ((this.BuildInfoCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.StartCompile Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginStartCompile(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartCompile(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CompileRequest ICompileManager.EndStartCompile(System.IAsyncResult result) {
            return base.Channel.EndStartCompile(result);
        }
        
        private System.IAsyncResult OnBeginStartCompile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((ICompileManager)(this)).BeginStartCompile(remoteId, callback, asyncState);
        }
        
        private object[] OnEndStartCompile(System.IAsyncResult result) {
            CompileRequest retVal = ((ICompileManager)(this)).EndStartCompile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnStartCompileCompleted(object state) {
            if ((this.StartCompileCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.StartCompileCompleted(this, new StartCompileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<StartCompileCompletedEventArgs> StartCompileCompleted;
        
        public void StartCompileAsync(RemoteId remoteId) {
            this.StartCompileAsync(remoteId, null);
        }
        
        public void StartCompileAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginStartCompileDelegate == null)) {
                this.onBeginStartCompileDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginStartCompile);
            }
            if ((this.onEndStartCompileDelegate == null)) {
                this.onEndStartCompileDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndStartCompile);
            }
            if ((this.onStartCompileCompletedDelegate == null)) {
                this.onStartCompileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartCompileCompleted);
            }
            base.InvokeAsync(this.onBeginStartCompileDelegate, new object[] {
                        remoteId}, this.onEndStartCompileDelegate, this.onStartCompileCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.GetRestCommandList Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginGetRestCommandList(string remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRestCommandList(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CompileRequest ICompileManager.EndGetRestCommandList(System.IAsyncResult result) {
            return base.Channel.EndGetRestCommandList(result);
        }
        
        private System.IAsyncResult OnBeginGetRestCommandList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string remoteId = ((string)(inValues[0]));
            return ((ICompileManager)(this)).BeginGetRestCommandList(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRestCommandList(System.IAsyncResult result) {
            CompileRequest retVal = ((ICompileManager)(this)).EndGetRestCommandList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRestCommandListCompleted(object state) {
            if ((this.GetRestCommandListCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRestCommandListCompleted(this, new GetRestCommandListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<GetRestCommandListCompletedEventArgs> GetRestCommandListCompleted;
        
        public void GetRestCommandListAsync(string remoteId) {
            this.GetRestCommandListAsync(remoteId, null);
        }
        
        public void GetRestCommandListAsync(string remoteId, object userState) {
            if ((this.onBeginGetRestCommandListDelegate == null)) {
                this.onBeginGetRestCommandListDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginGetRestCommandList);
            }
            if ((this.onEndGetRestCommandListDelegate == null)) {
                this.onEndGetRestCommandListDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndGetRestCommandList);
            }
            if ((this.onGetRestCommandListCompletedDelegate == null)) {
                this.onGetRestCommandListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRestCommandListCompleted);
            }
            base.InvokeAsync(this.onBeginGetRestCommandListDelegate, new object[] {
                        remoteId}, this.onEndGetRestCommandListDelegate, this.onGetRestCommandListCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.StartCompileWithLocale Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginStartCompileWithLocale(RemoteId remoteId, string localeId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartCompileWithLocale(remoteId, localeId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CompileRequest ICompileManager.EndStartCompileWithLocale(System.IAsyncResult result) {
            return base.Channel.EndStartCompileWithLocale(result);
        }
        
        private System.IAsyncResult OnBeginStartCompileWithLocale(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            string localeId = ((string)(inValues[1]));
            return ((ICompileManager)(this)).BeginStartCompileWithLocale(remoteId, localeId, callback, asyncState);
        }
        
        private object[] OnEndStartCompileWithLocale(System.IAsyncResult result) {
            CompileRequest retVal = ((ICompileManager)(this)).EndStartCompileWithLocale(result);
            return new object[] {
                    retVal};
        }
        
        private void OnStartCompileWithLocaleCompleted(object state) {
            if ((this.StartCompileWithLocaleCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.StartCompileWithLocaleCompleted(this, new StartCompileWithLocaleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<StartCompileWithLocaleCompletedEventArgs> StartCompileWithLocaleCompleted;
        
        public void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId) {
            this.StartCompileWithLocaleAsync(remoteId, localeId, null);
        }
        
        public void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId, object userState) {
            if ((this.onBeginStartCompileWithLocaleDelegate == null)) {
                this.onBeginStartCompileWithLocaleDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginStartCompileWithLocale);
            }
            if ((this.onEndStartCompileWithLocaleDelegate == null)) {
                this.onEndStartCompileWithLocaleDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndStartCompileWithLocale);
            }
            if ((this.onStartCompileWithLocaleCompletedDelegate == null)) {
                this.onStartCompileWithLocaleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartCompileWithLocaleCompleted);
            }
            base.InvokeAsync(this.onBeginStartCompileWithLocaleDelegate, new object[] {
                        remoteId,
                        localeId}, this.onEndStartCompileWithLocaleDelegate, this.onStartCompileWithLocaleCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.StartCompileWithLocaleAndSettings Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginStartCompileWithLocaleAndSettings(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartCompileWithLocaleAndSettings(remoteId, localeId, remoteSettings, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CompileRequest ICompileManager.EndStartCompileWithLocaleAndSettings(System.IAsyncResult result) {
            return base.Channel.EndStartCompileWithLocaleAndSettings(result);
        }
        
        private System.IAsyncResult OnBeginStartCompileWithLocaleAndSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            string localeId = ((string)(inValues[1]));
            RemoteSettings remoteSettings = ((RemoteSettings)(inValues[2]));
            return ((ICompileManager)(this)).BeginStartCompileWithLocaleAndSettings(remoteId, localeId, remoteSettings, callback, asyncState);
        }
        
        private object[] OnEndStartCompileWithLocaleAndSettings(System.IAsyncResult result) {
            CompileRequest retVal = ((ICompileManager)(this)).EndStartCompileWithLocaleAndSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnStartCompileWithLocaleAndSettingsCompleted(object state) {
            if ((this.StartCompileWithLocaleAndSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.StartCompileWithLocaleAndSettingsCompleted(this, new StartCompileWithLocaleAndSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<StartCompileWithLocaleAndSettingsCompletedEventArgs> StartCompileWithLocaleAndSettingsCompleted;
        
        public void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings) {
            this.StartCompileWithLocaleAndSettingsAsync(remoteId, localeId, remoteSettings, null);
        }
        
        public void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, object userState) {
            if ((this.onBeginStartCompileWithLocaleAndSettingsDelegate == null)) {
                this.onBeginStartCompileWithLocaleAndSettingsDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginStartCompileWithLocaleAndSettings);
            }
            if ((this.onEndStartCompileWithLocaleAndSettingsDelegate == null)) {
                this.onEndStartCompileWithLocaleAndSettingsDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndStartCompileWithLocaleAndSettings);
            }
            if ((this.onStartCompileWithLocaleAndSettingsCompletedDelegate == null)) {
                this.onStartCompileWithLocaleAndSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartCompileWithLocaleAndSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginStartCompileWithLocaleAndSettingsDelegate, new object[] {
                        remoteId,
                        localeId,
                        remoteSettings}, this.onEndStartCompileWithLocaleAndSettingsDelegate, this.onStartCompileWithLocaleAndSettingsCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.IsUserConfigChanged Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginIsUserConfigChanged(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUserConfigChanged(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICompileManager.EndIsUserConfigChanged(System.IAsyncResult result) {
            return base.Channel.EndIsUserConfigChanged(result);
        }
        
        private System.IAsyncResult OnBeginIsUserConfigChanged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((ICompileManager)(this)).BeginIsUserConfigChanged(remoteId, callback, asyncState);
        }
        
        private object[] OnEndIsUserConfigChanged(System.IAsyncResult result) {
            bool retVal = ((ICompileManager)(this)).EndIsUserConfigChanged(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsUserConfigChangedCompleted(object state) {
            if ((this.IsUserConfigChangedCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.IsUserConfigChangedCompleted(this, new IsUserConfigChangedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<IsUserConfigChangedCompletedEventArgs> IsUserConfigChangedCompleted;
        
        public void IsUserConfigChangedAsync(RemoteId remoteId) {
            this.IsUserConfigChangedAsync(remoteId, null);
        }
        
        public void IsUserConfigChangedAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginIsUserConfigChangedDelegate == null)) {
                this.onBeginIsUserConfigChangedDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginIsUserConfigChanged);
            }
            if ((this.onEndIsUserConfigChangedDelegate == null)) {
                this.onEndIsUserConfigChangedDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndIsUserConfigChanged);
            }
            if ((this.onIsUserConfigChangedCompletedDelegate == null)) {
                this.onIsUserConfigChangedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUserConfigChangedCompleted);
            }
            base.InvokeAsync(this.onBeginIsUserConfigChangedDelegate, new object[] {
                        remoteId}, this.onEndIsUserConfigChangedDelegate, this.onIsUserConfigChangedCompletedDelegate, userState);
        }
    #endregion
        
    #region ICompileManager.IsRemoteSyncRequired Method
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICompileManager.BeginIsRemoteSyncRequired(RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsRemoteSyncRequired(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICompileManager.EndIsRemoteSyncRequired(System.IAsyncResult result) {
            return base.Channel.EndIsRemoteSyncRequired(result);
        }
        
        private System.IAsyncResult OnBeginIsRemoteSyncRequired(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteId remoteId = ((RemoteId)(inValues[0]));
            return ((ICompileManager)(this)).BeginIsRemoteSyncRequired(remoteId, callback, asyncState);
        }
        
        private object[] OnEndIsRemoteSyncRequired(System.IAsyncResult result) {
            bool retVal = ((ICompileManager)(this)).EndIsRemoteSyncRequired(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsRemoteSyncRequiredCompleted(object state) {
            if ((this.IsRemoteSyncRequiredCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.IsRemoteSyncRequiredCompleted(this, new IsRemoteSyncRequiredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<IsRemoteSyncRequiredCompletedEventArgs> IsRemoteSyncRequiredCompleted;
        
        public void IsRemoteSyncRequiredAsync(RemoteId remoteId) {
            this.IsRemoteSyncRequiredAsync(remoteId, null);
        }
        
        public void IsRemoteSyncRequiredAsync(RemoteId remoteId, object userState) {
            if ((this.onBeginIsRemoteSyncRequiredDelegate == null)) {
                this.onBeginIsRemoteSyncRequiredDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginIsRemoteSyncRequired);
            }
            if ((this.onEndIsRemoteSyncRequiredDelegate == null)) {
                this.onEndIsRemoteSyncRequiredDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndIsRemoteSyncRequired);
            }
            if ((this.onIsRemoteSyncRequiredCompletedDelegate == null)) {
                this.onIsRemoteSyncRequiredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsRemoteSyncRequiredCompleted);
            }
            base.InvokeAsync(this.onBeginIsRemoteSyncRequiredDelegate, new object[] {
                        remoteId}, this.onEndIsRemoteSyncRequiredDelegate, this.onIsRemoteSyncRequiredCompletedDelegate, userState);
        }
    #endregion
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICompileManager>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ICompileManager>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ICompileManager>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ICompileManager CreateChannel() {
            return new CompileManagerClientChannel(this);
        }

        private class CompileManagerClientChannel : System.ServiceModel.ClientBase<ICompileManager>.ChannelBase<ICompileManager>, ICompileManager {
            
            public CompileManagerClientChannel(System.ServiceModel.ClientBase<ICompileManager> client) : 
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
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.BuildInfo _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginStartCompile(Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("StartCompile", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest EndStartCompile(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest)(base.EndInvoke("StartCompile", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRestCommandList(string remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRestCommandList", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest EndGetRestCommandList(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest)(base.EndInvoke("GetRestCommandList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginStartCompileWithLocale(Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteId remoteId, string localeId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = remoteId;
                _args[1] = localeId;
                System.IAsyncResult _result = base.BeginInvoke("StartCompileWithLocale", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest EndStartCompileWithLocale(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest)(base.EndInvoke("StartCompileWithLocale", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginStartCompileWithLocaleAndSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteId remoteId, string localeId, Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteSettings remoteSettings, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = remoteId;
                _args[1] = localeId;
                _args[2] = remoteSettings;
                System.IAsyncResult _result = base.BeginInvoke("StartCompileWithLocaleAndSettings", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest EndStartCompileWithLocaleAndSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.CompileRequest)(base.EndInvoke("StartCompileWithLocaleAndSettings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsUserConfigChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("IsUserConfigChanged", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsUserConfigChanged(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsUserConfigChanged", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsRemoteSyncRequired(Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("IsRemoteSyncRequired", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsRemoteSyncRequired(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsRemoteSyncRequired", _args, result)));
                return _result;
            }
        }
    }
}

#pragma warning restore 1591
