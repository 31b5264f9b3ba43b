namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DeletionManagerClient : System.ServiceModel.ClientBase<IDeletionManager>, IDeletionManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IDeletionManagerClient {
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginPingDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginDeleteDevicesDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndDeleteDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDevicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginDeleteActivitiesDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndDeleteActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteActivitiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public DeletionManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IDeletionManager), "DeletionManager.IDeletionManager")) {
        }
        
        public DeletionManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public DeletionManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public DeletionManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public DeletionManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteDevicesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteActivitiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeletionManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IDeletionManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDeletionManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IDeletionManager)(this)).EndPing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPingCompleted(object state) {
            if ((this.PingCompleted != null)) {
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeletionManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IDeletionManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDeletionManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IDeletionManager)(this)).EndBuildInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            if ((this.BuildInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeletionManager.BeginDeleteDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDevices(accountId, deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDeletionManager.EndDeleteDevices(System.IAsyncResult result) {
            base.Channel.EndDeleteDevices(result);
        }
        
        private System.IAsyncResult OnBeginDeleteDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<DeviceId>)(inValues[1]));
            return ((IDeletionManager)(this)).BeginDeleteDevices(accountId, deviceIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteDevices(System.IAsyncResult result) {
            ((IDeletionManager)(this)).EndDeleteDevices(result);
            return null;
        }
        
        private void OnDeleteDevicesCompleted(object state) {
            if ((this.DeleteDevicesCompleted != null)) {
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteDevicesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteDevicesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds) {
            this.DeleteDevicesAsync(accountId, deviceIds, null);
        }
        
        public void DeleteDevicesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, object userState) {
            if ((this.onBeginDeleteDevicesDelegate == null)) {
                this.onBeginDeleteDevicesDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginDeleteDevices);
            }
            if ((this.onEndDeleteDevicesDelegate == null)) {
                this.onEndDeleteDevicesDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndDeleteDevices);
            }
            if ((this.onDeleteDevicesCompletedDelegate == null)) {
                this.onDeleteDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDevicesDelegate, new object[] {
                        accountId,
                        deviceIds}, this.onEndDeleteDevicesDelegate, this.onDeleteDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeletionManager.BeginDeleteActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActivities(accountId, activityIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IDeletionManager.EndDeleteActivities(System.IAsyncResult result) {
            base.Channel.EndDeleteActivities(result);
        }
        
        private System.IAsyncResult OnBeginDeleteActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<ActivityId>)(inValues[1]));
            return ((IDeletionManager)(this)).BeginDeleteActivities(accountId, activityIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteActivities(System.IAsyncResult result) {
            ((IDeletionManager)(this)).EndDeleteActivities(result);
            return null;
        }
        
        private void OnDeleteActivitiesCompleted(object state) {
            if ((this.DeleteActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteActivitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds) {
            this.DeleteActivitiesAsync(accountId, activityIds, null);
        }
        
        public void DeleteActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, object userState) {
            if ((this.onBeginDeleteActivitiesDelegate == null)) {
                this.onBeginDeleteActivitiesDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginDeleteActivities);
            }
            if ((this.onEndDeleteActivitiesDelegate == null)) {
                this.onEndDeleteActivitiesDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndDeleteActivities);
            }
            if ((this.onDeleteActivitiesCompletedDelegate == null)) {
                this.onDeleteActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteActivitiesDelegate, new object[] {
                        accountId,
                        activityIds}, this.onEndDeleteActivitiesDelegate, this.onDeleteActivitiesCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDeletionManager>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IDeletionManager>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IDeletionManager CreateChannel() {
            return new DeletionManagerClientChannel(this);
        }
        
        private class DeletionManagerClientChannel : System.ServiceModel.ClientBase<IDeletionManager>.ChannelBase<IDeletionManager>, IDeletionManager {
            
            public DeletionManagerClientChannel(System.ServiceModel.ClientBase<IDeletionManager> client) : 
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
            
            public System.IAsyncResult BeginDeleteDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteDevices", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteDevices", _args, result);
            }
            
            public System.IAsyncResult BeginDeleteActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activityIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteActivities", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteActivities", _args, result);
            }
        }
    }
}
