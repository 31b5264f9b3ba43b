using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{

    /// <summary>
    /// The wrong hub account: a Harmony Hub whose product tells a wrongly plugged hub by its kind.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddWrongHubAccounts()
        {
            // A Harmony Hub (skin 99) in hub mode on the home network's Wi-Fi, whose product scans the network through the
            // hub (Scanning_Hub) and takes configurations and reboots (SupportsConfigAndReboot): a hub of another kind
            // plugged in (a Harmony Ultimate Hub, skin 97) is not its own.
            AddAccount(673, "Wrong", "Hub", "wronghubuser", 73, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            RemoteSettings[73] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            ProductCapabilities[673] = new[] { "Scanning_Hub", "SupportsConfigAndReboot" };
        }
    }
}
