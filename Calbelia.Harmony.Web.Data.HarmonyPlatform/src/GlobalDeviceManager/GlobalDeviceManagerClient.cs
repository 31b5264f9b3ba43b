namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GlobalDeviceManagerClient : System.ServiceModel.ClientBase<IGlobalDeviceManager>, IGlobalDeviceManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IGlobalDeviceManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetInputInfoDelegate;
        
        private EndOperationDelegate onEndGetInputInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetInputInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceInputTypeDelegate;
        
        private EndOperationDelegate onEndGetDeviceInputTypeDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceInputTypeCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetGlobalDevicesDelegate;
        
        private EndOperationDelegate onEndGetGlobalDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalDevicesCompletedDelegate;
        
        public GlobalDeviceManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IGlobalDeviceManager), "GlobalDeviceManager.IGlobalDeviceManager")) {
        }
        
        public GlobalDeviceManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public GlobalDeviceManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public GlobalDeviceManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public GlobalDeviceManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<GetInputInfoCompletedEventArgs> GetInputInfoCompleted;
        
        public event System.EventHandler<GetDeviceInputTypeCompletedEventArgs> GetDeviceInputTypeCompleted;
        
        public event System.EventHandler<GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IGlobalDeviceManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IGlobalDeviceManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IGlobalDeviceManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IGlobalDeviceManager)(this)).EndPing(result);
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
        System.IAsyncResult IGlobalDeviceManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo IGlobalDeviceManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IGlobalDeviceManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo retVal = ((IGlobalDeviceManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IGlobalDeviceManager.BeginGetInputInfo(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInputInfo(versionIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> IGlobalDeviceManager.EndGetInputInfo(System.IAsyncResult result) {
            return base.Channel.EndGetInputInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetInputInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId>)(inValues[0]));
            return ((IGlobalDeviceManager)(this)).BeginGetInputInfo(versionIds, callback, asyncState);
        }
        
        private object[] OnEndGetInputInfo(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> retVal = ((IGlobalDeviceManager)(this)).EndGetInputInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetInputInfoCompleted(object state) {
            if ((this.GetInputInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetInputInfoCompleted(this, new GetInputInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetInputInfoAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds) {
            this.GetInputInfoAsync(versionIds, null);
        }
        
        public void GetInputInfoAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds, object userState) {
            if ((this.onBeginGetInputInfoDelegate == null)) {
                this.onBeginGetInputInfoDelegate = new BeginOperationDelegate(this.OnBeginGetInputInfo);
            }
            if ((this.onEndGetInputInfoDelegate == null)) {
                this.onEndGetInputInfoDelegate = new EndOperationDelegate(this.OnEndGetInputInfo);
            }
            if ((this.onGetInputInfoCompletedDelegate == null)) {
                this.onGetInputInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInputInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetInputInfoDelegate, new object[] {
                        versionIds}, this.onEndGetInputInfoDelegate, this.onGetInputInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IGlobalDeviceManager.BeginGetDeviceInputType(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeviceInputType(deviceId, countryType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType IGlobalDeviceManager.EndGetDeviceInputType(System.IAsyncResult result) {
            return base.Channel.EndGetDeviceInputType(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceInputType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType)(inValues[1]));
            return ((IGlobalDeviceManager)(this)).BeginGetDeviceInputType(deviceId, countryType, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceInputType(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType retVal = ((IGlobalDeviceManager)(this)).EndGetDeviceInputType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceInputTypeCompleted(object state) {
            if ((this.GetDeviceInputTypeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceInputTypeCompleted(this, new GetDeviceInputTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceInputTypeAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType) {
            this.GetDeviceInputTypeAsync(deviceId, countryType, null);
        }
        
        public void GetDeviceInputTypeAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType, object userState) {
            if ((this.onBeginGetDeviceInputTypeDelegate == null)) {
                this.onBeginGetDeviceInputTypeDelegate = new BeginOperationDelegate(this.OnBeginGetDeviceInputType);
            }
            if ((this.onEndGetDeviceInputTypeDelegate == null)) {
                this.onEndGetDeviceInputTypeDelegate = new EndOperationDelegate(this.OnEndGetDeviceInputType);
            }
            if ((this.onGetDeviceInputTypeCompletedDelegate == null)) {
                this.onGetDeviceInputTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceInputTypeCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceInputTypeDelegate, new object[] {
                        deviceId, countryType}, this.onEndGetDeviceInputTypeDelegate, this.onGetDeviceInputTypeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IGlobalDeviceManager.BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalDevices(deviceVersionIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> IGlobalDeviceManager.EndGetGlobalDevices(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalDevices(result);
        }
        
        private System.IAsyncResult OnBeginGetGlobalDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId>)(inValues[0]));
            return ((IGlobalDeviceManager)(this)).BeginGetGlobalDevices(deviceVersionIds, callback, asyncState);
        }
        
        private object[] OnEndGetGlobalDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> retVal = ((IGlobalDeviceManager)(this)).EndGetGlobalDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGlobalDevicesCompleted(object state) {
            if ((this.GetGlobalDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalDevicesCompleted(this, new GetGlobalDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds) {
            this.GetGlobalDevicesAsync(deviceVersionIds, null);
        }
        
        public void GetGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds, object userState) {
            if ((this.onBeginGetGlobalDevicesDelegate == null)) {
                this.onBeginGetGlobalDevicesDelegate = new BeginOperationDelegate(this.OnBeginGetGlobalDevices);
            }
            if ((this.onEndGetGlobalDevicesDelegate == null)) {
                this.onEndGetGlobalDevicesDelegate = new EndOperationDelegate(this.OnEndGetGlobalDevices);
            }
            if ((this.onGetGlobalDevicesCompletedDelegate == null)) {
                this.onGetGlobalDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGlobalDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetGlobalDevicesDelegate, new object[] {
                        deviceVersionIds}, this.onEndGetGlobalDevicesDelegate, this.onGetGlobalDevicesCompletedDelegate, userState);
        }
        
        protected override IGlobalDeviceManager CreateChannel() {
            return new GlobalDeviceManagerClientChannel(this);
        }
        
        private class GlobalDeviceManagerClientChannel : ChannelBase<IGlobalDeviceManager>, IGlobalDeviceManager {
            
            public GlobalDeviceManagerClientChannel(System.ServiceModel.ClientBase<IGlobalDeviceManager> client) : 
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
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetInputInfo(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = versionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetInputInfo", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> EndGetInputInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> _result = ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation>)(base.EndInvoke("GetInputInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeviceInputType(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = deviceId;
                _args[1] = countryType;
                System.IAsyncResult _result = base.BeginInvoke("GetDeviceInputType", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType EndGetDeviceInputType(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType)(base.EndInvoke("GetDeviceInputType", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceVersionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetGlobalDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> EndGetGlobalDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice>)(base.EndInvoke("GetGlobalDevices", _args, result)));
                return _result;
            }
        }
    }
}
