/*
 * Wraps the user account director service operations in event-based asynchronous calls built on
 * the platform's ClientBase proxy. Each operation follows one chain. A public XxxAsync method
 * lazily creates three cached delegates and passes them to ClientBase.InvokeAsync, together with
 * the arguments packed into an object array. The begin delegate unpacks that array and calls the
 * explicit Begin method, which forwards to the channel. The end delegate calls End and wraps any
 * return value in an array, and the completion callback turns the outcome into typed event args
 * and raises the matching Completed event. The order of the array built in each XxxAsync must
 * match the indexes read in its OnBegin method, and every call of an operation shares that
 * operation's delegate fields.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System;

    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        
        /// <summary>
        /// A handler of each typed Completed event receives this client as sender and an args
        /// object of the named type. Handlers must be attached before a call finishes to see its
        /// outcome.
        /// </summary>
        public event System.EventHandler<SimpleRestGetActivitiesCompletedEventArgs> SimpleRestGetActivitiesCompleted;

        public event System.EventHandler<SimpleRestSaveActivitiesCompletedEventArgs> SimpleRestSaveActivitiesCompleted;

        public event System.EventHandler<SimpleRestGetDeviceListCompletedEventArgs> SimpleRestGetDeviceListCompleted;

        public event System.EventHandler<SimpleRestSaveDeviceAndFeaturesCompletedEventArgs> SimpleRestSaveDeviceAndFeaturesCompleted;

        public event System.EventHandler<SimpleRestGetHouseholdProductsCompletedEventArgs> SimpleRestGetHouseholdProductsCompleted;

        public event System.EventHandler<RefineActivityCompletedEventArgs> RefineActivityCompleted;

        public event System.EventHandler<Get321SettingsCompletedEventArgs> Get321SettingsCompleted;

        public event System.EventHandler<Save321SettingsCompletedEventArgs> Save321SettingsCompleted;

        /// <summary>
        /// OpenCompleted and CloseCompleted use the plain AsyncCompletedEventArgs, which carries
        /// only Error, Cancelled and UserState and no result value.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        /// <summary>
        /// Explicit interface members can only be reached through an IUserAccountDirector
        /// reference, which is why the private handlers below cast this to the interface. The
        /// Advanced EditorBrowsable setting hides them from default IntelliSense listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginPing(System.AsyncCallback callback, object asyncState) {
            // base.Channel is the proxy channel that ClientBase creates for the contract, so the
            // request leaves the client here.
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        /// <summary>
        /// The Begin/End pattern pairs the two calls, so the IAsyncResult given here must be the
        /// one BeginPing returned. The DateTime the service sends back is returned as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime IUserAccountDirector.EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        /// <summary>
        /// Begin step handed to InvokeAsync. Ping takes no arguments, so inValues is the null array
        /// that PingAsync passes and is never read.
        /// </summary>
        private System.IAsyncResult OnBeginPing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserAccountDirector)(this)).BeginPing(callback, asyncState);
        }
        
        /// <summary>
        /// End step run by InvokeAsync once the call finishes. Its array becomes the Results of the
        /// completion args.
        /// </summary>
        private object[] OnEndPing(System.IAsyncResult result) {
            System.DateTime retVal = ((IUserAccountDirector)(this)).EndPing(result);
            // A one-element array holding only the DateTime, at index 0.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion step, posted by InvokeAsync through the AsyncOperation captured when the call
        /// started, so handlers run on that synchronization context, for example a UI thread.
        /// </summary>
        private void OnPingCompleted(object state) {
            // With no subscriber nothing is raised, and the outcome is dropped, including any
            // error.
            if ((this.PingCompleted != null)) {
                // The state is ClientBase's InvokeAsyncCompletedEventArgs, which bundles results,
                // error, cancel flag and the caller's userState.
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.PingCompleted(this, new PingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts a ping with no user state. The result reaches callers only through PingCompleted.
        /// </summary>
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        public void PingAsync(object userState) {
            // Each of the three delegates is built on the first call of this client and reused by
            // later calls, so repeated pings allocate no new delegates.
            if ((this.onBeginPingDelegate == null)) {
                this.onBeginPingDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPing);
            }
            if ((this.onEndPingDelegate == null)) {
                this.onEndPingDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPing);
            }
            if ((this.onPingCompletedDelegate == null)) {
                this.onPingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPingCompleted);
            }
            // Returns at once while the call continues in the background. userState comes back
            // untouched in the completion args, so a caller can tell concurrent pings apart.
            base.InvokeAsync(this.onBeginPingDelegate, null, this.onEndPingDelegate, this.onPingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBuildInfo(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BuildInfo IUserAccountDirector.EndBuildInfo(System.IAsyncResult result) {
            return base.Channel.EndBuildInfo(result);
        }
        
        /// <summary>
        /// Like ping, this operation has no inputs, so inValues is ignored.
        /// </summary>
        private System.IAsyncResult OnBeginBuildInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserAccountDirector)(this)).BeginBuildInfo(callback, asyncState);
        }
        
        private object[] OnEndBuildInfo(System.IAsyncResult result) {
            BuildInfo retVal = ((IUserAccountDirector)(this)).EndBuildInfo(result);
            // The array holds only the BuildInfo value, at index 0.
            return new object[] {
                    retVal};
        }
        
        private void OnBuildInfoCompleted(object state) {
            // No handler means the BuildInfo result and any error are discarded.
            if ((this.BuildInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.BuildInfoCompleted(this, new BuildInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void BuildInfoAsync() {
            this.BuildInfoAsync(null);
        }
        
        /// <summary>
        /// Uses its own delegate fields, separate from ping's, so each completion is routed to its
        /// own event and args type.
        /// </summary>
        public void BuildInfoAsync(object userState) {
            if ((this.onBeginBuildInfoDelegate == null)) {
                this.onBeginBuildInfoDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginBuildInfo);
            }
            if ((this.onEndBuildInfoDelegate == null)) {
                this.onEndBuildInfoDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndBuildInfo);
            }
            if ((this.onBuildInfoCompletedDelegate == null)) {
                this.onBuildInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBuildInfoCompleted);
            }
            // Passes null inValues because OnBeginBuildInfo reads no arguments.
            base.InvokeAsync(this.onBeginBuildInfoDelegate, null, this.onEndBuildInfoDelegate, this.onBuildInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginSaveActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveActivities(accountId, activities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserAccountDirector.EndSaveActivities(System.IAsyncResult result) {
            base.Channel.EndSaveActivities(result);
        }
        
        /// <summary>
        /// Index 0 must be the AccountId and index 1 the activity collection, the order
        /// SaveActivitiesAsync uses. A value of another type in either slot makes the cast throw.
        /// </summary>
        private System.IAsyncResult OnBeginSaveActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Activity> activities = ((System.Collections.ObjectModel.ObservableCollection<Activity>)(inValues[1]));
            return ((IUserAccountDirector)(this)).BeginSaveActivities(accountId, activities, callback, asyncState);
        }
        
        /// <summary>
        /// EndSaveActivities is void, so there is nothing to wrap and null is returned. An
        /// exception thrown by End is still captured by InvokeAsync and reported as the completion
        /// Error.
        /// </summary>
        private object[] OnEndSaveActivities(System.IAsyncResult result) {
            ((IUserAccountDirector)(this)).EndSaveActivities(result);
            return null;
        }
        
        private void OnSaveActivitiesCompleted(object state) {
            if ((this.SaveActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // No result exists, so the plain AsyncCompletedEventArgs is raised. A handler must
                // check Error to learn whether the save failed.
                this.SaveActivitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that supplies a null userState.
        /// </summary>
        public void SaveActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities) {
            this.SaveActivitiesAsync(accountId, activities, null);
        }
        
        public void SaveActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, object userState) {
            if ((this.onBeginSaveActivitiesDelegate == null)) {
                this.onBeginSaveActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSaveActivities);
            }
            if ((this.onEndSaveActivitiesDelegate == null)) {
                this.onEndSaveActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSaveActivities);
            }
            if ((this.onSaveActivitiesCompletedDelegate == null)) {
                this.onSaveActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveActivitiesCompleted);
            }
            // For example, SaveActivitiesAsync(id, list, token) packs {id, list}, and token later
            // appears as UserState in SaveActivitiesCompleted.
            base.InvokeAsync(this.onBeginSaveActivitiesDelegate, new object[] {
                        accountId,
                        activities}, this.onEndSaveActivitiesDelegate, this.onSaveActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginSimpleGetActivities(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleGetActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IUserAccountDirector.EndSimpleGetActivities(System.IAsyncResult result) {
            return base.Channel.EndSimpleGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginSimpleGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single input, at index 0, is the AccountId from SimpleGetActivitiesAsync.
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginSimpleGetActivities(accountId, callback, asyncState);
        }
        
        private object[] OnEndSimpleGetActivities(System.IAsyncResult result) {
            // The activity collection returned by the service becomes the only result element.
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IUserAccountDirector)(this)).EndSimpleGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSimpleGetActivitiesCompleted(object state) {
            // Without a subscriber the fetched activities are lost.
            if ((this.SimpleGetActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleGetActivitiesCompleted(this, new SimpleGetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SimpleGetActivitiesAsync(AccountId accountId) {
            this.SimpleGetActivitiesAsync(accountId, null);
        }
        
        public void SimpleGetActivitiesAsync(AccountId accountId, object userState) {
            if ((this.onBeginSimpleGetActivitiesDelegate == null)) {
                this.onBeginSimpleGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleGetActivities);
            }
            if ((this.onEndSimpleGetActivitiesDelegate == null)) {
                this.onEndSimpleGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleGetActivities);
            }
            if ((this.onSimpleGetActivitiesCompletedDelegate == null)) {
                this.onSimpleGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleGetActivitiesCompleted);
            }
            // The one-element array must stay in step with index 0 in OnBeginSimpleGetActivities.
            base.InvokeAsync(this.onBeginSimpleGetActivitiesDelegate, new object[] {
                        accountId}, this.onEndSimpleGetActivitiesDelegate, this.onSimpleGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivities(accountId, devicesInAccount, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Activity> IUserAccountDirector.EndGetActivities(System.IAsyncResult result) {
            return base.Channel.EndGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The order is accountId at index 0 and devicesInAccount at index 1, matching
            // GetActivitiesAsync. Changing one side without the other breaks the casts.
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount = ((System.Collections.ObjectModel.ObservableCollection<DeviceId>)(inValues[1]));
            return ((IUserAccountDirector)(this)).BeginGetActivities(accountId, devicesInAccount, callback, asyncState);
        }
        
        private object[] OnEndGetActivities(System.IAsyncResult result) {
            // The returned activity collection is passed on as the single result.
            System.Collections.ObjectModel.ObservableCollection<Activity> retVal = ((IUserAccountDirector)(this)).EndGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetActivitiesCompleted(object state) {
            // Raised only when a handler is attached; GetActivitiesCompletedEventArgs is built
            // from the four parts of e.
            if ((this.GetActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetActivitiesCompleted(this, new GetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount) {
            this.GetActivitiesAsync(accountId, devicesInAccount, null);
        }
        
        public void GetActivitiesAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, object userState) {
            if ((this.onBeginGetActivitiesDelegate == null)) {
                this.onBeginGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetActivities);
            }
            if ((this.onEndGetActivitiesDelegate == null)) {
                this.onEndGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetActivities);
            }
            if ((this.onGetActivitiesCompletedDelegate == null)) {
                this.onGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivitiesCompleted);
            }
            // For example, GetActivitiesAsync(id, devices) packs {id, devices} and passes a null
            // userState.
            base.InvokeAsync(this.onBeginGetActivitiesDelegate, new object[] {
                        accountId,
                        devicesInAccount}, this.onEndGetActivitiesDelegate, this.onGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestGetActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivityList IUserAccountDirector.EndRestGetActivities(System.IAsyncResult result) {
            return base.Channel.EndRestGetActivities(result);
        }
        
        private System.IAsyncResult OnBeginRestGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is cast to string, so the Async method must place the string id there.
            string accountId = ((string)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginRestGetActivities(accountId, callback, asyncState);
        }
        
        private object[] OnEndRestGetActivities(System.IAsyncResult result) {
            // The ActivityList from the service is wrapped as the single result.
            ActivityList retVal = ((IUserAccountDirector)(this)).EndRestGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRestGetActivitiesCompleted(object state) {
            if ((this.RestGetActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.RestGetActivitiesCompleted(this, new RestGetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestGetActivitiesAsync(string accountId) {
            this.RestGetActivitiesAsync(accountId, null);
        }
        
        /// <summary>
        /// Shares no delegates with the AccountId-based activity calls, so their completions reach
        /// different events.
        /// </summary>
        public void RestGetActivitiesAsync(string accountId, object userState) {
            if ((this.onBeginRestGetActivitiesDelegate == null)) {
                this.onBeginRestGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginRestGetActivities);
            }
            if ((this.onEndRestGetActivitiesDelegate == null)) {
                this.onEndRestGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndRestGetActivities);
            }
            if ((this.onRestGetActivitiesCompletedDelegate == null)) {
                this.onRestGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestGetActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginRestGetActivitiesDelegate, new object[] {
                        accountId}, this.onEndRestGetActivitiesDelegate, this.onRestGetActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginRestPutActivities(string accountId, ActivityList activityList, int apiVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestPutActivities(accountId, activityList, apiVersion, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivityList IUserAccountDirector.EndRestPutActivities(System.IAsyncResult result) {
            return base.Channel.EndRestPutActivities(result);
        }
        
        private System.IAsyncResult OnBeginRestPutActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            ActivityList activityList = ((ActivityList)(inValues[1]));
            // An unboxing cast, which needs a boxed int exactly. For example,
            // RestPutActivitiesAsync("acc", list, 2) builds {"acc", list, 2}, and index 2 unboxes
            // to 2; a long or short in that slot would throw.
            int apiVersion = ((int)(inValues[2]));
            return ((IUserAccountDirector)(this)).BeginRestPutActivities(accountId, activityList, apiVersion, callback, asyncState);
        }
        
        private object[] OnEndRestPutActivities(System.IAsyncResult result) {
            // The ActivityList returned by the put becomes the single result.
            ActivityList retVal = ((IUserAccountDirector)(this)).EndRestPutActivities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRestPutActivitiesCompleted(object state) {
            if ((this.RestPutActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // RestPutActivitiesCompletedEventArgs receives the results array with the error,
                // cancel flag and user state.
                this.RestPutActivitiesCompleted(this, new RestPutActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestPutActivitiesAsync(string accountId, ActivityList activityList, int apiVersion) {
            this.RestPutActivitiesAsync(accountId, activityList, apiVersion, null);
        }
        
        public void RestPutActivitiesAsync(string accountId, ActivityList activityList, int apiVersion, object userState) {
            if ((this.onBeginRestPutActivitiesDelegate == null)) {
                this.onBeginRestPutActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginRestPutActivities);
            }
            if ((this.onEndRestPutActivitiesDelegate == null)) {
                this.onEndRestPutActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndRestPutActivities);
            }
            if ((this.onRestPutActivitiesCompletedDelegate == null)) {
                this.onRestPutActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestPutActivitiesCompleted);
            }
            // The array order accountId, activityList, apiVersion must match indexes 0, 1 and 2 in
            // OnBeginRestPutActivities.
            base.InvokeAsync(this.onBeginRestPutActivitiesDelegate, new object[] {
                        accountId,
                        activityList,
                        apiVersion}, this.onEndRestPutActivitiesDelegate, this.onRestPutActivitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginUpdateDevices(Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDevices(operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, AbstractId> IUserAccountDirector.EndUpdateDevices(System.IAsyncResult result) {
            return base.Channel.EndUpdateDevices(result);
        }
        
        private System.IAsyncResult OnBeginUpdateDevices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The only input, at index 0, is the Operation given to UpdateDevicesAsync.
            Operation operation = ((Operation)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginUpdateDevices(operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateDevices(System.IAsyncResult result) {
            // The dictionary returned by the service is passed on unchanged as the single result.
            System.Collections.Generic.Dictionary<object, AbstractId> retVal = ((IUserAccountDirector)(this)).EndUpdateDevices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateDevicesCompleted(object state) {
            if ((this.UpdateDevicesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // UpdateDevicesCompletedEventArgs is built only when a handler is attached.
                this.UpdateDevicesCompleted(this, new UpdateDevicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateDevicesAsync(Operation operation) {
            this.UpdateDevicesAsync(operation, null);
        }
        
        public void UpdateDevicesAsync(Operation operation, object userState) {
            if ((this.onBeginUpdateDevicesDelegate == null)) {
                this.onBeginUpdateDevicesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginUpdateDevices);
            }
            if ((this.onEndUpdateDevicesDelegate == null)) {
                this.onEndUpdateDevicesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndUpdateDevices);
            }
            if ((this.onUpdateDevicesCompletedDelegate == null)) {
                this.onUpdateDevicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateDevicesCompleted);
            }
            // Packs the operation as the one array element, so a null operation is carried through
            // and cast without error on the client side.
            base.InvokeAsync(this.onBeginUpdateDevicesDelegate, new object[] {
                        operation}, this.onEndUpdateDevicesDelegate, this.onUpdateDevicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginSubmitUserDataLogs(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubmitUserDataLogs(accountId, clientUserDataLogs, userEmail, logType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserAccountDirector.EndSubmitUserDataLogs(System.IAsyncResult result) {
            base.Channel.EndSubmitUserDataLogs(result);
        }
        
        private System.IAsyncResult OnBeginSubmitUserDataLogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Four inputs are unpacked in the order accountId, clientUserDataLogs, userEmail,
            // logType. That order must match the array in SubmitUserDataLogsAsync, and logType is
            // unboxed so it must be a boxed int.
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog> clientUserDataLogs = ((System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog>)(inValues[1]));
            string userEmail = ((string)(inValues[2]));
            int logType = ((int)(inValues[3]));
            return ((IUserAccountDirector)(this)).BeginSubmitUserDataLogs(accountId, clientUserDataLogs, userEmail, logType, callback, asyncState);
        }
        
        /// <summary>
        /// Void operation: null is returned, and any fault from End is reported as the completion
        /// Error by InvokeAsync.
        /// </summary>
        private object[] OnEndSubmitUserDataLogs(System.IAsyncResult result) {
            ((IUserAccountDirector)(this)).EndSubmitUserDataLogs(result);
            return null;
        }
        
        private void OnSubmitUserDataLogsCompleted(object state) {
            if ((this.SubmitUserDataLogsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // With no result to carry, the plain AsyncCompletedEventArgs is raised. Error is
                // the only sign of a failed submit.
                this.SubmitUserDataLogsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SubmitUserDataLogsAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType) {
            this.SubmitUserDataLogsAsync(accountId, clientUserDataLogs, userEmail, logType, null);
        }
        
        public void SubmitUserDataLogsAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, object userState) {
            if ((this.onBeginSubmitUserDataLogsDelegate == null)) {
                this.onBeginSubmitUserDataLogsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSubmitUserDataLogs);
            }
            if ((this.onEndSubmitUserDataLogsDelegate == null)) {
                this.onEndSubmitUserDataLogsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSubmitUserDataLogs);
            }
            if ((this.onSubmitUserDataLogsCompletedDelegate == null)) {
                this.onSubmitUserDataLogsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSubmitUserDataLogsCompleted);
            }
            // For example, SubmitUserDataLogsAsync(id, logs, "x", 1, s) packs {id, logs, "x", 1}
            // and hands s back as UserState.
            base.InvokeAsync(this.onBeginSubmitUserDataLogsDelegate, new object[] {
                        accountId,
                        clientUserDataLogs,
                        userEmail,
                        logType}, this.onEndSubmitUserDataLogsDelegate, this.onSubmitUserDataLogsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetCustomerSupportPolicyByAccountId(AccountId accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomerSupportPolicyByAccountId(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerSupportPolicy IUserAccountDirector.EndGetCustomerSupportPolicyByAccountId(System.IAsyncResult result) {
            return base.Channel.EndGetCustomerSupportPolicyByAccountId(result);
        }
        
        private System.IAsyncResult OnBeginGetCustomerSupportPolicyByAccountId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The single input at index 0 is the AccountId.
            AccountId accountId = ((AccountId)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetCustomerSupportPolicyByAccountId(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetCustomerSupportPolicyByAccountId(System.IAsyncResult result) {
            // The policy object from the service is wrapped as the single result.
            CustomerSupportPolicy retVal = ((IUserAccountDirector)(this)).EndGetCustomerSupportPolicyByAccountId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCustomerSupportPolicyByAccountIdCompleted(object state) {
            // Without a handler the policy and any error are dropped.
            if ((this.GetCustomerSupportPolicyByAccountIdCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomerSupportPolicyByAccountIdCompleted(this, new GetCustomerSupportPolicyByAccountIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the overload that takes one, so the completion args carry no
        /// caller state.
        /// </summary>
        public void GetCustomerSupportPolicyByAccountIdAsync(AccountId accountId) {
            this.GetCustomerSupportPolicyByAccountIdAsync(accountId, null);
        }
    }
}
