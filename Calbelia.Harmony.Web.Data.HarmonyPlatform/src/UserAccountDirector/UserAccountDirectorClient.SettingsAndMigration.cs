/*
 * Wraps the remote user account director service in WCF's event-based asynchronous pattern, built
 * on ClientBase. For each operation, an explicit interface Begin/End pair forwards straight to the
 * channel proxy. A private OnBegin method unpacks a positional object array and calls that Begin
 * through the interface. A private OnEnd method packs the End result into an array, and a private
 * completion handler turns ClientBase's generic completion arguments into a typed event. The
 * public Async methods lazily cache the three delegates in fields and hand them, with the packed
 * arguments and the caller's userState, to InvokeAsync. Warning 1591, for public members without
 * XML docs, is off for the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {

    /// <summary>
    /// Class that communicates it's messages over to a Directors webservice (or webservices)
    /// </summary>
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {

        /// <summary>
        /// Saves the settings for a remote
        /// </summary>
        public void SaveRemoteSettingsAsync(AccountId accountId, RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, object userState) {
            // The begin, end and completion delegates are built the first time this client saves
            // settings and reused on later calls, so repeated saves allocate no new delegates.
            if ((this.onBeginSaveRemoteSettingsDelegate == null)) {
                this.onBeginSaveRemoteSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSaveRemoteSettings);
            }
            if ((this.onEndSaveRemoteSettingsDelegate == null)) {
                this.onEndSaveRemoteSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSaveRemoteSettings);
            }
            if ((this.onSaveRemoteSettingsCompletedDelegate == null)) {
                this.onSaveRemoteSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRemoteSettingsCompleted);
            }
            // InvokeAsync calls the begin delegate with this array and runs the end delegate when
            // the call finishes. It then posts the completion callback with the results, error,
            // cancel flag and userState. The three values are packed in the order accountId,
            // remoteId, remoteSettings.
            base.InvokeAsync(this.onBeginSaveRemoteSettingsDelegate, new object[] {
                        accountId,
                        remoteId,
                        remoteSettings}, this.onEndSaveRemoteSettingsDelegate, this.onSaveRemoteSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit implementation makes this reachable only through an IUserAccountDirector
        /// reference, which is why OnBeginPutSettings casts this to the interface. The attribute
        /// keeps it out of default IntelliSense listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginPutSettings(string accountId, string remoteId, RemoteSettings settings, int apiVersion, System.AsyncCallback callback, object asyncState) {
            // Starts the call on the channel proxy and passes callback and asyncState through
            // unchanged, so ClientBase can match the completion to its own pending operation.
            return base.Channel.BeginPutSettings(accountId, remoteId, settings, apiVersion, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteSettings IUserAccountDirector.EndPutSettings(System.IAsyncResult result) {
            // Needs the IAsyncResult from the matching BeginPutSettings. A service fault or
            // transport failure is thrown from here, and InvokeAsync turns it into the Error of
            // the completion arguments.
            return base.Channel.EndPutSettings(result);
        }

        /// <summary>
        /// Unpacks the array built in PutSettingsAsync by position: 0 is accountId, 1 remoteId, 2
        /// settings and 3 apiVersion. Packing in another order makes these casts throw
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginPutSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string remoteId = ((string)(inValues[1]));
            RemoteSettings settings = ((RemoteSettings)(inValues[2]));
            // apiVersion was boxed when placed in the object array, so this unboxing cast needs a
            // boxed int exactly. A value of 3 goes in as a boxed int and comes back as 3, while a
            // boxed long would throw.
            int apiVersion = ((int)(inValues[3]));
            return ((IUserAccountDirector)(this)).BeginPutSettings(accountId, remoteId, settings, apiVersion, callback, asyncState);
        }

        /// <summary>
        /// Wraps the settings returned by the service in a one-element array, which reaches the
        /// completion handler as e.Results.
        /// </summary>
        private object[] OnEndPutSettings(System.IAsyncResult result) {
            RemoteSettings retVal = ((IUserAccountDirector)(this)).EndPutSettings(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs from the posted completion callback, where state is the
        /// InvokeAsyncCompletedEventArgs that ClientBase builds. If nothing subscribes to
        /// PutSettingsCompleted, the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnPutSettingsCompleted(object state) {
            if ((this.PutSettingsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // Copies results, error, cancel flag and userState into the typed arguments. When
                // Error is set there is no usable result, so subscribers should check it first.
                this.PutSettingsCompleted(this, new PutSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload with a null userState. Completions of overlapping PutSettings calls started
        /// this way cannot be told apart by userState.
        /// </summary>
        public void PutSettingsAsync(string accountId, string remoteId, RemoteSettings settings, int apiVersion) {
            this.PutSettingsAsync(accountId, remoteId, settings, apiVersion, null);
        }

        public void PutSettingsAsync(string accountId, string remoteId, RemoteSettings settings, int apiVersion, object userState) {
            // Each of the three delegate fields is filled on first use and reused afterwards, the
            // same way as for every other operation on this client.
            if ((this.onBeginPutSettingsDelegate == null)) {
                this.onBeginPutSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPutSettings);
            }
            if ((this.onEndPutSettingsDelegate == null)) {
                this.onEndPutSettingsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPutSettings);
            }
            if ((this.onPutSettingsCompletedDelegate == null)) {
                this.onPutSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutSettingsCompleted);
            }
            // Four values are packed in the order OnBeginPutSettings reads them. Any change to
            // this order or count must be made there as well.
            base.InvokeAsync(this.onBeginPutSettingsDelegate, new object[] {
                        accountId,
                        remoteId,
                        settings,
                        apiVersion}, this.onEndPutSettingsDelegate, this.onPutSettingsCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the map upload to the channel proxy. Like every explicit member here, it is
        /// reached from OnBeginPutMaps through the interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginPutMaps(string accountId, MapList mapList, int apiVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutMaps(accountId, mapList, apiVersion, callback, asyncState);
        }

        /// <summary>
        /// Returns the MapList the service sends back once the call started by BeginPutMaps
        /// completes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MapList IUserAccountDirector.EndPutMaps(System.IAsyncResult result) {
            return base.Channel.EndPutMaps(result);
        }

        /// <summary>
        /// Reads index 0 as accountId, 1 as mapList and 2 as apiVersion, matching the three-element
        /// array from PutMapsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginPutMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            MapList mapList = ((MapList)(inValues[1]));
            // Unboxes the int apiVersion that PutMapsAsync boxed into the array.
            int apiVersion = ((int)(inValues[2]));
            return ((IUserAccountDirector)(this)).BeginPutMaps(accountId, mapList, apiVersion, callback, asyncState);
        }

        /// <summary>
        /// The single-element array carries the returned MapList to OnPutMapsCompleted through
        /// e.Results.
        /// </summary>
        private object[] OnEndPutMaps(System.IAsyncResult result) {
            MapList retVal = ((IUserAccountDirector)(this)).EndPutMaps(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Without subscribers to PutMapsCompleted, the completion and any error it carries are
        /// discarded.
        /// </summary>
        private void OnPutMapsCompleted(object state) {
            if ((this.PutMapsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.PutMapsCompleted(this, new PutMapsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the upload with no userState, so the completion event receives a null UserState.
        /// </summary>
        public void PutMapsAsync(string accountId, MapList mapList, int apiVersion) {
            this.PutMapsAsync(accountId, mapList, apiVersion, null);
        }

        /// <summary>
        /// Caches the PutMaps begin, end and completion delegates on first use, then starts the
        /// call through InvokeAsync.
        /// </summary>
        public void PutMapsAsync(string accountId, MapList mapList, int apiVersion, object userState) {
            if ((this.onBeginPutMapsDelegate == null)) {
                this.onBeginPutMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPutMaps);
            }
            if ((this.onEndPutMapsDelegate == null)) {
                this.onEndPutMapsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPutMaps);
            }
            if ((this.onPutMapsCompletedDelegate == null)) {
                this.onPutMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutMapsCompleted);
            }
            // The order accountId, mapList, apiVersion must match the indices read in
            // OnBeginPutMaps.
            base.InvokeAsync(this.onBeginPutMapsDelegate, new object[] {
                        accountId,
                        mapList,
                        apiVersion}, this.onEndPutMapsDelegate, this.onPutMapsCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the account id and the observable collection of transport type operations to the
        /// service through the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginOnTextingDeviceChanged(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation> transportTypeOperations, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOnTextingDeviceChanged(accountId, transportTypeOperations, callback, asyncState);
        }

        /// <summary>
        /// The service's reply is a dictionary keyed by object, with AbstractId values, and it is
        /// returned unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<object, AbstractId> IUserAccountDirector.EndOnTextingDeviceChanged(System.IAsyncResult result) {
            return base.Channel.EndOnTextingDeviceChanged(result);
        }

        /// <summary>
        /// Index 0 is cast to AccountId and index 1 to the observable collection. Both are
        /// reference types, so a null in either slot passes the cast as null.
        /// </summary>
        private System.IAsyncResult OnBeginOnTextingDeviceChanged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation> transportTypeOperations = ((System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation>)(inValues[1]));
            return ((IUserAccountDirector)(this)).BeginOnTextingDeviceChanged(accountId, transportTypeOperations, callback, asyncState);
        }

        /// <summary>
        /// Places the returned dictionary alone in the results array for
        /// OnOnTextingDeviceChangedCompleted.
        /// </summary>
        private object[] OnEndOnTextingDeviceChanged(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<object, AbstractId> retVal = ((IUserAccountDirector)(this)).EndOnTextingDeviceChanged(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// The doubled On in this name comes from the completion-handler prefix plus the operation
        /// name. It raises OnTextingDeviceChangedCompleted only when that event has subscribers.
        /// </summary>
        private void OnOnTextingDeviceChangedCompleted(object state) {
            if ((this.OnTextingDeviceChangedCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // The typed arguments carry the dictionary result together with error, cancel flag
                // and userState.
                this.OnTextingDeviceChangedCompleted(this, new OnTextingDeviceChangedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void OnTextingDeviceChangedAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation> transportTypeOperations) {
            this.OnTextingDeviceChangedAsync(accountId, transportTypeOperations, null);
        }

        /// <summary>
        /// Lazily creates and caches the three OnTextingDeviceChanged delegates before the
        /// asynchronous call starts.
        /// </summary>
        public void OnTextingDeviceChangedAsync(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation> transportTypeOperations, object userState) {
            if ((this.onBeginOnTextingDeviceChangedDelegate == null)) {
                this.onBeginOnTextingDeviceChangedDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginOnTextingDeviceChanged);
            }
            if ((this.onEndOnTextingDeviceChangedDelegate == null)) {
                this.onEndOnTextingDeviceChangedDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndOnTextingDeviceChanged);
            }
            if ((this.onOnTextingDeviceChangedCompletedDelegate == null)) {
                this.onOnTextingDeviceChangedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOnTextingDeviceChangedCompleted);
            }
            // Two values are packed, account id first and collection second, in the order
            // OnBeginOnTextingDeviceChanged expects.
            base.InvokeAsync(this.onBeginOnTextingDeviceChangedDelegate, new object[] {
                        accountId,
                        transportTypeOperations}, this.onEndOnTextingDeviceChangedDelegate, this.onOnTextingDeviceChangedCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the device list upload, including the apiVersion, to the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginPutDevicesAndFeatures(string accountId, DeviceList deviceList, int apiVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutDevicesAndFeatures(accountId, deviceList, apiVersion, callback, asyncState);
        }

        /// <summary>
        /// Yields the DeviceList the service returns for the call begun by
        /// BeginPutDevicesAndFeatures.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeviceList IUserAccountDirector.EndPutDevicesAndFeatures(System.IAsyncResult result) {
            return base.Channel.EndPutDevicesAndFeatures(result);
        }

        /// <summary>
        /// The positions 0 accountId, 1 deviceList and 2 apiVersion mirror the array built in
        /// PutDevicesAndFeaturesAsync.
        /// </summary>
        private System.IAsyncResult OnBeginPutDevicesAndFeatures(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            DeviceList deviceList = ((DeviceList)(inValues[1]));
            int apiVersion = ((int)(inValues[2]));
            return ((IUserAccountDirector)(this)).BeginPutDevicesAndFeatures(accountId, deviceList, apiVersion, callback, asyncState);
        }

        /// <summary>
        /// The returned DeviceList becomes the sole element of e.Results.
        /// </summary>
        private object[] OnEndPutDevicesAndFeatures(System.IAsyncResult result) {
            DeviceList retVal = ((IUserAccountDirector)(this)).EndPutDevicesAndFeatures(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Turns the generic completion arguments into PutDevicesAndFeaturesCompletedEventArgs, but
        /// only when the event has a handler.
        /// </summary>
        private void OnPutDevicesAndFeaturesCompleted(object state) {
            if ((this.PutDevicesAndFeaturesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.PutDevicesAndFeaturesCompleted(this, new PutDevicesAndFeaturesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload with no userState. Overlapping uploads made through it share a null UserState
        /// in their completions.
        /// </summary>
        public void PutDevicesAndFeaturesAsync(string accountId, DeviceList deviceList, int apiVersion) {
            this.PutDevicesAndFeaturesAsync(accountId, deviceList, apiVersion, null);
        }

        /// <summary>
        /// Reuses the cached delegates when they already exist, so only the first call pays for
        /// creating them.
        /// </summary>
        public void PutDevicesAndFeaturesAsync(string accountId, DeviceList deviceList, int apiVersion, object userState) {
            if ((this.onBeginPutDevicesAndFeaturesDelegate == null)) {
                this.onBeginPutDevicesAndFeaturesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginPutDevicesAndFeatures);
            }
            if ((this.onEndPutDevicesAndFeaturesDelegate == null)) {
                this.onEndPutDevicesAndFeaturesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndPutDevicesAndFeatures);
            }
            if ((this.onPutDevicesAndFeaturesCompletedDelegate == null)) {
                this.onPutDevicesAndFeaturesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutDevicesAndFeaturesCompleted);
            }
            // Packs accountId, deviceList and apiVersion as a three-value array for
            // OnBeginPutDevicesAndFeatures.
            base.InvokeAsync(this.onBeginPutDevicesAndFeaturesDelegate, new object[] {
                        accountId,
                        deviceList,
                        apiVersion}, this.onEndPutDevicesAndFeaturesDelegate, this.onPutDevicesAndFeaturesCompletedDelegate, userState);
        }

        /// <summary>
        /// This operation takes a single request object instead of separate parameters, so the
        /// packed array has one element.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetEasyZapperAccountDetails(GetEasyZapperAccountDetailsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEasyZapperAccountDetails(request, callback, asyncState);
        }

        /// <summary>
        /// Returns the EasyZapperAccountDetailsResponse for the request sent by
        /// BeginGetEasyZapperAccountDetails.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EasyZapperAccountDetailsResponse IUserAccountDirector.EndGetEasyZapperAccountDetails(System.IAsyncResult result) {
            return base.Channel.EndGetEasyZapperAccountDetails(result);
        }

        /// <summary>
        /// Reads the lone request at index 0, and a wrong type there fails the cast.
        /// </summary>
        private System.IAsyncResult OnBeginGetEasyZapperAccountDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetEasyZapperAccountDetailsRequest request = ((GetEasyZapperAccountDetailsRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetEasyZapperAccountDetails(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the details response for delivery through the completion handler.
        /// </summary>
        private object[] OnEndGetEasyZapperAccountDetails(System.IAsyncResult result) {
            EasyZapperAccountDetailsResponse retVal = ((IUserAccountDirector)(this)).EndGetEasyZapperAccountDetails(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetEasyZapperAccountDetailsCompleted with the typed arguments when it has
        /// subscribers, and otherwise does nothing.
        /// </summary>
        private void OnGetEasyZapperAccountDetailsCompleted(object state) {
            if ((this.GetEasyZapperAccountDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEasyZapperAccountDetailsCompleted(this, new GetEasyZapperAccountDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetEasyZapperAccountDetailsAsync(GetEasyZapperAccountDetailsRequest request) {
            this.GetEasyZapperAccountDetailsAsync(request, null);
        }

        /// <summary>
        /// Creates the three delegates on first use and then starts the details request.
        /// </summary>
        public void GetEasyZapperAccountDetailsAsync(GetEasyZapperAccountDetailsRequest request, object userState) {
            if ((this.onBeginGetEasyZapperAccountDetailsDelegate == null)) {
                this.onBeginGetEasyZapperAccountDetailsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetEasyZapperAccountDetails);
            }
            if ((this.onEndGetEasyZapperAccountDetailsDelegate == null)) {
                this.onEndGetEasyZapperAccountDetailsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetEasyZapperAccountDetails);
            }
            if ((this.onGetEasyZapperAccountDetailsCompletedDelegate == null)) {
                this.onGetEasyZapperAccountDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEasyZapperAccountDetailsCompleted);
            }
            // A one-element array holds the request object that OnBeginGetEasyZapperAccountDetails
            // unpacks at index 0.
            base.InvokeAsync(this.onBeginGetEasyZapperAccountDetailsDelegate, new object[] {
                        request}, this.onEndGetEasyZapperAccountDetailsDelegate, this.onGetEasyZapperAccountDetailsCompletedDelegate, userState);
        }

        /// <summary>
        /// Hands the migration request object to the channel proxy unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginMigrateEasyZapperAccount(MigrateEasyZapperAccountRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMigrateEasyZapperAccount(request, callback, asyncState);
        }

        /// <summary>
        /// Yields the MigrateEasyZapperAccountResponse once the migration call completes, and
        /// throws on a fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MigrateEasyZapperAccountResponse IUserAccountDirector.EndMigrateEasyZapperAccount(System.IAsyncResult result) {
            return base.Channel.EndMigrateEasyZapperAccount(result);
        }

        /// <summary>
        /// Unpacks the single migration request packed by MigrateEasyZapperAccountAsync.
        /// </summary>
        private System.IAsyncResult OnBeginMigrateEasyZapperAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MigrateEasyZapperAccountRequest request = ((MigrateEasyZapperAccountRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginMigrateEasyZapperAccount(request, callback, asyncState);
        }

        /// <summary>
        /// Places the migration response in the results array.
        /// </summary>
        private object[] OnEndMigrateEasyZapperAccount(System.IAsyncResult result) {
            MigrateEasyZapperAccountResponse retVal = ((IUserAccountDirector)(this)).EndMigrateEasyZapperAccount(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Delivers the migration outcome to MigrateEasyZapperAccountCompleted subscribers. With no
        /// subscribers, even a failed migration goes unreported.
        /// </summary>
        private void OnMigrateEasyZapperAccountCompleted(object state) {
            if ((this.MigrateEasyZapperAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.MigrateEasyZapperAccountCompleted(this, new MigrateEasyZapperAccountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the migration with no userState.
        /// </summary>
        public void MigrateEasyZapperAccountAsync(MigrateEasyZapperAccountRequest request) {
            this.MigrateEasyZapperAccountAsync(request, null);
        }

        /// <summary>
        /// Caches the migration delegates in their fields on first use before InvokeAsync starts
        /// the call.
        /// </summary>
        public void MigrateEasyZapperAccountAsync(MigrateEasyZapperAccountRequest request, object userState) {
            if ((this.onBeginMigrateEasyZapperAccountDelegate == null)) {
                this.onBeginMigrateEasyZapperAccountDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginMigrateEasyZapperAccount);
            }
            if ((this.onEndMigrateEasyZapperAccountDelegate == null)) {
                this.onEndMigrateEasyZapperAccountDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndMigrateEasyZapperAccount);
            }
            if ((this.onMigrateEasyZapperAccountCompletedDelegate == null)) {
                this.onMigrateEasyZapperAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMigrateEasyZapperAccountCompleted);
            }
            // Packs only the request, matching the one index OnBeginMigrateEasyZapperAccount
            // reads.
            base.InvokeAsync(this.onBeginMigrateEasyZapperAccountDelegate, new object[] {
                        request}, this.onEndMigrateEasyZapperAccountDelegate, this.onMigrateEasyZapperAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the devices-and-activities migration request through the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginMigrateDevicesAndActivities(MigrateHarmonyPlatformDevicesAndActivitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMigrateDevicesAndActivities(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the call started by BeginMigrateDevicesAndActivities and returns its response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MigrateHarmonyPlatformDevicesAndActivitiesResponse IUserAccountDirector.EndMigrateDevicesAndActivities(System.IAsyncResult result) {
            return base.Channel.EndMigrateDevicesAndActivities(result);
        }

        /// <summary>
        /// Casts index 0 back to the request type that MigrateDevicesAndActivitiesAsync packed.
        /// </summary>
        private System.IAsyncResult OnBeginMigrateDevicesAndActivities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MigrateHarmonyPlatformDevicesAndActivitiesRequest request = ((MigrateHarmonyPlatformDevicesAndActivitiesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginMigrateDevicesAndActivities(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the migration response for the completion handler.
        /// </summary>
        private object[] OnEndMigrateDevicesAndActivities(System.IAsyncResult result) {
            MigrateHarmonyPlatformDevicesAndActivitiesResponse retVal = ((IUserAccountDirector)(this)).EndMigrateDevicesAndActivities(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises MigrateDevicesAndActivitiesCompleted only when a handler is attached.
        /// </summary>
        private void OnMigrateDevicesAndActivitiesCompleted(object state) {
            if ((this.MigrateDevicesAndActivitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.MigrateDevicesAndActivitiesCompleted(this, new MigrateDevicesAndActivitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        public void MigrateDevicesAndActivitiesAsync(MigrateHarmonyPlatformDevicesAndActivitiesRequest request) {
            this.MigrateDevicesAndActivitiesAsync(request, null);
        }

        /// <summary>
        /// Lazily builds the migration delegates, which later calls reuse.
        /// </summary>
        public void MigrateDevicesAndActivitiesAsync(MigrateHarmonyPlatformDevicesAndActivitiesRequest request, object userState) {
            if ((this.onBeginMigrateDevicesAndActivitiesDelegate == null)) {
                this.onBeginMigrateDevicesAndActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginMigrateDevicesAndActivities);
            }
            if ((this.onEndMigrateDevicesAndActivitiesDelegate == null)) {
                this.onEndMigrateDevicesAndActivitiesDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndMigrateDevicesAndActivities);
            }
            if ((this.onMigrateDevicesAndActivitiesCompletedDelegate == null)) {
                this.onMigrateDevicesAndActivitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMigrateDevicesAndActivitiesCompleted);
            }
            // The request is the only packed value, read at index 0 by
            // OnBeginMigrateDevicesAndActivities.
            base.InvokeAsync(this.onBeginMigrateDevicesAndActivitiesDelegate, new object[] {
                        request}, this.onEndMigrateDevicesAndActivitiesDelegate, this.onMigrateDevicesAndActivitiesCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the account id and the existing and replacement device ids to the channel
        /// proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginReplaceUserDevice(string accountId, string existingDeviceId, string replacementDeviceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReplaceUserDevice(accountId, existingDeviceId, replacementDeviceId, callback, asyncState);
        }

        /// <summary>
        /// The service returns no value here, so this End only completes the call and throws if it
        /// failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IUserAccountDirector.EndReplaceUserDevice(System.IAsyncResult result) {
            base.Channel.EndReplaceUserDevice(result);
        }

        /// <summary>
        /// Reads accountId, existingDeviceId and replacementDeviceId from indices 0, 1 and 2. All
        /// three are strings, so swapping the two device ids in the packed array would not fail any
        /// cast.
        /// </summary>
        private System.IAsyncResult OnBeginReplaceUserDevice(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            string existingDeviceId = ((string)(inValues[1]));
            string replacementDeviceId = ((string)(inValues[2]));
            return ((IUserAccountDirector)(this)).BeginReplaceUserDevice(accountId, existingDeviceId, replacementDeviceId, callback, asyncState);
        }

        /// <summary>
        /// The End call is still made so that a service error is thrown here and ends up in the
        /// completion's Error.
        /// </summary>
        private object[] OnEndReplaceUserDevice(System.IAsyncResult result) {
            ((IUserAccountDirector)(this)).EndReplaceUserDevice(result);
            // There is no result to carry, so the results array is null.
            return null;
        }

        /// <summary>
        /// Raises ReplaceUserDeviceCompleted when it has subscribers.
        /// </summary>
        private void OnReplaceUserDeviceCompleted(object state) {
            if ((this.ReplaceUserDeviceCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs and omits e.Results, since the operation
                // returns nothing.
                this.ReplaceUserDeviceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void ReplaceUserDeviceAsync(string accountId, string existingDeviceId, string replacementDeviceId) {
            this.ReplaceUserDeviceAsync(accountId, existingDeviceId, replacementDeviceId, null);
        }

        /// <summary>
        /// Creates and caches the replace-device delegates on first use.
        /// </summary>
        public void ReplaceUserDeviceAsync(string accountId, string existingDeviceId, string replacementDeviceId, object userState) {
            if ((this.onBeginReplaceUserDeviceDelegate == null)) {
                this.onBeginReplaceUserDeviceDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginReplaceUserDevice);
            }
            if ((this.onEndReplaceUserDeviceDelegate == null)) {
                this.onEndReplaceUserDeviceDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndReplaceUserDevice);
            }
            if ((this.onReplaceUserDeviceCompletedDelegate == null)) {
                this.onReplaceUserDeviceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReplaceUserDeviceCompleted);
            }
            // The existing device id must come before the replacement id, matching the positions
            // OnBeginReplaceUserDevice reads.
            base.InvokeAsync(this.onBeginReplaceUserDeviceDelegate, new object[] {
                        accountId,
                        existingDeviceId,
                        replacementDeviceId}, this.onEndReplaceUserDeviceDelegate, this.onReplaceUserDeviceCompletedDelegate, userState);
        }

        /// <summary>
        /// Requests the protocol list for one account from the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetProtocolList(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProtocolList(accountId, callback, asyncState);
        }

        /// <summary>
        /// Returns the ProtocolList produced by the call begun with BeginGetProtocolList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProtocolList IUserAccountDirector.EndGetProtocolList(System.IAsyncResult result) {
            return base.Channel.EndGetProtocolList(result);
        }

        /// <summary>
        /// Unpacks the single account id string at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetProtocolList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountId = ((string)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetProtocolList(accountId, callback, asyncState);
        }

        /// <summary>
        /// Wraps the protocol list as the only result.
        /// </summary>
        private object[] OnEndGetProtocolList(System.IAsyncResult result) {
            ProtocolList retVal = ((IUserAccountDirector)(this)).EndGetProtocolList(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Converts the completion arguments into GetProtocolListCompletedEventArgs for
        /// subscribers, if there are any.
        /// </summary>
        private void OnGetProtocolListCompleted(object state) {
            if ((this.GetProtocolListCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProtocolListCompleted(this, new GetProtocolListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Starts the lookup with a null userState.
        /// </summary>
        public void GetProtocolListAsync(string accountId) {
            this.GetProtocolListAsync(accountId, null);
        }

        /// <summary>
        /// Lazily creates the protocol-list delegates, then starts the call through InvokeAsync.
        /// </summary>
        public void GetProtocolListAsync(string accountId, object userState) {
            if ((this.onBeginGetProtocolListDelegate == null)) {
                this.onBeginGetProtocolListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetProtocolList);
            }
            if ((this.onEndGetProtocolListDelegate == null)) {
                this.onEndGetProtocolListDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetProtocolList);
            }
            if ((this.onGetProtocolListCompletedDelegate == null)) {
                this.onGetProtocolListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProtocolListCompleted);
            }
            // The account id is the only packed value, in the position OnBeginGetProtocolList
            // expects.
            base.InvokeAsync(this.onBeginGetProtocolListDelegate, new object[] {
                        accountId}, this.onEndGetProtocolListDelegate, this.onGetProtocolListCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the clone request object straight to the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginCloneAccount(CloneAccountDTO cloneAccountDTO, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCloneAccount(cloneAccountDTO, callback, asyncState);
        }

        /// <summary>
        /// Completes the clone call and returns the service's CloneAccountResponse. A fault during
        /// cloning is thrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CloneAccountResponse IUserAccountDirector.EndCloneAccount(System.IAsyncResult result) {
            return base.Channel.EndCloneAccount(result);
        }
    }
}
#pragma warning restore 1591
