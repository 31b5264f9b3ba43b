namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeviceManagerClient : System.ServiceModel.ClientBase<IDeviceManager>, IDeviceManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IDeviceManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMyDataDelegate;
        
        private EndOperationDelegate onEndUpdateMyDataDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMyDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMultipleDelegate;
        
        private EndOperationDelegate onEndUpdateMultipleDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMultipleCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMyDataRetrievingDevicesDelegate;
        
        private EndOperationDelegate onEndUpdateMyDataRetrievingDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMyDataRetrievingDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateMyDataRetrievingDevicesByAccountIdDelegate;
        
        private EndOperationDelegate onEndUpdateMyDataRetrievingDevicesByAccountIdDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateMyDataRetrievingDevicesByAccountIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceDelegate;
        
        private EndOperationDelegate onEndGetDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetGlobalDevicesDelegate;
        
        private EndOperationDelegate onEndGetGlobalDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMyDevicesDelegate;
        
        private EndOperationDelegate onEndGetMyDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetMyDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDevicesDelegate;
        
        private EndOperationDelegate onEndGetDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceChannelTuningFeatureDelegate;
        
        private EndOperationDelegate onEndGetDeviceChannelTuningFeatureDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceChannelTuningFeatureCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCommandsDelegate;
        
        private EndOperationDelegate onEndGetCommandsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCommandsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceTypePropertiesDelegate;
        
        private EndOperationDelegate onEndGetDeviceTypePropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceTypePropertiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAllTeachingCommandsDelegate;
        
        private EndOperationDelegate onEndGetAllTeachingCommandsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTeachingCommandsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate;
        
        private EndOperationDelegate onEndGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTeachingCommandsForGivenPowerAndInputTypesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAllTeachingCommandsForGivenDeviceInformationDelegate;
        
        private EndOperationDelegate onEndGetAllTeachingCommandsForGivenDeviceInformationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTeachingCommandsForGivenDeviceInformationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchManufacturersDelegate;
        
        private EndOperationDelegate onEndSearchManufacturersDelegate;
        
        private System.Threading.SendOrPostCallback onSearchManufacturersCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchGlobalDevicesWithFilterMaxResultsDelegate;
        
        private EndOperationDelegate onEndSearchGlobalDevicesWithFilterMaxResultsDelegate;
        
        private System.Threading.SendOrPostCallback onSearchGlobalDevicesWithFilterMaxResultsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchGlobalDevicesDelegate;
        
        private EndOperationDelegate onEndSearchGlobalDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onSearchGlobalDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchMultipleGlobalDevicesDelegate;
        
        private EndOperationDelegate onEndSearchMultipleGlobalDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onSearchMultipleGlobalDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchIPScanDevicesDelegate;
        
        private EndOperationDelegate onEndSearchIPScanDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onSearchIPScanDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchGlobalDevicesByClassificationDelegate;
        
        private EndOperationDelegate onEndSearchGlobalDevicesByClassificationDelegate;
        
        private System.Threading.SendOrPostCallback onSearchGlobalDevicesByClassificationCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchGlobalDevicesByClassificationAndSearchTypeDelegate;
        
        private EndOperationDelegate onEndSearchGlobalDevicesByClassificationAndSearchTypeDelegate;
        
        private System.Threading.SendOrPostCallback onSearchGlobalDevicesByClassificationAndSearchTypeCompletedDelegate;
        
        private BeginOperationDelegate onBeginSearchGlobalDevicesByEdidDelegate;
        
        private EndOperationDelegate onEndSearchGlobalDevicesByEdidDelegate;
        
        private System.Threading.SendOrPostCallback onSearchGlobalDevicesByEdidCompletedDelegate;
        
        private BeginOperationDelegate onBeginValidateDeviceDelegate;
        
        private EndOperationDelegate onEndValidateDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onValidateDeviceCompletedDelegate;
        
        private BeginOperationDelegate onBeginDetectLanguageDelegate;
        
        private EndOperationDelegate onEndDetectLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onDetectLanguageCompletedDelegate;
        
        private BeginOperationDelegate onBeginDetectLanguageForConnectedRemoteDelegate;
        
        private EndOperationDelegate onEndDetectLanguageForConnectedRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onDetectLanguageForConnectedRemoteCompletedDelegate;
        
        private BeginOperationDelegate onBeginDetectLanguageForMultiCodeDeviceDelegate;
        
        private EndOperationDelegate onEndDetectLanguageForMultiCodeDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onDetectLanguageForMultiCodeDeviceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCommandsToLearnForConnectedRemoteDelegate;
        
        private EndOperationDelegate onEndGetCommandsToLearnForConnectedRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onGetCommandsToLearnForConnectedRemoteCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetKeyboardLocalesDelegate;
        
        private EndOperationDelegate onEndGetKeyboardLocalesDelegate;
        
        private System.Threading.SendOrPostCallback onGetKeyboardLocalesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetGlobalLanguageCommandsDelegate;
        
        private EndOperationDelegate onEndGetGlobalLanguageCommandsDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalLanguageCommandsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDevicesInAccountDelegate;
        
        private EndOperationDelegate onEndGetDevicesInAccountDelegate;
        
        private System.Threading.SendOrPostCallback onGetDevicesInAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddDeviceIdsInTokenForMHAssistDelegate;
        
        private EndOperationDelegate onEndAddDeviceIdsInTokenForMHAssistDelegate;
        
        private System.Threading.SendOrPostCallback onAddDeviceIdsInTokenForMHAssistCompletedDelegate;
        
        public DeviceManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IDeviceManager), "DeviceManager.IDeviceManager")) {
        }
        
        public DeviceManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public DeviceManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public DeviceManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public DeviceManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<UpdateMyDataCompletedEventArgs> UpdateMyDataCompleted;
        
        public event System.EventHandler<UpdateMultipleCompletedEventArgs> UpdateMultipleCompleted;
        
        public event System.EventHandler<UpdateMyDataRetrievingDevicesCompletedEventArgs> UpdateMyDataRetrievingDevicesCompleted;
        
        public event System.EventHandler<UpdateMyDataRetrievingDevicesByAccountIdCompletedEventArgs> UpdateMyDataRetrievingDevicesByAccountIdCompleted;
        
        public event System.EventHandler<GetDeviceCompletedEventArgs> GetDeviceCompleted;
        
        public event System.EventHandler<GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;
        
        public event System.EventHandler<GetMyDevicesCompletedEventArgs> GetMyDevicesCompleted;
        
        public event System.EventHandler<GetDevicesCompletedEventArgs> GetDevicesCompleted;
        
        public event System.EventHandler<GetDeviceChannelTuningFeatureCompletedEventArgs> GetDeviceChannelTuningFeatureCompleted;
        
        public event System.EventHandler<GetCommandsCompletedEventArgs> GetCommandsCompleted;
        
        public event System.EventHandler<GetDeviceTypePropertiesCompletedEventArgs> GetDeviceTypePropertiesCompleted;
        
        public event System.EventHandler<GetAllTeachingCommandsCompletedEventArgs> GetAllTeachingCommandsCompleted;
        
        public event System.EventHandler<GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs> GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted;
        
        public event System.EventHandler<GetAllTeachingCommandsForGivenDeviceInformationCompletedEventArgs> GetAllTeachingCommandsForGivenDeviceInformationCompleted;
        
        public event System.EventHandler<SearchManufacturersCompletedEventArgs> SearchManufacturersCompleted;
        
        public event System.EventHandler<SearchGlobalDevicesWithFilterMaxResultsCompletedEventArgs> SearchGlobalDevicesWithFilterMaxResultsCompleted;
        
        public event System.EventHandler<SearchGlobalDevicesCompletedEventArgs> SearchGlobalDevicesCompleted;
        
        public event System.EventHandler<SearchMultipleGlobalDevicesCompletedEventArgs> SearchMultipleGlobalDevicesCompleted;
        
        public event System.EventHandler<SearchIPScanDevicesCompletedEventArgs> SearchIPScanDevicesCompleted;
        
        public event System.EventHandler<SearchGlobalDevicesByClassificationCompletedEventArgs> SearchGlobalDevicesByClassificationCompleted;
        
        public event System.EventHandler<SearchGlobalDevicesByClassificationAndSearchTypeCompletedEventArgs> SearchGlobalDevicesByClassificationAndSearchTypeCompleted;
        
        public event System.EventHandler<SearchGlobalDevicesByEdidCompletedEventArgs> SearchGlobalDevicesByEdidCompleted;
        
        public event System.EventHandler<ValidateDeviceCompletedEventArgs> ValidateDeviceCompleted;
        
        public event System.EventHandler<DetectLanguageCompletedEventArgs> DetectLanguageCompleted;
        
        public event System.EventHandler<DetectLanguageForConnectedRemoteCompletedEventArgs> DetectLanguageForConnectedRemoteCompleted;
        
        public event System.EventHandler<DetectLanguageForMultiCodeDeviceCompletedEventArgs> DetectLanguageForMultiCodeDeviceCompleted;
        
        public event System.EventHandler<GetCommandsToLearnForConnectedRemoteCompletedEventArgs> GetCommandsToLearnForConnectedRemoteCompleted;
        
        public event System.EventHandler<GetKeyboardLocalesCompletedEventArgs> GetKeyboardLocalesCompleted;
        
        public event System.EventHandler<GetGlobalLanguageCommandsCompletedEventArgs> GetGlobalLanguageCommandsCompleted;
        
        public event System.EventHandler<GetDevicesInAccountCompletedEventArgs> GetDevicesInAccountCompleted;
        
        public event System.EventHandler<AddDeviceIdsInTokenForMHAssistCompletedEventArgs> AddDeviceIdsInTokenForMHAssistCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IDeviceManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDeviceManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IDeviceManager)(this)).EndPing(result);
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
        System.IAsyncResult IDeviceManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo IDeviceManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDeviceManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo retVal = ((IDeviceManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IDeviceManager.BeginUpdateMyData(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMyData(operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> IDeviceManager.EndUpdateMyData(System.IAsyncResult result) {
            return base.Channel.EndUpdateMyData(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMyData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation)(inValues[0]));
            return ((IDeviceManager)(this)).BeginUpdateMyData(operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateMyData(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> retVal = ((IDeviceManager)(this)).EndUpdateMyData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMyDataCompleted(object state) {
            if ((this.UpdateMyDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMyDataCompleted(this, new UpdateMyDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMyDataAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation) {
            this.UpdateMyDataAsync(operation, null);
        }
        
        public void UpdateMyDataAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, object userState) {
            if ((this.onBeginUpdateMyDataDelegate == null)) {
                this.onBeginUpdateMyDataDelegate = new BeginOperationDelegate(this.OnBeginUpdateMyData);
            }
            if ((this.onEndUpdateMyDataDelegate == null)) {
                this.onEndUpdateMyDataDelegate = new EndOperationDelegate(this.OnEndUpdateMyData);
            }
            if ((this.onUpdateMyDataCompletedDelegate == null)) {
                this.onUpdateMyDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMyDataCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMyDataDelegate, new object[] {
                        operation}, this.onEndUpdateMyDataDelegate, this.onUpdateMyDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginUpdateMultiple(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMultiple(operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> IDeviceManager.EndUpdateMultiple(System.IAsyncResult result) {
            return base.Channel.EndUpdateMultiple(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMultiple(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation)(inValues[0]));
            return ((IDeviceManager)(this)).BeginUpdateMultiple(operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateMultiple(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> retVal = ((IDeviceManager)(this)).EndUpdateMultiple(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMultipleCompleted(object state) {
            if ((this.UpdateMultipleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMultipleCompleted(this, new UpdateMultipleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMultipleAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation) {
            this.UpdateMultipleAsync(operation, null);
        }
        
        public void UpdateMultipleAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, object userState) {
            if ((this.onBeginUpdateMultipleDelegate == null)) {
                this.onBeginUpdateMultipleDelegate = new BeginOperationDelegate(this.OnBeginUpdateMultiple);
            }
            if ((this.onEndUpdateMultipleDelegate == null)) {
                this.onEndUpdateMultipleDelegate = new EndOperationDelegate(this.OnEndUpdateMultiple);
            }
            if ((this.onUpdateMultipleCompletedDelegate == null)) {
                this.onUpdateMultipleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMultipleCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMultipleDelegate, new object[] {
                        operation}, this.onEndUpdateMultipleDelegate, this.onUpdateMultipleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginUpdateMyDataRetrievingDevices(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMyDataRetrievingDevices(operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> IDeviceManager.EndUpdateMyDataRetrievingDevices(System.IAsyncResult result) {
            return base.Channel.EndUpdateMyDataRetrievingDevices(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMyDataRetrievingDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation)(inValues[0]));
            return ((IDeviceManager)(this)).BeginUpdateMyDataRetrievingDevices(operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateMyDataRetrievingDevices(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> retVal = ((IDeviceManager)(this)).EndUpdateMyDataRetrievingDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMyDataRetrievingDevicesCompleted(object state) {
            if ((this.UpdateMyDataRetrievingDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMyDataRetrievingDevicesCompleted(this, new UpdateMyDataRetrievingDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMyDataRetrievingDevicesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation) {
            this.UpdateMyDataRetrievingDevicesAsync(operation, null);
        }
        
        public void UpdateMyDataRetrievingDevicesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, object userState) {
            if ((this.onBeginUpdateMyDataRetrievingDevicesDelegate == null)) {
                this.onBeginUpdateMyDataRetrievingDevicesDelegate = new BeginOperationDelegate(this.OnBeginUpdateMyDataRetrievingDevices);
            }
            if ((this.onEndUpdateMyDataRetrievingDevicesDelegate == null)) {
                this.onEndUpdateMyDataRetrievingDevicesDelegate = new EndOperationDelegate(this.OnEndUpdateMyDataRetrievingDevices);
            }
            if ((this.onUpdateMyDataRetrievingDevicesCompletedDelegate == null)) {
                this.onUpdateMyDataRetrievingDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMyDataRetrievingDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMyDataRetrievingDevicesDelegate, new object[] {
                        operation}, this.onEndUpdateMyDataRetrievingDevicesDelegate, this.onUpdateMyDataRetrievingDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginUpdateMyDataRetrievingDevicesByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateMyDataRetrievingDevicesByAccountId(accountId, operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> IDeviceManager.EndUpdateMyDataRetrievingDevicesByAccountId(System.IAsyncResult result) {
            return base.Channel.EndUpdateMyDataRetrievingDevicesByAccountId(result);
        }
        
        private System.IAsyncResult OnBeginUpdateMyDataRetrievingDevicesByAccountId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation)(inValues[1]));
            return ((IDeviceManager)(this)).BeginUpdateMyDataRetrievingDevicesByAccountId(accountId, operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateMyDataRetrievingDevicesByAccountId(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> retVal = ((IDeviceManager)(this)).EndUpdateMyDataRetrievingDevicesByAccountId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateMyDataRetrievingDevicesByAccountIdCompleted(object state) {
            if ((this.UpdateMyDataRetrievingDevicesByAccountIdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateMyDataRetrievingDevicesByAccountIdCompleted(this, new UpdateMyDataRetrievingDevicesByAccountIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateMyDataRetrievingDevicesByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation) {
            this.UpdateMyDataRetrievingDevicesByAccountIdAsync(accountId, operation, null);
        }
        
        public void UpdateMyDataRetrievingDevicesByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, object userState) {
            if ((this.onBeginUpdateMyDataRetrievingDevicesByAccountIdDelegate == null)) {
                this.onBeginUpdateMyDataRetrievingDevicesByAccountIdDelegate = new BeginOperationDelegate(this.OnBeginUpdateMyDataRetrievingDevicesByAccountId);
            }
            if ((this.onEndUpdateMyDataRetrievingDevicesByAccountIdDelegate == null)) {
                this.onEndUpdateMyDataRetrievingDevicesByAccountIdDelegate = new EndOperationDelegate(this.OnEndUpdateMyDataRetrievingDevicesByAccountId);
            }
            if ((this.onUpdateMyDataRetrievingDevicesByAccountIdCompletedDelegate == null)) {
                this.onUpdateMyDataRetrievingDevicesByAccountIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateMyDataRetrievingDevicesByAccountIdCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateMyDataRetrievingDevicesByAccountIdDelegate, new object[] {
                        accountId, operation}, this.onEndUpdateMyDataRetrievingDevicesByAccountIdDelegate, this.onUpdateMyDataRetrievingDevicesByAccountIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDevice(deviceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device IDeviceManager.EndGetDevice(System.IAsyncResult result) {
            return base.Channel.EndGetDevice(result);
        }
        
        private System.IAsyncResult OnBeginGetDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetDevice(deviceId, callback, asyncState);
        }
        
        private object[] OnEndGetDevice(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device retVal = ((IDeviceManager)(this)).EndGetDevice(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceCompleted(object state) {
            if ((this.GetDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceCompleted(this, new GetDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId) {
            this.GetDeviceAsync(deviceId, null);
        }
        
        public void GetDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, object userState) {
            if ((this.onBeginGetDeviceDelegate == null)) {
                this.onBeginGetDeviceDelegate = new BeginOperationDelegate(this.OnBeginGetDevice);
            }
            if ((this.onEndGetDeviceDelegate == null)) {
                this.onEndGetDeviceDelegate = new EndOperationDelegate(this.OnEndGetDevice);
            }
            if ((this.onGetDeviceCompletedDelegate == null)) {
                this.onGetDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceDelegate, new object[] {
                        deviceId}, this.onEndGetDeviceDelegate, this.onGetDeviceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalDevices(globalDeviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice> IDeviceManager.EndGetGlobalDevices(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalDevices(result);
        }
        
        private System.IAsyncResult OnBeginGetGlobalDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds = ((System.Collections.ObjectModel.ObservableCollection<long>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetGlobalDevices(globalDeviceIds, callback, asyncState);
        }
        
        private object[] OnEndGetGlobalDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice> retVal = ((IDeviceManager)(this)).EndGetGlobalDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGlobalDevicesCompleted(object state) {
            if ((this.GetGlobalDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalDevicesCompleted(this, new GetGlobalDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds) {
            this.GetGlobalDevicesAsync(globalDeviceIds, null);
        }
        
        public void GetGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds, object userState) {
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
                        globalDeviceIds}, this.onEndGetGlobalDevicesDelegate, this.onGetGlobalDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetMyDevices(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMyDevices(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> IDeviceManager.EndGetMyDevices(System.IAsyncResult result) {
            return base.Channel.EndGetMyDevices(result);
        }
        
        private System.IAsyncResult OnBeginGetMyDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDeviceManager)(this)).BeginGetMyDevices(callback, asyncState);
        }
        
        private object[] OnEndGetMyDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> retVal = ((IDeviceManager)(this)).EndGetMyDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMyDevicesCompleted(object state) {
            if ((this.GetMyDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMyDevicesCompleted(this, new GetMyDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMyDevicesAsync() {
            this.GetMyDevicesAsync(null);
        }
        
        public void GetMyDevicesAsync(object userState) {
            if ((this.onBeginGetMyDevicesDelegate == null)) {
                this.onBeginGetMyDevicesDelegate = new BeginOperationDelegate(this.OnBeginGetMyDevices);
            }
            if ((this.onEndGetMyDevicesDelegate == null)) {
                this.onEndGetMyDevicesDelegate = new EndOperationDelegate(this.OnEndGetMyDevices);
            }
            if ((this.onGetMyDevicesCompletedDelegate == null)) {
                this.onGetMyDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMyDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetMyDevicesDelegate, null, this.onEndGetMyDevicesDelegate, this.onGetMyDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDevices(deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> IDeviceManager.EndGetDevices(System.IAsyncResult result) {
            return base.Channel.EndGetDevices(result);
        }
        
        private System.IAsyncResult OnBeginGetDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetDevices(deviceIds, callback, asyncState);
        }
        
        private object[] OnEndGetDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> retVal = ((IDeviceManager)(this)).EndGetDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDevicesCompleted(object state) {
            if ((this.GetDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDevicesCompleted(this, new GetDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds) {
            this.GetDevicesAsync(deviceIds, null);
        }
        
        public void GetDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginGetDevicesDelegate == null)) {
                this.onBeginGetDevicesDelegate = new BeginOperationDelegate(this.OnBeginGetDevices);
            }
            if ((this.onEndGetDevicesDelegate == null)) {
                this.onEndGetDevicesDelegate = new EndOperationDelegate(this.OnEndGetDevices);
            }
            if ((this.onGetDevicesCompletedDelegate == null)) {
                this.onGetDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetDevicesDelegate, new object[] {
                        deviceIds}, this.onEndGetDevicesDelegate, this.onGetDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetDeviceChannelTuningFeature(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeviceChannelTuningFeature(deviceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature IDeviceManager.EndGetDeviceChannelTuningFeature(System.IAsyncResult result) {
            return base.Channel.EndGetDeviceChannelTuningFeature(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceChannelTuningFeature(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetDeviceChannelTuningFeature(deviceId, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceChannelTuningFeature(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature retVal = ((IDeviceManager)(this)).EndGetDeviceChannelTuningFeature(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceChannelTuningFeatureCompleted(object state) {
            if ((this.GetDeviceChannelTuningFeatureCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceChannelTuningFeatureCompleted(this, new GetDeviceChannelTuningFeatureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceChannelTuningFeatureAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId) {
            this.GetDeviceChannelTuningFeatureAsync(deviceId, null);
        }
        
        public void GetDeviceChannelTuningFeatureAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, object userState) {
            if ((this.onBeginGetDeviceChannelTuningFeatureDelegate == null)) {
                this.onBeginGetDeviceChannelTuningFeatureDelegate = new BeginOperationDelegate(this.OnBeginGetDeviceChannelTuningFeature);
            }
            if ((this.onEndGetDeviceChannelTuningFeatureDelegate == null)) {
                this.onEndGetDeviceChannelTuningFeatureDelegate = new EndOperationDelegate(this.OnEndGetDeviceChannelTuningFeature);
            }
            if ((this.onGetDeviceChannelTuningFeatureCompletedDelegate == null)) {
                this.onGetDeviceChannelTuningFeatureCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceChannelTuningFeatureCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceChannelTuningFeatureDelegate, new object[] {
                        deviceId}, this.onEndGetDeviceChannelTuningFeatureDelegate, this.onGetDeviceChannelTuningFeatureCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetCommands(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCommands(deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>> IDeviceManager.EndGetCommands(System.IAsyncResult result) {
            return base.Channel.EndGetCommands(result);
        }
        
        private System.IAsyncResult OnBeginGetCommands(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetCommands(deviceIds, callback, asyncState);
        }
        
        private object[] OnEndGetCommands(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>> retVal = ((IDeviceManager)(this)).EndGetCommands(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCommandsCompleted(object state) {
            if ((this.GetCommandsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCommandsCompleted(this, new GetCommandsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCommandsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds) {
            this.GetCommandsAsync(deviceIds, null);
        }
        
        public void GetCommandsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginGetCommandsDelegate == null)) {
                this.onBeginGetCommandsDelegate = new BeginOperationDelegate(this.OnBeginGetCommands);
            }
            if ((this.onEndGetCommandsDelegate == null)) {
                this.onEndGetCommandsDelegate = new EndOperationDelegate(this.OnEndGetCommands);
            }
            if ((this.onGetCommandsCompletedDelegate == null)) {
                this.onGetCommandsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCommandsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCommandsDelegate, new object[] {
                        deviceIds}, this.onEndGetCommandsDelegate, this.onGetCommandsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetDeviceTypeProperties(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeviceTypeProperties(deviceType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty> IDeviceManager.EndGetDeviceTypeProperties(System.IAsyncResult result) {
            return base.Channel.EndGetDeviceTypeProperties(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceTypeProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetDeviceTypeProperties(deviceType, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceTypeProperties(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty> retVal = ((IDeviceManager)(this)).EndGetDeviceTypeProperties(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceTypePropertiesCompleted(object state) {
            if ((this.GetDeviceTypePropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceTypePropertiesCompleted(this, new GetDeviceTypePropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceTypePropertiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType) {
            this.GetDeviceTypePropertiesAsync(deviceType, null);
        }
        
        public void GetDeviceTypePropertiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, object userState) {
            if ((this.onBeginGetDeviceTypePropertiesDelegate == null)) {
                this.onBeginGetDeviceTypePropertiesDelegate = new BeginOperationDelegate(this.OnBeginGetDeviceTypeProperties);
            }
            if ((this.onEndGetDeviceTypePropertiesDelegate == null)) {
                this.onEndGetDeviceTypePropertiesDelegate = new EndOperationDelegate(this.OnEndGetDeviceTypeProperties);
            }
            if ((this.onGetDeviceTypePropertiesCompletedDelegate == null)) {
                this.onGetDeviceTypePropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceTypePropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceTypePropertiesDelegate, new object[] {
                        deviceType}, this.onEndGetDeviceTypePropertiesDelegate, this.onGetDeviceTypePropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetAllTeachingCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllTeachingCommands(deviceType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult IDeviceManager.EndGetAllTeachingCommands(System.IAsyncResult result) {
            return base.Channel.EndGetAllTeachingCommands(result);
        }
        
        private System.IAsyncResult OnBeginGetAllTeachingCommands(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetAllTeachingCommands(deviceType, callback, asyncState);
        }
        
        private object[] OnEndGetAllTeachingCommands(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult retVal = ((IDeviceManager)(this)).EndGetAllTeachingCommands(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllTeachingCommandsCompleted(object state) {
            if ((this.GetAllTeachingCommandsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTeachingCommandsCompleted(this, new GetAllTeachingCommandsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllTeachingCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType) {
            this.GetAllTeachingCommandsAsync(deviceType, null);
        }
        
        public void GetAllTeachingCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, object userState) {
            if ((this.onBeginGetAllTeachingCommandsDelegate == null)) {
                this.onBeginGetAllTeachingCommandsDelegate = new BeginOperationDelegate(this.OnBeginGetAllTeachingCommands);
            }
            if ((this.onEndGetAllTeachingCommandsDelegate == null)) {
                this.onEndGetAllTeachingCommandsDelegate = new EndOperationDelegate(this.OnEndGetAllTeachingCommands);
            }
            if ((this.onGetAllTeachingCommandsCompletedDelegate == null)) {
                this.onGetAllTeachingCommandsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTeachingCommandsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTeachingCommandsDelegate, new object[] {
                        deviceType}, this.onEndGetAllTeachingCommandsDelegate, this.onGetAllTeachingCommandsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetAllTeachingCommandsForGivenPowerAndInputTypes(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllTeachingCommandsForGivenPowerAndInputTypes(deviceType, powerButtonType, inputSwitchingType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult IDeviceManager.EndGetAllTeachingCommandsForGivenPowerAndInputTypes(System.IAsyncResult result) {
            return base.Channel.EndGetAllTeachingCommandsForGivenPowerAndInputTypes(result);
        }
        
        private System.IAsyncResult OnBeginGetAllTeachingCommandsForGivenPowerAndInputTypes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType)(inValues[2]));
            return ((IDeviceManager)(this)).BeginGetAllTeachingCommandsForGivenPowerAndInputTypes(deviceType, powerButtonType, inputSwitchingType, callback, asyncState);
        }
        
        private object[] OnEndGetAllTeachingCommandsForGivenPowerAndInputTypes(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult retVal = ((IDeviceManager)(this)).EndGetAllTeachingCommandsForGivenPowerAndInputTypes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllTeachingCommandsForGivenPowerAndInputTypesCompleted(object state) {
            if ((this.GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted(this, new GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType) {
            this.GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(deviceType, powerButtonType, inputSwitchingType, null);
        }
        
        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType, object userState) {
            if ((this.onBeginGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate == null)) {
                this.onBeginGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate = new BeginOperationDelegate(this.OnBeginGetAllTeachingCommandsForGivenPowerAndInputTypes);
            }
            if ((this.onEndGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate == null)) {
                this.onEndGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate = new EndOperationDelegate(this.OnEndGetAllTeachingCommandsForGivenPowerAndInputTypes);
            }
            if ((this.onGetAllTeachingCommandsForGivenPowerAndInputTypesCompletedDelegate == null)) {
                this.onGetAllTeachingCommandsForGivenPowerAndInputTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTeachingCommandsForGivenPowerAndInputTypesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate, new object[] {
                        deviceType, powerButtonType, inputSwitchingType}, this.onEndGetAllTeachingCommandsForGivenPowerAndInputTypesDelegate, this.onGetAllTeachingCommandsForGivenPowerAndInputTypesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetAllTeachingCommandsForGivenDeviceInformation(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllTeachingCommandsForGivenDeviceInformation(deviceInformation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult IDeviceManager.EndGetAllTeachingCommandsForGivenDeviceInformation(System.IAsyncResult result) {
            return base.Channel.EndGetAllTeachingCommandsForGivenDeviceInformation(result);
        }
        
        private System.IAsyncResult OnBeginGetAllTeachingCommandsForGivenDeviceInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetAllTeachingCommandsForGivenDeviceInformation(deviceInformation, callback, asyncState);
        }
        
        private object[] OnEndGetAllTeachingCommandsForGivenDeviceInformation(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult retVal = ((IDeviceManager)(this)).EndGetAllTeachingCommandsForGivenDeviceInformation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllTeachingCommandsForGivenDeviceInformationCompleted(object state) {
            if ((this.GetAllTeachingCommandsForGivenDeviceInformationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTeachingCommandsForGivenDeviceInformationCompleted(this, new GetAllTeachingCommandsForGivenDeviceInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllTeachingCommandsForGivenDeviceInformationAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation) {
            this.GetAllTeachingCommandsForGivenDeviceInformationAsync(deviceInformation, null);
        }
        
        public void GetAllTeachingCommandsForGivenDeviceInformationAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation, object userState) {
            if ((this.onBeginGetAllTeachingCommandsForGivenDeviceInformationDelegate == null)) {
                this.onBeginGetAllTeachingCommandsForGivenDeviceInformationDelegate = new BeginOperationDelegate(this.OnBeginGetAllTeachingCommandsForGivenDeviceInformation);
            }
            if ((this.onEndGetAllTeachingCommandsForGivenDeviceInformationDelegate == null)) {
                this.onEndGetAllTeachingCommandsForGivenDeviceInformationDelegate = new EndOperationDelegate(this.OnEndGetAllTeachingCommandsForGivenDeviceInformation);
            }
            if ((this.onGetAllTeachingCommandsForGivenDeviceInformationCompletedDelegate == null)) {
                this.onGetAllTeachingCommandsForGivenDeviceInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTeachingCommandsForGivenDeviceInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTeachingCommandsForGivenDeviceInformationDelegate, new object[] {
                        deviceInformation}, this.onEndGetAllTeachingCommandsForGivenDeviceInformationDelegate, this.onGetAllTeachingCommandsForGivenDeviceInformationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchManufacturers(string manufacturer, int maxResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchManufacturers(manufacturer, maxResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<string> IDeviceManager.EndSearchManufacturers(System.IAsyncResult result) {
            return base.Channel.EndSearchManufacturers(result);
        }
        
        private System.IAsyncResult OnBeginSearchManufacturers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            int maxResults = ((int)(inValues[1]));
            return ((IDeviceManager)(this)).BeginSearchManufacturers(manufacturer, maxResults, callback, asyncState);
        }
        
        private object[] OnEndSearchManufacturers(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<string> retVal = ((IDeviceManager)(this)).EndSearchManufacturers(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchManufacturersCompleted(object state) {
            if ((this.SearchManufacturersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchManufacturersCompleted(this, new SearchManufacturersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchManufacturersAsync(string manufacturer, int maxResults) {
            this.SearchManufacturersAsync(manufacturer, maxResults, null);
        }
        
        public void SearchManufacturersAsync(string manufacturer, int maxResults, object userState) {
            if ((this.onBeginSearchManufacturersDelegate == null)) {
                this.onBeginSearchManufacturersDelegate = new BeginOperationDelegate(this.OnBeginSearchManufacturers);
            }
            if ((this.onEndSearchManufacturersDelegate == null)) {
                this.onEndSearchManufacturersDelegate = new EndOperationDelegate(this.OnEndSearchManufacturers);
            }
            if ((this.onSearchManufacturersCompletedDelegate == null)) {
                this.onSearchManufacturersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchManufacturersCompleted);
            }
            base.InvokeAsync(this.onBeginSearchManufacturersDelegate, new object[] {
                        manufacturer, maxResults}, this.onEndSearchManufacturersDelegate, this.onSearchManufacturersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchGlobalDevicesWithFilterMaxResults(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxNetricsResults, int maxFilterResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchGlobalDevicesWithFilterMaxResults(manufacturer, modelNumber, deviceType, searchType, maxNetricsResults, maxFilterResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult IDeviceManager.EndSearchGlobalDevicesWithFilterMaxResults(System.IAsyncResult result) {
            return base.Channel.EndSearchGlobalDevicesWithFilterMaxResults(result);
        }
        
        private System.IAsyncResult OnBeginSearchGlobalDevicesWithFilterMaxResults(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            string modelNumber = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType)(inValues[3]));
            int maxNetricsResults = ((int)(inValues[4]));
            int maxFilterResults = ((int)(inValues[5]));
            return ((IDeviceManager)(this)).BeginSearchGlobalDevicesWithFilterMaxResults(manufacturer, modelNumber, deviceType, searchType, maxNetricsResults, maxFilterResults, callback, asyncState);
        }
        
        private object[] OnEndSearchGlobalDevicesWithFilterMaxResults(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult retVal = ((IDeviceManager)(this)).EndSearchGlobalDevicesWithFilterMaxResults(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchGlobalDevicesWithFilterMaxResultsCompleted(object state) {
            if ((this.SearchGlobalDevicesWithFilterMaxResultsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchGlobalDevicesWithFilterMaxResultsCompleted(this, new SearchGlobalDevicesWithFilterMaxResultsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchGlobalDevicesWithFilterMaxResultsAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxNetricsResults, int maxFilterResults) {
            this.SearchGlobalDevicesWithFilterMaxResultsAsync(manufacturer, modelNumber, deviceType, searchType, maxNetricsResults, maxFilterResults, null);
        }
        
        public void SearchGlobalDevicesWithFilterMaxResultsAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxNetricsResults, int maxFilterResults, object userState) {
            if ((this.onBeginSearchGlobalDevicesWithFilterMaxResultsDelegate == null)) {
                this.onBeginSearchGlobalDevicesWithFilterMaxResultsDelegate = new BeginOperationDelegate(this.OnBeginSearchGlobalDevicesWithFilterMaxResults);
            }
            if ((this.onEndSearchGlobalDevicesWithFilterMaxResultsDelegate == null)) {
                this.onEndSearchGlobalDevicesWithFilterMaxResultsDelegate = new EndOperationDelegate(this.OnEndSearchGlobalDevicesWithFilterMaxResults);
            }
            if ((this.onSearchGlobalDevicesWithFilterMaxResultsCompletedDelegate == null)) {
                this.onSearchGlobalDevicesWithFilterMaxResultsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchGlobalDevicesWithFilterMaxResultsCompleted);
            }
            base.InvokeAsync(this.onBeginSearchGlobalDevicesWithFilterMaxResultsDelegate, new object[] {
                        manufacturer, modelNumber, deviceType, searchType, maxNetricsResults, maxFilterResults}, this.onEndSearchGlobalDevicesWithFilterMaxResultsDelegate, this.onSearchGlobalDevicesWithFilterMaxResultsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchGlobalDevices(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchGlobalDevices(manufacturer, modelNumber, deviceType, searchType, maxResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult IDeviceManager.EndSearchGlobalDevices(System.IAsyncResult result) {
            return base.Channel.EndSearchGlobalDevices(result);
        }
        
        private System.IAsyncResult OnBeginSearchGlobalDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            string modelNumber = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType)(inValues[3]));
            int maxResults = ((int)(inValues[4]));
            return ((IDeviceManager)(this)).BeginSearchGlobalDevices(manufacturer, modelNumber, deviceType, searchType, maxResults, callback, asyncState);
        }
        
        private object[] OnEndSearchGlobalDevices(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult retVal = ((IDeviceManager)(this)).EndSearchGlobalDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchGlobalDevicesCompleted(object state) {
            if ((this.SearchGlobalDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchGlobalDevicesCompleted(this, new SearchGlobalDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults) {
            this.SearchGlobalDevicesAsync(manufacturer, modelNumber, deviceType, searchType, maxResults, null);
        }
        
        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, object userState) {
            if ((this.onBeginSearchGlobalDevicesDelegate == null)) {
                this.onBeginSearchGlobalDevicesDelegate = new BeginOperationDelegate(this.OnBeginSearchGlobalDevices);
            }
            if ((this.onEndSearchGlobalDevicesDelegate == null)) {
                this.onEndSearchGlobalDevicesDelegate = new EndOperationDelegate(this.OnEndSearchGlobalDevices);
            }
            if ((this.onSearchGlobalDevicesCompletedDelegate == null)) {
                this.onSearchGlobalDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchGlobalDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginSearchGlobalDevicesDelegate, new object[] {
                        manufacturer, modelNumber, deviceType, searchType, maxResults}, this.onEndSearchGlobalDevicesDelegate, this.onSearchGlobalDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchMultipleGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchMultipleGlobalDevices(deviceSearchRequest, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> IDeviceManager.EndSearchMultipleGlobalDevices(System.IAsyncResult result) {
            return base.Channel.EndSearchMultipleGlobalDevices(result);
        }
        
        private System.IAsyncResult OnBeginSearchMultipleGlobalDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginSearchMultipleGlobalDevices(deviceSearchRequest, callback, asyncState);
        }
        
        private object[] OnEndSearchMultipleGlobalDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> retVal = ((IDeviceManager)(this)).EndSearchMultipleGlobalDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchMultipleGlobalDevicesCompleted(object state) {
            if ((this.SearchMultipleGlobalDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchMultipleGlobalDevicesCompleted(this, new SearchMultipleGlobalDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchMultipleGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest) {
            this.SearchMultipleGlobalDevicesAsync(deviceSearchRequest, null);
        }
        
        public void SearchMultipleGlobalDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest, object userState) {
            if ((this.onBeginSearchMultipleGlobalDevicesDelegate == null)) {
                this.onBeginSearchMultipleGlobalDevicesDelegate = new BeginOperationDelegate(this.OnBeginSearchMultipleGlobalDevices);
            }
            if ((this.onEndSearchMultipleGlobalDevicesDelegate == null)) {
                this.onEndSearchMultipleGlobalDevicesDelegate = new EndOperationDelegate(this.OnEndSearchMultipleGlobalDevices);
            }
            if ((this.onSearchMultipleGlobalDevicesCompletedDelegate == null)) {
                this.onSearchMultipleGlobalDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchMultipleGlobalDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginSearchMultipleGlobalDevicesDelegate, new object[] {
                        deviceSearchRequest}, this.onEndSearchMultipleGlobalDevicesDelegate, this.onSearchMultipleGlobalDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchIPScanDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchIPScanDevices(deviceSearchRequest, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> IDeviceManager.EndSearchIPScanDevices(System.IAsyncResult result) {
            return base.Channel.EndSearchIPScanDevices(result);
        }
        
        private System.IAsyncResult OnBeginSearchIPScanDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginSearchIPScanDevices(deviceSearchRequest, callback, asyncState);
        }
        
        private object[] OnEndSearchIPScanDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> retVal = ((IDeviceManager)(this)).EndSearchIPScanDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchIPScanDevicesCompleted(object state) {
            if ((this.SearchIPScanDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchIPScanDevicesCompleted(this, new SearchIPScanDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchIPScanDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest) {
            this.SearchIPScanDevicesAsync(deviceSearchRequest, null);
        }
        
        public void SearchIPScanDevicesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest, object userState) {
            if ((this.onBeginSearchIPScanDevicesDelegate == null)) {
                this.onBeginSearchIPScanDevicesDelegate = new BeginOperationDelegate(this.OnBeginSearchIPScanDevices);
            }
            if ((this.onEndSearchIPScanDevicesDelegate == null)) {
                this.onEndSearchIPScanDevicesDelegate = new EndOperationDelegate(this.OnEndSearchIPScanDevices);
            }
            if ((this.onSearchIPScanDevicesCompletedDelegate == null)) {
                this.onSearchIPScanDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchIPScanDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginSearchIPScanDevicesDelegate, new object[] {
                        deviceSearchRequest}, this.onEndSearchIPScanDevicesDelegate, this.onSearchIPScanDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchGlobalDevicesByClassification(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, int maxResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchGlobalDevicesByClassification(manufacturer, modelNumber, deviceClassification, maxResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult IDeviceManager.EndSearchGlobalDevicesByClassification(System.IAsyncResult result) {
            return base.Channel.EndSearchGlobalDevicesByClassification(result);
        }
        
        private System.IAsyncResult OnBeginSearchGlobalDevicesByClassification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            string modelNumber = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory)(inValues[2]));
            int maxResults = ((int)(inValues[3]));
            return ((IDeviceManager)(this)).BeginSearchGlobalDevicesByClassification(manufacturer, modelNumber, deviceClassification, maxResults, callback, asyncState);
        }
        
        private object[] OnEndSearchGlobalDevicesByClassification(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult retVal = ((IDeviceManager)(this)).EndSearchGlobalDevicesByClassification(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchGlobalDevicesByClassificationCompleted(object state) {
            if ((this.SearchGlobalDevicesByClassificationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchGlobalDevicesByClassificationCompleted(this, new SearchGlobalDevicesByClassificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchGlobalDevicesByClassificationAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, int maxResults) {
            this.SearchGlobalDevicesByClassificationAsync(manufacturer, modelNumber, deviceClassification, maxResults, null);
        }
        
        public void SearchGlobalDevicesByClassificationAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, int maxResults, object userState) {
            if ((this.onBeginSearchGlobalDevicesByClassificationDelegate == null)) {
                this.onBeginSearchGlobalDevicesByClassificationDelegate = new BeginOperationDelegate(this.OnBeginSearchGlobalDevicesByClassification);
            }
            if ((this.onEndSearchGlobalDevicesByClassificationDelegate == null)) {
                this.onEndSearchGlobalDevicesByClassificationDelegate = new EndOperationDelegate(this.OnEndSearchGlobalDevicesByClassification);
            }
            if ((this.onSearchGlobalDevicesByClassificationCompletedDelegate == null)) {
                this.onSearchGlobalDevicesByClassificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchGlobalDevicesByClassificationCompleted);
            }
            base.InvokeAsync(this.onBeginSearchGlobalDevicesByClassificationDelegate, new object[] {
                        manufacturer, modelNumber, deviceClassification, maxResults}, this.onEndSearchGlobalDevicesByClassificationDelegate, this.onSearchGlobalDevicesByClassificationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchGlobalDevicesByClassificationAndSearchType(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchGlobalDevicesByClassificationAndSearchType(manufacturer, modelNumber, deviceClassification, searchType, maxResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult IDeviceManager.EndSearchGlobalDevicesByClassificationAndSearchType(System.IAsyncResult result) {
            return base.Channel.EndSearchGlobalDevicesByClassificationAndSearchType(result);
        }
        
        private System.IAsyncResult OnBeginSearchGlobalDevicesByClassificationAndSearchType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            string modelNumber = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType)(inValues[3]));
            int maxResults = ((int)(inValues[4]));
            return ((IDeviceManager)(this)).BeginSearchGlobalDevicesByClassificationAndSearchType(manufacturer, modelNumber, deviceClassification, searchType, maxResults, callback, asyncState);
        }
        
        private object[] OnEndSearchGlobalDevicesByClassificationAndSearchType(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult retVal = ((IDeviceManager)(this)).EndSearchGlobalDevicesByClassificationAndSearchType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchGlobalDevicesByClassificationAndSearchTypeCompleted(object state) {
            if ((this.SearchGlobalDevicesByClassificationAndSearchTypeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchGlobalDevicesByClassificationAndSearchTypeCompleted(this, new SearchGlobalDevicesByClassificationAndSearchTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchGlobalDevicesByClassificationAndSearchTypeAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults) {
            this.SearchGlobalDevicesByClassificationAndSearchTypeAsync(manufacturer, modelNumber, deviceClassification, searchType, maxResults, null);
        }
        
        public void SearchGlobalDevicesByClassificationAndSearchTypeAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, object userState) {
            if ((this.onBeginSearchGlobalDevicesByClassificationAndSearchTypeDelegate == null)) {
                this.onBeginSearchGlobalDevicesByClassificationAndSearchTypeDelegate = new BeginOperationDelegate(this.OnBeginSearchGlobalDevicesByClassificationAndSearchType);
            }
            if ((this.onEndSearchGlobalDevicesByClassificationAndSearchTypeDelegate == null)) {
                this.onEndSearchGlobalDevicesByClassificationAndSearchTypeDelegate = new EndOperationDelegate(this.OnEndSearchGlobalDevicesByClassificationAndSearchType);
            }
            if ((this.onSearchGlobalDevicesByClassificationAndSearchTypeCompletedDelegate == null)) {
                this.onSearchGlobalDevicesByClassificationAndSearchTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchGlobalDevicesByClassificationAndSearchTypeCompleted);
            }
            base.InvokeAsync(this.onBeginSearchGlobalDevicesByClassificationAndSearchTypeDelegate, new object[] {
                        manufacturer, modelNumber, deviceClassification, searchType, maxResults}, this.onEndSearchGlobalDevicesByClassificationAndSearchTypeDelegate, this.onSearchGlobalDevicesByClassificationAndSearchTypeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginSearchGlobalDevicesByEdid(string edid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchGlobalDevicesByEdid(edid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult IDeviceManager.EndSearchGlobalDevicesByEdid(System.IAsyncResult result) {
            return base.Channel.EndSearchGlobalDevicesByEdid(result);
        }
        
        private System.IAsyncResult OnBeginSearchGlobalDevicesByEdid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string edid = ((string)(inValues[0]));
            return ((IDeviceManager)(this)).BeginSearchGlobalDevicesByEdid(edid, callback, asyncState);
        }
        
        private object[] OnEndSearchGlobalDevicesByEdid(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult retVal = ((IDeviceManager)(this)).EndSearchGlobalDevicesByEdid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchGlobalDevicesByEdidCompleted(object state) {
            if ((this.SearchGlobalDevicesByEdidCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SearchGlobalDevicesByEdidCompleted(this, new SearchGlobalDevicesByEdidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchGlobalDevicesByEdidAsync(string edid) {
            this.SearchGlobalDevicesByEdidAsync(edid, null);
        }
        
        public void SearchGlobalDevicesByEdidAsync(string edid, object userState) {
            if ((this.onBeginSearchGlobalDevicesByEdidDelegate == null)) {
                this.onBeginSearchGlobalDevicesByEdidDelegate = new BeginOperationDelegate(this.OnBeginSearchGlobalDevicesByEdid);
            }
            if ((this.onEndSearchGlobalDevicesByEdidDelegate == null)) {
                this.onEndSearchGlobalDevicesByEdidDelegate = new EndOperationDelegate(this.OnEndSearchGlobalDevicesByEdid);
            }
            if ((this.onSearchGlobalDevicesByEdidCompletedDelegate == null)) {
                this.onSearchGlobalDevicesByEdidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchGlobalDevicesByEdidCompleted);
            }
            base.InvokeAsync(this.onBeginSearchGlobalDevicesByEdidDelegate, new object[] {
                        edid}, this.onEndSearchGlobalDevicesByEdidDelegate, this.onSearchGlobalDevicesByEdidCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginValidateDevice(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidateDevice(manufacturer, modelNumber, deviceId, answeredQuestions, maxResults, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult IDeviceManager.EndValidateDevice(System.IAsyncResult result) {
            return base.Channel.EndValidateDevice(result);
        }
        
        private System.IAsyncResult OnBeginValidateDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string manufacturer = ((string)(inValues[0]));
            string modelNumber = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer>)(inValues[3]));
            int maxResults = ((int)(inValues[4]));
            return ((IDeviceManager)(this)).BeginValidateDevice(manufacturer, modelNumber, deviceId, answeredQuestions, maxResults, callback, asyncState);
        }
        
        private object[] OnEndValidateDevice(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult retVal = ((IDeviceManager)(this)).EndValidateDevice(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateDeviceCompleted(object state) {
            if ((this.ValidateDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ValidateDeviceCompleted(this, new ValidateDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ValidateDeviceAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults) {
            this.ValidateDeviceAsync(manufacturer, modelNumber, deviceId, answeredQuestions, maxResults, null);
        }
        
        public void ValidateDeviceAsync(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults, object userState) {
            if ((this.onBeginValidateDeviceDelegate == null)) {
                this.onBeginValidateDeviceDelegate = new BeginOperationDelegate(this.OnBeginValidateDevice);
            }
            if ((this.onEndValidateDeviceDelegate == null)) {
                this.onEndValidateDeviceDelegate = new EndOperationDelegate(this.OnEndValidateDevice);
            }
            if ((this.onValidateDeviceCompletedDelegate == null)) {
                this.onValidateDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginValidateDeviceDelegate, new object[] {
                        manufacturer, modelNumber, deviceId, answeredQuestions, maxResults}, this.onEndValidateDeviceDelegate, this.onValidateDeviceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginDetectLanguage(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDetectLanguage(deviceType, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult IDeviceManager.EndDetectLanguage(System.IAsyncResult result) {
            return base.Channel.EndDetectLanguage(result);
        }
        
        private System.IAsyncResult OnBeginDetectLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            int maxNewCommands = ((int)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand>)(inValues[2]));
            return ((IDeviceManager)(this)).BeginDetectLanguage(deviceType, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        private object[] OnEndDetectLanguage(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult retVal = ((IDeviceManager)(this)).EndDetectLanguage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDetectLanguageCompleted(object state) {
            if ((this.DetectLanguageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DetectLanguageCompleted(this, new DetectLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DetectLanguageAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands) {
            this.DetectLanguageAsync(deviceType, maxNewCommands, learnedCommands, null);
        }
        
        public void DetectLanguageAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, object userState) {
            if ((this.onBeginDetectLanguageDelegate == null)) {
                this.onBeginDetectLanguageDelegate = new BeginOperationDelegate(this.OnBeginDetectLanguage);
            }
            if ((this.onEndDetectLanguageDelegate == null)) {
                this.onEndDetectLanguageDelegate = new EndOperationDelegate(this.OnEndDetectLanguage);
            }
            if ((this.onDetectLanguageCompletedDelegate == null)) {
                this.onDetectLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDetectLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginDetectLanguageDelegate, new object[] {
                        deviceType, maxNewCommands, learnedCommands}, this.onEndDetectLanguageDelegate, this.onDetectLanguageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginDetectLanguageForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDetectLanguageForConnectedRemote(deviceType, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult IDeviceManager.EndDetectLanguageForConnectedRemote(System.IAsyncResult result) {
            return base.Channel.EndDetectLanguageForConnectedRemote(result);
        }
        
        private System.IAsyncResult OnBeginDetectLanguageForConnectedRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            int maxNewCommands = ((int)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand>)(inValues[2]));
            return ((IDeviceManager)(this)).BeginDetectLanguageForConnectedRemote(deviceType, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        private object[] OnEndDetectLanguageForConnectedRemote(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult retVal = ((IDeviceManager)(this)).EndDetectLanguageForConnectedRemote(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDetectLanguageForConnectedRemoteCompleted(object state) {
            if ((this.DetectLanguageForConnectedRemoteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DetectLanguageForConnectedRemoteCompleted(this, new DetectLanguageForConnectedRemoteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DetectLanguageForConnectedRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands) {
            this.DetectLanguageForConnectedRemoteAsync(deviceType, maxNewCommands, learnedCommands, null);
        }
        
        public void DetectLanguageForConnectedRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, object userState) {
            if ((this.onBeginDetectLanguageForConnectedRemoteDelegate == null)) {
                this.onBeginDetectLanguageForConnectedRemoteDelegate = new BeginOperationDelegate(this.OnBeginDetectLanguageForConnectedRemote);
            }
            if ((this.onEndDetectLanguageForConnectedRemoteDelegate == null)) {
                this.onEndDetectLanguageForConnectedRemoteDelegate = new EndOperationDelegate(this.OnEndDetectLanguageForConnectedRemote);
            }
            if ((this.onDetectLanguageForConnectedRemoteCompletedDelegate == null)) {
                this.onDetectLanguageForConnectedRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDetectLanguageForConnectedRemoteCompleted);
            }
            base.InvokeAsync(this.onBeginDetectLanguageForConnectedRemoteDelegate, new object[] {
                        deviceType, maxNewCommands, learnedCommands}, this.onEndDetectLanguageForConnectedRemoteDelegate, this.onDetectLanguageForConnectedRemoteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginDetectLanguageForMultiCodeDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDetectLanguageForMultiCodeDevice(publicGlobalDeviceId, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult IDeviceManager.EndDetectLanguageForMultiCodeDevice(System.IAsyncResult result) {
            return base.Channel.EndDetectLanguageForMultiCodeDevice(result);
        }
        
        private System.IAsyncResult OnBeginDetectLanguageForMultiCodeDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId)(inValues[0]));
            int maxNewCommands = ((int)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand>)(inValues[2]));
            return ((IDeviceManager)(this)).BeginDetectLanguageForMultiCodeDevice(publicGlobalDeviceId, maxNewCommands, learnedCommands, callback, asyncState);
        }
        
        private object[] OnEndDetectLanguageForMultiCodeDevice(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult retVal = ((IDeviceManager)(this)).EndDetectLanguageForMultiCodeDevice(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDetectLanguageForMultiCodeDeviceCompleted(object state) {
            if ((this.DetectLanguageForMultiCodeDeviceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DetectLanguageForMultiCodeDeviceCompleted(this, new DetectLanguageForMultiCodeDeviceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DetectLanguageForMultiCodeDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands) {
            this.DetectLanguageForMultiCodeDeviceAsync(publicGlobalDeviceId, maxNewCommands, learnedCommands, null);
        }
        
        public void DetectLanguageForMultiCodeDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, object userState) {
            if ((this.onBeginDetectLanguageForMultiCodeDeviceDelegate == null)) {
                this.onBeginDetectLanguageForMultiCodeDeviceDelegate = new BeginOperationDelegate(this.OnBeginDetectLanguageForMultiCodeDevice);
            }
            if ((this.onEndDetectLanguageForMultiCodeDeviceDelegate == null)) {
                this.onEndDetectLanguageForMultiCodeDeviceDelegate = new EndOperationDelegate(this.OnEndDetectLanguageForMultiCodeDevice);
            }
            if ((this.onDetectLanguageForMultiCodeDeviceCompletedDelegate == null)) {
                this.onDetectLanguageForMultiCodeDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDetectLanguageForMultiCodeDeviceCompleted);
            }
            base.InvokeAsync(this.onBeginDetectLanguageForMultiCodeDeviceDelegate, new object[] {
                        publicGlobalDeviceId, maxNewCommands, learnedCommands}, this.onEndDetectLanguageForMultiCodeDeviceDelegate, this.onDetectLanguageForMultiCodeDeviceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetCommandsToLearnForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCommandsToLearnForConnectedRemote(deviceType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<string> IDeviceManager.EndGetCommandsToLearnForConnectedRemote(System.IAsyncResult result) {
            return base.Channel.EndGetCommandsToLearnForConnectedRemote(result);
        }
        
        private System.IAsyncResult OnBeginGetCommandsToLearnForConnectedRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetCommandsToLearnForConnectedRemote(deviceType, callback, asyncState);
        }
        
        private object[] OnEndGetCommandsToLearnForConnectedRemote(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<string> retVal = ((IDeviceManager)(this)).EndGetCommandsToLearnForConnectedRemote(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCommandsToLearnForConnectedRemoteCompleted(object state) {
            if ((this.GetCommandsToLearnForConnectedRemoteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCommandsToLearnForConnectedRemoteCompleted(this, new GetCommandsToLearnForConnectedRemoteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCommandsToLearnForConnectedRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType) {
            this.GetCommandsToLearnForConnectedRemoteAsync(deviceType, null);
        }
        
        public void GetCommandsToLearnForConnectedRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, object userState) {
            if ((this.onBeginGetCommandsToLearnForConnectedRemoteDelegate == null)) {
                this.onBeginGetCommandsToLearnForConnectedRemoteDelegate = new BeginOperationDelegate(this.OnBeginGetCommandsToLearnForConnectedRemote);
            }
            if ((this.onEndGetCommandsToLearnForConnectedRemoteDelegate == null)) {
                this.onEndGetCommandsToLearnForConnectedRemoteDelegate = new EndOperationDelegate(this.OnEndGetCommandsToLearnForConnectedRemote);
            }
            if ((this.onGetCommandsToLearnForConnectedRemoteCompletedDelegate == null)) {
                this.onGetCommandsToLearnForConnectedRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCommandsToLearnForConnectedRemoteCompleted);
            }
            base.InvokeAsync(this.onBeginGetCommandsToLearnForConnectedRemoteDelegate, new object[] {
                        deviceType}, this.onEndGetCommandsToLearnForConnectedRemoteDelegate, this.onGetCommandsToLearnForConnectedRemoteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetKeyboardLocales(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetKeyboardLocales(deviceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale> IDeviceManager.EndGetKeyboardLocales(System.IAsyncResult result) {
            return base.Channel.EndGetKeyboardLocales(result);
        }
        
        private System.IAsyncResult OnBeginGetKeyboardLocales(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetKeyboardLocales(deviceId, callback, asyncState);
        }
        
        private object[] OnEndGetKeyboardLocales(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale> retVal = ((IDeviceManager)(this)).EndGetKeyboardLocales(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetKeyboardLocalesCompleted(object state) {
            if ((this.GetKeyboardLocalesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetKeyboardLocalesCompleted(this, new GetKeyboardLocalesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetKeyboardLocalesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId) {
            this.GetKeyboardLocalesAsync(deviceId, null);
        }
        
        public void GetKeyboardLocalesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, object userState) {
            if ((this.onBeginGetKeyboardLocalesDelegate == null)) {
                this.onBeginGetKeyboardLocalesDelegate = new BeginOperationDelegate(this.OnBeginGetKeyboardLocales);
            }
            if ((this.onEndGetKeyboardLocalesDelegate == null)) {
                this.onEndGetKeyboardLocalesDelegate = new EndOperationDelegate(this.OnEndGetKeyboardLocales);
            }
            if ((this.onGetKeyboardLocalesCompletedDelegate == null)) {
                this.onGetKeyboardLocalesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetKeyboardLocalesCompleted);
            }
            base.InvokeAsync(this.onBeginGetKeyboardLocalesDelegate, new object[] {
                        deviceId}, this.onEndGetKeyboardLocalesDelegate, this.onGetKeyboardLocalesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetGlobalLanguageCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalLanguageCommands(globalLanguageVersionId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command> IDeviceManager.EndGetGlobalLanguageCommands(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalLanguageCommands(result);
        }
        
        private System.IAsyncResult OnBeginGetGlobalLanguageCommands(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetGlobalLanguageCommands(globalLanguageVersionId, callback, asyncState);
        }
        
        private object[] OnEndGetGlobalLanguageCommands(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command> retVal = ((IDeviceManager)(this)).EndGetGlobalLanguageCommands(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGlobalLanguageCommandsCompleted(object state) {
            if ((this.GetGlobalLanguageCommandsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalLanguageCommandsCompleted(this, new GetGlobalLanguageCommandsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGlobalLanguageCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId) {
            this.GetGlobalLanguageCommandsAsync(globalLanguageVersionId, null);
        }
        
        public void GetGlobalLanguageCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId, object userState) {
            if ((this.onBeginGetGlobalLanguageCommandsDelegate == null)) {
                this.onBeginGetGlobalLanguageCommandsDelegate = new BeginOperationDelegate(this.OnBeginGetGlobalLanguageCommands);
            }
            if ((this.onEndGetGlobalLanguageCommandsDelegate == null)) {
                this.onEndGetGlobalLanguageCommandsDelegate = new EndOperationDelegate(this.OnEndGetGlobalLanguageCommands);
            }
            if ((this.onGetGlobalLanguageCommandsCompletedDelegate == null)) {
                this.onGetGlobalLanguageCommandsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGlobalLanguageCommandsCompleted);
            }
            base.InvokeAsync(this.onBeginGetGlobalLanguageCommandsDelegate, new object[] {
                        globalLanguageVersionId}, this.onEndGetGlobalLanguageCommandsDelegate, this.onGetGlobalLanguageCommandsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginGetDevicesInAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDevicesInAccount(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> IDeviceManager.EndGetDevicesInAccount(System.IAsyncResult result) {
            return base.Channel.EndGetDevicesInAccount(result);
        }
        
        private System.IAsyncResult OnBeginGetDevicesInAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId)(inValues[0]));
            return ((IDeviceManager)(this)).BeginGetDevicesInAccount(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetDevicesInAccount(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> retVal = ((IDeviceManager)(this)).EndGetDevicesInAccount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDevicesInAccountCompleted(object state) {
            if ((this.GetDevicesInAccountCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDevicesInAccountCompleted(this, new GetDevicesInAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDevicesInAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId) {
            this.GetDevicesInAccountAsync(accountId, null);
        }
        
        public void GetDevicesInAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, object userState) {
            if ((this.onBeginGetDevicesInAccountDelegate == null)) {
                this.onBeginGetDevicesInAccountDelegate = new BeginOperationDelegate(this.OnBeginGetDevicesInAccount);
            }
            if ((this.onEndGetDevicesInAccountDelegate == null)) {
                this.onEndGetDevicesInAccountDelegate = new EndOperationDelegate(this.OnEndGetDevicesInAccount);
            }
            if ((this.onGetDevicesInAccountCompletedDelegate == null)) {
                this.onGetDevicesInAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDevicesInAccountCompleted);
            }
            base.InvokeAsync(this.onBeginGetDevicesInAccountDelegate, new object[] {
                        accountId}, this.onEndGetDevicesInAccountDelegate, this.onGetDevicesInAccountCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDeviceManager.BeginAddDeviceIdsInTokenForMHAssist(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddDeviceIdsInTokenForMHAssist(accountIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IDeviceManager.EndAddDeviceIdsInTokenForMHAssist(System.IAsyncResult result) {
            return base.Channel.EndAddDeviceIdsInTokenForMHAssist(result);
        }
        
        private System.IAsyncResult OnBeginAddDeviceIdsInTokenForMHAssist(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId>)(inValues[0]));
            return ((IDeviceManager)(this)).BeginAddDeviceIdsInTokenForMHAssist(accountIds, callback, asyncState);
        }
        
        private object[] OnEndAddDeviceIdsInTokenForMHAssist(System.IAsyncResult result) {
            bool retVal = ((IDeviceManager)(this)).EndAddDeviceIdsInTokenForMHAssist(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddDeviceIdsInTokenForMHAssistCompleted(object state) {
            if ((this.AddDeviceIdsInTokenForMHAssistCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddDeviceIdsInTokenForMHAssistCompleted(this, new AddDeviceIdsInTokenForMHAssistCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddDeviceIdsInTokenForMHAssistAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds) {
            this.AddDeviceIdsInTokenForMHAssistAsync(accountIds, null);
        }
        
        public void AddDeviceIdsInTokenForMHAssistAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds, object userState) {
            if ((this.onBeginAddDeviceIdsInTokenForMHAssistDelegate == null)) {
                this.onBeginAddDeviceIdsInTokenForMHAssistDelegate = new BeginOperationDelegate(this.OnBeginAddDeviceIdsInTokenForMHAssist);
            }
            if ((this.onEndAddDeviceIdsInTokenForMHAssistDelegate == null)) {
                this.onEndAddDeviceIdsInTokenForMHAssistDelegate = new EndOperationDelegate(this.OnEndAddDeviceIdsInTokenForMHAssist);
            }
            if ((this.onAddDeviceIdsInTokenForMHAssistCompletedDelegate == null)) {
                this.onAddDeviceIdsInTokenForMHAssistCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddDeviceIdsInTokenForMHAssistCompleted);
            }
            base.InvokeAsync(this.onBeginAddDeviceIdsInTokenForMHAssistDelegate, new object[] {
                        accountIds}, this.onEndAddDeviceIdsInTokenForMHAssistDelegate, this.onAddDeviceIdsInTokenForMHAssistCompletedDelegate, userState);
        }
        
        protected override IDeviceManager CreateChannel() {
            return new DeviceManagerClientChannel(this);
        }
        
        private class DeviceManagerClientChannel : ChannelBase<IDeviceManager>, IDeviceManager {
            
            public DeviceManagerClientChannel(System.ServiceModel.ClientBase<IDeviceManager> client) : 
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
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMyData(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMyData", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> EndUpdateMyData(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> _result = ((System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId>)(base.EndInvoke("UpdateMyData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMultiple(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMultiple", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> EndUpdateMultiple(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> _result = ((System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId>)(base.EndInvoke("UpdateMultiple", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMyDataRetrievingDevices(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMyDataRetrievingDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndUpdateMyDataRetrievingDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> _result = ((System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device>)(base.EndInvoke("UpdateMyDataRetrievingDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateMyDataRetrievingDevicesByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateMyDataRetrievingDevicesByAccountId", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndUpdateMyDataRetrievingDevicesByAccountId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> _result = ((System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device>)(base.EndInvoke("UpdateMyDataRetrievingDevicesByAccountId", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceId;
                System.IAsyncResult _result = base.BeginInvoke("GetDevice", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device EndGetDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device)(base.EndInvoke("GetDevice", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = globalDeviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetGlobalDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice> EndGetGlobalDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice>)(base.EndInvoke("GetGlobalDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetMyDevices(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetMyDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetMyDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device>)(base.EndInvoke("GetMyDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device>)(base.EndInvoke("GetDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeviceChannelTuningFeature(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceId;
                System.IAsyncResult _result = base.BeginInvoke("GetDeviceChannelTuningFeature", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature EndGetDeviceChannelTuningFeature(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature)(base.EndInvoke("GetDeviceChannelTuningFeature", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCommands(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetCommands", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>> EndGetCommands(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>> _result = ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>>)(base.EndInvoke("GetCommands", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeviceTypeProperties(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceType;
                System.IAsyncResult _result = base.BeginInvoke("GetDeviceTypeProperties", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty> EndGetDeviceTypeProperties(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty>)(base.EndInvoke("GetDeviceTypeProperties", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllTeachingCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceType;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTeachingCommands", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommands(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult)(base.EndInvoke("GetAllTeachingCommands", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllTeachingCommandsForGivenPowerAndInputTypes(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = deviceType;
                _args[1] = powerButtonType;
                _args[2] = inputSwitchingType;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTeachingCommandsForGivenPowerAndInputTypes", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommandsForGivenPowerAndInputTypes(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult)(base.EndInvoke("GetAllTeachingCommandsForGivenPowerAndInputTypes", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllTeachingCommandsForGivenDeviceInformation(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceInformation;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTeachingCommandsForGivenDeviceInformation", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommandsForGivenDeviceInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult)(base.EndInvoke("GetAllTeachingCommandsForGivenDeviceInformation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchManufacturers(string manufacturer, int maxResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = manufacturer;
                _args[1] = maxResults;
                System.IAsyncResult _result = base.BeginInvoke("SearchManufacturers", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<string> EndSearchManufacturers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<string> _result = ((System.Collections.ObjectModel.ObservableCollection<string>)(base.EndInvoke("SearchManufacturers", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchGlobalDevicesWithFilterMaxResults(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxNetricsResults, int maxFilterResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = manufacturer;
                _args[1] = modelNumber;
                _args[2] = deviceType;
                _args[3] = searchType;
                _args[4] = maxNetricsResults;
                _args[5] = maxFilterResults;
                System.IAsyncResult _result = base.BeginInvoke("SearchGlobalDevicesWithFilterMaxResults", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesWithFilterMaxResults(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult)(base.EndInvoke("SearchGlobalDevicesWithFilterMaxResults", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchGlobalDevices(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = manufacturer;
                _args[1] = modelNumber;
                _args[2] = deviceType;
                _args[3] = searchType;
                _args[4] = maxResults;
                System.IAsyncResult _result = base.BeginInvoke("SearchGlobalDevices", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult)(base.EndInvoke("SearchGlobalDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchMultipleGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceSearchRequest;
                System.IAsyncResult _result = base.BeginInvoke("SearchMultipleGlobalDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> EndSearchMultipleGlobalDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse>)(base.EndInvoke("SearchMultipleGlobalDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchIPScanDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceSearchRequest;
                System.IAsyncResult _result = base.BeginInvoke("SearchIPScanDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> EndSearchIPScanDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse>)(base.EndInvoke("SearchIPScanDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchGlobalDevicesByClassification(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, int maxResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = manufacturer;
                _args[1] = modelNumber;
                _args[2] = deviceClassification;
                _args[3] = maxResults;
                System.IAsyncResult _result = base.BeginInvoke("SearchGlobalDevicesByClassification", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByClassification(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult)(base.EndInvoke("SearchGlobalDevicesByClassification", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchGlobalDevicesByClassificationAndSearchType(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = manufacturer;
                _args[1] = modelNumber;
                _args[2] = deviceClassification;
                _args[3] = searchType;
                _args[4] = maxResults;
                System.IAsyncResult _result = base.BeginInvoke("SearchGlobalDevicesByClassificationAndSearchType", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByClassificationAndSearchType(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult)(base.EndInvoke("SearchGlobalDevicesByClassificationAndSearchType", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchGlobalDevicesByEdid(string edid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = edid;
                System.IAsyncResult _result = base.BeginInvoke("SearchGlobalDevicesByEdid", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByEdid(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult)(base.EndInvoke("SearchGlobalDevicesByEdid", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginValidateDevice(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = manufacturer;
                _args[1] = modelNumber;
                _args[2] = deviceId;
                _args[3] = answeredQuestions;
                _args[4] = maxResults;
                System.IAsyncResult _result = base.BeginInvoke("ValidateDevice", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult EndValidateDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult)(base.EndInvoke("ValidateDevice", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDetectLanguage(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = deviceType;
                _args[1] = maxNewCommands;
                _args[2] = learnedCommands;
                System.IAsyncResult _result = base.BeginInvoke("DetectLanguage", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult EndDetectLanguage(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult)(base.EndInvoke("DetectLanguage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDetectLanguageForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = deviceType;
                _args[1] = maxNewCommands;
                _args[2] = learnedCommands;
                System.IAsyncResult _result = base.BeginInvoke("DetectLanguageForConnectedRemote", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult EndDetectLanguageForConnectedRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult)(base.EndInvoke("DetectLanguageForConnectedRemote", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDetectLanguageForMultiCodeDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = publicGlobalDeviceId;
                _args[1] = maxNewCommands;
                _args[2] = learnedCommands;
                System.IAsyncResult _result = base.BeginInvoke("DetectLanguageForMultiCodeDevice", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult EndDetectLanguageForMultiCodeDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult)(base.EndInvoke("DetectLanguageForMultiCodeDevice", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCommandsToLearnForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceType;
                System.IAsyncResult _result = base.BeginInvoke("GetCommandsToLearnForConnectedRemote", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<string> EndGetCommandsToLearnForConnectedRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<string> _result = ((System.Collections.ObjectModel.ObservableCollection<string>)(base.EndInvoke("GetCommandsToLearnForConnectedRemote", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetKeyboardLocales(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceId;
                System.IAsyncResult _result = base.BeginInvoke("GetKeyboardLocales", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale> EndGetKeyboardLocales(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale>)(base.EndInvoke("GetKeyboardLocales", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGlobalLanguageCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = globalLanguageVersionId;
                System.IAsyncResult _result = base.BeginInvoke("GetGlobalLanguageCommands", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command> EndGetGlobalLanguageCommands(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>)(base.EndInvoke("GetGlobalLanguageCommands", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDevicesInAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetDevicesInAccount", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetDevicesInAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device>)(base.EndInvoke("GetDevicesInAccount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddDeviceIdsInTokenForMHAssist(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("AddDeviceIdsInTokenForMHAssist", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndAddDeviceIdsInTokenForMHAssist(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddDeviceIdsInTokenForMHAssist", _args, result)));
                return _result;
            }
        }
    }
}
