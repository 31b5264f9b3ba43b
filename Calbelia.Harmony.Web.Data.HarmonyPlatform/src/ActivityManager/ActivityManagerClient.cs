namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ActivityManagerClient : System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager>, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IActivityManagerClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivitiesDelegate;
        
        private EndOperationDelegate onEndGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleGetActivitiesDelegate;
        
        private EndOperationDelegate onEndSimpleGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveActivitiesDelegate;
        
        private EndOperationDelegate onEndSaveActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteActivitiesDelegate;
        
        private EndOperationDelegate onEndDeleteActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginResetActivitiesToDefaultDelegate;
        
        private EndOperationDelegate onEndResetActivitiesToDefaultDelegate;
        
        private System.Threading.SendOrPostCallback onResetActivitiesToDefaultCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityRolesDelegate;
        
        private EndOperationDelegate onEndGetActivityRolesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityRolesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityRolesByDevicesAndProductCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetActivityRolesByDevicesAndProductCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityRolesByDevicesAndProductCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRecommendedActivitiesFromDevicesDelegate;
        
        private EndOperationDelegate onEndGetRecommendedActivitiesFromDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetRecommendedActivitiesFromDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRecommendedActivitiesDelegate;
        
        private EndOperationDelegate onEndGetRecommendedActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetRecommendedActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginResolvePrimaryDeviceForActivityDelegate;
        
        private EndOperationDelegate onEndResolvePrimaryDeviceForActivityDelegate;
        
        private System.Threading.SendOrPostCallback onResolvePrimaryDeviceForActivityCompletedDelegate;
        
        private BeginOperationDelegate onBeginOnDeviceDeletedDelegate;
        
        private EndOperationDelegate onEndOnDeviceDeletedDelegate;
        
        private System.Threading.SendOrPostCallback onOnDeviceDeletedCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetValidActivitiesDelegate;
        
        private EndOperationDelegate onEndGetValidActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetValidActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityTypesAndRolesDelegate;
        
        private EndOperationDelegate onEndGetActivityTypesAndRolesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityTypesAndRolesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityTypesAndRolesByProductCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetActivityTypesAndRolesByProductCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityTypesAndRolesByProductCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestGetActivitiesDelegate;
        
        private EndOperationDelegate onEndRestGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onRestGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestPutActivitiesDelegate;
        
        private EndOperationDelegate onEndRestPutActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onRestPutActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetImageStoreInfoDelegate;
        
        private EndOperationDelegate onEndGetImageStoreInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetImageStoreInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivitiesByAcountIdAndActivityIdsDelegate;
        
        private EndOperationDelegate onEndGetActivitiesByAcountIdAndActivityIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivitiesByAcountIdAndActivityIdsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ActivityManagerClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IActivityManager), "ActivityManager.IActivityManager")) {
        }
        
        public ActivityManagerClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public ActivityManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public ActivityManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public ActivityManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an Ht" +
                            "tpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;
        
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;
        
        public event System.EventHandler<GetActivitiesCompletedEventArgs> GetActivitiesCompleted;
        
        public event System.EventHandler<SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveActivitiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteActivitiesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetActivitiesToDefaultCompleted;
        
        public event System.EventHandler<GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;
        
        public event System.EventHandler<GetActivityRolesByDevicesAndProductCapabilitiesCompletedEventArgs> GetActivityRolesByDevicesAndProductCapabilitiesCompleted;
        
        public event System.EventHandler<GetRecommendedActivitiesFromDevicesCompletedEventArgs> GetRecommendedActivitiesFromDevicesCompleted;
        
        public event System.EventHandler<GetRecommendedActivitiesCompletedEventArgs> GetRecommendedActivitiesCompleted;
        
        public event System.EventHandler<ResolvePrimaryDeviceForActivityCompletedEventArgs> ResolvePrimaryDeviceForActivityCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OnDeviceDeletedCompleted;
        
        public event System.EventHandler<GetValidActivitiesCompletedEventArgs> GetValidActivitiesCompleted;
        
        public event System.EventHandler<GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;
        
        public event System.EventHandler<GetActivityTypesAndRolesByProductCapabilitiesCompletedEventArgs> GetActivityTypesAndRolesByProductCapabilitiesCompleted;
        
        public event System.EventHandler<RestGetActivitiesCompletedEventArgs> RestGetActivitiesCompleted;
        
        public event System.EventHandler<RestPutActivitiesCompletedEventArgs> RestPutActivitiesCompleted;
        
        public event System.EventHandler<GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;
        
        public event System.EventHandler<GetActivitiesByAcountIdAndActivityIdsCompletedEventArgs> GetActivitiesByAcountIdAndActivityIdsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IActivityManager.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IActivityManager)(this)).BeginPing(callback, asyncState);
        }
        
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IActivityManager)(this)).EndPing(result);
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
        System.IAsyncResult IActivityManager.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IActivityManager.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IActivityManager)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IActivityManager)(this)).EndBuildInfo(result);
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
        System.IAsyncResult IActivityManager.BeginGetActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivities(accountId, devicesInAccount, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IActivityManager.EndGetActivities(System.IAsyncResult result) {
            return base.Channel.EndGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount = ((System.Collections.ObjectModel.ObservableCollection<DeviceId>)(inValues[1]));
            return ((IActivityManager)(this)).BeginGetActivities(accountId, devicesInAccount, callback, asyncState);
        }
        
        private object[] OnEndGetActivities(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IActivityManager)(this)).EndGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivitiesCompleted(object state) {
            if ((this.GetActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivitiesCompleted(this, new GetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount) {
            this.GetActivitiesAsync(accountId, devicesInAccount, null);
        }
        
        public void GetActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, object userState) {
            if ((this.onBeginGetActivitiesDelegate == null)) {
                this.onBeginGetActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetActivities);
            }
            if ((this.onEndGetActivitiesDelegate == null)) {
                this.onEndGetActivitiesDelegate = new EndOperationDelegate(this.OnEndGetActivities);
            }
            if ((this.onGetActivitiesCompletedDelegate == null)) {
                this.onGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivitiesDelegate, new object[] {
                        accountId,
                        devicesInAccount}, this.onEndGetActivitiesDelegate, this.onGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginSimpleGetActivities(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleGetActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IActivityManager.EndSimpleGetActivities(System.IAsyncResult result) {
            return base.Channel.EndSimpleGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginSimpleGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IActivityManager)(this)).BeginSimpleGetActivities(accountId, callback, asyncState);
        }
        
        private object[] OnEndSimpleGetActivities(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IActivityManager)(this)).EndSimpleGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSimpleGetActivitiesCompleted(object state) {
            if ((this.SimpleGetActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SimpleGetActivitiesCompleted(this, new SimpleGetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SimpleGetActivitiesAsync(AccountId accountId) {
            this.SimpleGetActivitiesAsync(accountId, null);
        }
        
        public void SimpleGetActivitiesAsync(AccountId accountId, object userState) {
            if ((this.onBeginSimpleGetActivitiesDelegate == null)) {
                this.onBeginSimpleGetActivitiesDelegate = new BeginOperationDelegate(this.OnBeginSimpleGetActivities);
            }
            if ((this.onEndSimpleGetActivitiesDelegate == null)) {
                this.onEndSimpleGetActivitiesDelegate = new EndOperationDelegate(this.OnEndSimpleGetActivities);
            }
            if ((this.onSimpleGetActivitiesCompletedDelegate == null)) {
                this.onSimpleGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleGetActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginSimpleGetActivitiesDelegate, new object[] {
                        accountId}, this.onEndSimpleGetActivitiesDelegate, this.onSimpleGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginSaveActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveActivities(accountId, activities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IActivityManager.EndSaveActivities(System.IAsyncResult result) {
            base.Channel.EndSaveActivities(result);
        }
        
        private System.IAsyncResult OnBeginSaveActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Activity> activities = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(inValues[1]));
            return ((IActivityManager)(this)).BeginSaveActivities(accountId, activities, callback, asyncState);
        }
        
        private object[] OnEndSaveActivities(System.IAsyncResult result) {
            ((IActivityManager)(this)).EndSaveActivities(result);
            return null;
        }
        
        private void OnSaveActivitiesCompleted(object state) {
            if ((this.SaveActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveActivitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities) {
            this.SaveActivitiesAsync(accountId, activities, null);
        }
        
        public void SaveActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, object userState) {
            if ((this.onBeginSaveActivitiesDelegate == null)) {
                this.onBeginSaveActivitiesDelegate = new BeginOperationDelegate(this.OnBeginSaveActivities);
            }
            if ((this.onEndSaveActivitiesDelegate == null)) {
                this.onEndSaveActivitiesDelegate = new EndOperationDelegate(this.OnEndSaveActivities);
            }
            if ((this.onSaveActivitiesCompletedDelegate == null)) {
                this.onSaveActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveActivitiesDelegate, new object[] {
                        accountId,
                        activities}, this.onEndSaveActivitiesDelegate, this.onSaveActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginDeleteActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteActivities(accountId, activityIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IActivityManager.EndDeleteActivities(System.IAsyncResult result) {
            base.Channel.EndDeleteActivities(result);
        }
        
        private System.IAsyncResult OnBeginDeleteActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<ActivityId>)(inValues[1]));
            return ((IActivityManager)(this)).BeginDeleteActivities(accountId, activityIds, callback, asyncState);
        }
        
        private object[] OnEndDeleteActivities(System.IAsyncResult result) {
            ((IActivityManager)(this)).EndDeleteActivities(result);
            return null;
        }
        
        private void OnDeleteActivitiesCompleted(object state) {
            if ((this.DeleteActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteActivitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds) {
            this.DeleteActivitiesAsync(accountId, activityIds, null);
        }
        
        public void DeleteActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, object userState) {
            if ((this.onBeginDeleteActivitiesDelegate == null)) {
                this.onBeginDeleteActivitiesDelegate = new BeginOperationDelegate(this.OnBeginDeleteActivities);
            }
            if ((this.onEndDeleteActivitiesDelegate == null)) {
                this.onEndDeleteActivitiesDelegate = new EndOperationDelegate(this.OnEndDeleteActivities);
            }
            if ((this.onDeleteActivitiesCompletedDelegate == null)) {
                this.onDeleteActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteActivitiesDelegate, new object[] {
                        accountId,
                        activityIds}, this.onEndDeleteActivitiesDelegate, this.onDeleteActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginResetActivitiesToDefault(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetActivitiesToDefault(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IActivityManager.EndResetActivitiesToDefault(System.IAsyncResult result) {
            base.Channel.EndResetActivitiesToDefault(result);
        }
        
        private System.IAsyncResult OnBeginResetActivitiesToDefault(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IActivityManager)(this)).BeginResetActivitiesToDefault(accountId, callback, asyncState);
        }
        
        private object[] OnEndResetActivitiesToDefault(System.IAsyncResult result) {
            ((IActivityManager)(this)).EndResetActivitiesToDefault(result);
            return null;
        }
        
        private void OnResetActivitiesToDefaultCompleted(object state) {
            if ((this.ResetActivitiesToDefaultCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResetActivitiesToDefaultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetActivitiesToDefaultAsync(AccountId accountId) {
            this.ResetActivitiesToDefaultAsync(accountId, null);
        }
        
        public void ResetActivitiesToDefaultAsync(AccountId accountId, object userState) {
            if ((this.onBeginResetActivitiesToDefaultDelegate == null)) {
                this.onBeginResetActivitiesToDefaultDelegate = new BeginOperationDelegate(this.OnBeginResetActivitiesToDefault);
            }
            if ((this.onEndResetActivitiesToDefaultDelegate == null)) {
                this.onEndResetActivitiesToDefaultDelegate = new EndOperationDelegate(this.OnEndResetActivitiesToDefault);
            }
            if ((this.onResetActivitiesToDefaultCompletedDelegate == null)) {
                this.onResetActivitiesToDefaultCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetActivitiesToDefaultCompleted);
            }
            base.InvokeAsync(this.onBeginResetActivitiesToDefaultDelegate, new object[] {
                        accountId}, this.onEndResetActivitiesToDefaultDelegate, this.onResetActivitiesToDefaultCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetActivityRoles(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityRoles(accountId, activityTypes, devicesWithCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> IActivityManager.EndGetActivityRoles(System.IAsyncResult result) {
            return base.Channel.EndGetActivityRoles(result);
        }
        
        private System.IAsyncResult OnBeginGetActivityRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes = ((System.Collections.ObjectModel.ObservableCollection<ActivityType>)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = ((System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities>)(inValues[2]));
            return ((IActivityManager)(this)).BeginGetActivityRoles(accountId, activityTypes, devicesWithCapabilities, callback, asyncState);
        }
        
        private object[] OnEndGetActivityRoles(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> retVal = ((IActivityManager)(this)).EndGetActivityRoles(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivityRolesCompleted(object state) {
            if ((this.GetActivityRolesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityRolesCompleted(this, new GetActivityRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityRolesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities) {
            this.GetActivityRolesAsync(accountId, activityTypes, devicesWithCapabilities, null);
        }
        
        public void GetActivityRolesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState) {
            if ((this.onBeginGetActivityRolesDelegate == null)) {
                this.onBeginGetActivityRolesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityRoles);
            }
            if ((this.onEndGetActivityRolesDelegate == null)) {
                this.onEndGetActivityRolesDelegate = new EndOperationDelegate(this.OnEndGetActivityRoles);
            }
            if ((this.onGetActivityRolesCompletedDelegate == null)) {
                this.onGetActivityRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityRolesCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityRolesDelegate, new object[] {
                        accountId,
                        activityTypes,
                        devicesWithCapabilities}, this.onEndGetActivityRolesDelegate, this.onGetActivityRolesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetActivityRolesByDevicesAndProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityRolesByDevicesAndProductCapabilities(accountId, activityTypes, devicesWithCapabilities, productCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> IActivityManager.EndGetActivityRolesByDevicesAndProductCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetActivityRolesByDevicesAndProductCapabilities(result);
        }
        
        private System.IAsyncResult OnBeginGetActivityRolesByDevicesAndProductCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes = ((System.Collections.ObjectModel.ObservableCollection<ActivityType>)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = ((System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities>)(inValues[2]));
            System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities = ((System.Collections.ObjectModel.ObservableCollection<ProductCapability>)(inValues[3]));
            return ((IActivityManager)(this)).BeginGetActivityRolesByDevicesAndProductCapabilities(accountId, activityTypes, devicesWithCapabilities, productCapabilities, callback, asyncState);
        }
        
        private object[] OnEndGetActivityRolesByDevicesAndProductCapabilities(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> retVal = ((IActivityManager)(this)).EndGetActivityRolesByDevicesAndProductCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivityRolesByDevicesAndProductCapabilitiesCompleted(object state) {
            if ((this.GetActivityRolesByDevicesAndProductCapabilitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityRolesByDevicesAndProductCapabilitiesCompleted(this, new GetActivityRolesByDevicesAndProductCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityRolesByDevicesAndProductCapabilitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities) {
            this.GetActivityRolesByDevicesAndProductCapabilitiesAsync(accountId, activityTypes, devicesWithCapabilities, productCapabilities, null);
        }
        
        public void GetActivityRolesByDevicesAndProductCapabilitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, object userState) {
            if ((this.onBeginGetActivityRolesByDevicesAndProductCapabilitiesDelegate == null)) {
                this.onBeginGetActivityRolesByDevicesAndProductCapabilitiesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityRolesByDevicesAndProductCapabilities);
            }
            if ((this.onEndGetActivityRolesByDevicesAndProductCapabilitiesDelegate == null)) {
                this.onEndGetActivityRolesByDevicesAndProductCapabilitiesDelegate = new EndOperationDelegate(this.OnEndGetActivityRolesByDevicesAndProductCapabilities);
            }
            if ((this.onGetActivityRolesByDevicesAndProductCapabilitiesCompletedDelegate == null)) {
                this.onGetActivityRolesByDevicesAndProductCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityRolesByDevicesAndProductCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityRolesByDevicesAndProductCapabilitiesDelegate, new object[] {
                        accountId,
                        activityTypes,
                        devicesWithCapabilities,
                        productCapabilities}, this.onEndGetActivityRolesByDevicesAndProductCapabilitiesDelegate, this.onGetActivityRolesByDevicesAndProductCapabilitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetRecommendedActivitiesFromDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRecommendedActivitiesFromDevices(accountId, devicesWithCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ActivityType> IActivityManager.EndGetRecommendedActivitiesFromDevices(System.IAsyncResult result) {
            return base.Channel.EndGetRecommendedActivitiesFromDevices(result);
        }
        
        private System.IAsyncResult OnBeginGetRecommendedActivitiesFromDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = ((System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities>)(inValues[1]));
            return ((IActivityManager)(this)).BeginGetRecommendedActivitiesFromDevices(accountId, devicesWithCapabilities, callback, asyncState);
        }
        
        private object[] OnEndGetRecommendedActivitiesFromDevices(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ActivityType> retVal = ((IActivityManager)(this)).EndGetRecommendedActivitiesFromDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRecommendedActivitiesFromDevicesCompleted(object state) {
            if ((this.GetRecommendedActivitiesFromDevicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRecommendedActivitiesFromDevicesCompleted(this, new GetRecommendedActivitiesFromDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities) {
            this.GetRecommendedActivitiesFromDevicesAsync(accountId, devicesWithCapabilities, null);
        }
        
        public void GetRecommendedActivitiesFromDevicesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState) {
            if ((this.onBeginGetRecommendedActivitiesFromDevicesDelegate == null)) {
                this.onBeginGetRecommendedActivitiesFromDevicesDelegate = new BeginOperationDelegate(this.OnBeginGetRecommendedActivitiesFromDevices);
            }
            if ((this.onEndGetRecommendedActivitiesFromDevicesDelegate == null)) {
                this.onEndGetRecommendedActivitiesFromDevicesDelegate = new EndOperationDelegate(this.OnEndGetRecommendedActivitiesFromDevices);
            }
            if ((this.onGetRecommendedActivitiesFromDevicesCompletedDelegate == null)) {
                this.onGetRecommendedActivitiesFromDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecommendedActivitiesFromDevicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetRecommendedActivitiesFromDevicesDelegate, new object[] {
                        accountId,
                        devicesWithCapabilities}, this.onEndGetRecommendedActivitiesFromDevicesDelegate, this.onGetRecommendedActivitiesFromDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetRecommendedActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRecommendedActivities(accountId, devicesWithCapabilities, productCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ActivityType> IActivityManager.EndGetRecommendedActivities(System.IAsyncResult result) {
            return base.Channel.EndGetRecommendedActivities(result);
        }
        
        private System.IAsyncResult OnBeginGetRecommendedActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = ((System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities>)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities = ((System.Collections.ObjectModel.ObservableCollection<ProductCapability>)(inValues[2]));
            return ((IActivityManager)(this)).BeginGetRecommendedActivities(accountId, devicesWithCapabilities, productCapabilities, callback, asyncState);
        }
        
        private object[] OnEndGetRecommendedActivities(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ActivityType> retVal = ((IActivityManager)(this)).EndGetRecommendedActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRecommendedActivitiesCompleted(object state) {
            if ((this.GetRecommendedActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRecommendedActivitiesCompleted(this, new GetRecommendedActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRecommendedActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities) {
            this.GetRecommendedActivitiesAsync(accountId, devicesWithCapabilities, productCapabilities, null);
        }
        
        public void GetRecommendedActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, object userState) {
            if ((this.onBeginGetRecommendedActivitiesDelegate == null)) {
                this.onBeginGetRecommendedActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetRecommendedActivities);
            }
            if ((this.onEndGetRecommendedActivitiesDelegate == null)) {
                this.onEndGetRecommendedActivitiesDelegate = new EndOperationDelegate(this.OnEndGetRecommendedActivities);
            }
            if ((this.onGetRecommendedActivitiesCompletedDelegate == null)) {
                this.onGetRecommendedActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecommendedActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetRecommendedActivitiesDelegate, new object[] {
                        accountId,
                        devicesWithCapabilities,
                        productCapabilities}, this.onEndGetRecommendedActivitiesDelegate, this.onGetRecommendedActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginResolvePrimaryDeviceForActivity(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResolvePrimaryDeviceForActivity(devicesWithCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeviceWithCapabilities IActivityManager.EndResolvePrimaryDeviceForActivity(System.IAsyncResult result) {
            return base.Channel.EndResolvePrimaryDeviceForActivity(result);
        }
        
        private System.IAsyncResult OnBeginResolvePrimaryDeviceForActivity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities = ((System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities>)(inValues[0]));
            return ((IActivityManager)(this)).BeginResolvePrimaryDeviceForActivity(devicesWithCapabilities, callback, asyncState);
        }
        
        private object[] OnEndResolvePrimaryDeviceForActivity(System.IAsyncResult result) {
            DeviceWithCapabilities retVal = ((IActivityManager)(this)).EndResolvePrimaryDeviceForActivity(result);
            return new object[] {
                    retVal};
        }
        
        private void OnResolvePrimaryDeviceForActivityCompleted(object state) {
            if ((this.ResolvePrimaryDeviceForActivityCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ResolvePrimaryDeviceForActivityCompleted(this, new ResolvePrimaryDeviceForActivityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResolvePrimaryDeviceForActivityAsync(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities) {
            this.ResolvePrimaryDeviceForActivityAsync(devicesWithCapabilities, null);
        }
        
        public void ResolvePrimaryDeviceForActivityAsync(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, object userState) {
            if ((this.onBeginResolvePrimaryDeviceForActivityDelegate == null)) {
                this.onBeginResolvePrimaryDeviceForActivityDelegate = new BeginOperationDelegate(this.OnBeginResolvePrimaryDeviceForActivity);
            }
            if ((this.onEndResolvePrimaryDeviceForActivityDelegate == null)) {
                this.onEndResolvePrimaryDeviceForActivityDelegate = new EndOperationDelegate(this.OnEndResolvePrimaryDeviceForActivity);
            }
            if ((this.onResolvePrimaryDeviceForActivityCompletedDelegate == null)) {
                this.onResolvePrimaryDeviceForActivityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResolvePrimaryDeviceForActivityCompleted);
            }
            base.InvokeAsync(this.onBeginResolvePrimaryDeviceForActivityDelegate, new object[] {
                        devicesWithCapabilities}, this.onEndResolvePrimaryDeviceForActivityDelegate, this.onResolvePrimaryDeviceForActivityCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginOnDeviceDeleted(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOnDeviceDeleted(accountId, deviceIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IActivityManager.EndOnDeviceDeleted(System.IAsyncResult result) {
            base.Channel.EndOnDeviceDeleted(result);
        }
        
        private System.IAsyncResult OnBeginOnDeviceDeleted(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<DeviceId>)(inValues[1]));
            return ((IActivityManager)(this)).BeginOnDeviceDeleted(accountId, deviceIds, callback, asyncState);
        }
        
        private object[] OnEndOnDeviceDeleted(System.IAsyncResult result) {
            ((IActivityManager)(this)).EndOnDeviceDeleted(result);
            return null;
        }
        
        private void OnOnDeviceDeletedCompleted(object state) {
            if ((this.OnDeviceDeletedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OnDeviceDeletedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OnDeviceDeletedAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds) {
            this.OnDeviceDeletedAsync(accountId, deviceIds, null);
        }
        
        public void OnDeviceDeletedAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, object userState) {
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
                        accountId,
                        deviceIds}, this.onEndOnDeviceDeletedDelegate, this.onOnDeviceDeletedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetValidActivities(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetValidActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IActivityManager.EndGetValidActivities(System.IAsyncResult result) {
            return base.Channel.EndGetValidActivities(result);
        }
        
        private System.IAsyncResult OnBeginGetValidActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IActivityManager)(this)).BeginGetValidActivities(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetValidActivities(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IActivityManager)(this)).EndGetValidActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetValidActivitiesCompleted(object state) {
            if ((this.GetValidActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetValidActivitiesCompleted(this, new GetValidActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetValidActivitiesAsync(AccountId accountId) {
            this.GetValidActivitiesAsync(accountId, null);
        }
        
        public void GetValidActivitiesAsync(AccountId accountId, object userState) {
            if ((this.onBeginGetValidActivitiesDelegate == null)) {
                this.onBeginGetValidActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetValidActivities);
            }
            if ((this.onEndGetValidActivitiesDelegate == null)) {
                this.onEndGetValidActivitiesDelegate = new EndOperationDelegate(this.OnEndGetValidActivities);
            }
            if ((this.onGetValidActivitiesCompletedDelegate == null)) {
                this.onGetValidActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetValidActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetValidActivitiesDelegate, new object[] {
                        accountId}, this.onEndGetValidActivitiesDelegate, this.onGetValidActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetActivityTypesAndRoles(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityTypesAndRoles(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> IActivityManager.EndGetActivityTypesAndRoles(System.IAsyncResult result) {
            return base.Channel.EndGetActivityTypesAndRoles(result);
        }
        
        private System.IAsyncResult OnBeginGetActivityTypesAndRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IActivityManager)(this)).BeginGetActivityTypesAndRoles(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetActivityTypesAndRoles(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> retVal = ((IActivityManager)(this)).EndGetActivityTypesAndRoles(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivityTypesAndRolesCompleted(object state) {
            if ((this.GetActivityTypesAndRolesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityTypesAndRolesCompleted(this, new GetActivityTypesAndRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityTypesAndRolesAsync(AccountId accountId) {
            this.GetActivityTypesAndRolesAsync(accountId, null);
        }
        
        public void GetActivityTypesAndRolesAsync(AccountId accountId, object userState) {
            if ((this.onBeginGetActivityTypesAndRolesDelegate == null)) {
                this.onBeginGetActivityTypesAndRolesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityTypesAndRoles);
            }
            if ((this.onEndGetActivityTypesAndRolesDelegate == null)) {
                this.onEndGetActivityTypesAndRolesDelegate = new EndOperationDelegate(this.OnEndGetActivityTypesAndRoles);
            }
            if ((this.onGetActivityTypesAndRolesCompletedDelegate == null)) {
                this.onGetActivityTypesAndRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityTypesAndRolesCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityTypesAndRolesDelegate, new object[] {
                        accountId}, this.onEndGetActivityTypesAndRolesDelegate, this.onGetActivityTypesAndRolesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetActivityTypesAndRolesByProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityTypesAndRolesByProductCapabilities(accountId, productCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> IActivityManager.EndGetActivityTypesAndRolesByProductCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetActivityTypesAndRolesByProductCapabilities(result);
        }
        
        private System.IAsyncResult OnBeginGetActivityTypesAndRolesByProductCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities = ((System.Collections.ObjectModel.ObservableCollection<ProductCapability>)(inValues[1]));
            return ((IActivityManager)(this)).BeginGetActivityTypesAndRolesByProductCapabilities(accountId, productCapabilities, callback, asyncState);
        }
        
        private object[] OnEndGetActivityTypesAndRolesByProductCapabilities(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> retVal = ((IActivityManager)(this)).EndGetActivityTypesAndRolesByProductCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivityTypesAndRolesByProductCapabilitiesCompleted(object state) {
            if ((this.GetActivityTypesAndRolesByProductCapabilitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityTypesAndRolesByProductCapabilitiesCompleted(this, new GetActivityTypesAndRolesByProductCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivityTypesAndRolesByProductCapabilitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities) {
            this.GetActivityTypesAndRolesByProductCapabilitiesAsync(accountId, productCapabilities, null);
        }
        
        public void GetActivityTypesAndRolesByProductCapabilitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, object userState) {
            if ((this.onBeginGetActivityTypesAndRolesByProductCapabilitiesDelegate == null)) {
                this.onBeginGetActivityTypesAndRolesByProductCapabilitiesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityTypesAndRolesByProductCapabilities);
            }
            if ((this.onEndGetActivityTypesAndRolesByProductCapabilitiesDelegate == null)) {
                this.onEndGetActivityTypesAndRolesByProductCapabilitiesDelegate = new EndOperationDelegate(this.OnEndGetActivityTypesAndRolesByProductCapabilities);
            }
            if ((this.onGetActivityTypesAndRolesByProductCapabilitiesCompletedDelegate == null)) {
                this.onGetActivityTypesAndRolesByProductCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityTypesAndRolesByProductCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivityTypesAndRolesByProductCapabilitiesDelegate, new object[] {
                        accountId,
                        productCapabilities}, this.onEndGetActivityTypesAndRolesByProductCapabilitiesDelegate, this.onGetActivityTypesAndRolesByProductCapabilitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestGetActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivityList IActivityManager.EndRestGetActivities(System.IAsyncResult result) {
            return base.Channel.EndRestGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginRestGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            return ((IActivityManager)(this)).BeginRestGetActivities(accountId, callback, asyncState);
        }
        
        private object[] OnEndRestGetActivities(System.IAsyncResult result) {
            ActivityList retVal = ((IActivityManager)(this)).EndRestGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRestGetActivitiesCompleted(object state) {
            if ((this.RestGetActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestGetActivitiesCompleted(this, new RestGetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestGetActivitiesAsync(string accountId) {
            this.RestGetActivitiesAsync(accountId, null);
        }
        
        public void RestGetActivitiesAsync(string accountId, object userState) {
            if ((this.onBeginRestGetActivitiesDelegate == null)) {
                this.onBeginRestGetActivitiesDelegate = new BeginOperationDelegate(this.OnBeginRestGetActivities);
            }
            if ((this.onEndRestGetActivitiesDelegate == null)) {
                this.onEndRestGetActivitiesDelegate = new EndOperationDelegate(this.OnEndRestGetActivities);
            }
            if ((this.onRestGetActivitiesCompletedDelegate == null)) {
                this.onRestGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestGetActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginRestGetActivitiesDelegate, new object[] {
                        accountId}, this.onEndRestGetActivitiesDelegate, this.onRestGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginRestPutActivities(string accountId, ActivityList activityList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestPutActivities(accountId, activityList, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivityList IActivityManager.EndRestPutActivities(System.IAsyncResult result) {
            return base.Channel.EndRestPutActivities(result);
        }
        
        private System.IAsyncResult OnBeginRestPutActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            ActivityList activityList = ((ActivityList)(inValues[1]));
            return ((IActivityManager)(this)).BeginRestPutActivities(accountId, activityList, callback, asyncState);
        }
        
        private object[] OnEndRestPutActivities(System.IAsyncResult result) {
            ActivityList retVal = ((IActivityManager)(this)).EndRestPutActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRestPutActivitiesCompleted(object state) {
            if ((this.RestPutActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RestPutActivitiesCompleted(this, new RestPutActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestPutActivitiesAsync(string accountId, ActivityList activityList) {
            this.RestPutActivitiesAsync(accountId, activityList, null);
        }
        
        public void RestPutActivitiesAsync(string accountId, ActivityList activityList, object userState) {
            if ((this.onBeginRestPutActivitiesDelegate == null)) {
                this.onBeginRestPutActivitiesDelegate = new BeginOperationDelegate(this.OnBeginRestPutActivities);
            }
            if ((this.onEndRestPutActivitiesDelegate == null)) {
                this.onEndRestPutActivitiesDelegate = new EndOperationDelegate(this.OnEndRestPutActivities);
            }
            if ((this.onRestPutActivitiesCompletedDelegate == null)) {
                this.onRestPutActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestPutActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginRestPutActivitiesDelegate, new object[] {
                        accountId,
                        activityList}, this.onEndRestPutActivitiesDelegate, this.onRestPutActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IActivityManager.BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImageStoreInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ImageStoreInfo IActivityManager.EndGetImageStoreInfo(System.IAsyncResult result) {
            return base.Channel.EndGetImageStoreInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetImageStoreInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IActivityManager)(this)).BeginGetImageStoreInfo(callback, asyncState);
        }
        
        private object[] OnEndGetImageStoreInfo(System.IAsyncResult result) {
            ImageStoreInfo retVal = ((IActivityManager)(this)).EndGetImageStoreInfo(result);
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
        System.IAsyncResult IActivityManager.BeginGetActivitiesByAcountIdAndActivityIds(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivitiesByAcountIdAndActivityIds(accountId, activityIds, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IActivityManager.EndGetActivitiesByAcountIdAndActivityIds(System.IAsyncResult result) {
            return base.Channel.EndGetActivitiesByAcountIdAndActivityIds(result);
        }
        
        private System.IAsyncResult OnBeginGetActivitiesByAcountIdAndActivityIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<ActivityId>)(inValues[1]));
            return ((IActivityManager)(this)).BeginGetActivitiesByAcountIdAndActivityIds(accountId, activityIds, callback, asyncState);
        }
        
        private object[] OnEndGetActivitiesByAcountIdAndActivityIds(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IActivityManager)(this)).EndGetActivitiesByAcountIdAndActivityIds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivitiesByAcountIdAndActivityIdsCompleted(object state) {
            if ((this.GetActivitiesByAcountIdAndActivityIdsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivitiesByAcountIdAndActivityIdsCompleted(this, new GetActivitiesByAcountIdAndActivityIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivitiesByAcountIdAndActivityIdsAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds) {
            this.GetActivitiesByAcountIdAndActivityIdsAsync(accountId, activityIds, null);
        }
        
        public void GetActivitiesByAcountIdAndActivityIdsAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, object userState) {
            if ((this.onBeginGetActivitiesByAcountIdAndActivityIdsDelegate == null)) {
                this.onBeginGetActivitiesByAcountIdAndActivityIdsDelegate = new BeginOperationDelegate(this.OnBeginGetActivitiesByAcountIdAndActivityIds);
            }
            if ((this.onEndGetActivitiesByAcountIdAndActivityIdsDelegate == null)) {
                this.onEndGetActivitiesByAcountIdAndActivityIdsDelegate = new EndOperationDelegate(this.OnEndGetActivitiesByAcountIdAndActivityIds);
            }
            if ((this.onGetActivitiesByAcountIdAndActivityIdsCompletedDelegate == null)) {
                this.onGetActivitiesByAcountIdAndActivityIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivitiesByAcountIdAndActivityIdsCompleted);
            }
            base.InvokeAsync(this.onBeginGetActivitiesByAcountIdAndActivityIdsDelegate, new object[] {
                        accountId,
                        activityIds}, this.onEndGetActivitiesByAcountIdAndActivityIdsDelegate, this.onGetActivitiesByAcountIdAndActivityIdsCompletedDelegate, userState);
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
        
        protected override Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager CreateChannel() {
            return new ActivityManagerClientChannel(this);
        }
        
        private class ActivityManagerClientChannel : ChannelBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager>, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager {
            
            public ActivityManagerClientChannel(System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.IActivityManager> client) : 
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
            
            public System.IAsyncResult BeginGetActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = devicesInAccount;
                System.IAsyncResult _result = base.BeginInvoke("GetActivities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Activity> EndGetActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Activity> _result = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(base.EndInvoke("GetActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSimpleGetActivities(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("SimpleGetActivities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Activity> EndSimpleGetActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Activity> _result = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(base.EndInvoke("SimpleGetActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activities;
                System.IAsyncResult _result = base.BeginInvoke("SaveActivities", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveActivities", _args, result);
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
            
            public System.IAsyncResult BeginResetActivitiesToDefault(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("ResetActivitiesToDefault", _args, callback, asyncState);
                return _result;
            }
            
            public void EndResetActivitiesToDefault(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ResetActivitiesToDefault", _args, result);
            }
            
            public System.IAsyncResult BeginGetActivityRoles(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = activityTypes;
                _args[2] = devicesWithCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityRoles", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> EndGetActivityRoles(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> _result = ((System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping>)(base.EndInvoke("GetActivityRoles", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetActivityRolesByDevicesAndProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = accountId;
                _args[1] = activityTypes;
                _args[2] = devicesWithCapabilities;
                _args[3] = productCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityRolesByDevicesAndProductCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> EndGetActivityRolesByDevicesAndProductCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> _result = ((System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping>)(base.EndInvoke("GetActivityRolesByDevicesAndProductCapabilities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRecommendedActivitiesFromDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = devicesWithCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetRecommendedActivitiesFromDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ActivityType> EndGetRecommendedActivitiesFromDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ActivityType> _result = ((System.Collections.ObjectModel.ObservableCollection<ActivityType>)(base.EndInvoke("GetRecommendedActivitiesFromDevices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRecommendedActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = devicesWithCapabilities;
                _args[2] = productCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetRecommendedActivities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ActivityType> EndGetRecommendedActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ActivityType> _result = ((System.Collections.ObjectModel.ObservableCollection<ActivityType>)(base.EndInvoke("GetRecommendedActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginResolvePrimaryDeviceForActivity(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = devicesWithCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("ResolvePrimaryDeviceForActivity", _args, callback, asyncState);
                return _result;
            }
            
            public DeviceWithCapabilities EndResolvePrimaryDeviceForActivity(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeviceWithCapabilities _result = ((DeviceWithCapabilities)(base.EndInvoke("ResolvePrimaryDeviceForActivity", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOnDeviceDeleted(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState) {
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
            
            public System.IAsyncResult BeginGetValidActivities(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetValidActivities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Activity> EndGetValidActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Activity> _result = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(base.EndInvoke("GetValidActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetActivityTypesAndRoles(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityTypesAndRoles", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> EndGetActivityTypesAndRoles(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> _result = ((System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>>)(base.EndInvoke("GetActivityTypesAndRoles", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetActivityTypesAndRolesByProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = productCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityTypesAndRolesByProductCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> EndGetActivityTypesAndRolesByProductCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> _result = ((System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>>)(base.EndInvoke("GetActivityTypesAndRolesByProductCapabilities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("RestGetActivities", _args, callback, asyncState);
                return _result;
            }
            
            public ActivityList EndRestGetActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ActivityList _result = ((ActivityList)(base.EndInvoke("RestGetActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRestPutActivities(string accountId, ActivityList activityList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activityList;
                System.IAsyncResult _result = base.BeginInvoke("RestPutActivities", _args, callback, asyncState);
                return _result;
            }
            
            public ActivityList EndRestPutActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ActivityList _result = ((ActivityList)(base.EndInvoke("RestPutActivities", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetImageStoreInfo", _args, callback, asyncState);
                return _result;
            }
            
            public ImageStoreInfo EndGetImageStoreInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                ImageStoreInfo _result = ((ImageStoreInfo)(base.EndInvoke("GetImageStoreInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetActivitiesByAcountIdAndActivityIds(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activityIds;
                System.IAsyncResult _result = base.BeginInvoke("GetActivitiesByAcountIdAndActivityIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Activity> EndGetActivitiesByAcountIdAndActivityIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Activity> _result = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(base.EndInvoke("GetActivitiesByAcountIdAndActivityIds", _args, result)));
                return _result;
            }
        }
    }
}
