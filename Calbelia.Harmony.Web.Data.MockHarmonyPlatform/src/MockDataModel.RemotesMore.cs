namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.Generic;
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

            // A favourite channels user: a remote that selects channels (WWKRCSelectChannel) whose TV changes the
            // channels of its default PowerOff activity; its household's user profile keeps two favourite channels of
            // a provider for that TV, in a country the content service supports.
            AddAccount(669, "Favorite", "Channels", "favoritechannelsuser", 69, 78, new ObservableCollection<HarmonyPlatform.AccountManager.Device> { UserDevices[TV_USERDEVICE_ID] });
            ProductCapabilities[669] = new[] { "IsActivitySupported", "IsFavoritesSupported", "WWKRCSelectChannel" };
            m_Activities[669] = new ObservableCollection<HarmonyPlatform.UserAccountDirector.Activity>
            {
                new HarmonyPlatform.UserAccountDirector.Activity { AccountId = new HarmonyPlatform.UserAccountDirector.AccountId { Value = 669L }, Id = new HarmonyPlatform.UserAccountDirector.ActivityId { Value = 5321L },
                    Name = "PowerOff", IsTuningDefault = true, Type = (HarmonyPlatform.UserAccountDirector.ActivityType)(int)Web.ActivityType.PowerOff,
                    Roles = new ObservableCollection<HarmonyPlatform.UserAccountDirector.AbstractActivityRole>
                        { new HarmonyPlatform.UserAccountDirector.ChannelChangingActivityRole { DeviceId = new HarmonyPlatform.UserAccountDirector.DeviceId { Value = TV_USERDEVICE_ID } } } },
                // its channel tuning sequence, one way, on the same TV (the favourites page's actions ask for it)
                new HarmonyPlatform.UserAccountDirector.Activity { AccountId = new HarmonyPlatform.UserAccountDirector.AccountId { Value = 669L }, Id = new HarmonyPlatform.UserAccountDirector.ActivityId { Value = 5323L },
                    Name = "Watch Tv", IsTuningDefault = true, Type = (HarmonyPlatform.UserAccountDirector.ActivityType)(int)Web.ActivityType.sequenced,
                    State = (HarmonyPlatform.UserAccountDirector.ActivityState)(int)Web.ActivityState.oneway,
                    Roles = new ObservableCollection<HarmonyPlatform.UserAccountDirector.AbstractActivityRole>
                        { new HarmonyPlatform.UserAccountDirector.ChannelChangingActivityRole { DeviceId = new HarmonyPlatform.UserAccountDirector.DeviceId { Value = TV_USERDEVICE_ID } } } }
            };
            UserProfiles[UserProfileUri(669).OriginalString] = new Web.UserProfile
            {
                id = "669",
                user_profile_uri = UserProfileUri(669).OriginalString,
                location = new Web.Location { country = "US", postalCode = "94043", locale = "en-US" },
                preferences = new Dictionary<string, Dictionary<string, Web.UserService>>
                {
                    { TV_USERDEVICE_ID.ToString(), new Dictionary<string, Web.UserService> { { "5322", new Web.UserService { stations = new List<Web.UserStation> { new Web.UserStation { id = "5324" }, new Web.UserStation { id = "5325" } } } } } }
                }
            };
            ContentCountries["US"] = new Web.ContentCountry { id = "US", name = "United States", services = new List<Web.Provider> { ContentProviders["5322"] } };
        }

        /// <summary>The content service's countries where favourite channels are supported, by their codes.</summary>
        public Dictionary<string, Web.ContentCountry> ContentCountries { get; } = new Dictionary<string, Web.ContentCountry>();

        /// <summary>The content service's providers (their channels), by their ids.</summary>
        public Dictionary<string, Web.Provider> ContentProviders { get; } = new Dictionary<string, Web.Provider>
        {
            { "5322", new Web.Provider { id = "5322", name = "Bay Cable", serviceType = "cable", postalCode = "94043" } }
        };
    }
}
