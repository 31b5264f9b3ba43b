namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Web = Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// More accounts whose hubs are updated and synced, and whose dashboards raise their alerts.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddMoreRemoteAccounts()
        {
            // A hub-mode sync user: a Harmony Hub (skin 99) in hub mode, synced before, on the home network's Wi-Fi (its
            // remote settings tell), with a TV to sync; the hub plugged into the PC (the mock unit's serial) is its own.
            AddAccount(668, "HubMode", "Sync", "hubmodesyncuser", 68, HubSkinId, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].ComputedProductSerial = "00000000-0000-0000-0000-000000001234";
            RemoteSettings[68] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            // its activities: watching TV and a movie, both on the TV
            ManagedActivities[668] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>
            {
                new HarmonyPlatform.ActivityManager.Activity { AccountId = new HarmonyPlatform.ActivityManager.AccountId { Value = 668L }, Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = 5250L },
                    Name = "Watch Tv", Roles = WatchTvRoles(), Type = HarmonyPlatform.ActivityManager.ActivityType.WatchTV },
                new HarmonyPlatform.ActivityManager.Activity { AccountId = new HarmonyPlatform.ActivityManager.AccountId { Value = 668L }, Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = 5251L },
                    Name = "Watch a Movie", Roles = WatchTvRoles(), Type = HarmonyPlatform.ActivityManager.ActivityType.WatchDvd }
            };
        }
    }
}
