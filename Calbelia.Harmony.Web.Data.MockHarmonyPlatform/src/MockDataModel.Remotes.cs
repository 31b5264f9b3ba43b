namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Web = Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// The accounts whose remotes and hubs are replaced, paired and updated, the pairings the remote manager keeps and the
    /// household's language.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The pairings saved through the remote manager, by the hub's remote id.</summary>
        public Dictionary<long, List<HarmonyPlatform.RemoteManager.PairingInfo>> SavedPairings { get; } = new Dictionary<long, List<HarmonyPlatform.RemoteManager.PairingInfo>>();

        /// <summary>The capabilities of an account's product that its set-up requires (an update on offer), by account id.</summary>
        public Dictionary<long, string[]> CapabilitiesRequiredForSetup { get; } = new Dictionary<long, string[]>();

        /// <summary>The household's default language, as last updated through the account manager.</summary>
        public string HouseholdDefaultLanguage { get; set; }

        private void AddRemoteAccounts()
        {
            // A controller hub user: a Harmony Hub (skin 99) in hub mode, synced before, whose product is a controller
            // device (its hub is replaced and a controller paired with the new one).
            AddAccount(660, "Controller", "Hub", "controllerhubuser", 60, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[660] = new[] { "IsControllerDevice" };

            // A Bluetooth remote user: a Harmony 300 (skin 78) whose product talks Bluetooth RF, no remote language chosen
            // yet (the language is picked before its first sync), in a household of its own.
            AddAccount(661, "Language", "Remote", "languageuser", 61, 78, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].HouseholdId = new HarmonyPlatform.AccountManager.HouseholdId { Value = 661 };
            ProductCapabilities[661] = new[] { "BLUETOOTH_RF" };

            // A smart keyboard user: a Harmony Hub (skin 99) in hub mode, synced before, whose product takes the smart
            // keyboard over USB (its Upgrade tab offers it), blasts IR over RF and has a serial the update server's streams know.
            AddAccount(662, "Keyboard", "Hub", "keyboarduser", 62, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "1234-5662";
            ProductCapabilities[662] = new[] { "USB_DEVICE", "IR_Blaster_RF_v1" };

            // A battery reporting remote's user: a Harmony Hub (skin 99) set up on its own, synced before, whose product
            // reports the remote's battery level; a hub of another serial plugged is a replacement (the hub sync decision).
            AddAccount(663, "Replace", "Remote", "replaceremoteuser", 63, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "5663";
            ProductCapabilities[663] = new[] { "BATTERY_LEVEL_REPORTING" };

            // A sync conflict user: a Harmony 300 (skin 78), synced before, whose product keeps the remote's library in step
            // (the dashboard checks the plugged remote for a sync conflict), with a TV and a CD changer; the remote plugged
            // into the PC (the mock unit's serial) is its own. The account holds a second Harmony 300 (the kitchen's, a
            // client of the first) of another serial.
            AddAccount(664, "Conflict", "Remote", "conflictuser", 64, 78, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "00000000-0000-0000-0000-000000001234";
            ProductCapabilities[664] = new[] { "PDLibrarySynchronizationKey" };
            m_Accounts[m_Accounts.Count - 1].Remotes.Add(new HarmonyPlatform.AccountManager.Remote { Id = new HarmonyPlatform.AccountManager.RemoteId { Value = 65L }, SkinId = 78,
                SerialNumber = "5665", ComputedProductSerial = "00000000-0000-0000-0000-000000005665", Mode = (int)Web.REMOTE_MODE.CLIENT, HubRemoteId = 64, OriginalProductIdentifier = "78" });

            // A Harmony Hub user whose hub is a brand new remote extender (skin 99, mode 6, synced before), for the dashboard's
            // alerts about the remote paired with the hub plugged (a wrong remote) and a hub not plugged.
            AddAccount(666, "Alert", "Hub", "alerthubuser", 66, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = (int)Web.Mode.RemoteExtender;

            // A remote user offered a firmware update: a Harmony 300 (skin 78) in RF mode, synced before, whose product's
            // remote firmware update is required for its set-up.
            AddAccount(667, "Firmware", "Offer", "firmwareofferuser", 67, 78, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = (int)Web.Mode.RFRemote;
            CapabilitiesRequiredForSetup[667] = new[] { "RemoteFirmwareSupport" };
        }

        /// <summary>The account remote of that id as the remote manager answers it; null for one no account holds.</summary>
        public HarmonyPlatform.RemoteManager.Remote FindRemote(long remoteId)
        {
            var remote = Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes).FirstOrDefault(r => r.Id != null && Convert.ToInt64(r.Id.Value) == remoteId);
            return remote == null ? null : Web.ConversionHelper.Convert<HarmonyPlatform.AccountManager.Remote, HarmonyPlatform.RemoteManager.Remote>(remote);
        }
    }
}
