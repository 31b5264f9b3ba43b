namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Web = Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// The accounts whose remotes and hubs are replaced, paired and updated, and the pairings the remote manager keeps.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The pairings saved through the remote manager, by the hub's remote id.</summary>
        public Dictionary<long, List<HarmonyPlatform.RemoteManager.PairingInfo>> SavedPairings { get; } = new Dictionary<long, List<HarmonyPlatform.RemoteManager.PairingInfo>>();

        private void AddRemoteAccounts()
        {
            // A controller hub user: a Harmony Hub (skin 99) in hub mode, synced before, whose product is a controller
            // device (its hub is replaced and a controller paired with the new one).
            AddAccount(660, "Controller", "Hub", "controllerhubuser", 60, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[660] = new[] { "IsControllerDevice" };
        }

        /// <summary>The account remote of that id as the remote manager answers it; null for one no account holds.</summary>
        public HarmonyPlatform.RemoteManager.Remote FindRemote(long remoteId)
        {
            var remote = Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes).FirstOrDefault(r => r.Id != null && Convert.ToInt64(r.Id.Value) == remoteId);
            return remote == null ? null : Web.ConversionHelper.Convert<HarmonyPlatform.AccountManager.Remote, HarmonyPlatform.RemoteManager.Remote>(remote);
        }
    }
}
