/*
 * Adds to the mock model an account whose single device is a network-controlled speaker. The
 * account goes in through AddAccount, its remote is then switched to hub mode, and its entries in
 * ProductCapabilities, ManagedActivities, DeviceProfiles and UserProfiles are filled in. The
 * favourites are linked by station id "6800": the device profile lists the station, and the user
 * profile selects it under the speaker's id.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The HEOS speaker's account: a Harmony Hub in hub mode whose product groups HEOS speakers (HEOS_LAYOUT_LINKER,
    /// HeosGrouping), with a HEOS speaker on its network (the hub's scan key HEOS-0001) that plays music (its Listen to
    /// Music is the HEOS speakers'), its favourites on the content service.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The HEOS speaker of the HEOS account.</summary>
        public const long HEOSSPEAKER_USERDEVICE_ID = 4805;

        /// <summary>
        /// Must run after the model's account list exists, because it reads back the account that
        /// AddAccount has just appended.
        /// </summary>
        private void AddHeosSpeakerAccount()
        {
            // The device lists its own capabilities, so role matching uses them rather than its
            // type. HEOS comes first with priority 0.
            var speaker = new Device
            {
                Id = new DeviceId { Value = HEOSSPEAKER_USERDEVICE_ID },
                Manufacturer = "Denon",
                Model = "HEOS 1",
                Name = "Denon Patio",
                State = (int)HarmonyPlatform.DeviceManager.DeviceState.Setup,
                Transport = (int)Web.TransportType.IPControl,
                AutoDetectedDevice = new AutoDetectedDevice { Id = "HEOS-0001" },
                DeviceProfileUri = DeviceProfileUri(HEOSSPEAKER_USERDEVICE_ID),
                ContentProfileKey = HEOSSPEAKER_USERDEVICE_ID,
                DeviceCapabilitiesWithPriority = new ObservableCollection<PrioritizedDeviceCapability>
                {
                    new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.HEOS, Priority = 0 },
                    new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.Volume, Priority = 1 },
                    new PrioritizedDeviceCapability { DeviceCapability = DeviceCapabilityType.PlayMedia, Priority = 2 }
                }
            };
            AddAccount(680, "Heos", "Speaker", "heosuser", 680, HubSkinId, new ObservableCollection<Device> { speaker });
            // Relies on AddAccount appending the new account last and giving it at least one
            // remote.
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            ProductCapabilities[680] = new[] { "HEOS_LAYOUT_LINKER", "HeosGrouping" };
            // An empty list, so the account starts with no activities.
            ManagedActivities[680] = new ObservableCollection<HarmonyPlatform.ActivityManager.Activity>();

            var favorites = new List<Web.DeviceStation> { new Web.DeviceStation { station = "6800", number = "1", name = "Patio Jazz" } };
            // Keyed by the URI's OriginalString, the same form that is stored in the profile's
            // device_profile_uri.
            DeviceProfiles[DeviceProfileUri(HEOSSPEAKER_USERDEVICE_ID).OriginalString] = new Web.DeviceProfile
            {
                id = HEOSSPEAKER_USERDEVICE_ID.ToString(),
                device_profile_uri = DeviceProfileUri(HEOSSPEAKER_USERDEVICE_ID).OriginalString,
                services = new Dictionary<string, Web.DeviceService> { { "HeosFavorites", new Web.DeviceService { dialPositions = favorites } } }
            };
            // The preferences are keyed first by the device id as a string ("4805"), then by the
            // service name used in the device profile. The selected station id repeats the
            // favourite's station so the two profiles agree.
            UserProfiles[UserProfileUri(680).OriginalString] = new Web.UserProfile
            {
                id = "680",
                user_profile_uri = UserProfileUri(680).OriginalString,
                preferences = new Dictionary<string, Dictionary<string, Web.UserService>>
                {
                    { HEOSSPEAKER_USERDEVICE_ID.ToString(), new Dictionary<string, Web.UserService> { { "HeosFavorites", new Web.UserService { stations = new List<Web.UserStation> { new Web.UserStation { id = "6800" } } } } } }
                }
            };
        }
    }
}
