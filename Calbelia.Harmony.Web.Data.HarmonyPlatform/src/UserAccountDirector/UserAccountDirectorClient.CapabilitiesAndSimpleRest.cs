/*
 * Continues the same client's event-based wrappers for config upgrade completion, global remotes,
 * account and household capabilities, hub cloud tokens and the power-on command list. It also
 * covers simple activity and device reads and saves. Each XxxAsync lazily creates begin, end and
 * completion delegates and calls base.InvokeAsync. The begin delegate unpacks the argument array
 * by index into the explicit IUserAccountDirector Begin method, which forwards to base.Channel.
 * The end delegate boxes the End method's return into a one-element array. The completion callback
 * wraps the ClientBase state in the operation's CompletedEventArgs and raises its event when it
 * has listeners.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Collections.ObjectModel;
    
    
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        
        /// <summary>
        /// Completion for UpgradeConfig, whose begin and end delegates are OnBeginUpgradeConfig and
        /// OnEndUpgradeConfig. The UpgradeConfigCompletedEventArgs built here expose a Result
        /// property that first calls RaiseExceptionIfNecessary. Reading Result after a failed or
        /// cancelled call therefore throws instead of returning. On success it casts results[0],
        /// the response that OnEndUpgradeConfig boxed.
        /// </summary>
        private void OnUpgradeConfigCompleted(object state) {
            if ((this.UpgradeConfigCompleted != null)) {
                // Written with the fully qualified nested type, this is the same
                // InvokeAsyncCompletedEventArgs that the other completion callbacks cast to.
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // The values are passed in constructor order: e.Results, e.Error, e.Cancelled,
                // e.UserState. The constructor hands the last three to AsyncCompletedEventArgs and
                // keeps the array for Result.
                this.UpgradeConfigCompleted(this, new UpgradeConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts an upgrade with no userState, so handlers see null in e.UserState.
        /// </summary>
        public void UpgradeConfigAsync(UpgradeConfigRequest request) {
            this.UpgradeConfigAsync(request, null);
        }
        
        /// <summary>
        /// Returns immediately; the outcome is reported only through UpgradeConfigCompleted. The
        /// delegate fields are assigned on first use and reused by every later call on this
        /// instance.
        /// </summary>
        public void UpgradeConfigAsync(UpgradeConfigRequest request, object userState) {
            if ((this.onBeginUpgradeConfigDelegate == null)) {
                this.onBeginUpgradeConfigDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginUpgradeConfig);
            }
            if ((this.onEndUpgradeConfigDelegate == null)) {
                this.onEndUpgradeConfigDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndUpgradeConfig);
            }
            if ((this.onUpgradeConfigCompletedDelegate == null)) {
                this.onUpgradeConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpgradeConfigCompleted);
            }
            // The request sits in slot 0, where OnBeginUpgradeConfig casts it back.
            base.InvokeAsync(this.onBeginUpgradeConfigDelegate, new object[] {
                        request}, this.onEndUpgradeConfigDelegate, this.onUpgradeConfigCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Looks up a global remote by serial number; the string goes to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalRemote(serialNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GlobalRemote Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetGlobalRemote(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalRemote(result);
        }
        
        /// <summary>
        /// Reads the serial number from slot 0 of the array that GetGlobalRemoteAsync built.
        /// </summary>
        private System.IAsyncResult OnBeginGetGlobalRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serialNumber = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetGlobalRemote(serialNumber, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the GlobalRemote returned by the End call as the single result.
        /// </summary>
        private object[] OnEndGetGlobalRemote(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalRemote retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetGlobalRemote(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetGlobalRemoteCompleted on the context captured when the call started. Without
        /// subscribers, the result of the lookup is discarded.
        /// </summary>
        private void OnGetGlobalRemoteCompleted(object state) {
            if ((this.GetGlobalRemoteCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalRemoteCompleted(this, new GetGlobalRemoteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Serial-number lookup without caller state.
        /// </summary>
        public void GetGlobalRemoteAsync(string serialNumber) {
            this.GetGlobalRemoteAsync(serialNumber, null);
        }
        
        /// <summary>
        /// The three GetGlobalRemote delegate fields start out null and are filled here on the
        /// first call only.
        /// </summary>
        public void GetGlobalRemoteAsync(string serialNumber, object userState) {
            if ((this.onBeginGetGlobalRemoteDelegate == null)) {
                this.onBeginGetGlobalRemoteDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetGlobalRemote);
            }
            if ((this.onEndGetGlobalRemoteDelegate == null)) {
                this.onEndGetGlobalRemoteDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetGlobalRemote);
            }
            if ((this.onGetGlobalRemoteCompletedDelegate == null)) {
                this.onGetGlobalRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGlobalRemoteCompleted);
            }
            // Packs serialNumber as the only argument; userState is passed through to e.UserState.
            base.InvokeAsync(this.onBeginGetGlobalRemoteDelegate, new object[] {
                        serialNumber}, this.onEndGetGlobalRemoteDelegate, this.onGetGlobalRemoteCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetCapabilities sends an account id and an excludeProductCapabilities string, in that
        /// order, and returns UserHubCapabilities.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetCapabilities(string accountId, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCapabilities(accountId, excludeProductCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserHubCapabilities Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetCapabilities(result);
        }
        
        /// <summary>
        /// Slot 0 is accountId and slot 1 is excludeProductCapabilities. Both are strings, so
        /// swapping them in GetCapabilitiesAsync would pass the casts and quietly send each value
        /// as the other parameter. For GetCapabilitiesAsync("acc", "x"), this method reads
        /// accountId "acc" and excludeProductCapabilities "x".
        /// </summary>
        private System.IAsyncResult OnBeginGetCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string excludeProductCapabilities = ((string)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetCapabilities(accountId, excludeProductCapabilities, callback, asyncState);
        }
        
        /// <summary>
        /// The UserHubCapabilities from the End call is boxed into results[0].
        /// </summary>
        private object[] OnEndGetCapabilities(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Passes the four parts of the ClientBase state to GetCapabilitiesCompletedEventArgs when
        /// GetCapabilitiesCompleted has a handler.
        /// </summary>
        private void OnGetCapabilitiesCompleted(object state) {
            if ((this.GetCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCapabilitiesCompleted(this, new GetCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Two-argument form that leaves userState null.
        /// </summary>
        public void GetCapabilitiesAsync(string accountId, string excludeProductCapabilities) {
            this.GetCapabilitiesAsync(accountId, excludeProductCapabilities, null);
        }
        
        /// <summary>
        /// The capability delegates are built on first use and shared by every later
        /// GetCapabilities call on this client.
        /// </summary>
        public void GetCapabilitiesAsync(string accountId, string excludeProductCapabilities, object userState) {
            if ((this.onBeginGetCapabilitiesDelegate == null)) {
                this.onBeginGetCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetCapabilities);
            }
            if ((this.onEndGetCapabilitiesDelegate == null)) {
                this.onEndGetCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetCapabilities);
            }
            if ((this.onGetCapabilitiesCompletedDelegate == null)) {
                this.onGetCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCapabilitiesCompleted);
            }
            // The order in this array must stay accountId, then excludeProductCapabilities, to
            // match OnBeginGetCapabilities.
            base.InvokeAsync(this.onBeginGetCapabilitiesDelegate, new object[] {
                        accountId,
                        excludeProductCapabilities}, this.onEndGetCapabilitiesDelegate, this.onGetCapabilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The household variant takes an ObservableCollection&lt;string&gt; of account ids, rather
        /// than the AccountId objects that GetHouseholdProducts uses. It also takes the same
        /// exclusion string and returns an ObservableCollection&lt;AccountCapability&gt;.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetHouseholdCapabilities(ObservableCollection<string> accountIds, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHouseholdCapabilities(accountIds, excludeProductCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObservableCollection<AccountCapability> Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetHouseholdCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetHouseholdCapabilities(result);
        }
        
        /// <summary>
        /// Slot 0 must be the ObservableCollection&lt;string&gt; and slot 1 the exclusion string.
        /// Because the two types differ, reordering the array in GetHouseholdCapabilitiesAsync
        /// would make the first cast throw rather than send the wrong data.
        /// </summary>
        private System.IAsyncResult OnBeginGetHouseholdCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ObservableCollection<string> accountIds = ((ObservableCollection<string>)(inValues[0]));
            string excludeProductCapabilities = ((string)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetHouseholdCapabilities(accountIds, excludeProductCapabilities, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the ObservableCollection&lt;AccountCapability&gt; whole into the single result
        /// slot.
        /// </summary>
        private object[] OnEndGetHouseholdCapabilities(System.IAsyncResult result) {
            ObservableCollection<AccountCapability> retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetHouseholdCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetHouseholdCapabilitiesCompleted with the result array. An empty collection
        /// still arrives as one element holding that empty collection, never as an empty array.
        /// </summary>
        private void OnGetHouseholdCapabilitiesCompleted(object state) {
            if ((this.GetHouseholdCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHouseholdCapabilitiesCompleted(this, new GetHouseholdCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Household lookup without caller state.
        /// </summary>
        public void GetHouseholdCapabilitiesAsync(ObservableCollection<string> accountIds, string excludeProductCapabilities) {
            this.GetHouseholdCapabilitiesAsync(accountIds, excludeProductCapabilities, null);
        }
        
        /// <summary>
        /// Lazily builds the household capability delegates, then starts the call.
        /// </summary>
        public void GetHouseholdCapabilitiesAsync(ObservableCollection<string> accountIds, string excludeProductCapabilities, object userState) {
            if ((this.onBeginGetHouseholdCapabilitiesDelegate == null)) {
                this.onBeginGetHouseholdCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetHouseholdCapabilities);
            }
            if ((this.onEndGetHouseholdCapabilitiesDelegate == null)) {
                this.onEndGetHouseholdCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetHouseholdCapabilities);
            }
            if ((this.onGetHouseholdCapabilitiesCompletedDelegate == null)) {
                this.onGetHouseholdCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHouseholdCapabilitiesCompleted);
            }
            // Packs the collection and the exclusion string in the order
            // OnBeginGetHouseholdCapabilities reads them.
            base.InvokeAsync(this.onBeginGetHouseholdCapabilitiesDelegate, new object[] {
                        accountIds,
                        excludeProductCapabilities}, this.onEndGetHouseholdCapabilitiesDelegate, this.onGetHouseholdCapabilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// PutCapabilities sends an account id with a UserHubCapabilities object. Its End call
        /// returns a UserHubCapabilities, the same type GetCapabilities reads.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginPutCapabilities(string accountId, UserHubCapabilities userHubCapabilities, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutCapabilities(accountId, userHubCapabilities, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserHubCapabilities Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndPutCapabilities(System.IAsyncResult result) {
            return base.Channel.EndPutCapabilities(result);
        }
        
        /// <summary>
        /// Reads accountId from slot 0 and the capabilities object from slot 1, mirroring the array
        /// in PutCapabilitiesAsync.
        /// </summary>
        private System.IAsyncResult OnBeginPutCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities userHubCapabilities = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginPutCapabilities(accountId, userHubCapabilities, callback, asyncState);
        }
        
        /// <summary>
        /// The UserHubCapabilities returned by the End call is what ends up in results[0].
        /// </summary>
        private object[] OnEndPutCapabilities(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndPutCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises PutCapabilitiesCompleted when subscribed. A failed put is reported through
        /// e.Error on the args built here.
        /// </summary>
        private void OnPutCapabilitiesCompleted(object state) {
            if ((this.PutCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.PutCapabilitiesCompleted(this, new PutCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Put without caller state.
        /// </summary>
        public void PutCapabilitiesAsync(string accountId, UserHubCapabilities userHubCapabilities) {
            this.PutCapabilitiesAsync(accountId, userHubCapabilities, null);
        }
        
        public void PutCapabilitiesAsync(string accountId, UserHubCapabilities userHubCapabilities, object userState) {
            if ((this.onBeginPutCapabilitiesDelegate == null)) {
                this.onBeginPutCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPutCapabilities);
            }
            if ((this.onEndPutCapabilitiesDelegate == null)) {
                this.onEndPutCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPutCapabilities);
            }
            if ((this.onPutCapabilitiesCompletedDelegate == null)) {
                this.onPutCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutCapabilitiesCompleted);
            }
            // accountId comes first and the capabilities second; OnBeginPutCapabilities depends on
            // this order.
            base.InvokeAsync(this.onBeginPutCapabilitiesDelegate, new object[] {
                        accountId,
                        userHubCapabilities}, this.onEndPutCapabilitiesDelegate, this.onPutCapabilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetHubCloudToken sends one string, unitCertificate, and returns a
        /// GetHubCloudTokenResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetHubCloudToken(string unitCertificate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHubCloudToken(unitCertificate, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHubCloudTokenResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetHubCloudToken(System.IAsyncResult result) {
            return base.Channel.EndGetHubCloudToken(result);
        }
        
        /// <summary>
        /// Slot 0 carries the unitCertificate string exactly as GetHubCloudTokenAsync received it.
        /// </summary>
        private System.IAsyncResult OnBeginGetHubCloudToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string unitCertificate = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetHubCloudToken(unitCertificate, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the GetHubCloudTokenResponse as results[0].
        /// </summary>
        private object[] OnEndGetHubCloudToken(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetHubCloudTokenResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetHubCloudToken(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Handlers attached to GetHubCloudTokenCompleted get the response through the args built
        /// here, along with the e.UserState given to the call.
        /// </summary>
        private void OnGetHubCloudTokenCompleted(object state) {
            if ((this.GetHubCloudTokenCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHubCloudTokenCompleted(this, new GetHubCloudTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHubCloudTokenAsync(string unitCertificate) {
            this.GetHubCloudTokenAsync(unitCertificate, null);
        }
        
        /// <summary>
        /// The delegates are built once per client. A second token request reuses them but runs as
        /// a separate call with its own userState.
        /// </summary>
        public void GetHubCloudTokenAsync(string unitCertificate, object userState) {
            if ((this.onBeginGetHubCloudTokenDelegate == null)) {
                this.onBeginGetHubCloudTokenDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetHubCloudToken);
            }
            if ((this.onEndGetHubCloudTokenDelegate == null)) {
                this.onEndGetHubCloudTokenDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetHubCloudToken);
            }
            if ((this.onGetHubCloudTokenCompletedDelegate == null)) {
                this.onGetHubCloudTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHubCloudTokenCompleted);
            }
            base.InvokeAsync(this.onBeginGetHubCloudTokenDelegate, new object[] {
                        unitCertificate}, this.onEndGetHubCloudTokenDelegate, this.onGetHubCloudTokenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// PowerOnCommandList takes no arguments, and its End method returns a string.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginPowerOnCommandList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPowerOnCommandList(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndPowerOnCommandList(System.IAsyncResult result) {
            return base.Channel.EndPowerOnCommandList(result);
        }
        
        /// <summary>
        /// Ignores inValues, which PowerOnCommandListAsync sets to null, and passes only the
        /// callback and the state.
        /// </summary>
        private System.IAsyncResult OnBeginPowerOnCommandList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginPowerOnCommandList(callback, asyncState);
        }
        
        /// <summary>
        /// Even a plain string result is boxed into an array, because the end delegate must return
        /// object[]. A null string becomes a one-element array holding null.
        /// </summary>
        private object[] OnEndPowerOnCommandList(System.IAsyncResult result) {
            string retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndPowerOnCommandList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises PowerOnCommandListCompleted with the boxed string.
        /// </summary>
        private void OnPowerOnCommandListCompleted(object state) {
            if ((this.PowerOnCommandListCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.PowerOnCommandListCompleted(this, new PowerOnCommandListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PowerOnCommandListAsync() {
            this.PowerOnCommandListAsync(null);
        }
        
        /// <summary>
        /// Creates the power-on delegates on first use, then starts the parameterless call.
        /// </summary>
        public void PowerOnCommandListAsync(object userState) {
            if ((this.onBeginPowerOnCommandListDelegate == null)) {
                this.onBeginPowerOnCommandListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPowerOnCommandList);
            }
            if ((this.onEndPowerOnCommandListDelegate == null)) {
                this.onEndPowerOnCommandListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPowerOnCommandList);
            }
            if ((this.onPowerOnCommandListCompletedDelegate == null)) {
                this.onPowerOnCommandListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPowerOnCommandListCompleted);
            }
            // Uses a null argument array because the operation has no parameters;
            // OnBeginPowerOnCommandList never indexes it.
            base.InvokeAsync(this.onBeginPowerOnCommandListDelegate, null, this.onEndPowerOnCommandListDelegate, this.onPowerOnCommandListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Reads an account's activities and returns an ActivityList; the save counterpart below
        /// returns the same type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSimpleRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleRestGetActivities(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSimpleRestGetActivities(System.IAsyncResult result) {
            return base.Channel.EndSimpleRestGetActivities(result);
        }
        
        /// <summary>
        /// Reads accountId from slot 0 of the array that SimpleRestGetActivitiesAsync built.
        /// </summary>
        private System.IAsyncResult OnBeginSimpleRestGetActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSimpleRestGetActivities(accountId, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the ActivityList as the only result.
        /// </summary>
        private object[] OnEndSimpleRestGetActivities(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSimpleRestGetActivities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Subscribers to SimpleRestGetActivitiesCompleted see the ActivityList through the args
        /// built from e.Results.
        /// </summary>
        private void OnSimpleRestGetActivitiesCompleted(object state) {
            if ((this.SimpleRestGetActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleRestGetActivitiesCompleted(this, new SimpleRestGetActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SimpleRestGetActivitiesAsync(string accountId) {
            this.SimpleRestGetActivitiesAsync(accountId, null);
        }
        
        /// <summary>
        /// Creates the activity-read delegates once, then starts the request.
        /// </summary>
        public void SimpleRestGetActivitiesAsync(string accountId, object userState) {
            if ((this.onBeginSimpleRestGetActivitiesDelegate == null)) {
                this.onBeginSimpleRestGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleRestGetActivities);
            }
            if ((this.onEndSimpleRestGetActivitiesDelegate == null)) {
                this.onEndSimpleRestGetActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleRestGetActivities);
            }
            if ((this.onSimpleRestGetActivitiesCompletedDelegate == null)) {
                this.onSimpleRestGetActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleRestGetActivitiesCompleted);
            }
            base.InvokeAsync(this.onBeginSimpleRestGetActivitiesDelegate, new object[] {
                        accountId}, this.onEndSimpleRestGetActivitiesDelegate, this.onSimpleRestGetActivitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Saves activities from a SimpleRestSaveActivityRequest and returns an ActivityList from
        /// the End call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSimpleRestSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleRestSaveActivities(saveRequest, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSimpleRestSaveActivities(System.IAsyncResult result) {
            return base.Channel.EndSimpleRestSaveActivities(result);
        }
        
        /// <summary>
        /// Casts slot 0 back to SimpleRestSaveActivityRequest before starting the save.
        /// </summary>
        private System.IAsyncResult OnBeginSimpleRestSaveActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSimpleRestSaveActivities(saveRequest, callback, asyncState);
        }
        
        /// <summary>
        /// The ActivityList returned by the save is the single result element.
        /// </summary>
        private object[] OnEndSimpleRestSaveActivities(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSimpleRestSaveActivities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SimpleRestSaveActivitiesCompleted; an error during the save arrives as e.Error.
        /// </summary>
        private void OnSimpleRestSaveActivitiesCompleted(object state) {
            if ((this.SimpleRestSaveActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleRestSaveActivitiesCompleted(this, new SimpleRestSaveActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SimpleRestSaveActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest) {
            this.SimpleRestSaveActivitiesAsync(saveRequest, null);
        }
        
        public void SimpleRestSaveActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest, object userState) {
            if ((this.onBeginSimpleRestSaveActivitiesDelegate == null)) {
                this.onBeginSimpleRestSaveActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleRestSaveActivities);
            }
            if ((this.onEndSimpleRestSaveActivitiesDelegate == null)) {
                this.onEndSimpleRestSaveActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleRestSaveActivities);
            }
            if ((this.onSimpleRestSaveActivitiesCompletedDelegate == null)) {
                this.onSimpleRestSaveActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleRestSaveActivitiesCompleted);
            }
            // The save request alone fills the argument array.
            base.InvokeAsync(this.onBeginSimpleRestSaveActivitiesDelegate, new object[] {
                        saveRequest}, this.onEndSimpleRestSaveActivitiesDelegate, this.onSimpleRestSaveActivitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Reads an account's device list and returns a DeviceList, the same type the device save
        /// below returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSimpleRestGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleRestGetDeviceList(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSimpleRestGetDeviceList(System.IAsyncResult result) {
            return base.Channel.EndSimpleRestGetDeviceList(result);
        }
        
        /// <summary>
        /// accountId is read from slot 0.
        /// </summary>
        private System.IAsyncResult OnBeginSimpleRestGetDeviceList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSimpleRestGetDeviceList(accountId, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the DeviceList into results[0].
        /// </summary>
        private object[] OnEndSimpleRestGetDeviceList(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSimpleRestGetDeviceList(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds SimpleRestGetDeviceListCompletedEventArgs from the ClientBase state when a
        /// handler is attached.
        /// </summary>
        private void OnSimpleRestGetDeviceListCompleted(object state) {
            if ((this.SimpleRestGetDeviceListCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleRestGetDeviceListCompleted(this, new SimpleRestGetDeviceListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SimpleRestGetDeviceListAsync(string accountId) {
            this.SimpleRestGetDeviceListAsync(accountId, null);
        }
        
        /// <summary>
        /// Creates this operation's delegates on first use only.
        /// </summary>
        public void SimpleRestGetDeviceListAsync(string accountId, object userState) {
            if ((this.onBeginSimpleRestGetDeviceListDelegate == null)) {
                this.onBeginSimpleRestGetDeviceListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleRestGetDeviceList);
            }
            if ((this.onEndSimpleRestGetDeviceListDelegate == null)) {
                this.onEndSimpleRestGetDeviceListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleRestGetDeviceList);
            }
            if ((this.onSimpleRestGetDeviceListCompletedDelegate == null)) {
                this.onSimpleRestGetDeviceListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleRestGetDeviceListCompleted);
            }
            // accountId goes into slot 0, and userState is passed through.
            base.InvokeAsync(this.onBeginSimpleRestGetDeviceListDelegate, new object[] {
                        accountId}, this.onEndSimpleRestGetDeviceListDelegate, this.onSimpleRestGetDeviceListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Saves a device with its features for an account. It takes an accountId and a
        /// SaveDeviceWithFeatureRequest and returns a DeviceList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSimpleRestSaveDeviceAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveDeviceWithFeatureRequest saveRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleRestSaveDeviceAndFeatures(accountId, saveRequest, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSimpleRestSaveDeviceAndFeatures(System.IAsyncResult result) {
            return base.Channel.EndSimpleRestSaveDeviceAndFeatures(result);
        }
        
        /// <summary>
        /// Reads accountId from slot 0 and the SaveDeviceWithFeatureRequest from slot 1. The two
        /// have different types, so a mismatched array order would make one of these casts throw.
        /// </summary>
        private System.IAsyncResult OnBeginSimpleRestSaveDeviceAndFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveDeviceWithFeatureRequest saveRequest = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveDeviceWithFeatureRequest)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSimpleRestSaveDeviceAndFeatures(accountId, saveRequest, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the DeviceList from EndSimpleRestSaveDeviceAndFeatures into a one-element array,
        /// the form InvokeAsync expects from every end delegate.
        /// </summary>
        private object[] OnEndSimpleRestSaveDeviceAndFeatures(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSimpleRestSaveDeviceAndFeatures(result);
            return new object[] {
                    retVal};
        }
    }
}
