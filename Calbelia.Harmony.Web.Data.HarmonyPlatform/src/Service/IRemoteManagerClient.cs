/*
 * Declares the asynchronous contract for remote records: looking a remote up by RemoteId or by
 * serial number, adding one from a RemoteInfo, saving its properties and pairings, and reading,
 * reporting or flagging its sync state. As in the other clients, each void ...Async call reports
 * through the Completed event of the same name. RegisterSuccessfulCompileCompleted uses the base
 * AsyncCompletedEventArgs, so it signals only completion, error or cancellation and the user
 * state, with no result value.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IRemoteManagerClient
    {
        event EventHandler<HarmonyPlatform.RemoteManager.AddRemoteByModeCompletedEventArgs> AddRemoteByModeCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.GetRemoteCompletedEventArgs> GetRemoteCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.GetSyncStatusCompletedEventArgs> GetSyncStatusCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.NotifySyncStatusCompletedEventArgs> NotifySyncStatusCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.PingCompletedEventArgs> PingCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.SaveRemotePropertiesCompletedEventArgs> SaveRemotePropertiesCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.SavePairingsCompletedEventArgs> SavePairingsCompleted;
        event EventHandler<AsyncCompletedEventArgs> RegisterSuccessfulCompileCompleted;
        event EventHandler<HarmonyPlatform.RemoteManager.SetRemoteSyncRequiredCompletedEventArgs> SetRemoteSyncRequiredCompleted;
        void AddRemoteByModeAsync(HarmonyPlatform.RemoteManager.RemoteInfo remoteInfo, object userState);
        /// <summary>
        /// Looks the remote up by a serial number string instead of a RemoteId, and reports on
        /// GetGlobalRemoteCompleted, not GetRemoteCompleted.
        /// </summary>
        void GetGlobalRemoteAsync(string serialNumber);
        void GetGlobalRemoteAsync(string serialNumber, object userState);
        void GetRemoteAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId);
        void GetRemoteAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, object userState);
        void GetSyncStatusAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, object userState);
        void NotifySyncStatusAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, HarmonyPlatform.RemoteManager.SyncStatus syncStatus, object userState);
        void PingAsync();
        void PingAsync(object userState);
        /// <summary>
        /// The last parameter is named asyncState here, but it sits in the same position as
        /// userState in the other methods.
        /// </summary>
        void SavePairingsAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, ObservableCollection<HarmonyPlatform.RemoteManager.PairingInfo> pairingInfoList, object asyncState);
        void SaveRemotePropertiesAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, HarmonyPlatform.RemoteManager.RemoteProperties remoteProperties, object userState);
        /// <summary>
        /// lastSyncDate is supplied by the caller and passed as a DateTime; this contract does not
        /// take it from the clock.
        /// </summary>
        void RegisterSuccessfulCompileAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, System.DateTime lastSyncDate);
        void RegisterSuccessfulCompileAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, System.DateTime lastSyncDate, object userState);
        void SetRemoteSyncRequiredAsync(HarmonyPlatform.RemoteManager.RemoteId remoteId, bool isRemoteSyncRequired, object userState);
    }
}
