namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserButtonMappingManagerClient : System.ServiceModel.ClientBase<IUserButtonMappingManager>, IUserButtonMappingManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserButtonMappingManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveButtonMapsDelegate;
        
        private EndOperationDelegate onEndSaveButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateButtonMapsDelegate;
        
        private EndOperationDelegate onEndCreateButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onCreateButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetButtonMapsDelegate;
        
        private EndOperationDelegate onEndGetButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onGetButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginRegenerateButtonMapsDelegate;
        
        private EndOperationDelegate onEndRegenerateButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onRegenerateButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginRegenerateDeviceButtonMapsDelegate;
        
        private EndOperationDelegate onEndRegenerateDeviceButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onRegenerateDeviceButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDefaultButtonMapsDelegate;
        
        private EndOperationDelegate onEndGetDefaultButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDefaultButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteCanvasDelegate;
        
        private EndOperationDelegate onEndGetRemoteCanvasDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteCanvasCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteEmulatorButtonsDelegate;
        
        private EndOperationDelegate onEndGetRemoteEmulatorButtonsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteEmulatorButtonsCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestoreToDefaultButtonMapsDelegate;
        
        private EndOperationDelegate onEndRestoreToDefaultButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onRestoreToDefaultButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate;
        
        private EndOperationDelegate onEndRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate;
        
        private System.Threading.SendOrPostCallback onRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteButtonMapsDelegate;
        
        private EndOperationDelegate onEndDeleteButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOnActivityDeletedDelegate;
        
        private EndOperationDelegate onEndOnActivityDeletedDelegate;
        
        private System.Threading.SendOrPostCallback onOnActivityDeletedCompletedDelegate;
        
        private BeginOperationDelegate onBeginOnDeviceDeletedDelegate;
        
        private EndOperationDelegate onEndOnDeviceDeletedDelegate;
        
        private System.Threading.SendOrPostCallback onOnDeviceDeletedCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetImageStoreInfoDelegate;
        
        private EndOperationDelegate onEndGetImageStoreInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetImageStoreInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteTaughtCommandButtonMapsDelegate;
        
        private EndOperationDelegate onEndDeleteTaughtCommandButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTaughtCommandButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityUserModeMappingByAccountIdDelegate;
        
        private EndOperationDelegate onEndGetActivityUserModeMappingByAccountIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityUserModeMappingByAccountIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveUserActivityModeMappingsDelegate;
        
        private EndOperationDelegate onEndSaveUserActivityModeMappingsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserActivityModeMappingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRootButtonMapForSurfaceDelegate;
        
        private EndOperationDelegate onEndGetRootButtonMapForSurfaceDelegate;
        
        private System.Threading.SendOrPostCallback onGetRootButtonMapForSurfaceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetNamedActivityTypesDelegate;
        
        private EndOperationDelegate onEndGetNamedActivityTypesDelegate;
        
        private System.Threading.SendOrPostCallback onGetNamedActivityTypesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveSequenceDelegate;
        
        private EndOperationDelegate onEndSaveSequenceDelegate;
        
        private System.Threading.SendOrPostCallback onSaveSequenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteSequenceDelegate;
        
        private EndOperationDelegate onEndDeleteSequenceDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteSequenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginOnActivityChangedDelegate;
        
        private EndOperationDelegate onEndOnActivityChangedDelegate;
        
        private System.Threading.SendOrPostCallback onOnActivityChangedCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRootDeviceModeButtonMapDelegate;
        
        private EndOperationDelegate onEndGetRootDeviceModeButtonMapDelegate;
        
        private System.Threading.SendOrPostCallback onGetRootDeviceModeButtonMapCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceModeButtonMapsDelegate;
        
        private EndOperationDelegate onEndGetDeviceModeButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceModeButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateDeviceModeButtonMapsDelegate;
        
        private EndOperationDelegate onEndUpdateDeviceModeButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateDeviceModeButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginResetToDefaultDeviceModeButtonMapsDelegate;
        
        private EndOperationDelegate onEndResetToDefaultDeviceModeButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onResetToDefaultDeviceModeButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteDeviceModeButtonMapsDelegate;
        
        private EndOperationDelegate onEndDeleteDeviceModeButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDeviceModeButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteTaughtDeviceModeCommandButtonMapsDelegate;
        
        private EndOperationDelegate onEndDeleteTaughtDeviceModeCommandButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTaughtDeviceModeCommandButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateUserModeMappingDelegate;
        
        private EndOperationDelegate onEndUpdateUserModeMappingDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateUserModeMappingCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteUserModeMappingDelegate;
        
        private EndOperationDelegate onEndDeleteUserModeMappingDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteUserModeMappingCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateButtonMappingOnDeviceReplacedDelegate;
        
        private EndOperationDelegate onEndUpdateButtonMappingOnDeviceReplacedDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateButtonMappingOnDeviceReplacedCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUserModeMappingsDelegate;
        
        private EndOperationDelegate onEndGetUserModeMappingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserModeMappingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveUserModeMappingsDelegate;
        
        private EndOperationDelegate onEndSaveUserModeMappingsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserModeMappingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginResetUserModeMappingsDelegate;
        
        private EndOperationDelegate onEndResetUserModeMappingsDelegate;
        
        private System.Threading.SendOrPostCallback onResetUserModeMappingsCompletedDelegate;
        
        public UserButtonMappingManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IUserButtonMappingManager), "UserButtonMappingManager.IUserButtonMappingManager")) {
        }
        
        public UserButtonMappingManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public UserButtonMappingManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public UserButtonMappingManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public UserButtonMappingManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveButtonMapsCompleted;
        
        public event System.EventHandler<CreateButtonMapsCompletedEventArgs> CreateButtonMapsCompleted;
        
        public event System.EventHandler<GetButtonMapsCompletedEventArgs> GetButtonMapsCompleted;
        
        public event System.EventHandler<RegenerateButtonMapsCompletedEventArgs> RegenerateButtonMapsCompleted;
        
        public event System.EventHandler<RegenerateDeviceButtonMapsCompletedEventArgs> RegenerateDeviceButtonMapsCompleted;
        
        public event System.EventHandler<GetDefaultButtonMapsCompletedEventArgs> GetDefaultButtonMapsCompleted;
        
        public event System.EventHandler<GetRemoteCanvasCompletedEventArgs> GetRemoteCanvasCompleted;
        
        public event System.EventHandler<GetRemoteEmulatorButtonsCompletedEventArgs> GetRemoteEmulatorButtonsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OnActivityDeletedCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OnDeviceDeletedCompleted;
        
        public event System.EventHandler<GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtCommandButtonMapsCompleted;
        
        public event System.EventHandler<GetActivityUserModeMappingByAccountIdCompletedEventArgs> GetActivityUserModeMappingByAccountIdCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserActivityModeMappingsCompleted;
        
        public event System.EventHandler<GetRootButtonMapForSurfaceCompletedEventArgs> GetRootButtonMapForSurfaceCompleted;
        
        public event System.EventHandler<GetNamedActivityTypesCompletedEventArgs> GetNamedActivityTypesCompleted;
        
        public event System.EventHandler<SaveSequenceCompletedEventArgs> SaveSequenceCompleted;
        
        public event System.EventHandler<DeleteSequenceCompletedEventArgs> DeleteSequenceCompleted;
        
        public event System.EventHandler<OnActivityChangedCompletedEventArgs> OnActivityChangedCompleted;
        
        public event System.EventHandler<GetRootDeviceModeButtonMapCompletedEventArgs> GetRootDeviceModeButtonMapCompleted;
        
        public event System.EventHandler<GetDeviceModeButtonMapsCompletedEventArgs> GetDeviceModeButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateDeviceModeButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetToDefaultDeviceModeButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteDeviceModeButtonMapsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtDeviceModeCommandButtonMapsCompleted;
        
        public event System.EventHandler<UpdateUserModeMappingCompletedEventArgs> UpdateUserModeMappingCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteUserModeMappingCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateButtonMappingOnDeviceReplacedCompleted;
        
        public event System.EventHandler<GetUserModeMappingsCompletedEventArgs> GetUserModeMappingsCompleted;
        
        public event System.EventHandler<SaveUserModeMappingsCompletedEventArgs> SaveUserModeMappingsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetUserModeMappingsCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IUserButtonMappingManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserButtonMappingManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IUserButtonMappingManager)(this)).EndPing(result);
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
        System.IAsyncResult IUserButtonMappingManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IUserButtonMappingManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserButtonMappingManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IUserButtonMappingManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IUserButtonMappingManager.BeginSaveButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveButtonMaps(buttonMaps, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndSaveButtonMaps(System.IAsyncResult result) {
            base.Channel.EndSaveButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginSaveButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginSaveButtonMaps(buttonMaps, callback, asyncState);
        }
        
        private object[] OnEndSaveButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndSaveButtonMaps(result);
            return null;
        }
        
        private void OnSaveButtonMapsCompleted(object state) {
            if ((this.SaveButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps) {
            this.SaveButtonMapsAsync(buttonMaps, null);
        }
        
        public void SaveButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps, object userState) {
            if ((this.onBeginSaveButtonMapsDelegate == null)) {
                this.onBeginSaveButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginSaveButtonMaps);
            }
            if ((this.onEndSaveButtonMapsDelegate == null)) {
                this.onEndSaveButtonMapsDelegate = new EndOperationDelegate(this.OnEndSaveButtonMaps);
            }
            if ((this.onSaveButtonMapsCompletedDelegate == null)) {
                this.onSaveButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveButtonMapsDelegate, new object[] {
                        buttonMaps}, this.onEndSaveButtonMapsDelegate, this.onSaveButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginCreateButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> IUserButtonMappingManager.EndCreateButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndCreateButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginCreateButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[1]));
            long remoteSkinId = ((long)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[3]));
            long surfaceId = ((long)(inValues[4]));
            return ((IUserButtonMappingManager)(this)).BeginCreateButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, asyncState);
        }
        
        private object[] OnEndCreateButtonMaps(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> retVal = ((IUserButtonMappingManager)(this)).EndCreateButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateButtonMapsCompleted(object state) {
            if ((this.CreateButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateButtonMapsCompleted(this, new CreateButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId) {
            this.CreateButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, null);
        }
        
        public void CreateButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, object userState) {
            if ((this.onBeginCreateButtonMapsDelegate == null)) {
                this.onBeginCreateButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginCreateButtonMaps);
            }
            if ((this.onEndCreateButtonMapsDelegate == null)) {
                this.onEndCreateButtonMapsDelegate = new EndOperationDelegate(this.OnEndCreateButtonMaps);
            }
            if ((this.onCreateButtonMapsCompletedDelegate == null)) {
                this.onCreateButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginCreateButtonMapsDelegate, new object[] {
                        deviceIds, activityIds, remoteSkinId, accountId, surfaceId}, this.onEndCreateButtonMapsDelegate, this.onCreateButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> IUserButtonMappingManager.EndGetButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndGetButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginGetButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[1]));
            long remoteSkinId = ((long)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[3]));
            long surfaceId = ((long)(inValues[4]));
            return ((IUserButtonMappingManager)(this)).BeginGetButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, asyncState);
        }
        
        private object[] OnEndGetButtonMaps(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> retVal = ((IUserButtonMappingManager)(this)).EndGetButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetButtonMapsCompleted(object state) {
            if ((this.GetButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetButtonMapsCompleted(this, new GetButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId) {
            this.GetButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, null);
        }
        
        public void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, object userState) {
            if ((this.onBeginGetButtonMapsDelegate == null)) {
                this.onBeginGetButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginGetButtonMaps);
            }
            if ((this.onEndGetButtonMapsDelegate == null)) {
                this.onEndGetButtonMapsDelegate = new EndOperationDelegate(this.OnEndGetButtonMaps);
            }
            if ((this.onGetButtonMapsCompletedDelegate == null)) {
                this.onGetButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginGetButtonMapsDelegate, new object[] {
                        deviceIds, activityIds, remoteSkinId, accountId, surfaceId}, this.onEndGetButtonMapsDelegate, this.onGetButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginRegenerateButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegenerateButtonMaps(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse IUserButtonMappingManager.EndRegenerateButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndRegenerateButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginRegenerateButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginRegenerateButtonMaps(request, callback, asyncState);
        }
        
        private object[] OnEndRegenerateButtonMaps(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse retVal = ((IUserButtonMappingManager)(this)).EndRegenerateButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegenerateButtonMapsCompleted(object state) {
            if ((this.RegenerateButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegenerateButtonMapsCompleted(this, new RegenerateButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegenerateButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request) {
            this.RegenerateButtonMapsAsync(request, null);
        }
        
        public void RegenerateButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, object userState) {
            if ((this.onBeginRegenerateButtonMapsDelegate == null)) {
                this.onBeginRegenerateButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginRegenerateButtonMaps);
            }
            if ((this.onEndRegenerateButtonMapsDelegate == null)) {
                this.onEndRegenerateButtonMapsDelegate = new EndOperationDelegate(this.OnEndRegenerateButtonMaps);
            }
            if ((this.onRegenerateButtonMapsCompletedDelegate == null)) {
                this.onRegenerateButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegenerateButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginRegenerateButtonMapsDelegate, new object[] {
                        request}, this.onEndRegenerateButtonMapsDelegate, this.onRegenerateButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginRegenerateDeviceButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegenerateDeviceButtonMaps(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse IUserButtonMappingManager.EndRegenerateDeviceButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndRegenerateDeviceButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginRegenerateDeviceButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginRegenerateDeviceButtonMaps(request, callback, asyncState);
        }
        
        private object[] OnEndRegenerateDeviceButtonMaps(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse retVal = ((IUserButtonMappingManager)(this)).EndRegenerateDeviceButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRegenerateDeviceButtonMapsCompleted(object state) {
            if ((this.RegenerateDeviceButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegenerateDeviceButtonMapsCompleted(this, new RegenerateDeviceButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegenerateDeviceButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request) {
            this.RegenerateDeviceButtonMapsAsync(request, null);
        }
        
        public void RegenerateDeviceButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, object userState) {
            if ((this.onBeginRegenerateDeviceButtonMapsDelegate == null)) {
                this.onBeginRegenerateDeviceButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginRegenerateDeviceButtonMaps);
            }
            if ((this.onEndRegenerateDeviceButtonMapsDelegate == null)) {
                this.onEndRegenerateDeviceButtonMapsDelegate = new EndOperationDelegate(this.OnEndRegenerateDeviceButtonMaps);
            }
            if ((this.onRegenerateDeviceButtonMapsCompletedDelegate == null)) {
                this.onRegenerateDeviceButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegenerateDeviceButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginRegenerateDeviceButtonMapsDelegate, new object[] {
                        request}, this.onEndRegenerateDeviceButtonMapsDelegate, this.onRegenerateDeviceButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDefaultButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> IUserButtonMappingManager.EndGetDefaultButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndGetDefaultButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginGetDefaultButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId>)(inValues[1]));
            long remoteSkinId = ((long)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[3]));
            return ((IUserButtonMappingManager)(this)).BeginGetDefaultButtonMaps(deviceIds, activityIds, remoteSkinId, accountId, callback, asyncState);
        }
        
        private object[] OnEndGetDefaultButtonMaps(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> retVal = ((IUserButtonMappingManager)(this)).EndGetDefaultButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDefaultButtonMapsCompleted(object state) {
            if ((this.GetDefaultButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDefaultButtonMapsCompleted(this, new GetDefaultButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId) {
            this.GetDefaultButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, null);
        }
        
        public void GetDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState) {
            if ((this.onBeginGetDefaultButtonMapsDelegate == null)) {
                this.onBeginGetDefaultButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginGetDefaultButtonMaps);
            }
            if ((this.onEndGetDefaultButtonMapsDelegate == null)) {
                this.onEndGetDefaultButtonMapsDelegate = new EndOperationDelegate(this.OnEndGetDefaultButtonMaps);
            }
            if ((this.onGetDefaultButtonMapsCompletedDelegate == null)) {
                this.onGetDefaultButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDefaultButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDefaultButtonMapsDelegate, new object[] {
                        deviceIds, activityIds, remoteSkinId, accountId}, this.onEndGetDefaultButtonMapsDelegate, this.onGetDefaultButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetRemoteCanvas(long remoteSkinId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteCanvas(remoteSkinId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> IUserButtonMappingManager.EndGetRemoteCanvas(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteCanvas(result);
        }
        
        private System.IAsyncResult OnBeginGetRemoteCanvas(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long remoteSkinId = ((long)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetRemoteCanvas(remoteSkinId, callback, asyncState);
        }
        
        private object[] OnEndGetRemoteCanvas(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> retVal = ((IUserButtonMappingManager)(this)).EndGetRemoteCanvas(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteCanvasCompleted(object state) {
            if ((this.GetRemoteCanvasCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteCanvasCompleted(this, new GetRemoteCanvasCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRemoteCanvasAsync(long remoteSkinId) {
            this.GetRemoteCanvasAsync(remoteSkinId, null);
        }
        
        public void GetRemoteCanvasAsync(long remoteSkinId, object userState) {
            if ((this.onBeginGetRemoteCanvasDelegate == null)) {
                this.onBeginGetRemoteCanvasDelegate = new BeginOperationDelegate(this.OnBeginGetRemoteCanvas);
            }
            if ((this.onEndGetRemoteCanvasDelegate == null)) {
                this.onEndGetRemoteCanvasDelegate = new EndOperationDelegate(this.OnEndGetRemoteCanvas);
            }
            if ((this.onGetRemoteCanvasCompletedDelegate == null)) {
                this.onGetRemoteCanvasCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteCanvasCompleted);
            }
            base.InvokeAsync(this.onBeginGetRemoteCanvasDelegate, new object[] {
                        remoteSkinId}, this.onEndGetRemoteCanvasDelegate, this.onGetRemoteCanvasCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetRemoteEmulatorButtons(string accountId, string remoteSkinId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteEmulatorButtons(accountId, remoteSkinId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> IUserButtonMappingManager.EndGetRemoteEmulatorButtons(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteEmulatorButtons(result);
        }
        
        private System.IAsyncResult OnBeginGetRemoteEmulatorButtons(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string remoteSkinId = ((string)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginGetRemoteEmulatorButtons(accountId, remoteSkinId, callback, asyncState);
        }
        
        private object[] OnEndGetRemoteEmulatorButtons(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> retVal = ((IUserButtonMappingManager)(this)).EndGetRemoteEmulatorButtons(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteEmulatorButtonsCompleted(object state) {
            if ((this.GetRemoteEmulatorButtonsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteEmulatorButtonsCompleted(this, new GetRemoteEmulatorButtonsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRemoteEmulatorButtonsAsync(string accountId, string remoteSkinId) {
            this.GetRemoteEmulatorButtonsAsync(accountId, remoteSkinId, null);
        }
        
        public void GetRemoteEmulatorButtonsAsync(string accountId, string remoteSkinId, object userState) {
            if ((this.onBeginGetRemoteEmulatorButtonsDelegate == null)) {
                this.onBeginGetRemoteEmulatorButtonsDelegate = new BeginOperationDelegate(this.OnBeginGetRemoteEmulatorButtons);
            }
            if ((this.onEndGetRemoteEmulatorButtonsDelegate == null)) {
                this.onEndGetRemoteEmulatorButtonsDelegate = new EndOperationDelegate(this.OnEndGetRemoteEmulatorButtons);
            }
            if ((this.onGetRemoteEmulatorButtonsCompletedDelegate == null)) {
                this.onGetRemoteEmulatorButtonsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteEmulatorButtonsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRemoteEmulatorButtonsDelegate, new object[] {
                        accountId, remoteSkinId}, this.onEndGetRemoteEmulatorButtonsDelegate, this.onGetRemoteEmulatorButtonsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginRestoreToDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestoreToDefaultButtonMaps(buttonMapIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndRestoreToDefaultButtonMaps(System.IAsyncResult result) {
            base.Channel.EndRestoreToDefaultButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginRestoreToDefaultButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginRestoreToDefaultButtonMaps(buttonMapIds, callback, asyncState);
        }
        
        private object[] OnEndRestoreToDefaultButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndRestoreToDefaultButtonMaps(result);
            return null;
        }
        
        private void OnRestoreToDefaultButtonMapsCompleted(object state) {
            if ((this.RestoreToDefaultButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestoreToDefaultButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds) {
            this.RestoreToDefaultButtonMapsAsync(buttonMapIds, null);
        }
        
        public void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds, object userState) {
            if ((this.onBeginRestoreToDefaultButtonMapsDelegate == null)) {
                this.onBeginRestoreToDefaultButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginRestoreToDefaultButtonMaps);
            }
            if ((this.onEndRestoreToDefaultButtonMapsDelegate == null)) {
                this.onEndRestoreToDefaultButtonMapsDelegate = new EndOperationDelegate(this.OnEndRestoreToDefaultButtonMaps);
            }
            if ((this.onRestoreToDefaultButtonMapsCompletedDelegate == null)) {
                this.onRestoreToDefaultButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestoreToDefaultButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginRestoreToDefaultButtonMapsDelegate, new object[] {
                        buttonMapIds}, this.onEndRestoreToDefaultButtonMapsDelegate, this.onRestoreToDefaultButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(deviceIds, activityIds, remoteSkinId, accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.IAsyncResult result) {
            base.Channel.EndRestoreToDefaultButtonMapsByActivityAndDeviceIds(result);
        }
        
        private System.IAsyncResult OnBeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[1]));
            long remoteSkinId = ((long)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[3]));
            return ((IUserButtonMappingManager)(this)).BeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(deviceIds, activityIds, remoteSkinId, accountId, callback, asyncState);
        }
        
        private object[] OnEndRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndRestoreToDefaultButtonMapsByActivityAndDeviceIds(result);
            return null;
        }
        
        private void OnRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted(object state) {
            if ((this.RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId) {
            this.RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(deviceIds, activityIds, remoteSkinId, accountId, null);
        }
        
        public void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState) {
            if ((this.onBeginRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate == null)) {
                this.onBeginRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate = new BeginOperationDelegate(this.OnBeginRestoreToDefaultButtonMapsByActivityAndDeviceIds);
            }
            if ((this.onEndRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate == null)) {
                this.onEndRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate = new EndOperationDelegate(this.OnEndRestoreToDefaultButtonMapsByActivityAndDeviceIds);
            }
            if ((this.onRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompletedDelegate == null)) {
                this.onRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted);
            }
            base.InvokeAsync(this.onBeginRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate, new object[] {
                        deviceIds, activityIds, remoteSkinId, accountId}, this.onEndRestoreToDefaultButtonMapsByActivityAndDeviceIdsDelegate, this.onRestoreToDefaultButtonMapsByActivityAndDeviceIdsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteButtonMaps(deviceIds, activityIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndDeleteButtonMaps(System.IAsyncResult result) {
            base.Channel.EndDeleteButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginDeleteButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteButtonMaps(deviceIds, activityIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndDeleteButtonMaps(result);
            return null;
        }
        
        private void OnDeleteButtonMapsCompleted(object state) {
            if ((this.DeleteButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds) {
            this.DeleteButtonMapsAsync(deviceIds, activityIds, null);
        }
        
        public void DeleteButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, object userState) {
            if ((this.onBeginDeleteButtonMapsDelegate == null)) {
                this.onBeginDeleteButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginDeleteButtonMaps);
            }
            if ((this.onEndDeleteButtonMapsDelegate == null)) {
                this.onEndDeleteButtonMapsDelegate = new EndOperationDelegate(this.OnEndDeleteButtonMaps);
            }
            if ((this.onDeleteButtonMapsCompletedDelegate == null)) {
                this.onDeleteButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteButtonMapsDelegate, new object[] {
                        deviceIds, activityIds}, this.onEndDeleteButtonMapsDelegate, this.onDeleteButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginOnActivityDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOnActivityDeleted(accountId, activityIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndOnActivityDeleted(System.IAsyncResult result) {
            base.Channel.EndOnActivityDeleted(result);
        }
        
        private System.IAsyncResult OnBeginOnActivityDeleted(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginOnActivityDeleted(accountId, activityIds, callback, asyncState);
        }
        
        private object[] OnEndOnActivityDeleted(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndOnActivityDeleted(result);
            return null;
        }
        
        private void OnOnActivityDeletedCompleted(object state) {
            if ((this.OnActivityDeletedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OnActivityDeletedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OnActivityDeletedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds) {
            this.OnActivityDeletedAsync(accountId, activityIds, null);
        }
        
        public void OnActivityDeletedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, object userState) {
            if ((this.onBeginOnActivityDeletedDelegate == null)) {
                this.onBeginOnActivityDeletedDelegate = new BeginOperationDelegate(this.OnBeginOnActivityDeleted);
            }
            if ((this.onEndOnActivityDeletedDelegate == null)) {
                this.onEndOnActivityDeletedDelegate = new EndOperationDelegate(this.OnEndOnActivityDeleted);
            }
            if ((this.onOnActivityDeletedCompletedDelegate == null)) {
                this.onOnActivityDeletedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOnActivityDeletedCompleted);
            }
            base.InvokeAsync(this.onBeginOnActivityDeletedDelegate, new object[] {
                        accountId, activityIds}, this.onEndOnActivityDeletedDelegate, this.onOnActivityDeletedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginOnDeviceDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOnDeviceDeleted(accountId, deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndOnDeviceDeleted(System.IAsyncResult result) {
            base.Channel.EndOnDeviceDeleted(result);
        }
        
        private System.IAsyncResult OnBeginOnDeviceDeleted(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginOnDeviceDeleted(accountId, deviceIds, callback, asyncState);
        }
        
        private object[] OnEndOnDeviceDeleted(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndOnDeviceDeleted(result);
            return null;
        }
        
        private void OnOnDeviceDeletedCompleted(object state) {
            if ((this.OnDeviceDeletedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OnDeviceDeletedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OnDeviceDeletedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds) {
            this.OnDeviceDeletedAsync(accountId, deviceIds, null);
        }
        
        public void OnDeviceDeletedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginOnDeviceDeletedDelegate == null)) {
                this.onBeginOnDeviceDeletedDelegate = new BeginOperationDelegate(this.OnBeginOnDeviceDeleted);
            }
            if ((this.onEndOnDeviceDeletedDelegate == null)) {
                this.onEndOnDeviceDeletedDelegate = new EndOperationDelegate(this.OnEndOnDeviceDeleted);
            }
            if ((this.onOnDeviceDeletedCompletedDelegate == null)) {
                this.onOnDeviceDeletedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOnDeviceDeletedCompleted);
            }
            base.InvokeAsync(this.onBeginOnDeviceDeletedDelegate, new object[] {
                        accountId, deviceIds}, this.onEndOnDeviceDeletedDelegate, this.onOnDeviceDeletedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImageStoreInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo IUserButtonMappingManager.EndGetImageStoreInfo(System.IAsyncResult result) {
            return base.Channel.EndGetImageStoreInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetImageStoreInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserButtonMappingManager)(this)).BeginGetImageStoreInfo(callback, asyncState);
        }
        
        private object[] OnEndGetImageStoreInfo(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo retVal = ((IUserButtonMappingManager)(this)).EndGetImageStoreInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetImageStoreInfoCompleted(object state) {
            if ((this.GetImageStoreInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetImageStoreInfoCompleted(this, new GetImageStoreInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImageStoreInfoAsync() {
            this.GetImageStoreInfoAsync(null);
        }
        
        public void GetImageStoreInfoAsync(object userState) {
            if ((this.onBeginGetImageStoreInfoDelegate == null)) {
                this.onBeginGetImageStoreInfoDelegate = new BeginOperationDelegate(this.OnBeginGetImageStoreInfo);
            }
            if ((this.onEndGetImageStoreInfoDelegate == null)) {
                this.onEndGetImageStoreInfoDelegate = new EndOperationDelegate(this.OnEndGetImageStoreInfo);
            }
            if ((this.onGetImageStoreInfoCompletedDelegate == null)) {
                this.onGetImageStoreInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImageStoreInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetImageStoreInfoDelegate, null, this.onEndGetImageStoreInfoDelegate, this.onGetImageStoreInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteTaughtCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTaughtCommandButtonMaps(deviceIds, activityIds, taughtCommandNames, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndDeleteTaughtCommandButtonMaps(System.IAsyncResult result) {
            base.Channel.EndDeleteTaughtCommandButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTaughtCommandButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId>)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[2]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteTaughtCommandButtonMaps(deviceIds, activityIds, taughtCommandNames, callback, asyncState);
        }
        
        private object[] OnEndDeleteTaughtCommandButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndDeleteTaughtCommandButtonMaps(result);
            return null;
        }
        
        private void OnDeleteTaughtCommandButtonMapsCompleted(object state) {
            if ((this.DeleteTaughtCommandButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTaughtCommandButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTaughtCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames) {
            this.DeleteTaughtCommandButtonMapsAsync(deviceIds, activityIds, taughtCommandNames, null);
        }
        
        public void DeleteTaughtCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, object userState) {
            if ((this.onBeginDeleteTaughtCommandButtonMapsDelegate == null)) {
                this.onBeginDeleteTaughtCommandButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginDeleteTaughtCommandButtonMaps);
            }
            if ((this.onEndDeleteTaughtCommandButtonMapsDelegate == null)) {
                this.onEndDeleteTaughtCommandButtonMapsDelegate = new EndOperationDelegate(this.OnEndDeleteTaughtCommandButtonMaps);
            }
            if ((this.onDeleteTaughtCommandButtonMapsCompletedDelegate == null)) {
                this.onDeleteTaughtCommandButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTaughtCommandButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTaughtCommandButtonMapsDelegate, new object[] {
                        deviceIds, activityIds, taughtCommandNames}, this.onEndDeleteTaughtCommandButtonMapsDelegate, this.onDeleteTaughtCommandButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetActivityUserModeMappingByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityUserModeMappingByAccountId(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> IUserButtonMappingManager.EndGetActivityUserModeMappingByAccountId(System.IAsyncResult result) {
            return base.Channel.EndGetActivityUserModeMappingByAccountId(result);
        }
        
        private System.IAsyncResult OnBeginGetActivityUserModeMappingByAccountId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetActivityUserModeMappingByAccountId(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetActivityUserModeMappingByAccountId(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> retVal = ((IUserButtonMappingManager)(this)).EndGetActivityUserModeMappingByAccountId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivityUserModeMappingByAccountIdCompleted(object state) {
            if ((this.GetActivityUserModeMappingByAccountIdCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityUserModeMappingByAccountIdCompleted(this, new GetActivityUserModeMappingByAccountIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityUserModeMappingByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId) {
            this.GetActivityUserModeMappingByAccountIdAsync(accountId, null);
        }
        
        public void GetActivityUserModeMappingByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState) {
            if ((this.onBeginGetActivityUserModeMappingByAccountIdDelegate == null)) {
                this.onBeginGetActivityUserModeMappingByAccountIdDelegate = new BeginOperationDelegate(this.OnBeginGetActivityUserModeMappingByAccountId);
            }
            if ((this.onEndGetActivityUserModeMappingByAccountIdDelegate == null)) {
                this.onEndGetActivityUserModeMappingByAccountIdDelegate = new EndOperationDelegate(this.OnEndGetActivityUserModeMappingByAccountId);
            }
            if ((this.onGetActivityUserModeMappingByAccountIdCompletedDelegate == null)) {
                this.onGetActivityUserModeMappingByAccountIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityUserModeMappingByAccountIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityUserModeMappingByAccountIdDelegate, new object[] {
                        accountId}, this.onEndGetActivityUserModeMappingByAccountIdDelegate, this.onGetActivityUserModeMappingByAccountIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginSaveUserActivityModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserActivityModeMappings(accountId, modeMapInfos, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndSaveUserActivityModeMappings(System.IAsyncResult result) {
            base.Channel.EndSaveUserActivityModeMappings(result);
        }
        
        private System.IAsyncResult OnBeginSaveUserActivityModeMappings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginSaveUserActivityModeMappings(accountId, modeMapInfos, callback, asyncState);
        }
        
        private object[] OnEndSaveUserActivityModeMappings(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndSaveUserActivityModeMappings(result);
            return null;
        }
        
        private void OnSaveUserActivityModeMappingsCompleted(object state) {
            if ((this.SaveUserActivityModeMappingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveUserActivityModeMappingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveUserActivityModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos) {
            this.SaveUserActivityModeMappingsAsync(accountId, modeMapInfos, null);
        }
        
        public void SaveUserActivityModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, object userState) {
            if ((this.onBeginSaveUserActivityModeMappingsDelegate == null)) {
                this.onBeginSaveUserActivityModeMappingsDelegate = new BeginOperationDelegate(this.OnBeginSaveUserActivityModeMappings);
            }
            if ((this.onEndSaveUserActivityModeMappingsDelegate == null)) {
                this.onEndSaveUserActivityModeMappingsDelegate = new EndOperationDelegate(this.OnEndSaveUserActivityModeMappings);
            }
            if ((this.onSaveUserActivityModeMappingsCompletedDelegate == null)) {
                this.onSaveUserActivityModeMappingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserActivityModeMappingsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveUserActivityModeMappingsDelegate, new object[] {
                        accountId, modeMapInfos}, this.onEndSaveUserActivityModeMappingsDelegate, this.onSaveUserActivityModeMappingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetRootButtonMapForSurface(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRootButtonMapForSurface(accountId, remoteSkinId, surfaceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap IUserButtonMappingManager.EndGetRootButtonMapForSurface(System.IAsyncResult result) {
            return base.Channel.EndGetRootButtonMapForSurface(result);
        }
        
        private System.IAsyncResult OnBeginGetRootButtonMapForSurface(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            long remoteSkinId = ((long)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId)(inValues[2]));
            return ((IUserButtonMappingManager)(this)).BeginGetRootButtonMapForSurface(accountId, remoteSkinId, surfaceId, callback, asyncState);
        }
        
        private object[] OnEndGetRootButtonMapForSurface(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap retVal = ((IUserButtonMappingManager)(this)).EndGetRootButtonMapForSurface(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRootButtonMapForSurfaceCompleted(object state) {
            if ((this.GetRootButtonMapForSurfaceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRootButtonMapForSurfaceCompleted(this, new GetRootButtonMapForSurfaceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRootButtonMapForSurfaceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId) {
            this.GetRootButtonMapForSurfaceAsync(accountId, remoteSkinId, surfaceId, null);
        }
        
        public void GetRootButtonMapForSurfaceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId, object userState) {
            if ((this.onBeginGetRootButtonMapForSurfaceDelegate == null)) {
                this.onBeginGetRootButtonMapForSurfaceDelegate = new BeginOperationDelegate(this.OnBeginGetRootButtonMapForSurface);
            }
            if ((this.onEndGetRootButtonMapForSurfaceDelegate == null)) {
                this.onEndGetRootButtonMapForSurfaceDelegate = new EndOperationDelegate(this.OnEndGetRootButtonMapForSurface);
            }
            if ((this.onGetRootButtonMapForSurfaceCompletedDelegate == null)) {
                this.onGetRootButtonMapForSurfaceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRootButtonMapForSurfaceCompleted);
            }
            base.InvokeAsync(this.onBeginGetRootButtonMapForSurfaceDelegate, new object[] {
                        accountId, remoteSkinId, surfaceId}, this.onEndGetRootButtonMapForSurfaceDelegate, this.onGetRootButtonMapForSurfaceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetNamedActivityTypes(long remoteSkinId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNamedActivityTypes(remoteSkinId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType> IUserButtonMappingManager.EndGetNamedActivityTypes(System.IAsyncResult result) {
            return base.Channel.EndGetNamedActivityTypes(result);
        }
        
        private System.IAsyncResult OnBeginGetNamedActivityTypes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long remoteSkinId = ((long)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetNamedActivityTypes(remoteSkinId, callback, asyncState);
        }
        
        private object[] OnEndGetNamedActivityTypes(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType> retVal = ((IUserButtonMappingManager)(this)).EndGetNamedActivityTypes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNamedActivityTypesCompleted(object state) {
            if ((this.GetNamedActivityTypesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetNamedActivityTypesCompleted(this, new GetNamedActivityTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNamedActivityTypesAsync(long remoteSkinId) {
            this.GetNamedActivityTypesAsync(remoteSkinId, null);
        }
        
        public void GetNamedActivityTypesAsync(long remoteSkinId, object userState) {
            if ((this.onBeginGetNamedActivityTypesDelegate == null)) {
                this.onBeginGetNamedActivityTypesDelegate = new BeginOperationDelegate(this.OnBeginGetNamedActivityTypes);
            }
            if ((this.onEndGetNamedActivityTypesDelegate == null)) {
                this.onEndGetNamedActivityTypesDelegate = new EndOperationDelegate(this.OnEndGetNamedActivityTypes);
            }
            if ((this.onGetNamedActivityTypesCompletedDelegate == null)) {
                this.onGetNamedActivityTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNamedActivityTypesCompleted);
            }
            base.InvokeAsync(this.onBeginGetNamedActivityTypesDelegate, new object[] {
                        remoteSkinId}, this.onEndGetNamedActivityTypesDelegate, this.onGetNamedActivityTypesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginSaveSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSequence(accountId, buttonMapId, sequence, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence IUserButtonMappingManager.EndSaveSequence(System.IAsyncResult result) {
            return base.Channel.EndSaveSequence(result);
        }
        
        private System.IAsyncResult OnBeginSaveSequence(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence)(inValues[2]));
            return ((IUserButtonMappingManager)(this)).BeginSaveSequence(accountId, buttonMapId, sequence, callback, asyncState);
        }
        
        private object[] OnEndSaveSequence(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence retVal = ((IUserButtonMappingManager)(this)).EndSaveSequence(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveSequenceCompleted(object state) {
            if ((this.SaveSequenceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveSequenceCompleted(this, new SaveSequenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence) {
            this.SaveSequenceAsync(accountId, buttonMapId, sequence, null);
        }
        
        public void SaveSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence, object userState) {
            if ((this.onBeginSaveSequenceDelegate == null)) {
                this.onBeginSaveSequenceDelegate = new BeginOperationDelegate(this.OnBeginSaveSequence);
            }
            if ((this.onEndSaveSequenceDelegate == null)) {
                this.onEndSaveSequenceDelegate = new EndOperationDelegate(this.OnEndSaveSequence);
            }
            if ((this.onSaveSequenceCompletedDelegate == null)) {
                this.onSaveSequenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveSequenceCompleted);
            }
            base.InvokeAsync(this.onBeginSaveSequenceDelegate, new object[] {
                        accountId, buttonMapId, sequence}, this.onEndSaveSequenceDelegate, this.onSaveSequenceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteSequence(accountId, buttonMapId, sequenceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus IUserButtonMappingManager.EndDeleteSequence(System.IAsyncResult result) {
            return base.Channel.EndDeleteSequence(result);
        }
        
        private System.IAsyncResult OnBeginDeleteSequence(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId)(inValues[1]));
            long sequenceId = ((long)(inValues[2]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteSequence(accountId, buttonMapId, sequenceId, callback, asyncState);
        }
        
        private object[] OnEndDeleteSequence(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus retVal = ((IUserButtonMappingManager)(this)).EndDeleteSequence(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteSequenceCompleted(object state) {
            if ((this.DeleteSequenceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteSequenceCompleted(this, new DeleteSequenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId) {
            this.DeleteSequenceAsync(accountId, buttonMapId, sequenceId, null);
        }
        
        public void DeleteSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId, object userState) {
            if ((this.onBeginDeleteSequenceDelegate == null)) {
                this.onBeginDeleteSequenceDelegate = new BeginOperationDelegate(this.OnBeginDeleteSequence);
            }
            if ((this.onEndDeleteSequenceDelegate == null)) {
                this.onEndDeleteSequenceDelegate = new EndOperationDelegate(this.OnEndDeleteSequence);
            }
            if ((this.onDeleteSequenceCompletedDelegate == null)) {
                this.onDeleteSequenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteSequenceCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteSequenceDelegate, new object[] {
                        accountId, buttonMapId, sequenceId}, this.onEndDeleteSequenceDelegate, this.onDeleteSequenceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginOnActivityChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOnActivityChanged(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse IUserButtonMappingManager.EndOnActivityChanged(System.IAsyncResult result) {
            return base.Channel.EndOnActivityChanged(result);
        }
        
        private System.IAsyncResult OnBeginOnActivityChanged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginOnActivityChanged(request, callback, asyncState);
        }
        
        private object[] OnEndOnActivityChanged(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse retVal = ((IUserButtonMappingManager)(this)).EndOnActivityChanged(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOnActivityChangedCompleted(object state) {
            if ((this.OnActivityChangedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OnActivityChangedCompleted(this, new OnActivityChangedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OnActivityChangedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request) {
            this.OnActivityChangedAsync(request, null);
        }
        
        public void OnActivityChangedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request, object userState) {
            if ((this.onBeginOnActivityChangedDelegate == null)) {
                this.onBeginOnActivityChangedDelegate = new BeginOperationDelegate(this.OnBeginOnActivityChanged);
            }
            if ((this.onEndOnActivityChangedDelegate == null)) {
                this.onEndOnActivityChangedDelegate = new EndOperationDelegate(this.OnEndOnActivityChanged);
            }
            if ((this.onOnActivityChangedCompletedDelegate == null)) {
                this.onOnActivityChangedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOnActivityChangedCompleted);
            }
            base.InvokeAsync(this.onBeginOnActivityChangedDelegate, new object[] {
                        request}, this.onEndOnActivityChangedDelegate, this.onOnActivityChangedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetRootDeviceModeButtonMap(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRootDeviceModeButtonMap(remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap IUserButtonMappingManager.EndGetRootDeviceModeButtonMap(System.IAsyncResult result) {
            return base.Channel.EndGetRootDeviceModeButtonMap(result);
        }
        
        private System.IAsyncResult OnBeginGetRootDeviceModeButtonMap(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetRootDeviceModeButtonMap(remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRootDeviceModeButtonMap(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap retVal = ((IUserButtonMappingManager)(this)).EndGetRootDeviceModeButtonMap(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRootDeviceModeButtonMapCompleted(object state) {
            if ((this.GetRootDeviceModeButtonMapCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRootDeviceModeButtonMapCompleted(this, new GetRootDeviceModeButtonMapCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRootDeviceModeButtonMapAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId) {
            this.GetRootDeviceModeButtonMapAsync(remoteId, null);
        }
        
        public void GetRootDeviceModeButtonMapAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId, object userState) {
            if ((this.onBeginGetRootDeviceModeButtonMapDelegate == null)) {
                this.onBeginGetRootDeviceModeButtonMapDelegate = new BeginOperationDelegate(this.OnBeginGetRootDeviceModeButtonMap);
            }
            if ((this.onEndGetRootDeviceModeButtonMapDelegate == null)) {
                this.onEndGetRootDeviceModeButtonMapDelegate = new EndOperationDelegate(this.OnEndGetRootDeviceModeButtonMap);
            }
            if ((this.onGetRootDeviceModeButtonMapCompletedDelegate == null)) {
                this.onGetRootDeviceModeButtonMapCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRootDeviceModeButtonMapCompleted);
            }
            base.InvokeAsync(this.onBeginGetRootDeviceModeButtonMapDelegate, new object[] {
                        remoteId}, this.onEndGetRootDeviceModeButtonMapDelegate, this.onGetRootDeviceModeButtonMapCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDeviceModeButtonMaps(deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> IUserButtonMappingManager.EndGetDeviceModeButtonMaps(System.IAsyncResult result) {
            return base.Channel.EndGetDeviceModeButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceModeButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetDeviceModeButtonMaps(deviceIds, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceModeButtonMaps(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> retVal = ((IUserButtonMappingManager)(this)).EndGetDeviceModeButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceModeButtonMapsCompleted(object state) {
            if ((this.GetDeviceModeButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDeviceModeButtonMapsCompleted(this, new GetDeviceModeButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds) {
            this.GetDeviceModeButtonMapsAsync(deviceIds, null);
        }
        
        public void GetDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginGetDeviceModeButtonMapsDelegate == null)) {
                this.onBeginGetDeviceModeButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginGetDeviceModeButtonMaps);
            }
            if ((this.onEndGetDeviceModeButtonMapsDelegate == null)) {
                this.onEndGetDeviceModeButtonMapsDelegate = new EndOperationDelegate(this.OnEndGetDeviceModeButtonMaps);
            }
            if ((this.onGetDeviceModeButtonMapsCompletedDelegate == null)) {
                this.onGetDeviceModeButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceModeButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDeviceModeButtonMapsDelegate, new object[] {
                        deviceIds}, this.onEndGetDeviceModeButtonMapsDelegate, this.onGetDeviceModeButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginUpdateDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDeviceModeButtonMaps(buttonMaps, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndUpdateDeviceModeButtonMaps(System.IAsyncResult result) {
            base.Channel.EndUpdateDeviceModeButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginUpdateDeviceModeButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginUpdateDeviceModeButtonMaps(buttonMaps, callback, asyncState);
        }
        
        private object[] OnEndUpdateDeviceModeButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndUpdateDeviceModeButtonMaps(result);
            return null;
        }
        
        private void OnUpdateDeviceModeButtonMapsCompleted(object state) {
            if ((this.UpdateDeviceModeButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateDeviceModeButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps) {
            this.UpdateDeviceModeButtonMapsAsync(buttonMaps, null);
        }
        
        public void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps, object userState) {
            if ((this.onBeginUpdateDeviceModeButtonMapsDelegate == null)) {
                this.onBeginUpdateDeviceModeButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginUpdateDeviceModeButtonMaps);
            }
            if ((this.onEndUpdateDeviceModeButtonMapsDelegate == null)) {
                this.onEndUpdateDeviceModeButtonMapsDelegate = new EndOperationDelegate(this.OnEndUpdateDeviceModeButtonMaps);
            }
            if ((this.onUpdateDeviceModeButtonMapsCompletedDelegate == null)) {
                this.onUpdateDeviceModeButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateDeviceModeButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDeviceModeButtonMapsDelegate, new object[] {
                        buttonMaps}, this.onEndUpdateDeviceModeButtonMapsDelegate, this.onUpdateDeviceModeButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginResetToDefaultDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetToDefaultDeviceModeButtonMaps(buttonMapIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndResetToDefaultDeviceModeButtonMaps(System.IAsyncResult result) {
            base.Channel.EndResetToDefaultDeviceModeButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginResetToDefaultDeviceModeButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginResetToDefaultDeviceModeButtonMaps(buttonMapIds, callback, asyncState);
        }
        
        private object[] OnEndResetToDefaultDeviceModeButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndResetToDefaultDeviceModeButtonMaps(result);
            return null;
        }
        
        private void OnResetToDefaultDeviceModeButtonMapsCompleted(object state) {
            if ((this.ResetToDefaultDeviceModeButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetToDefaultDeviceModeButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds) {
            this.ResetToDefaultDeviceModeButtonMapsAsync(buttonMapIds, null);
        }
        
        public void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds, object userState) {
            if ((this.onBeginResetToDefaultDeviceModeButtonMapsDelegate == null)) {
                this.onBeginResetToDefaultDeviceModeButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginResetToDefaultDeviceModeButtonMaps);
            }
            if ((this.onEndResetToDefaultDeviceModeButtonMapsDelegate == null)) {
                this.onEndResetToDefaultDeviceModeButtonMapsDelegate = new EndOperationDelegate(this.OnEndResetToDefaultDeviceModeButtonMaps);
            }
            if ((this.onResetToDefaultDeviceModeButtonMapsCompletedDelegate == null)) {
                this.onResetToDefaultDeviceModeButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetToDefaultDeviceModeButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginResetToDefaultDeviceModeButtonMapsDelegate, new object[] {
                        buttonMapIds}, this.onEndResetToDefaultDeviceModeButtonMapsDelegate, this.onResetToDefaultDeviceModeButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDeviceModeButtonMaps(deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndDeleteDeviceModeButtonMaps(System.IAsyncResult result) {
            base.Channel.EndDeleteDeviceModeButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginDeleteDeviceModeButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteDeviceModeButtonMaps(deviceIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteDeviceModeButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndDeleteDeviceModeButtonMaps(result);
            return null;
        }
        
        private void OnDeleteDeviceModeButtonMapsCompleted(object state) {
            if ((this.DeleteDeviceModeButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteDeviceModeButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds) {
            this.DeleteDeviceModeButtonMapsAsync(deviceIds, null);
        }
        
        public void DeleteDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginDeleteDeviceModeButtonMapsDelegate == null)) {
                this.onBeginDeleteDeviceModeButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginDeleteDeviceModeButtonMaps);
            }
            if ((this.onEndDeleteDeviceModeButtonMapsDelegate == null)) {
                this.onEndDeleteDeviceModeButtonMapsDelegate = new EndOperationDelegate(this.OnEndDeleteDeviceModeButtonMaps);
            }
            if ((this.onDeleteDeviceModeButtonMapsCompletedDelegate == null)) {
                this.onDeleteDeviceModeButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDeviceModeButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDeviceModeButtonMapsDelegate, new object[] {
                        deviceIds}, this.onEndDeleteDeviceModeButtonMapsDelegate, this.onDeleteDeviceModeButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteTaughtDeviceModeCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTaughtDeviceModeCommandButtonMaps(deviceIds, taughtCommandIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndDeleteTaughtDeviceModeCommandButtonMaps(System.IAsyncResult result) {
            base.Channel.EndDeleteTaughtDeviceModeCommandButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTaughtDeviceModeCommandButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds = ((System.Collections.ObjectModel.ObservableCollection<long>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteTaughtDeviceModeCommandButtonMaps(deviceIds, taughtCommandIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteTaughtDeviceModeCommandButtonMaps(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndDeleteTaughtDeviceModeCommandButtonMaps(result);
            return null;
        }
        
        private void OnDeleteTaughtDeviceModeCommandButtonMapsCompleted(object state) {
            if ((this.DeleteTaughtDeviceModeCommandButtonMapsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTaughtDeviceModeCommandButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTaughtDeviceModeCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds) {
            this.DeleteTaughtDeviceModeCommandButtonMapsAsync(deviceIds, taughtCommandIds, null);
        }
        
        public void DeleteTaughtDeviceModeCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, object userState) {
            if ((this.onBeginDeleteTaughtDeviceModeCommandButtonMapsDelegate == null)) {
                this.onBeginDeleteTaughtDeviceModeCommandButtonMapsDelegate = new BeginOperationDelegate(this.OnBeginDeleteTaughtDeviceModeCommandButtonMaps);
            }
            if ((this.onEndDeleteTaughtDeviceModeCommandButtonMapsDelegate == null)) {
                this.onEndDeleteTaughtDeviceModeCommandButtonMapsDelegate = new EndOperationDelegate(this.OnEndDeleteTaughtDeviceModeCommandButtonMaps);
            }
            if ((this.onDeleteTaughtDeviceModeCommandButtonMapsCompletedDelegate == null)) {
                this.onDeleteTaughtDeviceModeCommandButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTaughtDeviceModeCommandButtonMapsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTaughtDeviceModeCommandButtonMapsDelegate, new object[] {
                        deviceIds, taughtCommandIds}, this.onEndDeleteTaughtDeviceModeCommandButtonMapsDelegate, this.onDeleteTaughtDeviceModeCommandButtonMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginUpdateUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes, bool deleteModeMapping, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateUserModeMapping(accountId, buttonMapTypes, deleteModeMapping, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> IUserButtonMappingManager.EndUpdateUserModeMapping(System.IAsyncResult result) {
            return base.Channel.EndUpdateUserModeMapping(result);
        }
        
        private System.IAsyncResult OnBeginUpdateUserModeMapping(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes = ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[1]));
            bool deleteModeMapping = ((bool)(inValues[2]));
            return ((IUserButtonMappingManager)(this)).BeginUpdateUserModeMapping(accountId, buttonMapTypes, deleteModeMapping, callback, asyncState);
        }
        
        private object[] OnEndUpdateUserModeMapping(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> retVal = ((IUserButtonMappingManager)(this)).EndUpdateUserModeMapping(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateUserModeMappingCompleted(object state) {
            if ((this.UpdateUserModeMappingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateUserModeMappingCompleted(this, new UpdateUserModeMappingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes, bool deleteModeMapping) {
            this.UpdateUserModeMappingAsync(accountId, buttonMapTypes, deleteModeMapping, null);
        }
        
        public void UpdateUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes, bool deleteModeMapping, object userState) {
            if ((this.onBeginUpdateUserModeMappingDelegate == null)) {
                this.onBeginUpdateUserModeMappingDelegate = new BeginOperationDelegate(this.OnBeginUpdateUserModeMapping);
            }
            if ((this.onEndUpdateUserModeMappingDelegate == null)) {
                this.onEndUpdateUserModeMappingDelegate = new EndOperationDelegate(this.OnEndUpdateUserModeMapping);
            }
            if ((this.onUpdateUserModeMappingCompletedDelegate == null)) {
                this.onUpdateUserModeMappingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateUserModeMappingCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateUserModeMappingDelegate, new object[] {
                        accountId, buttonMapTypes, deleteModeMapping}, this.onEndUpdateUserModeMappingDelegate, this.onUpdateUserModeMappingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginDeleteUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUserModeMapping(accountId, deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndDeleteUserModeMapping(System.IAsyncResult result) {
            base.Channel.EndDeleteUserModeMapping(result);
        }
        
        private System.IAsyncResult OnBeginDeleteUserModeMapping(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginDeleteUserModeMapping(accountId, deviceIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteUserModeMapping(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndDeleteUserModeMapping(result);
            return null;
        }
        
        private void OnDeleteUserModeMappingCompleted(object state) {
            if ((this.DeleteUserModeMappingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteUserModeMappingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds) {
            this.DeleteUserModeMappingAsync(accountId, deviceIds, null);
        }
        
        public void DeleteUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, object userState) {
            if ((this.onBeginDeleteUserModeMappingDelegate == null)) {
                this.onBeginDeleteUserModeMappingDelegate = new BeginOperationDelegate(this.OnBeginDeleteUserModeMapping);
            }
            if ((this.onEndDeleteUserModeMappingDelegate == null)) {
                this.onEndDeleteUserModeMappingDelegate = new EndOperationDelegate(this.OnEndDeleteUserModeMapping);
            }
            if ((this.onDeleteUserModeMappingCompletedDelegate == null)) {
                this.onDeleteUserModeMappingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUserModeMappingCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteUserModeMappingDelegate, new object[] {
                        accountId, deviceIds}, this.onEndDeleteUserModeMappingDelegate, this.onDeleteUserModeMappingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginUpdateButtonMappingOnDeviceReplaced(long accountId, long existingDeviceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateButtonMappingOnDeviceReplaced(accountId, existingDeviceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndUpdateButtonMappingOnDeviceReplaced(System.IAsyncResult result) {
            base.Channel.EndUpdateButtonMappingOnDeviceReplaced(result);
        }
        
        private System.IAsyncResult OnBeginUpdateButtonMappingOnDeviceReplaced(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long accountId = ((long)(inValues[0]));
            long existingDeviceId = ((long)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginUpdateButtonMappingOnDeviceReplaced(accountId, existingDeviceId, callback, asyncState);
        }
        
        private object[] OnEndUpdateButtonMappingOnDeviceReplaced(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndUpdateButtonMappingOnDeviceReplaced(result);
            return null;
        }
        
        private void OnUpdateButtonMappingOnDeviceReplacedCompleted(object state) {
            if ((this.UpdateButtonMappingOnDeviceReplacedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateButtonMappingOnDeviceReplacedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateButtonMappingOnDeviceReplacedAsync(long accountId, long existingDeviceId) {
            this.UpdateButtonMappingOnDeviceReplacedAsync(accountId, existingDeviceId, null);
        }
        
        public void UpdateButtonMappingOnDeviceReplacedAsync(long accountId, long existingDeviceId, object userState) {
            if ((this.onBeginUpdateButtonMappingOnDeviceReplacedDelegate == null)) {
                this.onBeginUpdateButtonMappingOnDeviceReplacedDelegate = new BeginOperationDelegate(this.OnBeginUpdateButtonMappingOnDeviceReplaced);
            }
            if ((this.onEndUpdateButtonMappingOnDeviceReplacedDelegate == null)) {
                this.onEndUpdateButtonMappingOnDeviceReplacedDelegate = new EndOperationDelegate(this.OnEndUpdateButtonMappingOnDeviceReplaced);
            }
            if ((this.onUpdateButtonMappingOnDeviceReplacedCompletedDelegate == null)) {
                this.onUpdateButtonMappingOnDeviceReplacedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateButtonMappingOnDeviceReplacedCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateButtonMappingOnDeviceReplacedDelegate, new object[] {
                        accountId, existingDeviceId}, this.onEndUpdateButtonMappingOnDeviceReplacedDelegate, this.onUpdateButtonMappingOnDeviceReplacedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginGetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserModeMappings(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> IUserButtonMappingManager.EndGetUserModeMappings(System.IAsyncResult result) {
            return base.Channel.EndGetUserModeMappings(result);
        }
        
        private System.IAsyncResult OnBeginGetUserModeMappings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long accountId = ((long)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginGetUserModeMappings(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetUserModeMappings(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> retVal = ((IUserButtonMappingManager)(this)).EndGetUserModeMappings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserModeMappingsCompleted(object state) {
            if ((this.GetUserModeMappingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUserModeMappingsCompleted(this, new GetUserModeMappingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserModeMappingsAsync(long accountId) {
            this.GetUserModeMappingsAsync(accountId, null);
        }
        
        public void GetUserModeMappingsAsync(long accountId, object userState) {
            if ((this.onBeginGetUserModeMappingsDelegate == null)) {
                this.onBeginGetUserModeMappingsDelegate = new BeginOperationDelegate(this.OnBeginGetUserModeMappings);
            }
            if ((this.onEndGetUserModeMappingsDelegate == null)) {
                this.onEndGetUserModeMappingsDelegate = new EndOperationDelegate(this.OnEndGetUserModeMappings);
            }
            if ((this.onGetUserModeMappingsCompletedDelegate == null)) {
                this.onGetUserModeMappingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserModeMappingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserModeMappingsDelegate, new object[] {
                        accountId}, this.onEndGetUserModeMappingsDelegate, this.onGetUserModeMappingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginSaveUserModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserModeMappings(accountId, modeMapInfos, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> IUserButtonMappingManager.EndSaveUserModeMappings(System.IAsyncResult result) {
            return base.Channel.EndSaveUserModeMappings(result);
        }
        
        private System.IAsyncResult OnBeginSaveUserModeMappings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>)(inValues[1]));
            return ((IUserButtonMappingManager)(this)).BeginSaveUserModeMappings(accountId, modeMapInfos, callback, asyncState);
        }
        
        private object[] OnEndSaveUserModeMappings(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> retVal = ((IUserButtonMappingManager)(this)).EndSaveUserModeMappings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveUserModeMappingsCompleted(object state) {
            if ((this.SaveUserModeMappingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveUserModeMappingsCompleted(this, new SaveUserModeMappingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveUserModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos) {
            this.SaveUserModeMappingsAsync(accountId, modeMapInfos, null);
        }
        
        public void SaveUserModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, object userState) {
            if ((this.onBeginSaveUserModeMappingsDelegate == null)) {
                this.onBeginSaveUserModeMappingsDelegate = new BeginOperationDelegate(this.OnBeginSaveUserModeMappings);
            }
            if ((this.onEndSaveUserModeMappingsDelegate == null)) {
                this.onEndSaveUserModeMappingsDelegate = new EndOperationDelegate(this.OnEndSaveUserModeMappings);
            }
            if ((this.onSaveUserModeMappingsCompletedDelegate == null)) {
                this.onSaveUserModeMappingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserModeMappingsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveUserModeMappingsDelegate, new object[] {
                        accountId, modeMapInfos}, this.onEndSaveUserModeMappingsDelegate, this.onSaveUserModeMappingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserButtonMappingManager.BeginResetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetUserModeMappings(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserButtonMappingManager.EndResetUserModeMappings(System.IAsyncResult result) {
            base.Channel.EndResetUserModeMappings(result);
        }
        
        private System.IAsyncResult OnBeginResetUserModeMappings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long accountId = ((long)(inValues[0]));
            return ((IUserButtonMappingManager)(this)).BeginResetUserModeMappings(accountId, callback, asyncState);
        }
        
        private object[] OnEndResetUserModeMappings(System.IAsyncResult result) {
            ((IUserButtonMappingManager)(this)).EndResetUserModeMappings(result);
            return null;
        }
        
        private void OnResetUserModeMappingsCompleted(object state) {
            if ((this.ResetUserModeMappingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetUserModeMappingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetUserModeMappingsAsync(long accountId) {
            this.ResetUserModeMappingsAsync(accountId, null);
        }
        
        public void ResetUserModeMappingsAsync(long accountId, object userState) {
            if ((this.onBeginResetUserModeMappingsDelegate == null)) {
                this.onBeginResetUserModeMappingsDelegate = new BeginOperationDelegate(this.OnBeginResetUserModeMappings);
            }
            if ((this.onEndResetUserModeMappingsDelegate == null)) {
                this.onEndResetUserModeMappingsDelegate = new EndOperationDelegate(this.OnEndResetUserModeMappings);
            }
            if ((this.onResetUserModeMappingsCompletedDelegate == null)) {
                this.onResetUserModeMappingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetUserModeMappingsCompleted);
            }
            base.InvokeAsync(this.onBeginResetUserModeMappingsDelegate, new object[] {
                        accountId}, this.onEndResetUserModeMappingsDelegate, this.onResetUserModeMappingsCompletedDelegate, userState);
        }
        
        protected override IUserButtonMappingManager CreateChannel() {
            return new UserButtonMappingManagerClientChannel(this);
        }
        
        private class UserButtonMappingManagerClientChannel : ChannelBase<IUserButtonMappingManager>, IUserButtonMappingManager {
            
            public UserButtonMappingManagerClientChannel(System.ServiceModel.ClientBase<IUserButtonMappingManager> client) : 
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
            
            public System.IAsyncResult BeginSaveButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = buttonMaps;
                System.IAsyncResult _result = base.BeginInvoke("SaveButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginCreateButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = remoteSkinId;
                _args[3] = accountId;
                _args[4] = surfaceId;
                System.IAsyncResult _result = base.BeginInvoke("CreateButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndCreateButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>)(base.EndInvoke("CreateButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = remoteSkinId;
                _args[3] = accountId;
                _args[4] = surfaceId;
                System.IAsyncResult _result = base.BeginInvoke("GetButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndGetButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>)(base.EndInvoke("GetButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRegenerateButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("RegenerateButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse EndRegenerateButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse)(base.EndInvoke("RegenerateButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRegenerateDeviceButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("RegenerateDeviceButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse EndRegenerateDeviceButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse)(base.EndInvoke("RegenerateDeviceButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = remoteSkinId;
                _args[3] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetDefaultButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndGetDefaultButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap>)(base.EndInvoke("GetDefaultButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRemoteCanvas(long remoteSkinId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteSkinId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemoteCanvas", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> EndGetRemoteCanvas(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton>)(base.EndInvoke("GetRemoteCanvas", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRemoteEmulatorButtons(string accountId, string remoteSkinId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = remoteSkinId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemoteEmulatorButtons", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> EndGetRemoteEmulatorButtons(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton>)(base.EndInvoke("GetRemoteEmulatorButtons", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRestoreToDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = buttonMapIds;
                System.IAsyncResult _result = base.BeginInvoke("RestoreToDefaultButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRestoreToDefaultButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RestoreToDefaultButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = remoteSkinId;
                _args[3] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("RestoreToDefaultButtonMapsByActivityAndDeviceIds", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RestoreToDefaultButtonMapsByActivityAndDeviceIds", _args, result);
            }
            
            public System.IAsyncResult BeginDeleteButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginOnActivityDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activityIds;
                System.IAsyncResult _result = base.BeginInvoke("OnActivityDeleted", _args, callback, asyncState);
                return _result;
            }
            
            public void EndOnActivityDeleted(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("OnActivityDeleted", _args, result);
            }
            
            public System.IAsyncResult BeginOnDeviceDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("OnDeviceDeleted", _args, callback, asyncState);
                return _result;
            }
            
            public void EndOnDeviceDeleted(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("OnDeviceDeleted", _args, result);
            }
            
            public System.IAsyncResult BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetImageStoreInfo", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo EndGetImageStoreInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo)(base.EndInvoke("GetImageStoreInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteTaughtCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = taughtCommandNames;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTaughtCommandButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTaughtCommandButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTaughtCommandButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginGetActivityUserModeMappingByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityUserModeMappingByAccountId", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> EndGetActivityUserModeMappingByAccountId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo>)(base.EndInvoke("GetActivityUserModeMappingByAccountId", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveUserActivityModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = modeMapInfos;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserActivityModeMappings", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveUserActivityModeMappings(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveUserActivityModeMappings", _args, result);
            }
            
            public System.IAsyncResult BeginGetRootButtonMapForSurface(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = remoteSkinId;
                _args[2] = surfaceId;
                System.IAsyncResult _result = base.BeginInvoke("GetRootButtonMapForSurface", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap EndGetRootButtonMapForSurface(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap)(base.EndInvoke("GetRootButtonMapForSurface", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetNamedActivityTypes(long remoteSkinId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteSkinId;
                System.IAsyncResult _result = base.BeginInvoke("GetNamedActivityTypes", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType> EndGetNamedActivityTypes(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType>)(base.EndInvoke("GetNamedActivityTypes", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = buttonMapId;
                _args[2] = sequence;
                System.IAsyncResult _result = base.BeginInvoke("SaveSequence", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence EndSaveSequence(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence)(base.EndInvoke("SaveSequence", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = buttonMapId;
                _args[2] = sequenceId;
                System.IAsyncResult _result = base.BeginInvoke("DeleteSequence", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus EndDeleteSequence(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus)(base.EndInvoke("DeleteSequence", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOnActivityChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("OnActivityChanged", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse EndOnActivityChanged(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse)(base.EndInvoke("OnActivityChanged", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRootDeviceModeButtonMap(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRootDeviceModeButtonMap", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap EndGetRootDeviceModeButtonMap(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap)(base.EndInvoke("GetRootDeviceModeButtonMap", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("GetDeviceModeButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> EndGetDeviceModeButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> _result = ((System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap>)(base.EndInvoke("GetDeviceModeButtonMaps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = buttonMaps;
                System.IAsyncResult _result = base.BeginInvoke("UpdateDeviceModeButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateDeviceModeButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateDeviceModeButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginResetToDefaultDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = buttonMapIds;
                System.IAsyncResult _result = base.BeginInvoke("ResetToDefaultDeviceModeButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndResetToDefaultDeviceModeButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ResetToDefaultDeviceModeButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginDeleteDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteDeviceModeButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteDeviceModeButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteDeviceModeButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginDeleteTaughtDeviceModeCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = deviceIds;
                _args[1] = taughtCommandIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTaughtDeviceModeCommandButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTaughtDeviceModeCommandButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTaughtDeviceModeCommandButtonMaps", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes, bool deleteModeMapping, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = buttonMapTypes;
                _args[2] = deleteModeMapping;
                System.IAsyncResult _result = base.BeginInvoke("UpdateUserModeMapping", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndUpdateUserModeMapping(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>)(base.EndInvoke("UpdateUserModeMapping", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = deviceIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteUserModeMapping", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteUserModeMapping(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteUserModeMapping", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateButtonMappingOnDeviceReplaced(long accountId, long existingDeviceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = existingDeviceId;
                System.IAsyncResult _result = base.BeginInvoke("UpdateButtonMappingOnDeviceReplaced", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateButtonMappingOnDeviceReplaced(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateButtonMappingOnDeviceReplaced", _args, result);
            }
            
            public System.IAsyncResult BeginGetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetUserModeMappings", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndGetUserModeMappings(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>)(base.EndInvoke("GetUserModeMappings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveUserModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = modeMapInfos;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserModeMappings", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndSaveUserModeMappings(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo>)(base.EndInvoke("SaveUserModeMappings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginResetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("ResetUserModeMappings", _args, callback, asyncState);
                return _result;
            }
            
            public void EndResetUserModeMappings(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ResetUserModeMappings", _args, result);
            }
        }
    }
}
