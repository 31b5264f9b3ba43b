/*
 * Turns the account-director service contract into an event-based asynchronous client. Each public
 * XxxAsync method packs its arguments into an object array and hands three cached delegates to
 * ClientBase.InvokeAsync. InvokeAsync calls OnBeginXxx, which unpacks the array and calls the
 * explicit IUserAccountDirector.BeginXxx; that method forwards to base.Channel. When the call
 * finishes, OnEndXxx calls EndXxx and wraps the result in a one-element array. InvokeAsync then
 * posts OnXxxCompleted on the context captured when the call started, and that method raises
 * XxxCompleted with typed arguments. The only state shared between calls is the set of delegate
 * fields, created on first use, so subscribe to XxxCompleted before calling XxxAsync.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Diagnostics;

    /// <remarks/>
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        /// <remarks/>
        public void GetProductCapabilitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request, object userState) {
            // Each of the three delegate fields is built only when it is still null, so the first
            // call creates it and every later call reuses the same instance instead of allocating
            // new delegates per request.
            if ((this.onBeginGetProductCapabilitiesDelegate == null)) {
                // The begin delegate is what InvokeAsync calls first, passing it the object array
                // built below together with its own internal completion callback.
                this.onBeginGetProductCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetProductCapabilities);
            }
            if ((this.onEndGetProductCapabilitiesDelegate == null)) {
                this.onEndGetProductCapabilitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetProductCapabilities);
            }
            if ((this.onGetProductCapabilitiesCompletedDelegate == null)) {
                // InvokeAsync posts this callback through the operation it captures when the call
                // starts, so GetProductCapabilitiesCompleted handlers run on the caller's
                // synchronization context, such as a UI thread, whenever one exists.
                this.onGetProductCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductCapabilitiesCompleted);
            }
            // The request is the only element of inValues, at index 0. userState travels outside
            // the array and comes back unchanged as UserState in the completion arguments, which
            // lets a handler tell apart overlapping calls made on the same client.
            base.InvokeAsync(this.onBeginGetProductCapabilitiesDelegate, new object[] {
                        request}, this.onEndGetProductCapabilitiesDelegate, this.onGetProductCapabilitiesCompletedDelegate, userState);
        }

        /// <summary>
        /// Advanced editor-browsable state hides the member from default IntelliSense lists.
        /// Because the implementation is explicit, it can be reached only through an
        /// IUserAccountDirector reference, never as a public method of the class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetProductCapabilities2(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult returned here is the token that must later be passed to
            // EndGetProductCapabilities2. Pairing it with a different End method, or with the
            // token of another call, does not match the operation that was begun.
            return base.Channel.BeginGetProductCapabilities2(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesResponse2 Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetProductCapabilities2(System.IAsyncResult result) {
            // End completes the call begun above. When it runs inside InvokeAsync, an exception
            // thrown here from a failed call is caught and reported through the completion
            // arguments' Error instead of reaching the caller.
            return base.Channel.EndGetProductCapabilities2(result);
        }
        
        /// <summary>
        /// The signature matches BeginOperationDelegate. inValues[0] holds the request because
        /// GetProductCapabilities2Async puts it at that index, and the cast fails if anything other
        /// than a ProductCapabilitiesRequest, or null, is stored there.
        /// </summary>
        private System.IAsyncResult OnBeginGetProductCapabilities2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest)(inValues[0]));
            // The cast to the interface is needed because BeginGetProductCapabilities2 is
            // implemented explicitly and cannot be called on this as a class member.
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetProductCapabilities2(request, callback, asyncState);
        }
        
        private object[] OnEndGetProductCapabilities2(System.IAsyncResult result) {
            // The result is collected through the interface's explicit End method for the same
            // reason the begin side casts this.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesResponse2 retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetProductCapabilities2(result);
            // InvokeAsync hands this array unchanged to the completion arguments as Results, so
            // the typed event arguments find the ProductCapabilitiesResponse2 at index 0.
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductCapabilities2Completed(object state) {
            // When no handler is attached, the finished call is dropped here, and its result or
            // Error is never seen by anyone.
            if ((this.GetProductCapabilities2Completed != null)) {
                // This callback is registered only as the completion argument of InvokeAsync,
                // which passes an InvokeAsyncCompletedEventArgs as state, so the cast matches what
                // arrives.
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // All four values are copied into the typed arguments. When Error is set, the call
                // failed and Results may be null, so a handler should check Error before reading
                // the response.
                this.GetProductCapabilities2Completed(this, new GetProductCapabilities2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void GetProductCapabilities2Async(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request) {
            // Passing null as userState means handlers cannot use UserState to tell this call
            // apart from others running at the same time.
            this.GetProductCapabilities2Async(request, null);
        }
        
        /// <remarks/>
        public void GetProductCapabilities2Async(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request, object userState) {
            // Same lazy setup as for the other operations. The 2 variant keeps its own three
            // fields, so it never shares delegates with GetProductCapabilities even though both
            // take a ProductCapabilitiesRequest.
            if ((this.onBeginGetProductCapabilities2Delegate == null)) {
                this.onBeginGetProductCapabilities2Delegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetProductCapabilities2);
            }
            if ((this.onEndGetProductCapabilities2Delegate == null)) {
                this.onEndGetProductCapabilities2Delegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetProductCapabilities2);
            }
            if ((this.onGetProductCapabilities2CompletedDelegate == null)) {
                this.onGetProductCapabilities2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductCapabilities2Completed);
            }
            // InvokeAsync returns as soon as the call is started. The response arrives only
            // through GetProductCapabilities2Completed, never as a return value here.
            base.InvokeAsync(this.onBeginGetProductCapabilities2Delegate, new object[] {
                        request}, this.onEndGetProductCapabilities2Delegate, this.onGetProductCapabilities2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState) {
            // accountId is forwarded as a plain string without any check, so an empty or null
            // value reaches the channel as given.
            return base.Channel.BeginGetDeviceList(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetDeviceList(System.IAsyncResult result) {
            // The DeviceList returned here is what OnEndGetDeviceList wraps for the completion
            // event.
            return base.Channel.EndGetDeviceList(result);
        }
        
        private System.IAsyncResult OnBeginGetDeviceList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 matches the single element that GetDeviceListAsync packs, and the string
            // cast accepts null.
            string accountId = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetDeviceList(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetDeviceList(System.IAsyncResult result) {
            // Calling through the interface reaches the explicit EndGetDeviceList, the only way to
            // end the call started by OnBeginGetDeviceList.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetDeviceList(result);
            // The one-element array fixes the DeviceList at Results[0] for
            // GetDeviceListCompletedEventArgs.
            return new object[] {
                    retVal};
        }
        
        private void OnGetDeviceListCompleted(object state) {
            // The check happens on the posted callback, so a handler attached after
            // GetDeviceListAsync but before completion is still called.
            if ((this.GetDeviceListCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // The same client instance is passed as sender, so one handler can serve several
                // clients by inspecting sender.
                this.GetDeviceListCompleted(this, new GetDeviceListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDeviceListAsync(string accountId) {
            // The null userState is forwarded to the full overload, which does all the work.
            this.GetDeviceListAsync(accountId, null);
        }
        
        /// <remarks/>
        public void GetDeviceListAsync(string accountId, object userState) {
            // The device-list delegates are separate fields from those of other operations, so
            // starting a device-list call never replaces another operation's callbacks.
            if ((this.onBeginGetDeviceListDelegate == null)) {
                this.onBeginGetDeviceListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetDeviceList);
            }
            if ((this.onEndGetDeviceListDelegate == null)) {
                this.onEndGetDeviceListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetDeviceList);
            }
            if ((this.onGetDeviceListCompletedDelegate == null)) {
                this.onGetDeviceListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDeviceListCompleted);
            }
            // Only accountId goes into the array. Its position must stay at index 0 to match the
            // read in OnBeginGetDeviceList.
            base.InvokeAsync(this.onBeginGetDeviceListDelegate, new object[] {
                        accountId}, this.onEndGetDeviceListDelegate, this.onGetDeviceListCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Button maps take five identifiers of different kinds, forwarded in the same order to the
        /// channel. The two collections share the type ObservableCollection of AbstractId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> activityIds, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetButtonMaps(deviceIds, activityIds, remoteId, accountId, surfaceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonMap> Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetButtonMaps(System.IAsyncResult result) {
            // The returned collection of AbstractButtonMap becomes the single result delivered to
            // GetButtonMapsCompleted.
            return base.Channel.EndGetButtonMaps(result);
        }
        
        private System.IAsyncResult OnBeginGetButtonMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Indexes 0 to 4 must mirror the packing order in GetButtonMapsAsync. deviceIds at 0
            // and activityIds at 1 have the same type, so swapping them in either place still
            // compiles and casts but sends device ids as activity ids.
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> deviceIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> activityIds = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId>)(inValues[1]));
            // RemoteId, AccountId and SurfaceId are distinct types. If the array had, say, an
            // AccountId at index 2, this cast would throw InvalidCastException, and InvokeAsync
            // would report it rather than the caller seeing it directly.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId)(inValues[2]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId)(inValues[3]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId surfaceId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId)(inValues[4]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetButtonMaps(deviceIds, activityIds, remoteId, accountId, surfaceId, callback, asyncState);
        }
        
        private object[] OnEndGetButtonMaps(System.IAsyncResult result) {
            // Even though the result is itself a collection, it still occupies just one slot in
            // the results array.
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonMap> retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetButtonMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetButtonMapsCompleted(object state) {
            // As in the other completion methods, the typed arguments are built only when someone
            // listens.
            if ((this.GetButtonMapsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetButtonMapsCompleted(this, new GetButtonMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> activityIds, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId surfaceId) {
            // Supplies a null userState and leaves the five identifiers in their declared order.
            this.GetButtonMapsAsync(deviceIds, activityIds, remoteId, accountId, surfaceId, null);
        }
        
        /// <remarks/>
        public void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> activityIds, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId surfaceId, object userState) {
            // Creating the delegates lazily keeps a client that never asks for button maps from
            // allocating them.
            if ((this.onBeginGetButtonMapsDelegate == null)) {
                this.onBeginGetButtonMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetButtonMaps);
            }
            if ((this.onEndGetButtonMapsDelegate == null)) {
                this.onEndGetButtonMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetButtonMaps);
            }
            if ((this.onGetButtonMapsCompletedDelegate == null)) {
                this.onGetButtonMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetButtonMapsCompleted);
            }
            // Packing order is deviceIds 0, activityIds 1, remoteId 2, accountId 3, surfaceId 4,
            // which is exactly the order OnBeginGetButtonMaps reads back.
            base.InvokeAsync(this.onBeginGetButtonMapsDelegate, new object[] {
                        deviceIds,
                        activityIds,
                        remoteId,
                        accountId,
                        surfaceId}, this.onEndGetButtonMapsDelegate, this.onGetButtonMapsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// UpdateCommand sends a command name, a numeric device id and a raw sequence string, and
        /// it gets an UpdateCommandResult in return.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginUpdateCommand(string commandName, long deviceId, string rawSequence, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCommand(commandName, deviceId, rawSequence, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndUpdateCommand(System.IAsyncResult result) {
            // The UpdateCommandResult is returned as is, and nothing here interprets its contents.
            return base.Channel.EndUpdateCommand(result);
        }
        
        private System.IAsyncResult OnBeginUpdateCommand(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string commandName = ((string)(inValues[0]));
            // deviceId arrives boxed. Unboxing with (long) works because UpdateCommandAsync boxes
            // a long parameter. A boxed int in this slot would throw InvalidCastException, since
            // unboxing requires the exact type.
            long deviceId = ((long)(inValues[1]));
            // commandName at 0 and rawSequence at 2 are both strings, so exchanging their
            // positions would not fail at the cast and would send the values in the wrong order.
            string rawSequence = ((string)(inValues[2]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginUpdateCommand(commandName, deviceId, rawSequence, callback, asyncState);
        }
        
        private object[] OnEndUpdateCommand(System.IAsyncResult result) {
            // Ending through the interface yields the single UpdateCommandResult for this call.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndUpdateCommand(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateCommandCompleted(object state) {
            // Without a subscriber, the UpdateCommandResult and any error are discarded.
            if ((this.UpdateCommandCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // UpdateCommandCompletedEventArgs receives Results with the UpdateCommandResult at
                // index 0.
                this.UpdateCommandCompleted(this, new UpdateCommandCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateCommandAsync(string commandName, long deviceId, string rawSequence) {
            // Forwards all three values plus a null userState.
            this.UpdateCommandAsync(commandName, deviceId, rawSequence, null);
        }
        
        /// <remarks/>
        public void UpdateCommandAsync(string commandName, long deviceId, string rawSequence, object userState) {
            // The command-update delegates are initialised on first use and then reused for every
            // later UpdateCommandAsync call.
            if ((this.onBeginUpdateCommandDelegate == null)) {
                this.onBeginUpdateCommandDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginUpdateCommand);
            }
            if ((this.onEndUpdateCommandDelegate == null)) {
                this.onEndUpdateCommandDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndUpdateCommand);
            }
            if ((this.onUpdateCommandCompletedDelegate == null)) {
                this.onUpdateCommandCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateCommandCompleted);
            }
            // The long deviceId is boxed here as a long, which is what the (long) unbox in
            // OnBeginUpdateCommand requires. Order is commandName 0, deviceId 1, rawSequence 2.
            base.InvokeAsync(this.onBeginUpdateCommandDelegate, new object[] {
                        commandName,
                        deviceId,
                        rawSequence}, this.onEndUpdateCommandDelegate, this.onUpdateCommandCompletedDelegate, userState);
        }
        
        /// <summary>
        /// UpdateDeviceCommands sends one Operation object instead of separate fields and returns
        /// the same UpdateCommandResult type as UpdateCommand.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginUpdateDeviceCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDeviceCommands(operation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndUpdateDeviceCommands(System.IAsyncResult result) {
            return base.Channel.EndUpdateDeviceCommands(result);
        }
        
        private System.IAsyncResult OnBeginUpdateDeviceCommands(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The only input sits at index 0, as placed by UpdateDeviceCommandsAsync.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginUpdateDeviceCommands(operation, callback, asyncState);
        }
        
        private object[] OnEndUpdateDeviceCommands(System.IAsyncResult result) {
            // The result type matches UpdateCommand, but completion is raised on its own
            // UpdateDeviceCommandsCompleted event, so handlers for one operation never receive the
            // other's results.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndUpdateDeviceCommands(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateDeviceCommandsCompleted(object state) {
            // Results are delivered only when a handler for this event is attached.
            if ((this.UpdateDeviceCommandsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateDeviceCommandsCompleted(this, new UpdateDeviceCommandsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateDeviceCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation) {
            // Uses null as userState, so handlers of overlapping calls cannot tell the calls apart
            // by state.
            this.UpdateDeviceCommandsAsync(operation, null);
        }
        
        /// <remarks/>
        public void UpdateDeviceCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, object userState) {
            // Each delegate field here belongs only to the device-commands operation.
            if ((this.onBeginUpdateDeviceCommandsDelegate == null)) {
                this.onBeginUpdateDeviceCommandsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginUpdateDeviceCommands);
            }
            if ((this.onEndUpdateDeviceCommandsDelegate == null)) {
                this.onEndUpdateDeviceCommandsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndUpdateDeviceCommands);
            }
            if ((this.onUpdateDeviceCommandsCompletedDelegate == null)) {
                this.onUpdateDeviceCommandsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateDeviceCommandsCompleted);
            }
            // The Operation instance is carried inside the array and unpacked by
            // OnBeginUpdateDeviceCommands before it reaches the channel.
            base.InvokeAsync(this.onBeginUpdateDeviceCommandsDelegate, new object[] {
                        operation}, this.onEndUpdateDeviceCommandsDelegate, this.onUpdateDeviceCommandsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// excludeFunctionMaps is passed as a string, not a boolean, so whatever text the caller
        /// supplies goes to the channel unchanged along with the account and RF surface
        /// identifiers.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetMaps(string accountId, string rfSurfaceId, string excludeFunctionMaps, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMaps(accountId, rfSurfaceId, excludeFunctionMaps, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetMaps(System.IAsyncResult result) {
            return base.Channel.EndGetMaps(result);
        }
        
        private System.IAsyncResult OnBeginGetMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // All three inputs are strings, so the cast cannot catch a wrong order. The positions
            // must stay accountId 0, rfSurfaceId 1, excludeFunctionMaps 2 to match GetMapsAsync.
            string accountId = ((string)(inValues[0]));
            string rfSurfaceId = ((string)(inValues[1]));
            string excludeFunctionMaps = ((string)(inValues[2]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetMaps(accountId, rfSurfaceId, excludeFunctionMaps, callback, asyncState);
        }
        
        private object[] OnEndGetMaps(System.IAsyncResult result) {
            // The MapList from the channel becomes the single entry of the results array.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetMaps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMapsCompleted(object state) {
            // If nobody listens to GetMapsCompleted, the MapList or error stops here.
            if ((this.GetMapsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMapsCompleted(this, new GetMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetMapsAsync(string accountId, string rfSurfaceId, string excludeFunctionMaps) {
            // Keeps the argument order and adds a null userState.
            this.GetMapsAsync(accountId, rfSurfaceId, excludeFunctionMaps, null);
        }
        
        /// <remarks/>
        public void GetMapsAsync(string accountId, string rfSurfaceId, string excludeFunctionMaps, object userState) {
            // On the first GetMapsAsync call, all three map delegates are built once and kept for
            // reuse.
            if ((this.onBeginGetMapsDelegate == null)) {
                this.onBeginGetMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetMaps);
            }
            if ((this.onEndGetMapsDelegate == null)) {
                this.onEndGetMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetMaps);
            }
            if ((this.onGetMapsCompletedDelegate == null)) {
                this.onGetMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMapsCompleted);
            }
            // Packing order must match the reads in OnBeginGetMaps, because swapping two strings
            // here would go unnoticed at runtime.
            base.InvokeAsync(this.onBeginGetMapsDelegate, new object[] {
                        accountId,
                        rfSurfaceId,
                        excludeFunctionMaps}, this.onEndGetMapsDelegate, this.onGetMapsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetFunctions needs only the account id and returns a FunctionList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetFunctions(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFunctions(accountId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionList Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetFunctions(System.IAsyncResult result) {
            return base.Channel.EndGetFunctions(result);
        }
        
        private System.IAsyncResult OnBeginGetFunctions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the single string that GetFunctionsAsync stored at index 0.
            string accountId = ((string)(inValues[0]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetFunctions(accountId, callback, asyncState);
        }
        
        private object[] OnEndGetFunctions(System.IAsyncResult result) {
            // The FunctionList is collected through the explicit End method and placed at
            // Results[0].
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionList retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetFunctions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFunctionsCompleted(object state) {
            // The event field is read once for the null check and again for the call, so a handler
            // removed on another thread in between can make the second read null.
            if ((this.GetFunctionsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFunctionsCompleted(this, new GetFunctionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFunctionsAsync(string accountId) {
            // Null userState and the account id are passed on to the two-argument overload.
            this.GetFunctionsAsync(accountId, null);
        }
        
        /// <remarks/>
        public void GetFunctionsAsync(string accountId, object userState) {
            // Delegates for the function-list call are created once per client and reused.
            if ((this.onBeginGetFunctionsDelegate == null)) {
                this.onBeginGetFunctionsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetFunctions);
            }
            if ((this.onEndGetFunctionsDelegate == null)) {
                this.onEndGetFunctionsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetFunctions);
            }
            if ((this.onGetFunctionsCompletedDelegate == null)) {
                this.onGetFunctionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFunctionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetFunctionsDelegate, new object[] {
                        accountId}, this.onEndGetFunctionsDelegate, this.onGetFunctionsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This settings call takes typed AccountId and RemoteId values, unlike GetSettings below,
        /// which takes strings. Both return RemoteSettings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteSettings(accountId, remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetRemoteSettings(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetRemoteSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // AccountId is at 0 and RemoteId at 1. The two are different types, so if the packing
            // order were reversed, these casts would throw InvalidCastException instead of sending
            // swapped ids.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetRemoteSettings(accountId, remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetRemoteSettings(System.IAsyncResult result) {
            // The RemoteSettings result is wrapped the same way as every other operation's result.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetRemoteSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRemoteSettingsCompleted(object state) {
            // Delivery happens only to GetRemoteSettingsCompleted subscribers, and GetSettings
            // results go to their own event.
            if ((this.GetRemoteSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRemoteSettingsCompleted(this, new GetRemoteSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetRemoteSettingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId) {
            // Forwards both typed ids with a null userState.
            this.GetRemoteSettingsAsync(accountId, remoteId, null);
        }
        
        /// <remarks/>
        public void GetRemoteSettingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, object userState) {
            // The delegates are built lazily and kept separate from those of GetSettings, which
            // shares the return type.
            if ((this.onBeginGetRemoteSettingsDelegate == null)) {
                this.onBeginGetRemoteSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetRemoteSettings);
            }
            if ((this.onEndGetRemoteSettingsDelegate == null)) {
                this.onEndGetRemoteSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetRemoteSettings);
            }
            if ((this.onGetRemoteSettingsCompletedDelegate == null)) {
                this.onGetRemoteSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemoteSettingsCompleted);
            }
            // Order is accountId 0 and remoteId 1, as read by OnBeginGetRemoteSettings.
            base.InvokeAsync(this.onBeginGetRemoteSettingsDelegate, new object[] {
                        accountId,
                        remoteId}, this.onEndGetRemoteSettingsDelegate, this.onGetRemoteSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetSettings carries account and remote ids as plain strings, and the channel returns the
        /// same RemoteSettings type as GetRemoteSettings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginGetSettings(string accountId, string remoteId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSettings(accountId, remoteId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndGetSettings(System.IAsyncResult result) {
            return base.Channel.EndGetSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Both ids are strings, so reversing the order used in GetSettingsAsync would pass the
            // casts and send the remote id as the account id.
            string accountId = ((string)(inValues[0]));
            string remoteId = ((string)(inValues[1]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginGetSettings(accountId, remoteId, callback, asyncState);
        }
        
        private object[] OnEndGetSettings(System.IAsyncResult result) {
            // The RemoteSettings from the string-based call goes to Results[0] for
            // GetSettingsCompletedEventArgs.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndGetSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSettingsCompleted(object state) {
            // The result is dropped when no handler is subscribed to GetSettingsCompleted.
            if ((this.GetSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSettingsCompleted(this, new GetSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetSettingsAsync(string accountId, string remoteId) {
            // Delegates to the overload with userState, passing null.
            this.GetSettingsAsync(accountId, remoteId, null);
        }
        
        /// <remarks/>
        public void GetSettingsAsync(string accountId, string remoteId, object userState) {
            // The settings delegates are initialised on first use and reused for every later call.
            if ((this.onBeginGetSettingsDelegate == null)) {
                this.onBeginGetSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetSettings);
            }
            if ((this.onEndGetSettingsDelegate == null)) {
                this.onEndGetSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetSettings);
            }
            if ((this.onGetSettingsCompletedDelegate == null)) {
                this.onGetSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSettingsCompleted);
            }
            // accountId at 0 and remoteId at 1 match the reads in OnBeginGetSettings.
            base.InvokeAsync(this.onBeginGetSettingsDelegate, new object[] {
                        accountId,
                        remoteId}, this.onEndGetSettingsDelegate, this.onGetSettingsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Saving sends typed account and remote ids plus the collection of RemoteSetting values,
        /// and it returns a SaveRemoteSettingsResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.BeginSaveRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRemoteSettings(accountId, remoteId, remoteSettings, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveRemoteSettingsResult Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector.EndSaveRemoteSettings(System.IAsyncResult result) {
            return base.Channel.EndSaveRemoteSettings(result);
        }
        
        private System.IAsyncResult OnBeginSaveRemoteSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId)(inValues[1]));
            // The settings collection sits at index 2 after the two ids. Its cast fails if that
            // slot holds any other type.
            System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> remoteSettings = ((System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting>)(inValues[2]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).BeginSaveRemoteSettings(accountId, remoteId, remoteSettings, callback, asyncState);
        }
        
        private object[] OnEndSaveRemoteSettings(System.IAsyncResult result) {
            // The SaveRemoteSettingsResult becomes the only element of the results array.
            Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveRemoteSettingsResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector)(this)).EndSaveRemoteSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRemoteSettingsCompleted(object state) {
            // A save whose completion has no listener still runs on the service, but its
            // SaveRemoteSettingsResult and any error are discarded.
            if ((this.SaveRemoteSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // Error set on these arguments means the save call failed, and Results may then be
                // null.
                this.SaveRemoteSettingsCompleted(this, new SaveRemoteSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveRemoteSettingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> remoteSettings) {
            // Forwards to the overload taking userState, passing null, so completions from this
            // overload arrive with a null UserState.
            this.SaveRemoteSettingsAsync(accountId, remoteId, remoteSettings, null);
        }
    }
}
