using System;
using System.Collections.Generic;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The content service's profiles, by their addresses (the host's content service answers them): each of sonosuser's
    /// speakers has the speakers' favourites in its device profile, and its household's user profile keeps two of them
    /// for each speaker (the starting channel page lists those).
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The address of a device's profile on the content service.</summary>
        public static Uri DeviceProfileUri(long deviceId)
        {
            return new Uri("harmony://content/device/" + deviceId);
        }

        /// <summary>The address of the user profile of an account's household on the content service.</summary>
        public static Uri UserProfileUri(long accountId)
        {
            return new Uri("harmony://content/user/" + accountId);
        }

        public Dictionary<string, Web.DeviceProfile> DeviceProfiles { get; } = new Dictionary<string, Web.DeviceProfile>
        {
            { DeviceProfileUri(KITCHENSPEAKER_USERDEVICE_ID).OriginalString, SpeakerProfile(KITCHENSPEAKER_USERDEVICE_ID) },
            { DeviceProfileUri(LIVINGROOMSPEAKER_USERDEVICE_ID).OriginalString, SpeakerProfile(LIVINGROOMSPEAKER_USERDEVICE_ID) }
        };

        public Dictionary<string, Web.UserProfile> UserProfiles { get; } = new Dictionary<string, Web.UserProfile>
        {
            {
                UserProfileUri(621).OriginalString, new Web.UserProfile
                {
                    id = "621",
                    user_profile_uri = UserProfileUri(621).OriginalString,
                    preferences = new Dictionary<string, Dictionary<string, Web.UserService>>
                    {
                        { KITCHENSPEAKER_USERDEVICE_ID.ToString(), KeptFavorites() },
                        { LIVINGROOMSPEAKER_USERDEVICE_ID.ToString(), KeptFavorites() }
                    }
                }
            }
        };

        private static Web.DeviceProfile SpeakerProfile(long deviceId)
        {
            return new Web.DeviceProfile
            {
                id = deviceId.ToString(),
                device_profile_uri = DeviceProfileUri(deviceId).OriginalString,
                services = new Dictionary<string, Web.DeviceService>
                {
                    {
                        "SonosFavorites", new Web.DeviceService
                        {
                            dialPositions = new List<Web.DeviceStation>
                            {
                                new Web.DeviceStation { station = "5300", number = "1", name = "Morning Jazz" },
                                new Web.DeviceStation { station = "5301", number = "2", name = "Classical Radio" },
                                new Web.DeviceStation { station = "5302", number = "3", name = "News Radio" }
                            }
                        }
                    }
                }
            };
        }

        private static Dictionary<string, Web.UserService> KeptFavorites()
        {
            return new Dictionary<string, Web.UserService>
            {
                { "SonosFavorites", new Web.UserService { stations = new List<Web.UserStation> { new Web.UserStation { id = "5300" }, new Web.UserStation { id = "5301" } } } }
            };
        }
    }
}
