/*
 * Adapts IUserAccountDirector's Begin/End operations to the event-based pattern. The operations
 * covered include account cloning, household products, recommended activities, sync registration,
 * admin configuration, smart TV menu names and activity roles. Each public XxxAsync method packs
 * its arguments into an object array and passes three cached delegates to ClientBase.InvokeAsync.
 * The begin delegate unpacks that array by index and calls the explicit interface Begin method,
 * which forwards to base.Channel. The end delegate calls the matching End method and boxes its
 * return value into a one-element array. InvokeAsync then posts the completion delegate, which
 * raises the operation's Completed event with that array, the error, the cancel flag and the
 * caller's userState.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    
    
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
		/// <summary>
		/// Begin delegate for CloneAccount. InvokeAsync passes the array built in
		/// CloneAccountAsync, so slot 0 must hold a CloneAccountDTO or this cast throws. The call
		/// goes through an IUserAccountDirector cast because the Begin and End methods of this
		/// client are explicit interface implementations, and they cannot be reached through this
		/// directly.
		/// </summary>
		private System.IAsyncResult OnBeginCloneAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CloneAccountDTO cloneAccountDTO = ((CloneAccountDTO)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginCloneAccount(cloneAccountDTO, callback, asyncState);
        }

        /// <summary>
        /// End delegate. EndCloneAccount must receive the IAsyncResult that the matching Begin call
        /// produced. The response is wrapped in a one-element array because InvokeAsync carries
        /// results only as object[]. OnCloneAccountCompleted later receives this same array as
        /// e.Results.
        /// </summary>
        private object[] OnEndCloneAccount(System.IAsyncResult result) {
            CloneAccountResponse retVal = ((IUserAccountDirector)(this)).EndCloneAccount(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Completion callback that InvokeAsync posts through the AsyncOperation it created when
        /// the call started. With a UI SynchronizationContext it therefore runs on the thread that
        /// called CloneAccountAsync. If nothing has subscribed to CloneAccountCompleted, the
        /// outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnCloneAccountCompleted(object state) {
            if ((this.CloneAccountCompleted != null)) {
                // ClientBase hands its InvokeAsyncCompletedEventArgs over as the state object. It
                // carries Results from OnEndCloneAccount, or Error when ending the call threw.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The four values are passed in constructor order: result array, error, cancelled
                // flag, then the userState given to CloneAccountAsync.
                this.CloneAccountCompleted(this, new CloneAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload with a null userState, so handlers cannot use e.UserState to tell
        /// concurrent clone calls apart.
        /// </summary>
        public void CloneAccountAsync(CloneAccountDTO cloneAccountDTO) {
            this.CloneAccountAsync(cloneAccountDTO, null);
        }

        /// <summary>
        /// Returns as soon as the request is started; the result arrives only through
        /// CloneAccountCompleted. The three delegates are created on the first call and kept in
        /// fields, so later calls on this client reuse them instead of allocating new ones.
        /// </summary>
        public void CloneAccountAsync(CloneAccountDTO cloneAccountDTO, object userState) {
            // A null field means CloneAccountAsync has not yet run on this client; once set, the
            // shown code only reads it.
            if ((this.onBeginCloneAccountDelegate == null)) {
                this.onBeginCloneAccountDelegate = new BeginOperationDelegate(this.OnBeginCloneAccount);
            }
            if ((this.onEndCloneAccountDelegate == null)) {
                this.onEndCloneAccountDelegate = new EndOperationDelegate(this.OnEndCloneAccount);
            }
            // This SendOrPostCallback is what InvokeAsync posts after the call ends, whether it
            // succeeded, failed or was cancelled.
            if ((this.onCloneAccountCompletedDelegate == null)) {
                this.onCloneAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloneAccountCompleted);
            }
            // The position of each argument in this array decides the slot OnBeginCloneAccount
            // reads. userState is passed through unchanged and comes back as e.UserState.
            InvokeAsync(this.onBeginCloneAccountDelegate, new object[] {
                        cloneAccountDTO}, this.onEndCloneAccountDelegate, this.onCloneAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit implementation of the channel contract, which the EditorBrowsable attribute
        /// hides from IntelliSense by default. It only forwards the account id collection, callback
        /// and state to base.Channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHouseholdProducts(accountIds, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the products in a dictionary keyed by long. It must be given the IAsyncResult
        /// that BeginGetHouseholdProducts returned on this client.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<long, Product> IUserAccountDirector.EndGetHouseholdProducts(System.IAsyncResult result) {
            return base.Channel.EndGetHouseholdProducts(result);
        }

		/// <summary>
		/// Slot 0 holds an ObservableCollection of AccountId objects. The household capabilities
		/// call takes plain strings instead, so a collection of that kind would fail this cast.
		/// </summary>
		private System.IAsyncResult OnBeginGetHouseholdProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds = ((System.Collections.ObjectModel.ObservableCollection<AccountId>)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetHouseholdProducts(accountIds, callback, asyncState);
        }

        /// <summary>
        /// Boxes the whole Dictionary&lt;long, Product&gt; into one result slot. A call covering
        /// two accounts still yields an array of length one, and both accounts' entries sit inside
        /// the dictionary.
        /// </summary>
        private object[] OnEndGetHouseholdProducts(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<long, Product> retVal = ((IUserAccountDirector)(this)).EndGetHouseholdProducts(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Hands e.Results, the array from OnEndGetHouseholdProducts, to
        /// GetHouseholdProductsCompletedEventArgs. When ending the call threw, e.Error carries that
        /// exception instead.
        /// </summary>
        private void OnGetHouseholdProductsCompleted(object state) {
            if ((this.GetHouseholdProductsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHouseholdProductsCompleted(this, new GetHouseholdProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the products request without caller state.
        /// </summary>
        public void GetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds) {
            this.GetHouseholdProductsAsync(accountIds, null);
        }

        /// <summary>
        /// Same lazy set-up as CloneAccountAsync, but with this operation's own three delegate
        /// fields, so each operation's callbacks stay separate.
        /// </summary>
        public void GetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, object userState) {
            if ((this.onBeginGetHouseholdProductsDelegate == null)) {
                this.onBeginGetHouseholdProductsDelegate = new BeginOperationDelegate(this.OnBeginGetHouseholdProducts);
            }
            if ((this.onEndGetHouseholdProductsDelegate == null)) {
                this.onEndGetHouseholdProductsDelegate = new EndOperationDelegate(this.OnEndGetHouseholdProducts);
            }
            if ((this.onGetHouseholdProductsCompletedDelegate == null)) {
                this.onGetHouseholdProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHouseholdProductsCompleted);
            }
            // Wraps the collection itself, not its items. Slot 0 therefore holds one object
            // however many account ids the collection contains.
            InvokeAsync(this.onBeginGetHouseholdProductsDelegate, new object[] {
                        accountIds}, this.onEndGetHouseholdProductsDelegate, this.onGetHouseholdProductsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetRecommendedActivities(GetRecommendedActivitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRecommendedActivities(request, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the recommended-activities call and returns its typed response. A fault returned by
        /// the service is thrown from this End call, and InvokeAsync reports it as e.Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRecommendedActivitiesResponse IUserAccountDirector.EndGetRecommendedActivities(System.IAsyncResult result) {
            return base.Channel.EndGetRecommendedActivities(result);
        }

		/// <summary>
		/// Recommended activities take a single GetRecommendedActivitiesRequest. It is read back
		/// from slot 0 and sent through the explicit Begin method to base.Channel.
		/// </summary>
		private System.IAsyncResult OnBeginGetRecommendedActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetRecommendedActivitiesRequest request = ((GetRecommendedActivitiesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetRecommendedActivities(request, callback, asyncState);
        }

        /// <summary>
        /// The typed GetRecommendedActivitiesResponse becomes results[0] for the completed event
        /// args.
        /// </summary>
        private object[] OnEndGetRecommendedActivities(System.IAsyncResult result) {
            GetRecommendedActivitiesResponse retVal = ((IUserAccountDirector)(this)).EndGetRecommendedActivities(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Raises GetRecommendedActivitiesCompleted only when a handler is attached. Handlers
        /// should check e.Error and e.Cancelled before using the result.
        /// </summary>
        private void OnGetRecommendedActivitiesCompleted(object state) {
            if ((this.GetRecommendedActivitiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRecommendedActivitiesCompleted(this, new GetRecommendedActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetRecommendedActivitiesAsync(GetRecommendedActivitiesRequest request) {
            this.GetRecommendedActivitiesAsync(request, null);
        }

        /// <summary>
        /// The first call creates the three GetRecommendedActivities delegates; later calls reuse
        /// them.
        /// </summary>
        public void GetRecommendedActivitiesAsync(GetRecommendedActivitiesRequest request, object userState) {
            if ((this.onBeginGetRecommendedActivitiesDelegate == null)) {
                this.onBeginGetRecommendedActivitiesDelegate = new BeginOperationDelegate(this.OnBeginGetRecommendedActivities);
            }
            if ((this.onEndGetRecommendedActivitiesDelegate == null)) {
                this.onEndGetRecommendedActivitiesDelegate = new EndOperationDelegate(this.OnEndGetRecommendedActivities);
            }
            if ((this.onGetRecommendedActivitiesCompletedDelegate == null)) {
                this.onGetRecommendedActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecommendedActivitiesCompleted);
            }
            // The one request object goes into slot 0, which is where
            // OnBeginGetRecommendedActivities expects it.
            InvokeAsync(this.onBeginGetRecommendedActivitiesDelegate, new object[] {
                        request}, this.onEndGetRecommendedActivitiesDelegate, this.onGetRecommendedActivitiesCompletedDelegate, userState);
        }

        /// <summary>
        /// RegisterSuccessfulSync is the only operation here that takes two arguments and returns
        /// nothing. Both ids go to the channel in this order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginRegisterSuccessfulSync(string accountId, string remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterSuccessfulSync(accountId, remoteId, callback, asyncState);
        }
        
        /// <summary>
        /// The End method returns no value, but it must still be called so that a fault from the
        /// service surfaces.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserAccountDirector.EndRegisterSuccessfulSync(System.IAsyncResult result) {
            base.Channel.EndRegisterSuccessfulSync(result);
        }

		/// <summary>
		/// Reads accountId from slot 0 and remoteId from slot 1, the order in which
		/// RegisterSuccessfulSyncAsync packs them. Both are strings, so swapping them would not
		/// fail a cast and would silently send each id as the other parameter. For example,
		/// RegisterSuccessfulSyncAsync("a1", "r9") yields accountId "a1" and remoteId "r9" here.
		/// </summary>
		private System.IAsyncResult OnBeginRegisterSuccessfulSync(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string remoteId = ((string)(inValues[1]));
            return ((IUserAccountDirector)(this)).BeginRegisterSuccessfulSync(accountId, remoteId, callback, asyncState);
        }

        private object[] OnEndRegisterSuccessfulSync(System.IAsyncResult result) {
            ((IUserAccountDirector)(this)).EndRegisterSuccessfulSync(result);
            // Returns null because there is no value to carry. The completion callback for this
            // operation therefore never reads e.Results.
            return null;
        }

        private void OnRegisterSuccessfulSyncCompleted(object state) {
            if ((this.RegisterSuccessfulSyncCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs, which has no Result. Handlers learn only
                // whether the call succeeded, failed or was cancelled, plus their own userState.
                this.RegisterSuccessfulSyncCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Same sync registration without caller state.
        /// </summary>
        public void RegisterSuccessfulSyncAsync(string accountId, string remoteId) {
            this.RegisterSuccessfulSyncAsync(accountId, remoteId, null);
        }

        public void RegisterSuccessfulSyncAsync(string accountId, string remoteId, object userState) {
            if ((this.onBeginRegisterSuccessfulSyncDelegate == null)) {
                this.onBeginRegisterSuccessfulSyncDelegate = new BeginOperationDelegate(this.OnBeginRegisterSuccessfulSync);
            }
            if ((this.onEndRegisterSuccessfulSyncDelegate == null)) {
                this.onEndRegisterSuccessfulSyncDelegate = new EndOperationDelegate(this.OnEndRegisterSuccessfulSync);
            }
            if ((this.onRegisterSuccessfulSyncCompletedDelegate == null)) {
                this.onRegisterSuccessfulSyncCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterSuccessfulSyncCompleted);
            }
            // Both strings go into the array in parameter order, accountId first.
            InvokeAsync(this.onBeginRegisterSuccessfulSyncDelegate, new object[] {
                        accountId,
                        remoteId}, this.onEndRegisterSuccessfulSyncDelegate, this.onRegisterSuccessfulSyncCompletedDelegate, userState);
        }

        /// <summary>
        /// UpdateAdminConfig sends an AdminConfig and gets an AdminConfig back from its End call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginUpdateAdminConfig(AdminConfig adminConfig, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAdminConfig(adminConfig, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConfig IUserAccountDirector.EndUpdateAdminConfig(System.IAsyncResult result) {
            return base.Channel.EndUpdateAdminConfig(result);
        }

		/// <summary>
		/// Slot 0 must hold the AdminConfig that was passed to UpdateAdminConfigAsync.
		/// </summary>
		private System.IAsyncResult OnBeginUpdateAdminConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AdminConfig adminConfig = ((AdminConfig)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginUpdateAdminConfig(adminConfig, callback, asyncState);
        }

        /// <summary>
        /// Boxes the returned AdminConfig so that UpdateAdminConfigCompletedEventArgs can take it
        /// from e.Results.
        /// </summary>
        private object[] OnEndUpdateAdminConfig(System.IAsyncResult result) {
            AdminConfig retVal = ((IUserAccountDirector)(this)).EndUpdateAdminConfig(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Raises UpdateAdminConfigCompleted with the boxed AdminConfig as the result array, but
        /// only if someone subscribed.
        /// </summary>
        private void OnUpdateAdminConfigCompleted(object state) {
            if ((this.UpdateAdminConfigCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAdminConfigCompleted(this, new UpdateAdminConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UpdateAdminConfigAsync(AdminConfig adminConfig) {
            this.UpdateAdminConfigAsync(adminConfig, null);
        }

        /// <summary>
        /// Caches three delegates of its own, distinct from those of GetAdminConfigAsync, even
        /// though both operations end with an AdminConfig.
        /// </summary>
        public void UpdateAdminConfigAsync(AdminConfig adminConfig, object userState) {
            if ((this.onBeginUpdateAdminConfigDelegate == null)) {
                this.onBeginUpdateAdminConfigDelegate = new BeginOperationDelegate(this.OnBeginUpdateAdminConfig);
            }
            if ((this.onEndUpdateAdminConfigDelegate == null)) {
                this.onEndUpdateAdminConfigDelegate = new EndOperationDelegate(this.OnEndUpdateAdminConfig);
            }
            if ((this.onUpdateAdminConfigCompletedDelegate == null)) {
                this.onUpdateAdminConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAdminConfigCompleted);
            }
            // The AdminConfig object is the only argument.
            InvokeAsync(this.onBeginUpdateAdminConfigDelegate, new object[] {
                        adminConfig}, this.onEndUpdateAdminConfigDelegate, this.onUpdateAdminConfigCompletedDelegate, userState);
        }

        /// <summary>
        /// GetAdminConfig takes no arguments, so its Begin method receives only the callback and
        /// the state.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetAdminConfig(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAdminConfig(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AdminConfig IUserAccountDirector.EndGetAdminConfig(System.IAsyncResult result) {
            return base.Channel.EndGetAdminConfig(result);
        }

		/// <summary>
		/// inValues is ignored here: GetAdminConfigAsync passes null for it, and nothing in this
		/// method reads the array.
		/// </summary>
		private System.IAsyncResult OnBeginGetAdminConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserAccountDirector)(this)).BeginGetAdminConfig(callback, asyncState);
        }

        /// <summary>
        /// The result array holds the fetched AdminConfig at index 0.
        /// </summary>
        private object[] OnEndGetAdminConfig(System.IAsyncResult result) {
            AdminConfig retVal = ((IUserAccountDirector)(this)).EndGetAdminConfig(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Builds GetAdminConfigCompletedEventArgs from the posted state, but only when
        /// GetAdminConfigCompleted has subscribers.
        /// </summary>
        private void OnGetAdminConfigCompleted(object state) {
            if ((this.GetAdminConfigCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAdminConfigCompleted(this, new GetAdminConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAdminConfigAsync() {
            this.GetAdminConfigAsync(null);
        }

        /// <summary>
        /// userState is the only thing that varies between calls; there is nothing else to send.
        /// </summary>
        public void GetAdminConfigAsync(object userState) {
            if ((this.onBeginGetAdminConfigDelegate == null)) {
                this.onBeginGetAdminConfigDelegate = new BeginOperationDelegate(this.OnBeginGetAdminConfig);
            }
            if ((this.onEndGetAdminConfigDelegate == null)) {
                this.onEndGetAdminConfigDelegate = new EndOperationDelegate(this.OnEndGetAdminConfig);
            }
            if ((this.onGetAdminConfigCompletedDelegate == null)) {
                this.onGetAdminConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAdminConfigCompleted);
            }
            // Passes null instead of an argument array because the operation has no parameters.
            // OnBeginGetAdminConfig never touches that array.
            InvokeAsync(this.onBeginGetAdminConfigDelegate, null, this.onEndGetAdminConfigDelegate, this.onGetAdminConfigCompletedDelegate, userState);
        }

        /// <summary>
        /// Menu names come back as a dictionary that maps string keys to collections of strings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetSmartTVMenuNames(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSmartTVMenuNames(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> IUserAccountDirector.EndGetSmartTVMenuNames(System.IAsyncResult result) {
            return base.Channel.EndGetSmartTVMenuNames(result);
        }

		/// <summary>
		/// Like OnBeginGetAdminConfig, this ignores the null inValues and forwards only the
		/// callback and the state.
		/// </summary>
		private System.IAsyncResult OnBeginGetSmartTVMenuNames(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IUserAccountDirector)(this)).BeginGetSmartTVMenuNames(callback, asyncState);
        }

        /// <summary>
        /// The whole dictionary fills the single result slot, whatever number of keys it holds.
        /// </summary>
        private object[] OnEndGetSmartTVMenuNames(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> retVal = ((IUserAccountDirector)(this)).EndGetSmartTVMenuNames(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Raises GetSmartTVMenuNamesCompleted with the result array, error, cancel flag and
        /// userState taken from the ClientBase state.
        /// </summary>
        private void OnGetSmartTVMenuNamesCompleted(object state) {
            if ((this.GetSmartTVMenuNamesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSmartTVMenuNamesCompleted(this, new GetSmartTVMenuNamesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSmartTVMenuNamesAsync() {
            this.GetSmartTVMenuNamesAsync(null);
        }

        /// <summary>
        /// Creates the three SmartTV menu delegates once per client before starting the request.
        /// </summary>
        public void GetSmartTVMenuNamesAsync(object userState) {
            if ((this.onBeginGetSmartTVMenuNamesDelegate == null)) {
                this.onBeginGetSmartTVMenuNamesDelegate = new BeginOperationDelegate(this.OnBeginGetSmartTVMenuNames);
            }
            if ((this.onEndGetSmartTVMenuNamesDelegate == null)) {
                this.onEndGetSmartTVMenuNamesDelegate = new EndOperationDelegate(this.OnEndGetSmartTVMenuNames);
            }
            if ((this.onGetSmartTVMenuNamesCompletedDelegate == null)) {
                this.onGetSmartTVMenuNamesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSmartTVMenuNamesCompleted);
            }
            // There are no arguments, so the array passed to InvokeAsync is null.
            InvokeAsync(this.onBeginGetSmartTVMenuNamesDelegate, null, this.onEndGetSmartTVMenuNamesDelegate, this.onGetSmartTVMenuNamesCompletedDelegate, userState);
        }

        /// <summary>
        /// Activity roles, activity type roles and activity types with roles below all share one
        /// shape: one request object in, one response object out.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetActivityRoles(GetActivityRolesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityRoles(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityRolesResponse IUserAccountDirector.EndGetActivityRoles(System.IAsyncResult result) {
            return base.Channel.EndGetActivityRoles(result);
        }

		/// <summary>
		/// Slot 0 is typed by the parameter of GetActivityRolesAsync, so this cast matches whatever
		/// that method packed.
		/// </summary>
		private System.IAsyncResult OnBeginGetActivityRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetActivityRolesRequest request = ((GetActivityRolesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetActivityRoles(request, callback, asyncState);
        }

        /// <summary>
        /// Returns the GetActivityRolesResponse as the only element of the result array.
        /// </summary>
        private object[] OnEndGetActivityRoles(System.IAsyncResult result) {
            GetActivityRolesResponse retVal = ((IUserAccountDirector)(this)).EndGetActivityRoles(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Completion for activity roles; it forwards the same four values into
        /// GetActivityRolesCompletedEventArgs.
        /// </summary>
        private void OnGetActivityRolesCompleted(object state) {
            if ((this.GetActivityRolesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityRolesCompleted(this, new GetActivityRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetActivityRolesAsync(GetActivityRolesRequest request) {
            this.GetActivityRolesAsync(request, null);
        }

        /// <summary>
        /// Each call starts an independent request. Calling this twice before the first call
        /// completes raises GetActivityRolesCompleted twice, once per call, and userState is what
        /// tells the two apart.
        /// </summary>
        public void GetActivityRolesAsync(GetActivityRolesRequest request, object userState) {
            if ((this.onBeginGetActivityRolesDelegate == null)) {
                this.onBeginGetActivityRolesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityRoles);
            }
            if ((this.onEndGetActivityRolesDelegate == null)) {
                this.onEndGetActivityRolesDelegate = new EndOperationDelegate(this.OnEndGetActivityRoles);
            }
            if ((this.onGetActivityRolesCompletedDelegate == null)) {
                this.onGetActivityRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityRolesCompleted);
            }
            // Slot 0 carries the GetActivityRolesRequest.
            InvokeAsync(this.onBeginGetActivityRolesDelegate, new object[] {
                        request}, this.onEndGetActivityRolesDelegate, this.onGetActivityRolesCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetActivityTypeRoles(GetActivityTypeRolesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityTypeRoles(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityTypeRolesResponse IUserAccountDirector.EndGetActivityTypeRoles(System.IAsyncResult result) {
            return base.Channel.EndGetActivityTypeRoles(result);
        }

		/// <summary>
		/// For GetActivityTypeRoles, slot 0 carries a GetActivityTypeRolesRequest.
		/// </summary>
		private System.IAsyncResult OnBeginGetActivityTypeRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetActivityTypeRolesRequest request = ((GetActivityTypeRolesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetActivityTypeRoles(request, callback, asyncState);
        }

        /// <summary>
        /// Returns the GetActivityTypeRolesResponse in a one-element array.
        /// </summary>
        private object[] OnEndGetActivityTypeRoles(System.IAsyncResult result) {
            GetActivityTypeRolesResponse retVal = ((IUserAccountDirector)(this)).EndGetActivityTypeRoles(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Raises GetActivityTypeRolesCompleted for its subscribers.
        /// </summary>
        private void OnGetActivityTypeRolesCompleted(object state) {
            if ((this.GetActivityTypeRolesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityTypeRolesCompleted(this, new GetActivityTypeRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetActivityTypeRolesAsync(GetActivityTypeRolesRequest request) {
            this.GetActivityTypeRolesAsync(request, null);
        }

        public void GetActivityTypeRolesAsync(GetActivityTypeRolesRequest request, object userState) {
            if ((this.onBeginGetActivityTypeRolesDelegate == null)) {
                this.onBeginGetActivityTypeRolesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityTypeRoles);
            }
            if ((this.onEndGetActivityTypeRolesDelegate == null)) {
                this.onEndGetActivityTypeRolesDelegate = new EndOperationDelegate(this.OnEndGetActivityTypeRoles);
            }
            if ((this.onGetActivityTypeRolesCompletedDelegate == null)) {
                this.onGetActivityTypeRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityTypeRolesCompleted);
            }
            InvokeAsync(this.onBeginGetActivityTypeRolesDelegate, new object[] {
                        request}, this.onEndGetActivityTypeRolesDelegate, this.onGetActivityTypeRolesCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetActivityTypesAndRoles(GetActivityTypesAndRolesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetActivityTypesAndRoles(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetActivityTypesAndRolesResponse IUserAccountDirector.EndGetActivityTypesAndRoles(System.IAsyncResult result) {
            return base.Channel.EndGetActivityTypesAndRoles(result);
        }

		/// <summary>
		/// Unpacks the GetActivityTypesAndRolesRequest from slot 0 and starts the combined lookup
		/// through the explicit Begin method.
		/// </summary>
		private System.IAsyncResult OnBeginGetActivityTypesAndRoles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetActivityTypesAndRolesRequest request = ((GetActivityTypesAndRolesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetActivityTypesAndRoles(request, callback, asyncState);
        }

        /// <summary>
        /// The combined response is boxed whole as results[0].
        /// </summary>
        private object[] OnEndGetActivityTypesAndRoles(System.IAsyncResult result) {
            GetActivityTypesAndRolesResponse retVal = ((IUserAccountDirector)(this)).EndGetActivityTypesAndRoles(result);
            return new object[] {
					retVal};
        }

        /// <summary>
        /// Raises GetActivityTypesAndRolesCompleted when a handler is attached.
        /// </summary>
        private void OnGetActivityTypesAndRolesCompleted(object state) {
            if ((this.GetActivityTypesAndRolesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetActivityTypesAndRolesCompleted(this, new GetActivityTypesAndRolesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetActivityTypesAndRolesAsync(GetActivityTypesAndRolesRequest request) {
            this.GetActivityTypesAndRolesAsync(request, null);
        }

        public void GetActivityTypesAndRolesAsync(GetActivityTypesAndRolesRequest request, object userState) {
            if ((this.onBeginGetActivityTypesAndRolesDelegate == null)) {
                this.onBeginGetActivityTypesAndRolesDelegate = new BeginOperationDelegate(this.OnBeginGetActivityTypesAndRoles);
            }
            if ((this.onEndGetActivityTypesAndRolesDelegate == null)) {
                this.onEndGetActivityTypesAndRolesDelegate = new EndOperationDelegate(this.OnEndGetActivityTypesAndRoles);
            }
            if ((this.onGetActivityTypesAndRolesCompletedDelegate == null)) {
                this.onGetActivityTypesAndRolesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetActivityTypesAndRolesCompleted);
            }
            // Wraps the combined request as the only argument.
            InvokeAsync(this.onBeginGetActivityTypesAndRolesDelegate, new object[] {
                        request}, this.onEndGetActivityTypesAndRolesDelegate, this.onGetActivityTypesAndRolesCompletedDelegate, userState);
        }

        /// <summary>
        /// OnBeginUpgradeConfig and OnEndUpgradeConfig below are the delegates that
        /// UpgradeConfigAsync, declared next to GetGlobalRemoteAsync, hands to InvokeAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginUpgradeConfig(UpgradeConfigRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpgradeConfig(request, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the upgrade call and returns the UpgradeConfigResponse. A fault returned by the
        /// service is thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpgradeConfigResponse IUserAccountDirector.EndUpgradeConfig(System.IAsyncResult result) {
            return base.Channel.EndUpgradeConfig(result);
        }

        /// <summary>
        /// Slot 0 holds the UpgradeConfigRequest that UpgradeConfigAsync packed.
        /// </summary>
        private System.IAsyncResult OnBeginUpgradeConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UpgradeConfigRequest request = ((UpgradeConfigRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginUpgradeConfig(request, callback, asyncState);
        }

        /// <summary>
        /// The results[0] set here is exactly what UpgradeConfigCompletedEventArgs.Result later
        /// casts back to UpgradeConfigResponse.
        /// </summary>
        private object[] OnEndUpgradeConfig(System.IAsyncResult result) {
            UpgradeConfigResponse retVal = ((IUserAccountDirector)(this)).EndUpgradeConfig(result);
            return new object[] {
                    retVal};
        }
    }
}

#pragma warning restore 1591
