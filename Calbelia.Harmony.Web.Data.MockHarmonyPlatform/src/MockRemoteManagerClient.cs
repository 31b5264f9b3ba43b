using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Supplies a fixed remote and a ping time. Several calls do nothing and raise no event, and
    /// others throw NotImplementedException.
    /// </summary>
    public class MockRemoteManagerClient : IRemoteManagerClient
    {
        /// <summary>
        /// Filled by Ninject field injection after construction.
        /// </summary>
        [Ninject.Core.Inject]
        public MockDataModel MockDataModel;


        /// <summary>
        /// Maps device ids to button-map modes. It is filled once, in the constructor.
        /// </summary>
        Dictionary<long, ButtonMapId> DeviceIdToModeMap;
        public MockRemoteManagerClient()
        {
            PopulateDeviceIdToModeMap();
        }
        #region IRemoteManagerClient Members
        public event EventHandler<PingCompletedEventArgs> PingCompleted;

        public void PingAsync()
        {
            PingAsync(null);
        }

        public void PingAsync(object userState)
        {
            // Completes with the local time at the moment of the call.
            PingCompleted.Invoke(this, new PingCompletedEventArgs(new object[] { DateTime.Now }, null, false, userState));
        }

        /// <summary>
        /// The empty handler keeps the delegate non-null, so the event can be raised without
        /// checking for subscribers.
        /// </summary>
        public event EventHandler<GetSyncStatusCompletedEventArgs> GetSyncStatusCompleted = delegate
        {
        };
        public event EventHandler<GetRemoteCompletedEventArgs> GetRemoteCompleted;

        public void GetRemoteAsync(RemoteId remoteId)
        {
            GetRemoteAsync(remoteId, null);
        }

        public void GetRemoteAsync(RemoteId remoteId, object userState)
        {
            // The account's remote of that id; for any other id the same unpersisted remote, with id 42 and skin 78. The
            // delegate is called directly, so a handler must already be attached.
            Remote remote = remoteId == null ? null : MockDataModel.FindRemote(Convert.ToInt64(remoteId.Value));
            GetRemoteCompleted(this, new GetRemoteCompletedEventArgs(new object[] { remote ?? new Remote {Id = new RemoteId {Value = 42L, IsPersisted = false}, SerialNumber = "EEEEEEE111112222AABC987766666666666673253829676389326EEEEEE", SkinId = 78 }}, null, false, userState));
        }

        public event System.EventHandler<AsyncCompletedEventArgs> RegisterSuccessfulCompileCompleted;

        public void RegisterSuccessfulCompileAsync(RemoteId remoteId, System.DateTime lastSyncDate)
        {
            RegisterSuccessfulCompileAsync(remoteId, lastSyncDate, null);
        }

        public void RegisterSuccessfulCompileAsync(RemoteId remoteId, System.DateTime lastSyncDate, object userState)
        {
            // the remote's last sync date is the compiled configuration's sync, as the platform records it
            foreach (var remote in MockDataModel.Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes)
                         .Where(r => r.Id != null && remoteId != null && r.Id.Value == remoteId.Value))
            {
                remote.LastSyncDate = lastSyncDate.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // With no subscriber the call finishes without any notification.
            if (RegisterSuccessfulCompileCompleted != null)
                RegisterSuccessfulCompileCompleted.Invoke(this, new AsyncCompletedEventArgs(null, false, userState));
        }

        private void PopulateDeviceIdToModeMap()
        {
            // Dictionary.Add throws on a repeated key, so each device id may appear only once.
            this.DeviceIdToModeMap = new Dictionary<long, ButtonMapId>();
            this.DeviceIdToModeMap.Add(120L, new ButtonMapId() { Value = "MyTvMode" });
            this.DeviceIdToModeMap.Add(113L, new ButtonMapId() { Value = "MyDvdMode" });
            this.DeviceIdToModeMap.Add(114L, new ButtonMapId() { Value = "MyCableMode" });
            this.DeviceIdToModeMap.Add(115L, new ButtonMapId() { Value = "MyAuxMode" });
        }
        #endregion

        #region IRemoteManagerClient Members


        /// <summary>
        /// Does nothing and raises no event, so a caller waiting for a completion never gets one.
        /// </summary>
        public void GetAllLocalesAsync()
        {

        }

        #endregion

        #region IRemoteManagerClient Members


        /// <summary>
        /// Answers with a sync status result, which carries nothing.
        /// </summary>
        public void GetSyncStatusAsync(RemoteId remoteId, object userState)
        {
            GetSyncStatusCompleted(this, new GetSyncStatusCompletedEventArgs(new object[] { new GetSyncStatusResult() }, null, false, userState));
        }

        #endregion

        #region IRemoteManagerClient Members

        public event EventHandler<SaveRemotePropertiesCompletedEventArgs> SaveRemotePropertiesCompleted;

        /// <summary>
        /// Saves nothing and never raises SaveRemotePropertiesCompleted.
        /// </summary>
        public void SaveRemotePropertiesAsync(RemoteId remoteId, RemoteProperties remoteProperties, object userState) { }

        public event EventHandler<SetRemoteSyncRequiredCompletedEventArgs> SetRemoteSyncRequiredCompleted;

        /// <summary>
        /// Sets the sync-required flag of the accounts' remote with that id and answers how many
        /// remotes took it.
        /// </summary>
        public void SetRemoteSyncRequiredAsync(RemoteId remoteId, System.Boolean isRemoteSyncRequired, object userState)
        {
            var remotes = MockDataModel.Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes)
                .Where(r => r.Id != null && remoteId != null && Convert.ToInt64(r.Id.Value) == Convert.ToInt64(remoteId.Value)).ToList();
            remotes.ForEach(r => r.IsSyncRequired = isRemoteSyncRequired);
            if (SetRemoteSyncRequiredCompleted != null)
            {
                SetRemoteSyncRequiredCompleted(this, new SetRemoteSyncRequiredCompletedEventArgs(new object[] { remotes.Count }, null, false, userState));
            }
        }

        public event EventHandler<NotifySyncStatusCompletedEventArgs> NotifySyncStatusCompleted;

        /// <summary>
        /// Takes note of a successful sync and answers with a result that carries nothing.
        /// </summary>
        public void NotifySyncStatusAsync(RemoteId remoteId, SyncStatus syncStatus, object userState)
        {
            // A successful sync leaves nothing to sync.
            if (syncStatus == SyncStatus.Successful)
            {
                MockDataModel.ConfigurationChanged = false;
            }
            if (NotifySyncStatusCompleted != null)
            {
                NotifySyncStatusCompleted(this, new NotifySyncStatusCompletedEventArgs(new object[] { new NotifySyncStatusResult() }, null, false, userState));
            }
        }
        #endregion

        #region IRemoteManagerClient Members


        public event EventHandler<SavePairingsCompletedEventArgs> SavePairingsCompleted;

        /// <summary>
        /// Keeps the pairings as the remote's (the hub's) saved pairings.
        /// </summary>
        public void SavePairingsAsync(RemoteId remoteId, ObservableCollection<PairingInfo> pairingInfoList, object asyncState)
        {
            MockDataModel.SavedPairings[Convert.ToInt64(remoteId.Value)] = new List<PairingInfo>(pairingInfoList ?? new ObservableCollection<PairingInfo>());
            if (SavePairingsCompleted != null)
            {
                SavePairingsCompleted(this, new SavePairingsCompletedEventArgs(new object[] { new SavePairingResult() }, null, false, asyncState));
            }
        }

        #endregion

        #region IRemoteManagerClient Members

        public event System.EventHandler<GetRemoteSettingsCompletedEventArgs> GetRemoteSettingsCompleted;

        public event System.EventHandler<SaveRemoteSettingsCompletedEventArgs> SaveRemoteSettingsCompleted;

        /// <summary>
        /// Neither settings call raises its completion event, so settings are never loaded or
        /// saved.
        /// </summary>
        public void GetRemoteSettingsAsync(RemoteId remoteId, object userState)
        {
        
        }

        public void SaveRemoteSettingsAsync(RemoteId remoteId, RemoteSettings remoteProperties, object userState) 
        {
        }

        #endregion

        #region IRemoteManagerClient Members

        public event EventHandler<GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;

        public void GetGlobalRemoteAsync(String serialNumber)
        {
            GetGlobalRemoteAsync(serialNumber, null);
        }

        /// <summary>
        /// Answers the global remote of a remote the mock platform holds whose serial number the
        /// given one (the plugged unit's Guid) ends with; null for a remote it doesn't know.
        /// </summary>
        public void GetGlobalRemoteAsync(String serialNumber, Object userState)
        {
            bool known = serialNumber != null && MockDataModel.Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes)
                .Any(r => !string.IsNullOrEmpty(r.SerialNumber) && serialNumber.EndsWith(r.SerialNumber, StringComparison.OrdinalIgnoreCase));
            if (GetGlobalRemoteCompleted != null)
            {
                GetGlobalRemoteCompleted(this, new GetGlobalRemoteCompletedEventArgs(new object[] { known ? new GlobalRemote() : null }, null, false, userState));
            }
        }

        public event EventHandler<AddRemoteByModeCompletedEventArgs> AddRemoteByModeCompleted;

        /// <summary>
        /// Adds the remote of that serial number to its account (the one it is already kept as, else a new one) in
        /// that mode, with its RF identity, the account's active remote where it has none; answers its id.
        /// </summary>
        public void AddRemoteByModeAsync(RemoteInfo remoteInfo, object userState)
        {
            long accountId = Convert.ToInt64(remoteInfo.AccountId.Value);
            var account = MockDataModel.Accounts.Find(a => a.Id != null && Convert.ToInt64(a.Id.Value) == accountId);
            var remote = account == null || account.Remotes == null ? null : account.Remotes.FirstOrDefault(r => r.SerialNumber == remoteInfo.SerialNumber);
            long remoteId = remote != null ? Convert.ToInt64(remote.Id.Value) : MockDataModel.AddRemote(accountId, remoteInfo.SkinId, remoteInfo.SerialNumber);
            remote = remote ?? (account == null ? null : account.Remotes.FirstOrDefault(r => Convert.ToInt64(r.Id.Value) == remoteId));
            if (remote != null)
            {
                remote.Mode = remoteInfo.Mode ?? remote.Mode;
                remote.RFID = remoteInfo.RFID;
                remote.RFEquadID = remoteInfo.RFEquadID;
                remote.IsActiveRemote |= !account.Remotes.Any(r => r.IsActiveRemote);
            }
            if (AddRemoteByModeCompleted != null)
            {
                AddRemoteByModeCompleted(this, new AddRemoteByModeCompletedEventArgs(new object[] { new RemoteId { Value = remoteId } }, null, false, userState));
            }
        }

        #endregion
    }
}
