namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account whose hub's sync fails when the hub is off Wi-Fi.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddSyncErrorAccounts()
        {
            // A Harmony Ultimate Hub (skin 97) set up on its own, synced before, with a TV; its product has no remote of its own
            // (NoRemoteState: the sync shows the hub's layout) and renews the hub's provisioning before each sync
            // (UPGRADE_ANYWHERE_RE_PROVISIONING), which first asks the hub for its firmware: a hub off Wi-Fi can't
            // ask, and the sync fails.
            AddAccount(692, "Wifi", "Hub", "hubwifiuser", 92, 97, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[692] = new[] { "NoRemoteState", "UPGRADE_ANYWHERE_RE_PROVISIONING" };
        }
    }
}
