using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using DeviceType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{

    /// <summary>
    /// The home control accounts: a Harmony Hub in hub mode on the home network whose product adds home control
    /// systems from the Device tab's home control tab.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The skin of a Harmony 800, a remote with a slide-out keyboard.</summary>
        public const int Harmony800SkinId = 5102;

        private void AddHomeControlAccounts()
        {
            // A home control user: a Harmony Hub (skin 99) in hub mode on the home network's Wi-Fi.
            AddAccount(650, "Home", "Control", "hcuser", 50, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            // its hub pairs network receivers that show a PIN (a DISH Hopper)
            ProductCapabilities[650] = new[] { "CERAMIC_DEV_CONNECTIONS_BUMP" };
            RemoteSettings[50] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };

            // A mobile set-up user: a Harmony Hub (skin 99) of the Harmony Ultimate kind in hub mode on Wi-Fi, its
            // product updated through the cloud (UpdateProduct), so its set-up goes on in the mobile app; it blasts IR
            // over RF and its serial is one the update server's streams know (its Upgrade tab).
            AddAccount(651, "Mobile", "Setup", "mobilesetupuser", 51, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            RemoteSettings[51] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "1234-5678";
            ProductCapabilities[651] = new[] { "IsHarmonyUltimateCapable", "UpdateProduct", "IR_Blaster_RF_v1" };

            // A home hub extender user: a Harmony Hub in hub mode, synced before, that blasts IR over RF and takes a home hub
            // extender (Z-Wave and ZigBee), not set up natively; its serial is one the update server's streams know.
            AddAccount(653, "Extender", "Upgrade", "zwaveuser", 53, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "1234-5679";
            ProductCapabilities[653] = new[] { "IR_Blaster_RF_v1", "homehub_extender", "Zigbee", "Scanning_ZWave", "Z_Scan" };
            // its household's hub has the extender's capability (moose_head), as the household's capabilities tell
            HubCapabilities[653] = new HarmonyPlatform.UserAccountDirector.UserHubCapabilities { Capabilities = new ObservableCollection<HarmonyPlatform.UserAccountDirector.UserHubCapability>
                { new HarmonyPlatform.UserAccountDirector.UserHubCapability { Name = "moose_head", Status = "enabled" } } };

            // A Harmony 800 user: a remote with a slide-out keyboard, its TV and CD changer.
            AddAccount(652, "Keyboard", "Remote", "h800user", 52, Harmony800SkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
        }

        /// <summary>The catalogue's devices that the home control accounts' hubs pair: a DISH Hopper receiver, controlled
        /// over the home network.</summary>
        private void AddHomeControlCatalogue()
        {
            AddDevice(5101, "DISH", "Hopper", DeviceType.DigitalSetTopBox, "Whole-home HD DVR", "");
            NetworkCapabilities[5101] = new[] { "DCAP_IP_KEYPRESS" };
        }
    }
}