/*
 * Provides event-based asynchronous calls on a WCF client for looking up support policies,
 * registering remotes and hubs, searching users securely, and querying products. The operations
 * share one chain. A public XxxAsync method lazily creates three cached delegates, packs its
 * arguments into an object array and hands everything to ClientBase.InvokeAsync. InvokeAsync calls
 * OnBeginXxx, which unpacks the array by position and calls the explicit Begin interface method
 * that forwards to the channel. When the reply arrives, OnEndXxx calls the matching End method and
 * wraps its single result in a one-element array, and OnXxxCompleted raises the Completed event
 * with the result, the error, the cancellation flag and the user state.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System;

    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        /// <summary>
        /// Starts the lookup for a single account and returns at once; the outcome is delivered
        /// only through the completed event that OnGetCustomerSupportPolicyByAccountIdCompleted
        /// raises, and userState comes back unchanged in that event's arguments so callers can tell
        /// concurrent requests apart.
        /// </summary>
        public void GetCustomerSupportPolicyByAccountIdAsync(AccountId accountId, object userState) {
            // The three delegates are built only on the first call and kept in fields, so every
            // later call on this client instance reuses the same objects instead of allocating new
            // ones.
            if ((this.onBeginGetCustomerSupportPolicyByAccountIdDelegate == null)) {
                this.onBeginGetCustomerSupportPolicyByAccountIdDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetCustomerSupportPolicyByAccountId);
            }
            if ((this.onEndGetCustomerSupportPolicyByAccountIdDelegate == null)) {
                this.onEndGetCustomerSupportPolicyByAccountIdDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetCustomerSupportPolicyByAccountId);
            }
            // The completion callback is a SendOrPostCallback because InvokeAsync posts it through
            // the synchronization context captured when the operation started; the completed event
            // therefore fires on that context, for example a UI thread, rather than on the thread
            // that received the reply.
            if ((this.onGetCustomerSupportPolicyByAccountIdCompletedDelegate == null)) {
                this.onGetCustomerSupportPolicyByAccountIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomerSupportPolicyByAccountIdCompleted);
            }
            // The single accountId goes in at index 0 of the argument array, and the begin
            // delegate reads it back from that position, so the two must stay in step.
            base.InvokeAsync(this.onBeginGetCustomerSupportPolicyByAccountIdDelegate, new object[] {
                        accountId}, this.onEndGetCustomerSupportPolicyByAccountIdDelegate, this.onGetCustomerSupportPolicyByAccountIdCompletedDelegate, userState);
        }
        /// <summary>
        /// Explicit interface implementation hidden from IntelliSense by the Advanced browsable
        /// state; it is reachable only through an IUserAccountDirector reference and forwards
        /// straight to the channel. The channel invokes callback when the reply arrives and carries
        /// asyncState through to the resulting IAsyncResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetCustomerSupportPolicyForAccountIds(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomerSupportPolicyForAccountIds(accountIds, callback, asyncState);
        }
        /// <summary>
        /// Must receive the IAsyncResult returned by the matching Begin call; service faults and
        /// communication errors surface here as exceptions thrown from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HouseholdSupportPolicy IUserAccountDirector.EndGetCustomerSupportPolicyForAccountIds(System.IAsyncResult result) {
            return base.Channel.EndGetCustomerSupportPolicyForAccountIds(result);
        }

        /// <summary>
        /// Adapter with the BeginOperationDelegate signature that InvokeAsync expects. Index 0
        /// holds the ObservableCollection packed by GetCustomerSupportPolicyForAccountIdsAsync, and
        /// the cast throws InvalidCastException if a different type is ever placed there.
        /// </summary>
        private System.IAsyncResult OnBeginGetCustomerSupportPolicyForAccountIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds = ((System.Collections.ObjectModel.ObservableCollection<AccountId>)(inValues[0]));
            // The cast to the interface is required because
            // BeginGetCustomerSupportPolicyForAccountIds is implemented explicitly and cannot be
            // called by name on this.
            return ((IUserAccountDirector)(this)).BeginGetCustomerSupportPolicyForAccountIds(accountIds, callback, asyncState);
        }

        /// <summary>
        /// Matches EndOperationDelegate: InvokeAsync expects an object array of results, so the
        /// single HouseholdSupportPolicy becomes element 0. An exception thrown by End is not
        /// caught here; InvokeAsync records it and reports it as the Error of the completed event.
        /// </summary>
        private object[] OnEndGetCustomerSupportPolicyForAccountIds(System.IAsyncResult result) {
            HouseholdSupportPolicy retVal = ((IUserAccountDirector)(this)).EndGetCustomerSupportPolicyForAccountIds(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the posted callback; state is the InvokeAsyncCompletedEventArgs that InvokeAsync
        /// built from the end delegate's array or from the captured exception.
        /// </summary>
        private void OnGetCustomerSupportPolicyForAccountIdsCompleted(object state) {
            // With no handlers attached the result is dropped, and nothing else records that the
            // call finished.
            if ((this.GetCustomerSupportPolicyForAccountIdsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                // The one-element array from OnEndGetCustomerSupportPolicyForAccountIds is passed
                // on together with the error, the cancellation flag and the caller's userState, so
                // handlers should check Error before reading the result.
                this.GetCustomerSupportPolicyForAccountIdsCompleted(this, new GetCustomerSupportPolicyForAccountIdsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that passes a null userState to the overload below.
        /// </summary>
        public void GetCustomerSupportPolicyForAccountIdsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds) {
            this.GetCustomerSupportPolicyForAccountIdsAsync(accountIds, null);
        }

        /// <summary>
        /// Same flow as the single-account lookup but for a collection of accounts. The collection
        /// reference itself is placed in the argument array and handed on, so the one the caller
        /// passed in is what reaches the Begin method.
        /// </summary>
        public void GetCustomerSupportPolicyForAccountIdsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, object userState) {
            if ((this.onBeginGetCustomerSupportPolicyForAccountIdsDelegate == null)) {
                this.onBeginGetCustomerSupportPolicyForAccountIdsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetCustomerSupportPolicyForAccountIds);
            }
            if ((this.onEndGetCustomerSupportPolicyForAccountIdsDelegate == null)) {
                this.onEndGetCustomerSupportPolicyForAccountIdsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetCustomerSupportPolicyForAccountIds);
            }
            if ((this.onGetCustomerSupportPolicyForAccountIdsCompletedDelegate == null)) {
                this.onGetCustomerSupportPolicyForAccountIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomerSupportPolicyForAccountIdsCompleted);
            }
            // The array has one slot, read back as index 0 by
            // OnBeginGetCustomerSupportPolicyForAccountIds.
            base.InvokeAsync(this.onBeginGetCustomerSupportPolicyForAccountIdsDelegate, new object[] {
                        accountIds}, this.onEndGetCustomerSupportPolicyForAccountIdsDelegate, this.onGetCustomerSupportPolicyForAccountIdsCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes a collection of account ids despite the singular operation name and forwards it
        /// unchanged to the channel; the reply is a UnifiedSupportPolicy rather than the
        /// HouseholdSupportPolicy of the operation above.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetUnifiedSupportPolicyForAccountId(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUnifiedSupportPolicyForAccountId(accountIds, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault reported for the call that produced result; the completed flow turns
        /// such an exception into the event's Error.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnifiedSupportPolicy IUserAccountDirector.EndGetUnifiedSupportPolicyForAccountId(System.IAsyncResult result) {
            return base.Channel.EndGetUnifiedSupportPolicyForAccountId(result);
        }
        
        /// <summary>
        /// Reads the collection that GetUnifiedSupportPolicyForAccountIdAsync stored at index 0 of
        /// inValues.
        /// </summary>
        private System.IAsyncResult OnBeginGetUnifiedSupportPolicyForAccountId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds = ((System.Collections.ObjectModel.ObservableCollection<AccountId>)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetUnifiedSupportPolicyForAccountId(accountIds, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the UnifiedSupportPolicy as the only element so the completed event arguments can
        /// hand it out.
        /// </summary>
        private object[] OnEndGetUnifiedSupportPolicyForAccountId(System.IAsyncResult result) {
            UnifiedSupportPolicy retVal = ((IUserAccountDirector)(this)).EndGetUnifiedSupportPolicyForAccountId(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetUnifiedSupportPolicyForAccountIdCompleted on the captured context, or does
        /// nothing when no handler is attached.
        /// </summary>
        private void OnGetUnifiedSupportPolicyForAccountIdCompleted(object state) {
            if ((this.GetUnifiedSupportPolicyForAccountIdCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnifiedSupportPolicyForAccountIdCompleted(this, new GetUnifiedSupportPolicyForAccountIdCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }

                /// <summary>
                /// Passes a null userState to the full overload.
                /// </summary>
                public void GetUnifiedSupportPolicyForAccountIdAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds) {
            this.GetUnifiedSupportPolicyForAccountIdAsync(accountIds, null);
        }
        
        /// <summary>
        /// Lazily creates the three delegates for this operation, then starts the call with the
        /// account collection at index 0.
        /// </summary>
        public void GetUnifiedSupportPolicyForAccountIdAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, object userState) {
            if ((this.onBeginGetUnifiedSupportPolicyForAccountIdDelegate == null)) {
                this.onBeginGetUnifiedSupportPolicyForAccountIdDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetUnifiedSupportPolicyForAccountId);
            }
            if ((this.onEndGetUnifiedSupportPolicyForAccountIdDelegate == null)) {
                this.onEndGetUnifiedSupportPolicyForAccountIdDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetUnifiedSupportPolicyForAccountId);
            }
            if ((this.onGetUnifiedSupportPolicyForAccountIdCompletedDelegate == null)) {
                this.onGetUnifiedSupportPolicyForAccountIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnifiedSupportPolicyForAccountIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetUnifiedSupportPolicyForAccountIdDelegate, new object[] {
                        accountIds}, this.onEndGetUnifiedSupportPolicyForAccountIdDelegate, this.onGetUnifiedSupportPolicyForAccountIdCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends the account and the device details to the channel in the order the contract
        /// declares: USB vendor id, USB product id, the integer remoteSkin value and the serial
        /// number.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginAddRemote(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddRemote(accountId, usbVid, usbPid, remoteSkin, serialNumber, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the RemoteId the service reports for the new remote, or throws the fault raised
        /// for that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteId IUserAccountDirector.EndAddRemote(System.IAsyncResult result) {
            return base.Channel.EndAddRemote(result);
        }
        
        /// <summary>
        /// The unpacking indexes mirror the packing order in AddRemoteAsync: accountId 0, usbVid 1,
        /// usbPid 2, remoteSkin 3, serialNumber 4. Reordering one side without the other passes
        /// values to the wrong parameters or fails on the casts.
        /// </summary>
        private System.IAsyncResult OnBeginAddRemote(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountId accountId = ((AccountId)(inValues[0]));
            string usbVid = ((string)(inValues[1]));
            string usbPid = ((string)(inValues[2]));
            // remoteSkin was boxed as an int when the array was built, and unboxing needs the
            // exact type, so changing the parameter to long on only one side would throw
            // InvalidCastException here.
            int remoteSkin = ((int)(inValues[3]));
            string serialNumber = ((string)(inValues[4]));
            return ((IUserAccountDirector)(this)).BeginAddRemote(accountId, usbVid, usbPid, remoteSkin, serialNumber, callback, asyncState);
        }
        
        /// <summary>
        /// The RemoteId becomes element 0 of the results array.
        /// </summary>
        private object[] OnEndAddRemote(System.IAsyncResult result) {
            RemoteId retVal = ((IUserAccountDirector)(this)).EndAddRemote(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the posted state into AddRemoteCompletedEventArgs for any handlers of
        /// AddRemoteCompleted.
        /// </summary>
        private void OnAddRemoteCompleted(object state) {
            if ((this.AddRemoteCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.AddRemoteCompleted(this, new AddRemoteCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
                /// <summary>
                /// Supplies a null userState to the six-argument overload.
                /// </summary>
                public void AddRemoteAsync(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber) {
            this.AddRemoteAsync(accountId, usbVid, usbPid, remoteSkin, serialNumber, null);
        }
        
        /// <summary>
        /// Starts AddRemote with lazily created, reused delegates; it returns before the service
        /// replies.
        /// </summary>
        public void AddRemoteAsync(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, object userState) {
            if ((this.onBeginAddRemoteDelegate == null)) {
                this.onBeginAddRemoteDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginAddRemote);
            }
            if ((this.onEndAddRemoteDelegate == null)) {
                this.onEndAddRemoteDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndAddRemote);
            }
            if ((this.onAddRemoteCompletedDelegate == null)) {
                this.onAddRemoteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddRemoteCompleted);
            }
            // Five arguments, packed in the positions that OnBeginAddRemote reads back.
            base.InvokeAsync(this.onBeginAddRemoteDelegate, new object[] {
                        accountId,
                        usbVid,
                        usbPid,
                        remoteSkin,
                        serialNumber}, this.onEndAddRemoteDelegate, this.onAddRemoteCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards the serial number, the email and the challenge bytes to the channel. The byte
        /// array is passed by reference here and is not copied anywhere in this code.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginSecureSearchUser(string serialNumber, string email, byte[] challenge, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSecureSearchUser(serialNumber, email, challenge, callback, asyncState);
        }

        /// <summary>
        /// Yields the SearchResult for the matching Begin call, or throws the fault the service
        /// returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResult IUserAccountDirector.EndSecureSearchUser(System.IAsyncResult result) {
            return base.Channel.EndSecureSearchUser(result);
        }

        /// <summary>
        /// Positions 0 to 2 hold serialNumber, email and challenge, in the order
        /// SecureSearchUserAsync packs them.
        /// </summary>
        private System.IAsyncResult OnBeginSecureSearchUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string serialNumber = ((string)(inValues[0]));
            string email = ((string)(inValues[1]));
            byte[] challenge = ((byte[])(inValues[2]));
            return ((IUserAccountDirector)(this)).BeginSecureSearchUser(serialNumber, email, challenge, callback, asyncState);
        }

        /// <summary>
        /// Wraps the SearchResult as the single result element.
        /// </summary>
        private object[] OnEndSecureSearchUser(System.IAsyncResult result) {
            SearchResult retVal = ((IUserAccountDirector)(this)).EndSecureSearchUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SecureSearchUserCompleted with the result, error, cancellation flag and
        /// userState, provided a handler exists.
        /// </summary>
        private void OnSecureSearchUserCompleted(object state) {
            if ((this.SecureSearchUserCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.SecureSearchUserCompleted(this, new SecureSearchUserCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }

                /// <summary>
                /// Passes a null userState to the overload that takes one.
                /// </summary>
                public void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge) {
            this.SecureSearchUserAsync(serialNumber, email, challenge, null);
        }
        
        /// <summary>
        /// Creates the delegates on first use and starts the search; the outcome is reported only
        /// through SecureSearchUserCompleted.
        /// </summary>
        public void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge, object userState) {
            if ((this.onBeginSecureSearchUserDelegate == null)) {
                this.onBeginSecureSearchUserDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginSecureSearchUser);
            }
            if ((this.onEndSecureSearchUserDelegate == null)) {
                this.onEndSecureSearchUserDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndSecureSearchUser);
            }
            if ((this.onSecureSearchUserCompletedDelegate == null)) {
                this.onSecureSearchUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSecureSearchUserCompleted);
            }
            // The order serialNumber, email, challenge must match the indexes 0, 1, 2 read in
            // OnBeginSecureSearchUser.
            base.InvokeAsync(this.onBeginSecureSearchUserDelegate, new object[] {
                        serialNumber,
                        email,
                        challenge}, this.onEndSecureSearchUserDelegate, this.onSecureSearchUserCompletedDelegate, userState);
        }

        /// <summary>
        /// Registers a remote described by a single RemoteInfo object rather than by separate
        /// fields; like AddRemote, it yields a RemoteId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginAddRemoteToAccount(RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddRemoteToAccount(remoteInfo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteId IUserAccountDirector.EndAddRemoteToAccount(System.IAsyncResult result) {
            return base.Channel.EndAddRemoteToAccount(result);
        }

        /// <summary>
        /// The single RemoteInfo is read from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginAddRemoteToAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteInfo remoteInfo = ((RemoteInfo)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginAddRemoteToAccount(remoteInfo, callback, asyncState);
        }
        
        /// <summary>
        /// The RemoteId is boxed as element 0 for the completed event arguments.
        /// </summary>
        private object[] OnEndAddRemoteToAccount(System.IAsyncResult result) {
            RemoteId retVal = ((IUserAccountDirector)(this)).EndAddRemoteToAccount(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddRemoteToAccountCompleted when a handler is attached; otherwise the result is
        /// discarded.
        /// </summary>
        private void OnAddRemoteToAccountCompleted(object state) {
            if ((this.AddRemoteToAccountCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.AddRemoteToAccountCompleted(this, new AddRemoteToAccountCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
                /// <summary>
                /// Forwards to the overload with a null userState.
                /// </summary>
                public void AddRemoteToAccountAsync(RemoteInfo remoteInfo) {
            this.AddRemoteToAccountAsync(remoteInfo, null);
        }
        
        /// <summary>
        /// Usual lazy creation of three delegates, then InvokeAsync with remoteInfo as the only
        /// argument.
        /// </summary>
        public void AddRemoteToAccountAsync(RemoteInfo remoteInfo, object userState) {
            if ((this.onBeginAddRemoteToAccountDelegate == null)) {
                this.onBeginAddRemoteToAccountDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginAddRemoteToAccount);
            }
            if ((this.onEndAddRemoteToAccountDelegate == null)) {
                this.onEndAddRemoteToAccountDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndAddRemoteToAccount);
            }
            if ((this.onAddRemoteToAccountCompletedDelegate == null)) {
                this.onAddRemoteToAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddRemoteToAccountCompleted);
            }
            base.InvokeAsync(this.onBeginAddRemoteToAccountDelegate, new object[] {
                        remoteInfo}, this.onEndAddRemoteToAccountDelegate, this.onAddRemoteToAccountCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes the remote details, a certificate string, a collection of pairing entries and
        /// client details, and forwards all four unchanged to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginAddRemoteByCertificate(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddRemoteByCertificate(remoteInfo, unitCertificate, pairingInfoList, clientInfo, callback, asyncState);
        }

        /// <summary>
        /// Produces the RemoteId for the certificate-based registration, or throws the fault for
        /// that call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteId IUserAccountDirector.EndAddRemoteByCertificate(System.IAsyncResult result) {
            return base.Channel.EndAddRemoteByCertificate(result);
        }

        /// <summary>
        /// Unpacks four values by position: remoteInfo 0, unitCertificate 1, pairingInfoList 2,
        /// clientInfo 3.
        /// </summary>
        private System.IAsyncResult OnBeginAddRemoteByCertificate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteInfo remoteInfo = ((RemoteInfo)(inValues[0]));
            string unitCertificate = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList = ((System.Collections.ObjectModel.ObservableCollection<PairingInfo>)(inValues[2]));
            ClientInfo clientInfo = ((ClientInfo)(inValues[3]));
            return ((IUserAccountDirector)(this)).BeginAddRemoteByCertificate(remoteInfo, unitCertificate, pairingInfoList, clientInfo, callback, asyncState);
        }

        /// <summary>
        /// Wraps the returned RemoteId in a one-element array.
        /// </summary>
        private object[] OnEndAddRemoteByCertificate(System.IAsyncResult result) {
            RemoteId retVal = ((IUserAccountDirector)(this)).EndAddRemoteByCertificate(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddRemoteByCertificateCompleted on the captured context if a handler exists.
        /// </summary>
        private void OnAddRemoteByCertificateCompleted(object state) {
            if ((this.AddRemoteByCertificateCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.AddRemoteByCertificateCompleted(this, new AddRemoteByCertificateCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
                /// <summary>
                /// Passes a null userState to the five-argument overload.
                /// </summary>
                public void AddRemoteByCertificateAsync(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo) {
            this.AddRemoteByCertificateAsync(remoteInfo, unitCertificate, pairingInfoList, clientInfo, null);
        }
        
        /// <summary>
        /// Starts AddRemoteByCertificate through InvokeAsync after ensuring the three cached
        /// delegates exist.
        /// </summary>
        public void AddRemoteByCertificateAsync(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, object userState) {
            if ((this.onBeginAddRemoteByCertificateDelegate == null)) {
                this.onBeginAddRemoteByCertificateDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginAddRemoteByCertificate);
            }
            if ((this.onEndAddRemoteByCertificateDelegate == null)) {
                this.onEndAddRemoteByCertificateDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndAddRemoteByCertificate);
            }
            if ((this.onAddRemoteByCertificateCompletedDelegate == null)) {
                this.onAddRemoteByCertificateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddRemoteByCertificateCompleted);
            }
            // Packing order that OnBeginAddRemoteByCertificate relies on: remoteInfo,
            // unitCertificate, pairingInfoList, clientInfo.
            base.InvokeAsync(this.onBeginAddRemoteByCertificateDelegate, new object[] {
                        remoteInfo,
                        unitCertificate,
                        pairingInfoList,
                        clientInfo}, this.onEndAddRemoteByCertificateDelegate, this.onAddRemoteByCertificateCompletedDelegate, userState);
        }

        /// <summary>
        /// Takes the same four inputs as BeginAddRemoteByCertificate but returns a
        /// ProvisionHubResponse instead of a RemoteId, so the two operations cannot share their end
        /// or completed handlers.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginProvisionHub(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginProvisionHub(remoteInfo, unitCertificate, pairingInfoList, clientInfo, callback, asyncState);
        }

        /// <summary>
        /// Returns the ProvisionHubResponse for this call, or throws the reported fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProvisionHubResponse IUserAccountDirector.EndProvisionHub(System.IAsyncResult result) {
            return base.Channel.EndProvisionHub(result);
        }

        /// <summary>
        /// Reads the four arguments in the same positions used by OnBeginAddRemoteByCertificate.
        /// </summary>
        private System.IAsyncResult OnBeginProvisionHub(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteInfo remoteInfo = ((RemoteInfo)(inValues[0]));
            string unitCertificate = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList = ((System.Collections.ObjectModel.ObservableCollection<PairingInfo>)(inValues[2]));
            ClientInfo clientInfo = ((ClientInfo)(inValues[3]));
            return ((IUserAccountDirector)(this)).BeginProvisionHub(remoteInfo, unitCertificate, pairingInfoList, clientInfo, callback, asyncState);
        }

        /// <summary>
        /// The ProvisionHubResponse is stored as element 0 of the results array.
        /// </summary>
        private object[] OnEndProvisionHub(System.IAsyncResult result) {
            ProvisionHubResponse retVal = ((IUserAccountDirector)(this)).EndProvisionHub(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises ProvisionHubCompleted when subscribed; the args carry the response, error,
        /// cancellation flag and userState.
        /// </summary>
        private void OnProvisionHubCompleted(object state) {
            if ((this.ProvisionHubCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.ProvisionHubCompleted(this, new ProvisionHubCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }
        
                /// <summary>
                /// Passes a null userState to the overload below.
                /// </summary>
                public void ProvisionHubAsync(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo) {
            this.ProvisionHubAsync(remoteInfo, unitCertificate, pairingInfoList, clientInfo, null);
        }
        
        /// <summary>
        /// Lazily creates the delegates, then starts ProvisionHub with the four arguments in their
        /// fixed order.
        /// </summary>
        public void ProvisionHubAsync(RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, ClientInfo clientInfo, object userState) {
            if ((this.onBeginProvisionHubDelegate == null)) {
                this.onBeginProvisionHubDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginProvisionHub);
            }
            if ((this.onEndProvisionHubDelegate == null)) {
                this.onEndProvisionHubDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndProvisionHub);
            }
            if ((this.onProvisionHubCompletedDelegate == null)) {
                this.onProvisionHubCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProvisionHubCompleted);
            }
            base.InvokeAsync(this.onBeginProvisionHubDelegate, new object[] {
                        remoteInfo,
                        unitCertificate,
                        pairingInfoList,
                        clientInfo}, this.onEndProvisionHubDelegate, this.onProvisionHubCompletedDelegate, userState);
        }

        /// <summary>
        /// Requests product information for a collection of accounts; the reply is a dictionary
        /// keyed by RemoteId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetAccountsProducts(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAccountsProducts(accountIds, callback, asyncState);
        }

        /// <summary>
        /// Returns the dictionary mapping each RemoteId to its ProductInfo, as built by the channel
        /// from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<RemoteId, ProductInfo> IUserAccountDirector.EndGetAccountsProducts(System.IAsyncResult result) {
            return base.Channel.EndGetAccountsProducts(result);
        }

        /// <summary>
        /// Reads the account collection stored at index 0 by GetAccountsProductsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAccountsProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds = ((System.Collections.ObjectModel.ObservableCollection<AccountId>)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetAccountsProducts(accountIds, callback, asyncState);
        }
        
        /// <summary>
        /// The whole dictionary is a single result element, not one element per entry.
        /// </summary>
        private object[] OnEndGetAccountsProducts(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<RemoteId, ProductInfo> retVal = ((IUserAccountDirector)(this)).EndGetAccountsProducts(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetAccountsProductsCompleted if any handler is attached.
        /// </summary>
        private void OnGetAccountsProductsCompleted(object state) {
            if ((this.GetAccountsProductsCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAccountsProductsCompleted(this, new GetAccountsProductsCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }

                /// <summary>
                /// Passes a null userState to the full overload.
                /// </summary>
                public void GetAccountsProductsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds) {
            this.GetAccountsProductsAsync(accountIds, null);
        }
        
        /// <summary>
        /// Starts the product lookup with the account collection as the only packed argument.
        /// </summary>
        public void GetAccountsProductsAsync(System.Collections.ObjectModel.ObservableCollection<AccountId> accountIds, object userState) {
            if ((this.onBeginGetAccountsProductsDelegate == null)) {
                this.onBeginGetAccountsProductsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.BeginOperationDelegate(this.OnBeginGetAccountsProducts);
            }
            if ((this.onEndGetAccountsProductsDelegate == null)) {
                this.onEndGetAccountsProductsDelegate = new System.ServiceModel.ClientBase<IUserAccountDirector>.EndOperationDelegate(this.OnEndGetAccountsProducts);
            }
            if ((this.onGetAccountsProductsCompletedDelegate == null)) {
                this.onGetAccountsProductsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAccountsProductsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAccountsProductsDelegate, new object[] {
                        accountIds}, this.onEndGetAccountsProductsDelegate, this.onGetAccountsProductsCompletedDelegate, userState);
        }

        /// <summary>
        /// Sends one ProductCapabilitiesRequest object and receives a ProductCapabilitiesResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IUserAccountDirector.BeginGetProductCapabilities(ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductCapabilities(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProductCapabilitiesResponse IUserAccountDirector.EndGetProductCapabilities(System.IAsyncResult result) {
            return base.Channel.EndGetProductCapabilities(result);
        }

        /// <summary>
        /// The request object comes from index 0 of inValues.
        /// </summary>
        private System.IAsyncResult OnBeginGetProductCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ProductCapabilitiesRequest request = ((ProductCapabilitiesRequest)(inValues[0]));
            return ((IUserAccountDirector)(this)).BeginGetProductCapabilities(request, callback, asyncState);
        }

        /// <summary>
        /// Wraps the ProductCapabilitiesResponse as the only result element.
        /// </summary>
        private object[] OnEndGetProductCapabilities(System.IAsyncResult result) {
            ProductCapabilitiesResponse retVal = ((IUserAccountDirector)(this)).EndGetProductCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetProductCapabilitiesCompleted through the captured context when handlers exist.
        /// </summary>
        private void OnGetProductCapabilitiesCompleted(object state) {
            if ((this.GetProductCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IUserAccountDirector>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductCapabilitiesCompleted(this, new GetProductCapabilitiesCompletedEventArgs(((object[])(e.Results)), e.Error, e.Cancelled, e.UserState));
            }
        }

                /// <summary>
                /// Passes a null userState to the overload that accepts one.
                /// </summary>
                public void GetProductCapabilitiesAsync(ProductCapabilitiesRequest request) {
            this.GetProductCapabilitiesAsync(request, null);
        }
    }
}
