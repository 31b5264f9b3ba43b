namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Web = Calbelia.Harmony.Web.Data.Web;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account whose hub groups its home control devices: the lights paired with the hub (the mock desktop
    /// service's MockHub) and their groups, on the dashboard's Groups tab.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddGroupsAccounts()
        {
            // A Harmony Hub (skin 99) in hub mode on the home network's Wi-Fi, whose product groups home control devices (IsGroupingSupported, in the
            // merged home control list ACL3_MERGED) and loads the account's home automation configuration before the
            // dashboard (SupportsHAProtocols, HomeAutomation): the lights its hub keeps and their groups.
            AddAccount(613, "Groups", "Hub", "groupsuser", 13, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            RemoteSettings[13] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            ProductCapabilities[613] = new[] { "IsGroupingSupported", "ACL3_MERGED", "SupportsHAProtocols", "HomeAutomation" };
        }
    }
}
