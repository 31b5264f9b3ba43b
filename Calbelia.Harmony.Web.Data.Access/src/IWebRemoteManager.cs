using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Contract for remote records, sync state, pairings and firmware. The address properties are
    /// read-only, so they cannot be set through this interface.
    /// </summary>
    public interface IWebRemoteManager
    {
        /// <summary>
        /// Gets the push server address configured in the remote manager
        /// </summary>
        string PushServerAddress { get; }

        /// <summary>
        /// Gets the software update service address configured in the remote manager
        /// </summary>
        string SoftwareUpdateServiceAddress { get; }
        /// <summary>
        /// Gets the software update service address which is appended with services/features to configured in the remote manager
        /// </summary>
        string SoftwareUpdateService_FeaturesAddress { get; }


        /// <summary>
		/// Retrieves latest cache of Remote information from the server.
		/// </summary>
		/// <param name="remoteId">
		/// Is set to the RemoteId object that contains the remote identifier.
		/// </param>
		/// <param name="callback">
		/// Will be called with the remote information and the response data.
		/// </param>
		/// <param name="userState">
		/// User state that will be passed back to the caller.
		/// </param>
        void GetRemoteAsync(RemoteId remoteId, Action<Remote, ResponseData> callback, object userState);

        /// <summary>
        /// Gets a registered remote's information based using its serial number.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the registered remote.</param>
        /// <param name="callback">Call back method invoked after retreiving the remote.</param>
        /// <param name="userState">User state that will be passed back to the caller.</param>
        void GetGlobalRemoteAsync(string serialNumber, Action<Web.RemoteManager.GlobalRemote, ResponseData> callback, object userState);

        /// <summary>
        /// Notifies the serve that the remote associated with the jabber Id
        /// being passed has been synchronized to the remote. This will cause the
        /// server to remove the remote from the server's internal remote-sync-required list.
        /// </summary>
        /// <param name="remoteId">Remote identifier.</param>
        /// <param name="lastSyncDate">UTC date time the actual remote was synchronized with the data in the server.</param>
        /// <param name="callback">Passes ResponseData and Datetime object back to caller.</param>
        /// <param name="userState">User state that will be passed back to the caller.</param>
        void RegisterSuccessfulCompileAsync(RemoteId remoteId, DateTime lastSyncDate, Action<ResponseData, DateTime?> callback, object userState);

        /// <summary>
        /// Notifies the server of the sync status of the remote.
        /// </summary>
        /// <param name="remoteId">Remote identifier.</param>
        /// <param name="syncStatus">Sync status of the remote, such as 'syncing'.</param>
        /// <param name="callback">Passes SyncStatus and ResponseData back to caller.</param>
        /// <param name="userState">User state that will be passed back to the caller.</param>
        void NotifySyncStatusAsync(RemoteId remoteId, SyncStatus syncStatus, Action<SyncStatus, ResponseData> callback, object userState);

        /// <summary>
        /// To get Sync status
        /// </summary>
        void GetSyncStatus(RemoteId remoteId, Action<SyncStatus, ResponseData> callback, object asyncState);

        /// <summary>
        /// Retrieves the latest firmware information from the server.
        /// </summary>
        /// <param name="requestUri">The URI to talk to in order to get latest Fw from the server.</param>
        /// <param name="callback">Callback to defer some actions</param>
        /// <param name="userState">User state to return</param>
        void GetLatestFirmwareImageUpdate(string requestUri, Action<RemoteFirmware, ResponseData> callback, object userState = null);

        /// <summary>
        /// Checks the latest firmware it gets from the configuration file
        /// </summary>
        void CheckLatestFirmware(string skinid, string firmwareConfigUrl, string assetsPath, Action<RemoteFirmware, ResponseData> callback);

        /// <summary>
        /// Retrieves the latest firmware information from the server.
        /// </summary>
        /// <param name="remoteFirmware">Remote firmware object</param>
        /// <param name="callback">Callback to defer some actions</param>
        /// <param name="userState">User state to return</param>
        void DownloadFirmware(RemoteFirmware remoteFirmware, Action<RemoteFirmware, ResponseData> callback, object userState = null);

        /// <summary>
        /// Save pairingInfo list and notify server if remote has the latest compiled version.
        /// </summary>
        /// <param name="remoteId">Remote id</param>
        /// <param name="pairingInfoList">A list of pairinginfo with timestamp</param>    
        /// <param name="callback">Return responsedata</param>
        /// <param name="asyncState">state</param>
        void SavePairingsAsync(RemoteId remoteId, ObservableCollection<PairingInfo> pairingInfoList, Action<ResponseData> callback, object asyncState);

        /// <summary>
        /// Save RemoteProperties of remote.
        /// </summary>
        /// <param name="remoteId">Remote id</param>
        /// <param name="remoteProperties">Remote properties</param>
        /// <param name="callback">Return ResponseData</param>
        /// <param name="userState">state</param>
        void SaveRemoteProperties(RemoteId remoteId, RemoteProperties remoteProperties, Action<ResponseData> callback, object userState);

        /// <summary>
        /// Async	 method that starts a request to set remote is sync_required flag for remote id. true = This means that next time the remote calls 
        /// the Check_Sync_Required, the server would reply with 'Yes' so the remote would 
        /// try to re-sync again.  false = This means that the server should reply with a 'No' when the remote is polling.
        /// </summary>
        /// <param name="remoteId">
        /// Remote identifier of the remote for which the flag is being set.
        /// </param>
        /// <param name="isRemoteSyncRequired">
        /// true = This means that next time the remote calls 
        /// the Check_Sync_Required, the server would reply with 'Yes' so the remote would 
        /// try to re-sync again  false = This means that the server should reply with a 'No' when the remote is polling.
        /// </param>
        /// <param name="callback">Response message will be returned in the callback.</param>
        /// <param name="asyncState">An object that will be passed back as the UserState in the callback.</param>
        void SetRemoteSyncRequiredAsync(RemoteId remoteId, bool isRemoteSyncRequired, Action<ResponseData> callback, object asyncState);

        /// <summary>
        /// Add a remote by mode.
        /// </summary>
        /// <param name="remoteInfo">Information of the remote to add</param>
        /// <param name="callback">Returns remoteid back and responsedata</param>
        /// <param name="userState">state</param>
        void AddRemoteByMode(RemoteInfo remoteInfo, Action<RemoteId, ResponseData> callback, object userState);
    }
}
