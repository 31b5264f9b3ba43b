#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserFeatureManagerClient : System.ServiceModel.ClientBase<IUserFeatureManager>, IUserFeatureManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserFeatureManagerClient {
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginSaveUserFeaturesDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndSaveUserFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserFeaturesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginGetUserFeaturesDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndGetUserFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserFeaturesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginDeleteUserFeaturesDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndDeleteUserFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteUserFeaturesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginCopyFeaturesFromGlobalDeviceDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndCopyFeaturesFromGlobalDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onCopyFeaturesFromGlobalDeviceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginSaveAccountUserFeaturesDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndSaveAccountUserFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveAccountUserFeaturesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginGetAccountUserFeaturesDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndGetAccountUserFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccountUserFeaturesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IUserFeatureManager>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public UserFeatureManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IUserFeatureManager), "UserFeatureManager.IUserFeatureManager")) {
        }
        
        public UserFeatureManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public UserFeatureManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public UserFeatureManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public UserFeatureManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an " +
                            "HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserFeaturesCompleted;
        
        public event System.EventHandler<GetUserFeaturesCompletedEventArgs> GetUserFeaturesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteUserFeaturesCompleted;
        
        public event System.EventHandler<CopyFeaturesFromGlobalDeviceCompletedEventArgs> CopyFeaturesFromGlobalDeviceCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveAccountUserFeaturesCompleted;
        
        public event System.EventHandler<GetAccountUserFeaturesCompletedEventArgs> GetAccountUserFeaturesCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IUserFeatureManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserFeatureManager)(this)).BeginPing(callback, asyncState);
        }

        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IUserFeatureManager)(this)).EndPing(result);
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
        System.IAsyncResult IUserFeatureManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IUserFeatureManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserFeatureManager)(this)).BeginBuildInfo(callback, asyncState);
        }

        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IUserFeatureManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IUserFeatureManager.BeginSaveUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserFeatures(deviceFeatures, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserFeatureManager.EndSaveUserFeatures(System.IAsyncResult result) {
            base.Channel.EndSaveUserFeatures(result);
        }
        
        private System.IAsyncResult OnBeginSaveUserFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures = ((System.Collections.ObjectModel.ObservableCollection<DeviceFeature>)(inValues[0]));
            return ((IUserFeatureManager)(this)).BeginSaveUserFeatures(deviceFeatures, callback, asyncState);
        }

        private object[] OnEndSaveUserFeatures(System.IAsyncResult result) {
            ((IUserFeatureManager)(this)).EndSaveUserFeatures(result);
            return null;
        }
        
        private void OnSaveUserFeaturesCompleted(object state) {
            if ((this.SaveUserFeaturesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveUserFeaturesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures) {
            this.SaveUserFeaturesAsync(deviceFeatures, null);
        }
        
        public void SaveUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, object userState) {
            if ((this.onBeginSaveUserFeaturesDelegate == null)) {
                this.onBeginSaveUserFeaturesDelegate = new BeginOperationDelegate(this.OnBeginSaveUserFeatures);
            }
            if ((this.onEndSaveUserFeaturesDelegate == null)) {
                this.onEndSaveUserFeaturesDelegate = new EndOperationDelegate(this.OnEndSaveUserFeatures);
            }
            if ((this.onSaveUserFeaturesCompletedDelegate == null)) {
                this.onSaveUserFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveUserFeaturesDelegate, new object[] {
                        deviceFeatures}, this.onEndSaveUserFeaturesDelegate, this.onSaveUserFeaturesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginGetUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserFeatures(deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>> IUserFeatureManager.EndGetUserFeatures(System.IAsyncResult result) {
            return base.Channel.EndGetUserFeatures(result);
        }
        
        private System.IAsyncResult OnBeginGetUserFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<DeviceId>)(inValues[0]));
            return ((IUserFeatureManager)(this)).BeginGetUserFeatures(deviceIds, callback, asyncState);
        }

        private object[] OnEndGetUserFeatures(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>> retVal = ((IUserFeatureManager)(this)).EndGetUserFeatures(result);
            return new object[] {
				retVal};
        }
        
        private void OnGetUserFeaturesCompleted(object state) {
            if ((this.GetUserFeaturesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUserFeaturesCompleted(this, new GetUserFeaturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds) {
            this.GetUserFeaturesAsync(deviceIds, null);
        }
        
        public void GetUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, object userState) {
            if ((this.onBeginGetUserFeaturesDelegate == null)) {
                this.onBeginGetUserFeaturesDelegate = new BeginOperationDelegate(this.OnBeginGetUserFeatures);
            }
            if ((this.onEndGetUserFeaturesDelegate == null)) {
                this.onEndGetUserFeaturesDelegate = new EndOperationDelegate(this.OnEndGetUserFeatures);
            }
            if ((this.onGetUserFeaturesCompletedDelegate == null)) {
                this.onGetUserFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserFeaturesDelegate, new object[] {
                        deviceIds}, this.onEndGetUserFeaturesDelegate, this.onGetUserFeaturesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginDeleteUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUserFeatures(deviceFeatures, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserFeatureManager.EndDeleteUserFeatures(System.IAsyncResult result) {
            base.Channel.EndDeleteUserFeatures(result);
        }
        
        private System.IAsyncResult OnBeginDeleteUserFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures = ((System.Collections.ObjectModel.ObservableCollection<DeviceFeature>)(inValues[0]));
            return ((IUserFeatureManager)(this)).BeginDeleteUserFeatures(deviceFeatures, callback, asyncState);
        }

        private object[] OnEndDeleteUserFeatures(System.IAsyncResult result) {
            ((IUserFeatureManager)(this)).EndDeleteUserFeatures(result);
            return null;
        }
        
        private void OnDeleteUserFeaturesCompleted(object state) {
            if ((this.DeleteUserFeaturesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUserFeaturesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures) {
            this.DeleteUserFeaturesAsync(deviceFeatures, null);
        }
        
        public void DeleteUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, object userState) {
            if ((this.onBeginDeleteUserFeaturesDelegate == null)) {
                this.onBeginDeleteUserFeaturesDelegate = new BeginOperationDelegate(this.OnBeginDeleteUserFeatures);
            }
            if ((this.onEndDeleteUserFeaturesDelegate == null)) {
                this.onEndDeleteUserFeaturesDelegate = new EndOperationDelegate(this.OnEndDeleteUserFeatures);
            }
            if ((this.onDeleteUserFeaturesCompletedDelegate == null)) {
                this.onDeleteUserFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUserFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteUserFeaturesDelegate, new object[] {
                        deviceFeatures}, this.onEndDeleteUserFeaturesDelegate, this.onDeleteUserFeaturesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginCopyFeaturesFromGlobalDevice(DeviceId deviceId, GlobalDeviceVersionId globalDeviceVersionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopyFeaturesFromGlobalDevice(deviceId, globalDeviceVersionId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DeviceFeature> IUserFeatureManager.EndCopyFeaturesFromGlobalDevice(System.IAsyncResult result) {
            return base.Channel.EndCopyFeaturesFromGlobalDevice(result);
        }
        
        private System.IAsyncResult OnBeginCopyFeaturesFromGlobalDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DeviceId deviceId = ((DeviceId)(inValues[0]));
            GlobalDeviceVersionId globalDeviceVersionId = ((GlobalDeviceVersionId)(inValues[1]));
            return ((IUserFeatureManager)(this)).BeginCopyFeaturesFromGlobalDevice(deviceId, globalDeviceVersionId, callback, asyncState);
        }

        private object[] OnEndCopyFeaturesFromGlobalDevice(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<DeviceFeature> retVal = ((IUserFeatureManager)(this)).EndCopyFeaturesFromGlobalDevice(result);
            return new object[] {
				retVal};
        }
        
        private void OnCopyFeaturesFromGlobalDeviceCompleted(object state) {
            if ((this.CopyFeaturesFromGlobalDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyFeaturesFromGlobalDeviceCompleted(this, new CopyFeaturesFromGlobalDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyFeaturesFromGlobalDeviceAsync(DeviceId deviceId, GlobalDeviceVersionId globalDeviceVersionId) {
            this.CopyFeaturesFromGlobalDeviceAsync(deviceId, globalDeviceVersionId, null);
        }
        
        public void CopyFeaturesFromGlobalDeviceAsync(DeviceId deviceId, GlobalDeviceVersionId globalDeviceVersionId, object userState) {
            if ((this.onBeginCopyFeaturesFromGlobalDeviceDelegate == null)) {
                this.onBeginCopyFeaturesFromGlobalDeviceDelegate = new BeginOperationDelegate(this.OnBeginCopyFeaturesFromGlobalDevice);
            }
            if ((this.onEndCopyFeaturesFromGlobalDeviceDelegate == null)) {
                this.onEndCopyFeaturesFromGlobalDeviceDelegate = new EndOperationDelegate(this.OnEndCopyFeaturesFromGlobalDevice);
            }
            if ((this.onCopyFeaturesFromGlobalDeviceCompletedDelegate == null)) {
                this.onCopyFeaturesFromGlobalDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyFeaturesFromGlobalDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginCopyFeaturesFromGlobalDeviceDelegate, new object[] {
                        deviceId,
                        globalDeviceVersionId}, this.onEndCopyFeaturesFromGlobalDeviceDelegate, this.onCopyFeaturesFromGlobalDeviceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginSaveAccountUserFeatures(string accountId, UserFeatureList userFeatureList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveAccountUserFeatures(accountId, userFeatureList, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserFeatureManager.EndSaveAccountUserFeatures(System.IAsyncResult result) {
            base.Channel.EndSaveAccountUserFeatures(result);
        }
        
        private System.IAsyncResult OnBeginSaveAccountUserFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            UserFeatureList userFeatureList = ((UserFeatureList)(inValues[1]));
            return ((IUserFeatureManager)(this)).BeginSaveAccountUserFeatures(accountId, userFeatureList, callback, asyncState);
        }

        private object[] OnEndSaveAccountUserFeatures(System.IAsyncResult result) {
            ((IUserFeatureManager)(this)).EndSaveAccountUserFeatures(result);
            return null;
        }
        
        private void OnSaveAccountUserFeaturesCompleted(object state) {
            if ((this.SaveAccountUserFeaturesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveAccountUserFeaturesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveAccountUserFeaturesAsync(string accountId, UserFeatureList userFeatureList) {
            this.SaveAccountUserFeaturesAsync(accountId, userFeatureList, null);
        }
        
        public void SaveAccountUserFeaturesAsync(string accountId, UserFeatureList userFeatureList, object userState) {
            if ((this.onBeginSaveAccountUserFeaturesDelegate == null)) {
                this.onBeginSaveAccountUserFeaturesDelegate = new BeginOperationDelegate(this.OnBeginSaveAccountUserFeatures);
            }
            if ((this.onEndSaveAccountUserFeaturesDelegate == null)) {
                this.onEndSaveAccountUserFeaturesDelegate = new EndOperationDelegate(this.OnEndSaveAccountUserFeatures);
            }
            if ((this.onSaveAccountUserFeaturesCompletedDelegate == null)) {
                this.onSaveAccountUserFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAccountUserFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveAccountUserFeaturesDelegate, new object[] {
                        accountId,
                        userFeatureList}, this.onEndSaveAccountUserFeaturesDelegate, this.onSaveAccountUserFeaturesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserFeatureManager.BeginGetAccountUserFeatures(string accountId, string deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAccountUserFeatures(accountId, deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserFeatureList IUserFeatureManager.EndGetAccountUserFeatures(System.IAsyncResult result) {
            return base.Channel.EndGetAccountUserFeatures(result);
        }
        
        private System.IAsyncResult OnBeginGetAccountUserFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string deviceIds = ((string)(inValues[1]));
            return ((IUserFeatureManager)(this)).BeginGetAccountUserFeatures(accountId, deviceIds, callback, asyncState);
        }

        private object[] OnEndGetAccountUserFeatures(System.IAsyncResult result) {
            UserFeatureList retVal = ((IUserFeatureManager)(this)).EndGetAccountUserFeatures(result);
            return new object[] {
				retVal};
        }
        
        private void OnGetAccountUserFeaturesCompleted(object state) {
            if ((this.GetAccountUserFeaturesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAccountUserFeaturesCompleted(this, new GetAccountUserFeaturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAccountUserFeaturesAsync(string accountId, string deviceIds) {
            this.GetAccountUserFeaturesAsync(accountId, deviceIds, null);
        }
        
        public void GetAccountUserFeaturesAsync(string accountId, string deviceIds, object userState) {
            if ((this.onBeginGetAccountUserFeaturesDelegate == null)) {
                this.onBeginGetAccountUserFeaturesDelegate = new BeginOperationDelegate(this.OnBeginGetAccountUserFeatures);
            }
            if ((this.onEndGetAccountUserFeaturesDelegate == null)) {
                this.onEndGetAccountUserFeaturesDelegate = new EndOperationDelegate(this.OnEndGetAccountUserFeatures);
            }
            if ((this.onGetAccountUserFeaturesCompletedDelegate == null)) {
                this.onGetAccountUserFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAccountUserFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAccountUserFeaturesDelegate, new object[] {
                        accountId,
                        deviceIds}, this.onEndGetAccountUserFeaturesDelegate, this.onGetAccountUserFeaturesCompletedDelegate, userState);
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
        
        protected override IUserFeatureManager CreateChannel() {
            return new UserFeatureManagerClientChannel(this);
        }
        
        private class UserFeatureManagerClientChannel : ChannelBase<IUserFeatureManager>, IUserFeatureManager {
            
            public UserFeatureManagerClientChannel(System.ServiceModel.ClientBase<IUserFeatureManager> client) : 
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
            
            public System.IAsyncResult BeginSaveUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceFeatures;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserFeatures", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveUserFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveUserFeatures", _args, result);
            }
            
            public System.IAsyncResult BeginGetUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetUserFeatures", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>> EndGetUserFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>> _result = ((System.Collections.Generic.Dictionary<DeviceId, System.Collections.ObjectModel.ObservableCollection<DeviceFeature>>)(base.EndInvoke("GetUserFeatures", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteUserFeatures(System.Collections.ObjectModel.ObservableCollection<DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceFeatures;
                System.IAsyncResult _result = base.BeginInvoke("DeleteUserFeatures", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteUserFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteUserFeatures", _args, result);
            }
            
            public System.IAsyncResult BeginCopyFeaturesFromGlobalDevice(DeviceId deviceId, GlobalDeviceVersionId globalDeviceVersionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = deviceId;
                _args[1] = globalDeviceVersionId;
                System.IAsyncResult _result = base.BeginInvoke("CopyFeaturesFromGlobalDevice", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<DeviceFeature> EndCopyFeaturesFromGlobalDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<DeviceFeature> _result = ((System.Collections.ObjectModel.ObservableCollection<DeviceFeature>)(base.EndInvoke("CopyFeaturesFromGlobalDevice", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveAccountUserFeatures(string accountId, UserFeatureList userFeatureList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = userFeatureList;
                System.IAsyncResult _result = base.BeginInvoke("SaveAccountUserFeatures", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveAccountUserFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveAccountUserFeatures", _args, result);
            }
            
            public System.IAsyncResult BeginGetAccountUserFeatures(string accountId, string deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetAccountUserFeatures", _args, callback, asyncState);
                return _result;
            }
            
            public UserFeatureList EndGetAccountUserFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserFeatureList _result = ((UserFeatureList)(base.EndInvoke("GetAccountUserFeatures", _args, result)));
                return _result;
            }
        }
    }
}
#pragma warning restore 1591
