/*
 * Describes activities by role: TypeRoles lists the role types of each activity type,
 * RoleCapabilities gives the capability each role needs, and DeviceTypeCapabilities stands in for
 * devices that list no capabilities of their own. RolesOf turns a type's role list into new role
 * objects. MapRolesToDevices pairs each of those roles with the devices that Can fill it, and
 * RecommendActivities keeps the activity types where no role is left empty. CapabilitiesOf,
 * WatchTvRoles and AddDeviceInputs use the same ideas to seed the model's accounts, in the account
 * and feature contracts' own types.
 */
namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

    /// <summary>
    /// The activity types and roles that the mock platform defines, the capability that fills
    /// each role, and what a device of each type can do.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// The capability a device needs to fill each role.
        /// </summary>
        private static readonly Dictionary<Type, DeviceCapabilityType> RoleCapabilities = new Dictionary<Type, DeviceCapabilityType>
        {
            { typeof(DisplayActivityRole), DeviceCapabilityType.Display },
            { typeof(VolumeActivityRole), DeviceCapabilityType.Volume },
            { typeof(ChannelChangingActivityRole), DeviceCapabilityType.ChangingChannel },
            { typeof(PassThroughActivityRole), DeviceCapabilityType.InputSwitching },
            { typeof(PlayGameActivityRole), DeviceCapabilityType.PlayGame },
            { typeof(PlayMediaActivityRole), DeviceCapabilityType.PlayMedia },
            { typeof(PlayMovieActivityRole), DeviceCapabilityType.PlayMovie },
            { typeof(AccessInternetActivityRole), DeviceCapabilityType.AccessInternet },
            { typeof(ControlsNetflixActivityRole), DeviceCapabilityType.ControlsNetflix },
            { typeof(ControlsVideoCallActivityRole), DeviceCapabilityType.VideoCalling },
            { typeof(ControlsAppleTVActivityRole), DeviceCapabilityType.ControlsAppleTV },
            { typeof(ControlsRokuActivityRole), DeviceCapabilityType.ControlsRoku },
            { typeof(ControlsComputerActivityRole), DeviceCapabilityType.ControlsComputer },
            { typeof(SmartTVActivityRole), DeviceCapabilityType.IsSmartTV },
            { typeof(ControlsMediaPlayerActivityRole), DeviceCapabilityType.ControlsMediaPlayer },
            { typeof(ControlsSonosActivityRole), DeviceCapabilityType.ControlsSonos },
            { typeof(ControlsSpeakerActivityRole), DeviceCapabilityType.PlayMedia },
            { typeof(ControlsAppActivityRole), DeviceCapabilityType.PlayMedia },
        };

        /// <summary>
        /// The roles of each activity type: what a device must do in it. A custom activity has none.
        /// </summary>
        private static readonly Dictionary<ActivityType, Type[]> TypeRoles = new Dictionary<ActivityType, Type[]>
        {
            { ActivityType.WatchTV, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ChannelChangingActivityRole) } },
            { ActivityType.WatchDvd, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(PlayMovieActivityRole) } },
            { ActivityType.PlayGame, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(PlayGameActivityRole) } },
            { ActivityType.ListenToMusic, new[] { typeof(VolumeActivityRole), typeof(PlayMediaActivityRole) } },
            { ActivityType.Custom, new Type[0] },
            { ActivityType.SurfWeb, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(AccessInternetActivityRole) } },
            { ActivityType.WatchNetflix, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsNetflixActivityRole) } },
            { ActivityType.MakeVideoCall, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsVideoCallActivityRole) } },
            { ActivityType.WatchAppleTV, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsAppleTVActivityRole) } },
            { ActivityType.WatchRoku, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsRokuActivityRole) } },
            { ActivityType.PCTV, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsComputerActivityRole) } },
            { ActivityType.SmartTV, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(SmartTVActivityRole) } },
            { ActivityType.WatchFireTV, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsMediaPlayerActivityRole) } },
            { ActivityType.ListenToSonos, new[] { typeof(ControlsSonosActivityRole) } },
            { ActivityType.WatchApp, new[] { typeof(DisplayActivityRole), typeof(VolumeActivityRole), typeof(ControlsAppActivityRole) } },
            { ActivityType.ListenToSpeaker, new[] { typeof(ControlsSpeakerActivityRole) } },
        };

        /// <summary>
        /// What a device of each type can do, where the device lists no capabilities of its own.
        /// </summary>
        private static readonly Dictionary<DeviceType, DeviceCapabilityType[]> DeviceTypeCapabilities = new Dictionary<DeviceType, DeviceCapabilityType[]>
        {
            { DeviceType.Television, new[] { DeviceCapabilityType.Display, DeviceCapabilityType.Volume, DeviceCapabilityType.ChangingChannel, DeviceCapabilityType.InputSwitching } },
            { DeviceType.StereoReceiver, new[] { DeviceCapabilityType.Volume, DeviceCapabilityType.InputSwitching, DeviceCapabilityType.PlayMedia } },
            { DeviceType.VCR, new[] { DeviceCapabilityType.PlayMovie } },
            { DeviceType.DVD, new[] { DeviceCapabilityType.PlayMovie } },
            { DeviceType.Laptop, new[] { DeviceCapabilityType.ControlsComputer, DeviceCapabilityType.AccessInternet, DeviceCapabilityType.PlayMedia } },
            { DeviceType.Satellite, new[] { DeviceCapabilityType.ChangingChannel } },
            { DeviceType.CableBox, new[] { DeviceCapabilityType.ChangingChannel } },
            { DeviceType.PVR, new[] { DeviceCapabilityType.ChangingChannel, DeviceCapabilityType.PlayMovie } },
        };

        /// <summary>
        /// What a device of the type can do, in the account's form, first the most important.
        /// </summary>
        private static ObservableCollection<HarmonyPlatform.AccountManager.PrioritizedDeviceCapability> CapabilitiesOf(string deviceType)
        {
            DeviceType type;
            DeviceCapabilityType[] capabilities;
            // A name that doesn't parse, such as "dvd" (the parse is case-sensitive), or a type
            // with no table entry gives an empty list, not an error.
            if (!Enum.TryParse(deviceType, out type) || !DeviceTypeCapabilities.TryGetValue(type, out capabilities))
            {
                capabilities = new DeviceCapabilityType[0];
            }
            // Converts between the two capability enums by name, so Enum.Parse throws if the
            // account enum lacks the name. Priority is the position in the table: a "Television"
            // gets Display 0, Volume 1, ChangingChannel 2 and InputSwitching 3.
            return new ObservableCollection<HarmonyPlatform.AccountManager.PrioritizedDeviceCapability>(capabilities.Select((capability, i) => new HarmonyPlatform.AccountManager.PrioritizedDeviceCapability
            {
                DeviceCapability = (HarmonyPlatform.AccountManager.DeviceCapabilityType)Enum.Parse(typeof(HarmonyPlatform.AccountManager.DeviceCapabilityType), capability.ToString()),
                Priority = i
            }));
        }

        /// <summary>
        /// True where the device lists the capability, or lists none and its type has it.
        /// </summary>
        private static bool Can(DeviceWithCapabilities device, DeviceCapabilityType capability)
        {
            // If a device lists any capabilities, only its list counts and its type is ignored. A
            // television listing only Volume can't fill a Display role.
            if (device.PrioritizedCapabilities != null && device.PrioritizedCapabilities.Count > 0)
            {
                return device.PrioritizedCapabilities.Any(c => c.DeviceCapability == capability);
            }
            DeviceCapabilityType[] capabilities;
            // A null or empty list falls back to the type table, and a type missing from it can do
            // nothing.
            return DeviceTypeCapabilities.TryGetValue(device.DeviceType, out capabilities) && capabilities.Contains(capability);
        }

        /// <summary>
        /// Each activity type with a new list of its roles.
        /// </summary>
        public Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> GetActivityTypesAndRoles()
        {
            // Each call builds new role objects through RolesOf, so callers can change the lists
            // without affecting each other.
            return TypeRoles.ToDictionary(t => t.Key, t => RolesOf(t.Key));
        }

        /// <summary>
        /// New roles of the activity type; none for a type the platform doesn't define.
        /// </summary>
        public ObservableCollection<AbstractActivityRole> RolesOf(ActivityType activityType)
        {
            Type[] roles;
            // Both an undefined type and Custom give an empty list.
            if (!TypeRoles.TryGetValue(activityType, out roles))
            {
                roles = new Type[0];
            }
            // Each role type needs a public parameterless constructor for
            // Activator.CreateInstance, and every call makes new instances.
            return new ObservableCollection<AbstractActivityRole>(roles.Select(r => (AbstractActivityRole)Activator.CreateInstance(r)));
        }

        /// <summary>
        /// The roles of the account's Watch Tv activity: the television shows the picture and changes the channel,
        /// the receiver the volume.
        /// </summary>
        private static ObservableCollection<HarmonyPlatform.ActivityManager.AbstractActivityRole> WatchTvRoles()
        {
            // Uses the ids of the account's television and receiver. The television appears twice,
            // filling both the Display and ChannelChanging roles.
            return new ObservableCollection<HarmonyPlatform.ActivityManager.AbstractActivityRole>
            {
                new HarmonyPlatform.ActivityManager.DisplayActivityRole { DeviceId = new HarmonyPlatform.ActivityManager.DeviceId { Value = TV_USERDEVICE_ID } },
                new HarmonyPlatform.ActivityManager.VolumeActivityRole { DeviceId = new HarmonyPlatform.ActivityManager.DeviceId { Value = CDCHANGER_USERDEVICE_ID } },
                new HarmonyPlatform.ActivityManager.ChannelChangingActivityRole { DeviceId = new HarmonyPlatform.ActivityManager.DeviceId { Value = TV_USERDEVICE_ID } }
            };
        }

        /// <summary>
        /// The inputs of the account devices that switch inputs: the television's and the receiver's.
        /// </summary>
        private void AddDeviceInputs()
        {
            // The names are given in the order the inputs take.
            AddInputs(TV_USERDEVICE_ID, "HDMI 1", "HDMI 2", "Component");
            AddInputs(CDCHANGER_USERDEVICE_ID, "Video 1", "Video 2", "CD");
        }

        /// <summary>
        /// Assigning by device id replaces any features already stored for that device, leaving it
        /// with one discrete input feature and one toggle power feature.
        /// </summary>
        private void AddInputs(long deviceId, params string[] names)
        {
            var id = new HarmonyPlatform.UserFeatureManager.DeviceId { Value = deviceId };
            UserFeatures[deviceId] = new ObservableCollection<HarmonyPlatform.UserFeatureManager.DeviceFeature>
            {
                new HarmonyPlatform.UserFeatureManager.InputFeature
                {
                    // Ids start at 1 and orders at 0, so "HDMI 1" gets Id 1 and order 0, and
                    // "Component" gets Id 3 and order 2. Ids restart for each device, so they are
                    // unique only within one device.
                    DeviceId = id,
                    InputType = HarmonyPlatform.UserFeatureManager.InputType.Discrete,
                    Inputs = new ObservableCollection<HarmonyPlatform.UserFeatureManager.UserInput>(names.Select((name, i) => new HarmonyPlatform.UserFeatureManager.UserInput
                    {
                        Id = i + 1,
                        InputName = name,
                        InputOrder = i,
                        Actions = new ObservableCollection<HarmonyPlatform.UserFeatureManager.AbstractIRAction>()
                    }))
                },
                new HarmonyPlatform.UserFeatureManager.PowerFeature { DeviceId = id, PowerTypeId = HarmonyPlatform.UserFeatureManager.PowerType.Toggle }
            };
        }

        /// <summary>
        /// The activity types whose every role a device of the list can fill.
        /// </summary>
        public ObservableCollection<ActivityType> RecommendActivities(IEnumerable<DeviceWithCapabilities> devices)
        {
            // All is true on an empty mapping, so Custom, which has no roles, is always
            // recommended, even for no devices. ListenToSonos needs just one device that controls
            // Sonos.
            return new ObservableCollection<ActivityType>(TypeRoles.Keys.Where(type => MapRolesToDevices(type, devices).Mapping.Values.All(ids => ids.Count > 0)));
        }

        /// <summary>
        /// Each role of the activity type with the ids of the devices that have its capability.
        /// </summary>
        public RoleToDeviceMapping MapRolesToDevices(ActivityType activityType, IEnumerable<DeviceWithCapabilities> devices)
        {
            var mapping = new Dictionary<AbstractActivityRole, ObservableCollection<DeviceId>>();
            // Each role object is new, so the keys never repeat within one mapping.
            foreach (AbstractActivityRole role in RolesOf(activityType))
            {
                // The indexer throws for a role type with no entry. Every role type in TypeRoles
                // has one, so a role type added there needs a capability here too.
                DeviceCapabilityType capability = RoleCapabilities[role.GetType()];
                // A null device list counts as empty, and null entries are skipped. One device can
                // fill several roles: for WatchTV, a television that lists no capabilities appears
                // under Display, Volume and ChannelChanging.
                mapping.Add(role, new ObservableCollection<DeviceId>(
                    (devices ?? Enumerable.Empty<DeviceWithCapabilities>())
                        .Where(d => d != null && Can(d, capability))
                        .Select(d => d.DeviceId)));
            }
            // Roles no device can fill stay in the mapping with empty lists, and
            // RecommendActivities relies on that.
            return new RoleToDeviceMapping { Mapping = mapping };
        }
    }
}
