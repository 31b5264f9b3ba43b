/*
 * Turns the service contract into event-based calls: a caller invokes an XAsync method, which
 * caches three delegates in instance fields and hands the arguments, packed in an object array, to
 * ClientBase.InvokeAsync. InvokeAsync calls OnBeginX, which unpacks the array by position and
 * calls the explicit IUserAccountDirector.BeginX, which in turn forwards to base.Channel. That
 * channel is the nested UserAccountDirectorClientChannel returned by CreateChannel, which rebuilds
 * the arguments by position and calls ChannelBase.BeginInvoke with the operation name. When the
 * call finishes, OnEndX wraps the return value in a one-element array, and OnXCompleted raises the
 * matching XCompleted event. Open and close of the connection follow the same begin, end and
 * completed path.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Diagnostics;
    using System.Windows;
    
    
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        
        /// <summary>
        /// InvokeAsync posts this back through the caller's synchronization context with an
        /// InvokeAsyncCompletedEventArgs as state; its Results is the array returned by the end
        /// delegate, or null when the call faulted, with the exception in Error. When no handler is
        /// attached, the result and any error are dropped without notice.
        /// </summary>
        private void OnSimpleRestSaveDeviceAndFeaturesCompleted(object state) {
            if ((this.SimpleRestSaveDeviceAndFeaturesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleRestSaveDeviceAndFeaturesCompleted(this, new SimpleRestSaveDeviceAndFeaturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers of the completed event get null back in UserState
        /// and cannot tell overlapping calls apart.
        /// </summary>
        public void SimpleRestSaveDeviceAndFeaturesAsync(string accountId, SaveDeviceWithFeatureRequest saveRequest) {
            this.SimpleRestSaveDeviceAndFeaturesAsync(accountId, saveRequest, null);
        }
        
        /// <summary>
        /// Each delegate is created only on the first call and then reused from its field, so
        /// repeated calls allocate no new delegates; the null checks are not locked, so two threads
        /// racing here may each build one, with the same effect. The array holds accountId at index
        /// 0 and saveRequest at index 1, and the begin handler reads them by those indexes, so the
        /// order must not change.
        /// </summary>
        public void SimpleRestSaveDeviceAndFeaturesAsync(string accountId, SaveDeviceWithFeatureRequest saveRequest, object userState) {
            if ((this.onBeginSimpleRestSaveDeviceAndFeaturesDelegate == null)) {
                this.onBeginSimpleRestSaveDeviceAndFeaturesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleRestSaveDeviceAndFeatures);
            }
            if ((this.onEndSimpleRestSaveDeviceAndFeaturesDelegate == null)) {
                this.onEndSimpleRestSaveDeviceAndFeaturesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleRestSaveDeviceAndFeatures);
            }
            if ((this.onSimpleRestSaveDeviceAndFeaturesCompletedDelegate == null)) {
                this.onSimpleRestSaveDeviceAndFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleRestSaveDeviceAndFeaturesCompleted);
            }
            base.InvokeAsync(this.onBeginSimpleRestSaveDeviceAndFeaturesDelegate, new object[] {
                        accountId,
                        saveRequest}, this.onEndSimpleRestSaveDeviceAndFeaturesDelegate, this.onSimpleRestSaveDeviceAndFeaturesCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an
        /// IUserAccountDirector reference such as the cast in
        /// OnBeginSimpleRestGetHouseholdProducts; the attribute keeps it out of default
        /// IntelliSense lists. The call goes straight to base.Channel, which is the object
        /// CreateChannel returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSimpleRestGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<long> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSimpleRestGetHouseholdProducts(accountIds, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult that the matching begin call returned; the channel
        /// completes the call with it and rethrows any fault the service call raised.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HouseholdProduct> Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSimpleRestGetHouseholdProducts(System.IAsyncResult result) {
            return base.Channel.EndSimpleRestGetHouseholdProducts(result);
        }

        /// <summary>
        /// Reads the account id collection from index 0, where SimpleRestGetHouseholdProductsAsync
        /// placed it; the cast to the interface is needed because the begin method is implemented
        /// explicitly and is not a public member of this class.
        /// </summary>
        private System.IAsyncResult OnBeginSimpleRestGetHouseholdProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<long> accountIds = ((System.Collections.ObjectModel.ObservableCollection<long>)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSimpleRestGetHouseholdProducts(accountIds, callback, asyncState);
        }

        /// <summary>
        /// The single-element array becomes e.Results in OnSimpleRestGetHouseholdProductsCompleted,
        /// where the event args are built from it; an exception thrown by the end call does not
        /// reach this return and is reported through e.Error instead.
        /// </summary>
        private object[] OnEndSimpleRestGetHouseholdProducts(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HouseholdProduct> retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSimpleRestGetHouseholdProducts(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Converts the generic completion state into the operation's own event args, passing
        /// Results, Error, Cancelled and UserState through unchanged.
        /// </summary>
        private void OnSimpleRestGetHouseholdProductsCompleted(object state) {
            if ((this.SimpleRestGetHouseholdProductsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SimpleRestGetHouseholdProductsCompleted(this, new SimpleRestGetHouseholdProductsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void SimpleRestGetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<long> accountIds) {
            this.SimpleRestGetHouseholdProductsAsync(accountIds, null);
        }
        
        /// <summary>
        /// Packs accountIds as the only element of the argument array, matching the index read by
        /// OnBeginSimpleRestGetHouseholdProducts; the three cached delegates bind begin, end and
        /// completion for this one operation.
        /// </summary>
        public void SimpleRestGetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<long> accountIds, object userState) {
            if ((this.onBeginSimpleRestGetHouseholdProductsDelegate == null)) {
                this.onBeginSimpleRestGetHouseholdProductsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSimpleRestGetHouseholdProducts);
            }
            if ((this.onEndSimpleRestGetHouseholdProductsDelegate == null)) {
                this.onEndSimpleRestGetHouseholdProductsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSimpleRestGetHouseholdProducts);
            }
            if ((this.onSimpleRestGetHouseholdProductsCompletedDelegate == null)) {
                this.onSimpleRestGetHouseholdProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSimpleRestGetHouseholdProductsCompleted);
            }
            base.InvokeAsync(this.onBeginSimpleRestGetHouseholdProductsDelegate, new object[] {
                        accountIds}, this.onEndSimpleRestGetHouseholdProductsDelegate, this.onSimpleRestGetHouseholdProductsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Passes the byte array through to the channel as is; this method neither copies nor
        /// checks it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginRefineActivity(byte[] data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRefineActivity(data, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the response object that the channel's EndInvoke produced for this call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RefineActivityResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndRefineActivity(System.IAsyncResult result) {
            return base.Channel.EndRefineActivity(result);
        }
        
        /// <summary>
        /// Takes the byte array from index 0 of the values that RefineActivityAsync packed; a null
        /// array is passed on as null.
        /// </summary>
        private System.IAsyncResult OnBeginRefineActivity(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] data = ((byte[])(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginRefineActivity(data, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the response so InvokeAsync can hand it to OnRefineActivityCompleted as e.Results.
        /// </summary>
        private object[] OnEndRefineActivity(System.IAsyncResult result) {
            RefineActivityResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndRefineActivity(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raised on the context captured by InvokeAsync, so handlers that touch UI objects run on
        /// the thread that started the call when that thread has a synchronization context.
        /// </summary>
        private void OnRefineActivityCompleted(object state) {
            if ((this.RefineActivityCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.RefineActivityCompleted(this, new RefineActivityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RefineActivityAsync(byte[] data) {
            this.RefineActivityAsync(data, null);
        }
        
        /// <summary>
        /// Builds the begin, end and completed delegates on first use and starts the call with data
        /// as the sole argument.
        /// </summary>
        public void RefineActivityAsync(byte[] data, object userState) {
            if ((this.onBeginRefineActivityDelegate == null)) {
                this.onBeginRefineActivityDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginRefineActivity);
            }
            if ((this.onEndRefineActivityDelegate == null)) {
                this.onEndRefineActivityDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndRefineActivity);
            }
            if ((this.onRefineActivityCompletedDelegate == null)) {
                this.onRefineActivityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRefineActivityCompleted);
            }
            base.InvokeAsync(this.onBeginRefineActivityDelegate, new object[] {
                        data}, this.onEndRefineActivityDelegate, this.onRefineActivityCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes no input besides the callback and state, so only those are forwarded to the
        /// channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGet321Settings(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGet321Settings(callback, asyncState);
        }
        
        /// <summary>
        /// The dictionary comes back from the channel keyed by string with RolloutSettings values;
        /// this method passes it on without changes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<string, RolloutSettings> Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGet321Settings(System.IAsyncResult result) {
            return base.Channel.EndGet321Settings(result);
        }
        
        /// <summary>
        /// Ignores inValues: Get321SettingsAsync passes null for it because the operation has no
        /// inputs, so indexing into it here would throw.
        /// </summary>
        private System.IAsyncResult OnBeginGet321Settings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGet321Settings(callback, asyncState);
        }
        
        /// <summary>
        /// The dictionary is the only element of the result array, and the event args receive that
        /// array as Results.
        /// </summary>
        private object[] OnEndGet321Settings(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, RolloutSettings> retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGet321Settings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// When no handler is attached to Get321SettingsCompleted, the fetched settings are
        /// discarded.
        /// </summary>
        private void OnGet321SettingsCompleted(object state) {
            if ((this.Get321SettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.Get321SettingsCompleted(this, new Get321SettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the settings fetch with a null userState.
        /// </summary>
        public void Get321SettingsAsync() {
            this.Get321SettingsAsync(null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other operations; the argument array given to
        /// InvokeAsync is null because there are no inputs.
        /// </summary>
        public void Get321SettingsAsync(object userState) {
            if ((this.onBeginGet321SettingsDelegate == null)) {
                this.onBeginGet321SettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGet321Settings);
            }
            if ((this.onEndGet321SettingsDelegate == null)) {
                this.onEndGet321SettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGet321Settings);
            }
            if ((this.onGet321SettingsCompletedDelegate == null)) {
                this.onGet321SettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGet321SettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGet321SettingsDelegate, null, this.onEndGet321SettingsDelegate, this.onGet321SettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the settings collection to the channel, which sends it as the single operation
        /// argument.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSave321Settings(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSave321Settings(saveSettings, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the bool result of the save call; a fault during the call surfaces as an
        /// exception from this end call instead of as false.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSave321Settings(System.IAsyncResult result) {
            return base.Channel.EndSave321Settings(result);
        }
        
        /// <summary>
        /// Reads the collection back from index 0 of the array Save321SettingsAsync built.
        /// </summary>
        private System.IAsyncResult OnBeginSave321Settings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings = ((System.Collections.ObjectModel.ObservableCollection<RolloutSettings>)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSave321Settings(saveSettings, callback, asyncState);
        }
        
        /// <summary>
        /// The bool is boxed into the one-element result array so it can travel through the
        /// object-typed Results.
        /// </summary>
        private object[] OnEndSave321Settings(System.IAsyncResult result) {
            bool retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSave321Settings(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns the boxed bool result into Save321SettingsCompletedEventArgs for subscribers.
        /// </summary>
        private void OnSave321SettingsCompleted(object state) {
            if ((this.Save321SettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.Save321SettingsCompleted(this, new Save321SettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the save with no userState.
        /// </summary>
        public void Save321SettingsAsync(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings) {
            this.Save321SettingsAsync(saveSettings, null);
        }
        
        /// <summary>
        /// Caches the three delegates and starts the save with saveSettings at index 0 of the
        /// argument array.
        /// </summary>
        public void Save321SettingsAsync(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings, object userState) {
            if ((this.onBeginSave321SettingsDelegate == null)) {
                this.onBeginSave321SettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSave321Settings);
            }
            if ((this.onEndSave321SettingsDelegate == null)) {
                this.onEndSave321SettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSave321Settings);
            }
            if ((this.onSave321SettingsCompletedDelegate == null)) {
                this.onSave321SettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSave321SettingsCompleted);
            }
            base.InvokeAsync(this.onBeginSave321SettingsDelegate, new object[] {
                        saveSettings}, this.onEndSave321SettingsDelegate, this.onSave321SettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// BeginOpen is an explicit ICommunicationObject member on ClientBase, so the cast is
        /// needed to reach it; inValues is unused because OpenAsync passes null.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }

        /// <summary>
        /// Returns null because opening yields no value; OnOpenCompleted therefore builds plain
        /// AsyncCompletedEventArgs without results.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        /// <summary>
        /// Reports only the error, cancellation flag and user state of the open, since there is no
        /// result to carry.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Opens the connection asynchronously with a null userState.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }

        /// <summary>
        /// Uses the same InvokeAsync path as the service operations, so the open completes through
        /// OnEndOpen and OnOpenCompleted on the caller's context.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        /// <summary>
        /// Reaches the explicit ICommunicationObject.BeginClose through a cast, as opening does;
        /// inValues is null and unused.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        /// <summary>
        /// EndClose completes the close and rethrows any exception it raised; null is returned
        /// because closing has no value.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        /// <summary>
        /// Raises CloseCompleted with plain AsyncCompletedEventArgs when a handler is attached.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Closes with a null userState.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }

        /// <summary>
        /// Lazily builds the close delegates and runs the close through InvokeAsync, so completion
        /// is reported by CloseCompleted instead of blocking the caller.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// ClientBase calls this to obtain base.Channel, so every explicit Begin and End method in
        /// this class ends up in the nested channel below, which sends each call by operation name.
        /// </summary>
        protected override Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector CreateChannel() {
            return new UserAccountDirectorClientChannel(this);
        }
        
        private partial class UserAccountDirectorClientChannel : System.ServiceModel.ClientBase<IUserAccountDirector>.ChannelBase<IUserAccountDirector>, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector {
            
            /// <summary>
            /// Hands the owning client to ChannelBase, which takes the client's settings for the
            /// messages it sends.
            /// </summary>
            public UserAccountDirectorClientChannel(System.ServiceModel.ClientBase<IUserAccountDirector> client) : 
                    base(client) {
            }
            
            /// <summary>
            /// Each Begin method packs its inputs into an array in the contract's parameter order
            /// and names the operation by string; the name must match the contract operation
            /// exactly, or no operation is matched. Ping has no inputs, so the array is empty.
            /// </summary>
            public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Ping", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Every End method passes an empty array because none of these operations has out or
            /// ref parameters; EndInvoke returns the reply as object, which is unboxed to DateTime
            /// here.
            /// </summary>
            public System.DateTime EndPing(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("Ping", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Another input-free operation, so the array has zero length.
            /// </summary>
            public System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("BuildInfo", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply from EndInvoke to BuildInfo; the operation name must be the same one
            /// used in BeginBuildInfo.
            /// </summary>
            public BuildInfo EndBuildInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                BuildInfo _result = ((BuildInfo)(base.EndInvoke("BuildInfo", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Array length 2 matches the two inputs; index 0 is the account id and index 1 the
            /// activities, in contract order.
            /// </summary>
            public System.IAsyncResult BeginSaveActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = activities;
                System.IAsyncResult _result = base.BeginInvoke("SaveActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Although the operation returns nothing, EndInvoke must still be called to finish the
            /// call and to rethrow any fault from it.
            /// </summary>
            public void EndSaveActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveActivities", _args, result);
            }
            
            /// <summary>
            /// A single input, so a one-element array holds the account id.
            /// </summary>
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
            
            /// <summary>
            /// Sends the account id and the device ids as two positional arguments.
            /// </summary>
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
            
            /// <summary>
            /// The account id here is a string rather than an AccountId, and it is sent as the only
            /// argument.
            /// </summary>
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
            
            /// <summary>
            /// Three inputs; apiVersion is boxed into the object array at index 2.
            /// </summary>
            public System.IAsyncResult BeginRestPutActivities(string accountId, ActivityList activityList, int apiVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = activityList;
                _args[2] = apiVersion;
                System.IAsyncResult _result = base.BeginInvoke("RestPutActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is cast to ActivityList, the same type that was sent.
            /// </summary>
            public ActivityList EndRestPutActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ActivityList _result = ((ActivityList)(base.EndInvoke("RestPutActivities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends one Operation object; the reply is a dictionary keyed by object.
            /// </summary>
            public System.IAsyncResult BeginUpdateDevices(Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateDevices", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<object, AbstractId> EndUpdateDevices(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, AbstractId> _result = ((System.Collections.Generic.Dictionary<object, AbstractId>)(base.EndInvoke("UpdateDevices", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Four inputs in order: account id, log collection, email and the int log type.
            /// </summary>
            public System.IAsyncResult BeginSubmitUserDataLogs(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = accountId;
                _args[1] = clientUserDataLogs;
                _args[2] = userEmail;
                _args[3] = logType;
                System.IAsyncResult _result = base.BeginInvoke("SubmitUserDataLogs", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Void operation; the EndInvoke call completes it and surfaces any fault.
            /// </summary>
            public void EndSubmitUserDataLogs(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SubmitUserDataLogs", _args, result);
            }
            
            /// <summary>
            /// Sends one AccountId and expects a CustomerSupportPolicy back.
            /// </summary>
            public System.IAsyncResult BeginGetCustomerSupportPolicyByAccountId(AccountId accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomerSupportPolicyByAccountId", _args, callback, asyncState);
                return _result;
            }
            
            public CustomerSupportPolicy EndGetCustomerSupportPolicyByAccountId(System.IAsyncResult result) {
                object[] _args = new object[0];
                CustomerSupportPolicy _result = ((CustomerSupportPolicy)(base.EndInvoke("GetCustomerSupportPolicyByAccountId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes a collection of account ids, yet the reply is a single HouseholdSupportPolicy
            /// rather than one policy per id.
            /// </summary>
            public System.IAsyncResult BeginGetCustomerSupportPolicyForAccountIds(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomerSupportPolicyForAccountIds", _args, callback, asyncState);
                return _result;
            }
            
            public HouseholdSupportPolicy EndGetCustomerSupportPolicyForAccountIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                HouseholdSupportPolicy _result = ((HouseholdSupportPolicy)(base.EndInvoke("GetCustomerSupportPolicyForAccountIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes a collection of account ids despite the singular name and returns one
            /// UnifiedSupportPolicy.
            /// </summary>
            public System.IAsyncResult BeginGetUnifiedSupportPolicyForAccountId(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("GetUnifiedSupportPolicyForAccountId", _args, callback, asyncState);
                return _result;
            }
            
            public UnifiedSupportPolicy EndGetUnifiedSupportPolicyForAccountId(System.IAsyncResult result) {
                object[] _args = new object[0];
                UnifiedSupportPolicy _result = ((UnifiedSupportPolicy)(base.EndInvoke("GetUnifiedSupportPolicyForAccountId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Five inputs; remoteSkin is an int boxed at index 3 and serialNumber sits last at
            /// index 4.
            /// </summary>
            public System.IAsyncResult BeginAddRemote(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = accountId;
                _args[1] = usbVid;
                _args[2] = usbPid;
                _args[3] = remoteSkin;
                _args[4] = serialNumber;
                System.IAsyncResult _result = base.BeginInvoke("AddRemote", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteId EndAddRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteId _result = ((RemoteId)(base.EndInvoke("AddRemote", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three inputs, with the challenge bytes at index 2.
            /// </summary>
            public System.IAsyncResult BeginSecureSearchUser(string serialNumber, string email, byte[] challenge, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = serialNumber;
                _args[1] = email;
                _args[2] = challenge;
                System.IAsyncResult _result = base.BeginInvoke("SecureSearchUser", _args, callback, asyncState);
                return _result;
            }
            
            public SearchResult EndSecureSearchUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                SearchResult _result = ((SearchResult)(base.EndInvoke("SecureSearchUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends a single RemoteInfo and returns the RemoteId from the reply.
            /// </summary>
            public System.IAsyncResult BeginAddRemoteToAccount(RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = remoteInfo;
                System.IAsyncResult _result = base.BeginInvoke("AddRemoteToAccount", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteId EndAddRemoteToAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteId _result = ((RemoteId)(base.EndInvoke("AddRemoteToAccount", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Four inputs: remote info, certificate string, pairing list and client info, in that
            /// order.
            /// </summary>
            public System.IAsyncResult BeginAddRemoteByCertificate(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = remoteInfo;
                _args[1] = unitCertificate;
                _args[2] = pairingInfoList;
                _args[3] = clientInfo;
                System.IAsyncResult _result = base.BeginInvoke("AddRemoteByCertificate", _args, callback, asyncState);
                return _result;
            }
            
            public RemoteId EndAddRemoteByCertificate(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteId _result = ((RemoteId)(base.EndInvoke("AddRemoteByCertificate", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same four inputs as AddRemoteByCertificate, sent under the ProvisionHub operation
            /// name and returning a ProvisionHubResponse.
            /// </summary>
            public System.IAsyncResult BeginProvisionHub(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = remoteInfo;
                _args[1] = unitCertificate;
                _args[2] = pairingInfoList;
                _args[3] = clientInfo;
                System.IAsyncResult _result = base.BeginInvoke("ProvisionHub", _args, callback, asyncState);
                return _result;
            }
            
            public ProvisionHubResponse EndProvisionHub(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProvisionHubResponse _result = ((ProvisionHubResponse)(base.EndInvoke("ProvisionHub", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the account id collection and gets back a dictionary from RemoteId to
            /// ProductInfo.
            /// </summary>
            public System.IAsyncResult BeginGetAccountsProducts(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("GetAccountsProducts", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<RemoteId, ProductInfo> EndGetAccountsProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<RemoteId, ProductInfo> _result = ((System.Collections.Generic.Dictionary<RemoteId, ProductInfo>)(base.EndInvoke("GetAccountsProducts", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// One request object as the only argument.
            /// </summary>
            public System.IAsyncResult BeginGetProductCapabilities(ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetProductCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            public ProductCapabilitiesResponse EndGetProductCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProductCapabilitiesResponse _result = ((ProductCapabilitiesResponse)(base.EndInvoke("GetProductCapabilities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the same request type as GetProductCapabilities under a separate operation
            /// name, and casts the reply to ProductCapabilitiesResponse2.
            /// </summary>
            public System.IAsyncResult BeginGetProductCapabilities2(ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetProductCapabilities2", _args, callback, asyncState);
                return _result;
            }
            
            public ProductCapabilitiesResponse2 EndGetProductCapabilities2(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProductCapabilitiesResponse2 _result = ((ProductCapabilitiesResponse2)(base.EndInvoke("GetProductCapabilities2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetDeviceList", _args, callback, asyncState);
                return _result;
            }
            
            public DeviceList EndGetDeviceList(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeviceList _result = ((DeviceList)(base.EndInvoke("GetDeviceList", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Five inputs in order: device ids, activity ids, remote id, account id and surface
            /// id; moving any of them would send values in the wrong parameter slots.
            /// </summary>
            public System.IAsyncResult BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, RemoteId remoteId, AccountId accountId, SurfaceId surfaceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = deviceIds;
                _args[1] = activityIds;
                _args[2] = remoteId;
                _args[3] = accountId;
                _args[4] = surfaceId;
                System.IAsyncResult _result = base.BeginInvoke("GetButtonMaps", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is cast to a collection of AbstractButtonMap; if its runtime type does not
            /// match, the cast throws InvalidCastException here.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> EndGetButtonMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> _result = ((System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>)(base.EndInvoke("GetButtonMaps", _args, result)));
                return _result;
            }
        }
    }
}
