namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InfraredAnalysisManagerClient : System.ServiceModel.ClientBase<IInfraredAnalysisManager>, IInfraredAnalysisManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IInfraredAnalysisManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginAnalyzeInfraredDelegate;
        
        private EndOperationDelegate onEndAnalyzeInfraredDelegate;
        
        private System.Threading.SendOrPostCallback onAnalyzeInfraredCompletedDelegate;
        
        public InfraredAnalysisManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IInfraredAnalysisManager), "InfraredAnalysisManager.IInfraredAnalysisManager")) {
        }
        
        public InfraredAnalysisManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public InfraredAnalysisManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public InfraredAnalysisManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public InfraredAnalysisManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<AnalyzeInfraredCompletedEventArgs> AnalyzeInfraredCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IInfraredAnalysisManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IInfraredAnalysisManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IInfraredAnalysisManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IInfraredAnalysisManager)(this)).EndPing(result);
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
        System.IAsyncResult IInfraredAnalysisManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo IInfraredAnalysisManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IInfraredAnalysisManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo retVal = ((IInfraredAnalysisManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IInfraredAnalysisManager.BeginAnalyzeInfrared(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawSequence, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAnalyzeInfrared(deviceId, rawSequence, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult IInfraredAnalysisManager.EndAnalyzeInfrared(System.IAsyncResult result) {
            return base.Channel.EndAnalyzeInfrared(result);
        }
        
        private System.IAsyncResult OnBeginAnalyzeInfrared(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId)(inValues[0]));
            string rawSequence = ((string)(inValues[1]));
            return ((IInfraredAnalysisManager)(this)).BeginAnalyzeInfrared(deviceId, rawSequence, callback, asyncState);
        }
        
        private object[] OnEndAnalyzeInfrared(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult retVal = ((IInfraredAnalysisManager)(this)).EndAnalyzeInfrared(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAnalyzeInfraredCompleted(object state) {
            if ((this.AnalyzeInfraredCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AnalyzeInfraredCompleted(this, new AnalyzeInfraredCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AnalyzeInfraredAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawSequence) {
            this.AnalyzeInfraredAsync(deviceId, rawSequence, null);
        }
        
        public void AnalyzeInfraredAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawSequence, object userState) {
            if ((this.onBeginAnalyzeInfraredDelegate == null)) {
                this.onBeginAnalyzeInfraredDelegate = new BeginOperationDelegate(this.OnBeginAnalyzeInfrared);
            }
            if ((this.onEndAnalyzeInfraredDelegate == null)) {
                this.onEndAnalyzeInfraredDelegate = new EndOperationDelegate(this.OnEndAnalyzeInfrared);
            }
            if ((this.onAnalyzeInfraredCompletedDelegate == null)) {
                this.onAnalyzeInfraredCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAnalyzeInfraredCompleted);
            }
            base.InvokeAsync(this.onBeginAnalyzeInfraredDelegate, new object[] {
                        deviceId, rawSequence}, this.onEndAnalyzeInfraredDelegate, this.onAnalyzeInfraredCompletedDelegate, userState);
        }
        
        protected override IInfraredAnalysisManager CreateChannel() {
            return new InfraredAnalysisManagerClientChannel(this);
        }
        
        private class InfraredAnalysisManagerClientChannel : ChannelBase<IInfraredAnalysisManager>, IInfraredAnalysisManager {
            
            public InfraredAnalysisManagerClientChannel(System.ServiceModel.ClientBase<IInfraredAnalysisManager> client) : 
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
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAnalyzeInfrared(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawSequence, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = deviceId;
                _args[1] = rawSequence;
                System.IAsyncResult _result = base.BeginInvoke("AnalyzeInfrared", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult EndAnalyzeInfrared(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult)(base.EndInvoke("AnalyzeInfrared", _args, result)));
                return _result;
            }
        }
    }
}
