namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;
    using Remote = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Remote;
    using RemoteId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteId;
    using Web = Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// An account whose hub has several remotes paired with it, so the Buttons tab opens the button guide.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The names of the remotes paired with an account's hub (its product's pairings), by account id and skin.</summary>
        public Dictionary<long, Dictionary<int, string>> ProductPairings { get; } = new Dictionary<long, Dictionary<int, string>>();

        private void AddPairingAccounts()
        {
            // A Harmony Hub (skin 99) in hub mode, synced before, with a TV; a Harmony 300 (skin 78) and a keyboard
            // (skin 101) are paired with it, clients of the hub: the button guide lists both, and the keyboard picked
            // asks to add it first.
            AddAccount(691, "Pairing", "Hub", "pairinguser", 91, HubSkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            foreach (int skin in new[] { 78, 101 })
            {
                m_Accounts[m_Accounts.Count - 1].Remotes.Add(new Remote { Id = new RemoteId { Value = 91L * 10 + m_Accounts[m_Accounts.Count - 1].Remotes.Count }, SkinId = skin,
                    SerialNumber = "91" + skin, Mode = (int)Web.REMOTE_MODE.CLIENT, HubRemoteId = 91, OriginalProductIdentifier = skin.ToString() });
            }
            // the hub's product names the remotes paired with it, and maps its entertainment devices' root buttons
            // (a home control product in hub mode: the Harmony 300's buttons list its entertainment devices)
            ProductPairings[691] = new Dictionary<int, string> { { 78, "Harmony 300" }, { 101, "Harmony Keyboard" } };
            ProductCapabilities[691] = new[] { "ProductSupportsRootButtonMapping" };
        }
    }
}
