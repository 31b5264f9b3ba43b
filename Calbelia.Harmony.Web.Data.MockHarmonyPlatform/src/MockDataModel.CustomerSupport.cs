namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account that customer support opens on a device's or an activity's page (the page's csOperation): its
    /// remote in set-up, the gallery's Continue set-up signs in again and takes the operation with its active remote.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddCustomerSupportAccounts()
        {
            // Its active remote, never synced: a Harmony 650 (a screen, favourite channels) whose product leads a
            // device's settings through its input pages (SecondaryDevice), with settingsuser's TV (taught its next
            // input and power commands), a receiver and its Watch Tv activity.
            AddAccount(674, "Support", "Remote", "supportuser", 74, Harmony650SkinId, new ObservableCollection<Device> { UserDevices[SETTINGS_TV_USERDEVICE_ID], UserDevices[CDCHANGER_USERDEVICE_ID] });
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
            // the TV's and the activity's maps: a soft button on the remote's screen (the TV's next input) and a
            // slide-out keypad key (Enter), which the customer-support pages change; the TV's favourite channel 5
            var tvId = new DeviceId { Value = SETTINGS_TV_USERDEVICE_ID };
            var tvButtons = SupportButtons("Device.5000", tvId);
            tvButtons.Add(new SoftRemoteButton { TextOnRemote = "News", MenuItem = new MenuItem { MenuName = "FavoriteChannels" }, ButtonAction = new ButtonChannelAction { ChannelNumber = "5", DeviceId = tvId } });
            m_ButtonMaps.Add(new DeviceButtonMap { ButtonMapId = new ButtonMapId { Value = ++m_LastButtonMapId }, DeviceId = tvId, Buttons = tvButtons, Sequences = new ObservableCollection<Sequence>() });
            m_ButtonMaps.Add(new ActivityButtonMap { ButtonMapId = new ButtonMapId { Value = ++m_LastButtonMapId }, ActivityId = new ActivityId { Value = 6741L }, Buttons = SupportButtons("Activity.6741", tvId), Sequences = new ObservableCollection<Sequence>() });
        }

        private static ObservableCollection<AbstractRemoteButton> SupportButtons(string menu, DeviceId deviceId)
        {
            return new ObservableCollection<AbstractRemoteButton>
            {
                new SoftRemoteButton { TextOnRemote = "Input", MenuItem = new MenuItem { MenuName = menu }, ButtonAction = new ButtonCommandAction { CommandName = "InputNext", DeviceId = deviceId } },
                new SlideOutKeypadButton { ButtonKey = "Enter" }
            };
        }
    }
}
