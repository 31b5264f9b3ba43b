namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account that customer support opens on a device's or an activity's page (the page's csOperation): its
    /// sign-in takes neither the way home nor to the gallery.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddCustomerSupportAccounts()
        {
            // As welcomeuser, a remote registered to the account, never synced, not its active remote; a Harmony 650
            // (a screen, favourite channels) whose product leads a device's settings through its input pages
            // (SecondaryDevice), with settingsuser's TV (taught its next input and power commands), a receiver and
            // its Watch Tv activity.
            AddAccount(674, "Support", "Remote", "supportuser", 74, Harmony650SkinId, new ObservableCollection<Device> { UserDevices[SETTINGS_TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Remotes[0].IsActiveRemote = false;
            ProductCapabilities[674] = new[] { "SecondaryDevice" };
            var tv = new HarmonyPlatform.ActivityManager.DeviceId { Value = SETTINGS_TV_USERDEVICE_ID };
            ManagedActivities[674] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>
            {
                new HarmonyPlatform.ActivityManager.Activity { AccountId = new HarmonyPlatform.ActivityManager.AccountId { Value = 674L }, Id = new HarmonyPlatform.ActivityManager.ActivityId { Value = 6741L },
                    Name = "Watch Tv", Type = HarmonyPlatform.ActivityManager.ActivityType.WatchTV, Roles = new ObservableCollection<HarmonyPlatform.ActivityManager.AbstractActivityRole>
                    {
                        new HarmonyPlatform.ActivityManager.DisplayActivityRole { DeviceId = tv },
                        new HarmonyPlatform.ActivityManager.VolumeActivityRole { DeviceId = new HarmonyPlatform.ActivityManager.DeviceId { Value = CDCHANGER_USERDEVICE_ID } },
                        new HarmonyPlatform.ActivityManager.ChannelChangingActivityRole { DeviceId = tv }
                    } }
            };
        }
    }
}
