using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using DeviceType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The network speakers' account: a Harmony Hub in hub mode on the home network's Wi-Fi whose product groups the Sonos
    /// speakers (SONOS_GROUP_SPEAKERS) and the HEOS speakers (HEOS_LAYOUT_LINKER) that its network scan finds, and the
    /// catalogue's HEOS speaker, which joins a multi-room group.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddNetworkSpeakerAccounts()
        {
            AddAccount(670, "Network", "Speakers", "speakeruser", 670, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[670] = new[] { "SONOS_GROUP_SPEAKERS", "HEOS_LAYOUT_LINKER" };
            RemoteSettings[670] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            AddHeosSpeakerAccount();
        }

        /// <summary>The catalogue's HEOS speaker, controlled over the home network, which joins a multi-room group.</summary>
        private void AddNetworkSpeakerCatalogue()
        {
            // the platform contract here lacks the multi-room group capability: it goes by its number in the web's capabilities
            AddDevice(6700, "Denon", "HEOS 1", (DeviceType)(int)Web.DeviceType.Speaker, "Wireless speaker", "");
            NetworkCapabilities[6700] = new[] { "DCAP_IP_KEYPRESS", ((int)Web.DeviceCapabilityType.HEOS).ToString() };
        }
    }
}
