namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using HarmonyPlatform.AccountManager;
    using Activity = HarmonyPlatform.ActivityManager.Activity;
    using ActivityId = HarmonyPlatform.ActivityManager.ActivityId;
    using ActivityType = HarmonyPlatform.ActivityManager.ActivityType;
    using ModeMapping = HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo;
    using DeviceModeType = HarmonyPlatform.UserButtonMappingManager.DeviceModeType;

    /// <summary>
    /// The remotes whose buttons are mapped in ways the Harmony 300 has none of: a Harmony 350 (its mode buttons
    /// each given a device) and a remote whose button guide is mapped and whose home screen shows the activities in
    /// their order; the products of the Harmony 350 and of the Harmony 800 (h800user's: screen options and a slide-out keypad).
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The skin of a Harmony 350, whose mode buttons are each given a device.</summary>
        public const int Harmony350SkinId = 4900;

        /// <summary>The skin of a remote whose button guide is mapped and whose home screen lists the activities.</summary>
        public const int ButtonGuideSkinId = 4902;

        /// <summary>
        /// The product of a remote's skin where it is not a Harmony 300: its name and its family, by skin.
        /// </summary>
        public Dictionary<int, string[]> SkinProducts { get; } = new Dictionary<int, string[]>
        {
            { Harmony350SkinId, new[] { "Harmony 350", "Harmony350" } },
            { Harmony800SkinId, new[] { "Harmony 800", "Harmony800" } }
        };

        private void AddButtonMappingAccounts()
        {
            // A Harmony 350 user: its four mode buttons hold the TV and the cable box; the CD changer is on none.
            AddAccount(630, "Modes", "Remote", "h350user", 30, Harmony350SkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CABLE_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            var tv = new HarmonyPlatform.UserButtonMappingManager.DeviceId { Value = TV_USERDEVICE_ID };
            var cable = new HarmonyPlatform.UserButtonMappingManager.DeviceId { Value = CABLE_USERDEVICE_ID };
            UserModeMappings[630] = new ObservableCollection<ModeMapping>
            {
                new ModeMapping { Mode = DeviceModeType.ModeTV, ShortPressActionDeviceId = tv, LongPressActionDeviceId = tv },
                new ModeMapping { Mode = DeviceModeType.ModeCable, ShortPressActionDeviceId = cable, LongPressActionDeviceId = cable },
                new ModeMapping { Mode = DeviceModeType.ModeAux, ShortPressActionDeviceId = tv, LongPressActionDeviceId = cable },
                new ModeMapping { Mode = DeviceModeType.ModeDVD, ShortPressActionDeviceId = cable, LongPressActionDeviceId = tv }
            };

            // A remote whose button guide is mapped and whose home screen shows its two activities in their order.
            AddAccount(632, "Guide", "Remote", "guideuser", 32, ButtonGuideSkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
            ManagedActivities[632] = TwoActivities(632);
            ProductCapabilities[632] = new[] { "CanMapButtonGuide", "CanShowOneTouchHomeScreen" };
        }

        private ObservableCollection<Activity> TwoActivities(long accountId)
        {
            var account = new HarmonyPlatform.ActivityManager.AccountId { Value = accountId };
            return new ObservableCollection<Activity>
            {
                new Activity { AccountId = account, Id = new ActivityId { Value = accountId * 10 + 1 }, Name = "Watch Tv", Roles = WatchTvRoles(), Type = ActivityType.WatchTV, ActivityOrder = 0 },
                new Activity { AccountId = account, Id = new ActivityId { Value = accountId * 10 + 2 }, Name = "Listen to Music", Roles = WatchTvRoles(), Type = ActivityType.ListenToMusic, ActivityOrder = 1 }
            };
        }
    }
}
