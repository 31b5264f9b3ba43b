/*
 * Static helpers that read and edit an activity's role list and link each role to a device. An
 * ActivityRole value is turned into a concrete AbstractActivityRole subclass by
 * CreateAbstractRoleFromActivityRole, and into the matching runtime Type by
 * GetAbstractActivityRoleTypeFromActivityRole. Lookups compare role.GetType() with that Type
 * exactly, so the two switches must list the same pairs or a created role will not be found again.
 * Device ids stored on roles are turned back into Device objects through
 * GlobalState.Account.GetDeviceById. The rest groups roles per participating device, trims
 * role-to-device selections for custom activities, and picks the preferred role and default device
 * for each activity type.
 */
namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Data.Web.ActivityManager;
    using Calbelia.Harmony.Web.Library.Providers;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;

    #endregion

    public static class ActivityRolesHelper
    {
        /// <summary>
        /// Builds the new role before touching the list, removes the first existing role of the
        /// same exact type, may remove the device's pass-through role, and then adds the new role.
        /// A null device still adds a role, with no DeviceId set here.
        /// </summary>
        public static void PopulateRoleWithDevice(Activity activity, ActivityRole activityRole, Device device)
        {
            AbstractActivityRole role = CreateAbstractActivityRoleWithDevice(activityRole, device);

            CleanUpPreviousRoleValue(activity, activityRole);

            // The condition reduces to "unless the active remote is a Harmony800 and the role is
            // Silent"; only in that case does the device keep its pass-through role.
            if (!GlobalState.IsActiveRemoteHarmony800() || (GlobalState.IsActiveRemoteHarmony800() && activityRole != ActivityRole.Silent))
            {
                RemovePassThroughRoleForDevice(activity, device);
            }

            // The role is appended, so a replaced role moves to the end of Roles instead of
            // keeping its old position.
            activity.Roles.Add(role);
        }

        /// <summary>
        /// Returns null in three cases: no role of the mapped type exists, that role has no
        /// DeviceId, or the account has no device with that id. Only the first matching role is
        /// checked, via GetActivityRole.
        /// </summary>
        public static Device GetDeviceAssignedToRole(ActivityRole activityRole, Activity activity)
        {
            Device deviceAssignedToRole = null;

            AbstractActivityRole role = GetActivityRole(activityRole, activity);
            if (role != null && role.DeviceId != null)
            {
                DeviceId deviceId = role.DeviceId;
                Device roleDevice = null;
                if (deviceId != null)
                {
                    roleDevice = GlobalState.Account.GetDeviceById((long)deviceId.Value);

                    if (roleDevice != null)
                    {
                        deviceAssignedToRole = roleDevice;
                    }
                }
            }

            return deviceAssignedToRole;
        }

        /// <summary>
        /// Takes the first role whose runtime type is exactly the mapped type; a subclass of that
        /// type does not match. A null activity gives null. For an unmapped enum value the mapped
        /// type is AbstractActivityRole itself, so only plain base instances match.
        /// </summary>
        public static AbstractActivityRole GetActivityRole(ActivityRole activityRole, Activity activity)
        {
            AbstractActivityRole roleOfType = null;
            Type abstractRoleType = GetAbstractActivityRoleTypeFromActivityRole(activityRole);

            if (activity != null)
            {
                foreach (AbstractActivityRole role in activity.Roles)
                {
                    if (role.GetType() == abstractRoleType)
                    {
                        roleOfType = role;
                        break;
                    }
                }
            }
            return roleOfType;
        }

        /// <summary>
        /// Makes a new dictionary using the given activity. Creates a key in the dictionary for each
        /// participating device and adds the activity's roles assigned to that device.
        /// </summary>
        /// <param name="activity">Activity with roles</param>
        /// <returns>Dictionary of participating devices with their assigned roles</returns>
        public static Dictionary<Device, List<AbstractActivityRole>> GetRolesAssignedToDevices(Activity activity)
        {
            // Keys are added in the order DeviceTypeDisplayOrder.Order returns, and each key
            // starts with an empty list. A participating device with no roles therefore still
            // appears, with an empty list.
            Dictionary<Device, List<AbstractActivityRole>> devicesToRolesMapping = new Dictionary<Device, List<AbstractActivityRole>>();
            ObservableCollection<Device> participatingDevices = new ObservableCollection<Device>();

            var deviceIds = activity.ParticipatingDeviceIds;
            if (deviceIds != null)
            {
                foreach (long id in deviceIds)
                {
                    Device device = GlobalState.Account.GetDeviceById(id);
                    // When the product supports home automation, home automation devices are left
                    // out here, so any roles they hold are dropped further down.
                    if (GlobalState.ProductSupportsHomeAutomation)
                    {
                        if (!GlobalState.IsHomeAutomationDevice(device))
                        {
                            participatingDevices.Add(device);
                        }
                    }
                    else
                    {
                        participatingDevices.Add(device);
                    }
                }
            }

            DeviceTypeDisplayOrder.Order(participatingDevices)
                .ToList()
                .ForEach(d =>
                {
                    // Ids the account cannot resolve give null devices; they reach this point but
                    // get no key.
                    if (d != null)
                    {
                        // Dictionary.Add throws ArgumentException if an equal key already exists,
                        // so two ids that resolve to equal Device objects make this call fail.
                        devicesToRolesMapping.Add(d, new List<AbstractActivityRole>());
                    }
                });

            // Each device's list keeps the roles in the same order as activity.Roles. A role is
            // matched to its key through a fresh GetDeviceById lookup, so ContainsKey depends on
            // Device equality between the two lookups.
            activity.Roles.ToList().ForEach(role =>
            {

                if (role != null && role.DeviceId != null)
                {
                    // Roles with no DeviceId, and roles whose device does not participate, are
                    // dropped.
                    Device device = GlobalState.Account.GetDeviceById((long)role.DeviceId.Value);
                    if (device != null 
                        && devicesToRolesMapping.ContainsKey(device))
                    {
                        devicesToRolesMapping[device].Add(role);
                    }
                }
            });

            return devicesToRolesMapping;
        }

        /// <summary>
        /// A null device matches no pass-through role, so nothing is removed.
        /// </summary>
        private static void RemovePassThroughRoleForDevice(Activity activity, Device device)
        {
            // Looks for a role of exactly PassThroughActivityRole type whose DeviceId value, cast
            // to long, equals device.DeviceId.
            AbstractActivityRole passThroughRole = activity.Roles
                .Where(r => r.GetType() == typeof(PassThroughActivityRole)
                        && device != null
                        && r.DeviceId != null
                        && (long)r.DeviceId.Value == device.DeviceId).FirstOrDefault();

            // Only the first matching pass-through role is removed; any later duplicates for the
            // same device stay.
            if (passThroughRole != null)
            {
                activity.Roles.Remove(passThroughRole);
            }
        }

        /// <summary>
        /// remove any existing activity roles of the exact same concrete type
        /// </summary>
        private static void CleanUpPreviousRoleValue(Activity activity, ActivityRole activityRole)
        {
            // Only the first role of the mapped type is removed, because GetActivityRoleIndex
            // stops at the first match. A second role of the same type would remain.
            int index = GetActivityRoleIndex(activity, activityRole);
            if (index >= 0)
            {
                activity.Roles.RemoveAt(index);
            }
        }

        /// <summary>
        /// Returns the zero-based position of the first role of the mapped type, or -1 when none
        /// exists. Example: with Roles [VolumeActivityRole, DisplayActivityRole] and
        /// DisplayPicture, the loop passes index 0 and returns 1.
        /// </summary>
        private static int GetActivityRoleIndex(Activity activity, ActivityRole activityRole)
        {
            Type abstractRoleType = GetAbstractActivityRoleTypeFromActivityRole(activityRole);

            int index = 0;
            foreach (AbstractActivityRole role in activity.Roles)
            {
                if (role.GetType() == abstractRoleType)
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Based on the requested activity role, return a new concreate activity role with the specified device
        /// </summary>
        /// <param name="activityRole">Requested Role</param>
        /// <param name="device">Device that should perform the role</param>
        /// <returns>Concrete activity role with the specified device</returns>
        private static AbstractActivityRole CreateAbstractActivityRoleWithDevice(ActivityRole activityRole, Device device)
        {
            AbstractActivityRole role = CreateAbstractRoleFromActivityRole(activityRole);
            // With a null device, DeviceId keeps whatever value the role's constructor gave it.
            if (device != null)
            {
                role.DeviceId = device.Id;
            }
            return role;
        }

        /// <summary>
        /// Returns a new instance on every call. The default branch gives a plain
        /// AbstractActivityRole, which GetAbstractActivityRoleTypeFromActivityRole's default branch
        /// matches.
        /// </summary>
        private static AbstractActivityRole CreateAbstractRoleFromActivityRole(ActivityRole activityRole)
        {
            switch (activityRole)
            {
                case ActivityRole.ChangeChannel:
                    return new ChannelChangingActivityRole();

                case ActivityRole.ControlVolume:
                    return new VolumeActivityRole();

                case ActivityRole.DisplayPicture:
                    return new DisplayActivityRole();

                case ActivityRole.PlayMovie:
                    return new PlayMovieActivityRole();

                case ActivityRole.PlayGame:
                    return new PlayGameActivityRole();

                case ActivityRole.PlayMedia:
                    return new PlayMediaActivityRole();

                case ActivityRole.RunCalbeliaGoogleTV:
                    return new RunCalbeliaGoogleTVActivityRole();

                case ActivityRole.PassThrough:
                    return new PassThroughActivityRole();

                case ActivityRole.AccessInternet:
                    return new AccessInternetActivityRole();

                case ActivityRole.ControlsNetflix:
                    return new ControlsNetflixActivityRole();

                case ActivityRole.Silent:
                    return new SilentActivityRole();

                case ActivityRole.ControlsVideoCall:
                    return new ControlsVideoCallActivityRole();

                case ActivityRole.ControlsAppleTV:
                    return new ControlsAppleTVActivityRole();

                case ActivityRole.ControlsApp:
                    return new ControlsAppActivityRole();

                case ActivityRole.ControlsRoku:
                    return new ControlsRokuActivityRole();

                case ActivityRole.ControlsComputer:
                    return new ControlsComputerActivityRole();

                case ActivityRole.KeyboardTextEntry:
                    return new KeyboardTextEntryActivityRole();

                case ActivityRole.ControlsMediaPlayer:
                    return new ControlsMediaPlayerActivityRole();

                case ActivityRole.SmartTV:
                    return new SmartTVActivityRole();

                case ActivityRole.ControlsSonos:
                    return new ControlsSonosActivityRole();

                case ActivityRole.ControlsSpeaker:
                    return new ControlsSpeakerActivityRole();

                default:
                    return new AbstractActivityRole() { };
            }
        }

        /// <summary>
        /// Each case must name the same class that CreateAbstractRoleFromActivityRole creates for
        /// that value; GetActivityRole and GetActivityRoleIndex depend on this pairing for exact
        /// type matches.
        /// </summary>
        internal static Type GetAbstractActivityRoleTypeFromActivityRole(ActivityRole activityRole)
        {
            switch (activityRole)
            {
                case ActivityRole.ChangeChannel:
                    return typeof(ChannelChangingActivityRole);

                case ActivityRole.ControlVolume:
                    return typeof(VolumeActivityRole);

                case ActivityRole.DisplayPicture:
                    return typeof(DisplayActivityRole);

                case ActivityRole.PlayMovie:
                    return typeof(PlayMovieActivityRole);

                case ActivityRole.PlayGame:
                    return typeof(PlayGameActivityRole);

                case ActivityRole.PlayMedia:
                    return typeof(PlayMediaActivityRole);

                case ActivityRole.RunCalbeliaGoogleTV:
                    return typeof(RunCalbeliaGoogleTVActivityRole);

                case ActivityRole.PassThrough:
                    return typeof(PassThroughActivityRole);

                case ActivityRole.AccessInternet:
                    return typeof(AccessInternetActivityRole);

                case ActivityRole.ControlsNetflix:
                    return typeof(ControlsNetflixActivityRole);

                case ActivityRole.Silent:
                    return typeof(SilentActivityRole);

                case ActivityRole.ControlsVideoCall:
                    return typeof(ControlsVideoCallActivityRole);

                case ActivityRole.ControlsAppleTV:
                    return typeof(ControlsAppleTVActivityRole);

                case ActivityRole.ControlsApp:
                    return typeof(ControlsAppActivityRole);

                case ActivityRole.ControlsRoku:
                    return typeof(ControlsRokuActivityRole);

                case ActivityRole.ControlsComputer:
                    return typeof(ControlsComputerActivityRole);

                case ActivityRole.KeyboardTextEntry:
                    return typeof(KeyboardTextEntryActivityRole);

                case ActivityRole.ControlsMediaPlayer:
                    return typeof(ControlsMediaPlayerActivityRole);

                case ActivityRole.SmartTV:
                    return typeof(SmartTVActivityRole);

                case ActivityRole.ControlsSonos:
                    return typeof(ControlsSonosActivityRole);

                case ActivityRole.ControlsSpeaker:
                    return typeof(ControlsSpeakerActivityRole);

                default:
                    return typeof(AbstractActivityRole);
            }
        }

        /// <summary>
        /// Uses a mapping dictionary of roles to assigned devices for a custom activity and strips redundant roles and devices.
        /// </summary>
        /// <param name="rolesToSelectedDevicesMapping">Mapping of selected roles to devices</param>
        public static void StripRedundantDevicesAndRolesForCustomActivity(Dictionary<ActivityRole, ObservableCollection<Device>> rolesToSelectedDevicesMapping)
        {
            // Remove roles without any devices selected to have that role
            foreach (ActivityRole invalidRole in rolesToSelectedDevicesMapping
                .Where(roleMapping => !roleMapping.Value.Any())
                .Select(roleMapping => roleMapping.Key)
                .ToList())
            {
                // We are adding a passthrough role immediately after so its device count will be zero for the current list
                if (invalidRole != ActivityRole.PassThrough)
                {
                    // Keys were copied with ToList before this loop, so removing entries here does
                    // not disturb the enumeration. PassThrough is kept even with an empty
                    // collection, so it stays in the mapping.
                    rolesToSelectedDevicesMapping.Remove(invalidRole);
                }
            }

            // Only the collections inside the values change in this loop, not the dictionary
            // itself, so enumerating the entries stays valid.
            foreach (KeyValuePair<ActivityRole, ObservableCollection<Device>> entry in rolesToSelectedDevicesMapping)
            {
                // Remove everything in the collection beyond the first so everything has one item
                List<Device> devicesToRemove = new List<Device>();
                // Devices from index 1 onward are collected first and removed by value afterwards,
                // so removals do not shift the loop's indexes. Example: [A, B, C] gives
                // devicesToRemove [B, C] and leaves [A]; an empty collection is left unchanged.
                for (int i = 1; i < entry.Value.Count; i++)
                {
                    devicesToRemove.Add(entry.Value[i]);
                }

                foreach (Device device in devicesToRemove)
                {
                    // Remove deletes the first equal item. For [A, B, A], removing B and then A
                    // still leaves one A.
                    entry.Value.Remove(device);
                }
            }
        }

        /// <summary>
        /// Gets the device that should be assigned as the default device for the
        /// give activity's preferred role.
        /// </summary>
        public static Device GetDefaultDeviceForActivity(Activity activity)
        {
            ActivityType activityType = activity.Type;
            ActivityRole preferredRoleType = GetPreferredRoleType(activity, activityType);

            // Only the first role whose GetRoleType equals the preferred type and that has a
            // DeviceId is used; if none matches, FirstOrDefault yields null and no device is
            // returned.
            var usedRole = activity.Roles.Where(role => role.GetRoleType().Equals(preferredRoleType) && role.DeviceId != null).Select(role => role.DeviceId.Value).FirstOrDefault();

            // The stored id is cast to long before the account lookup; the result can still be
            // null if the account has no such device.
            return usedRole == null ? null : GlobalState.Account.GetDeviceById((long)usedRole);
        }

        /// <summary>
        /// The switch reads activity.Type, not the activityType argument. Each listed activity type
        /// maps to one fixed role, apart from WatchTV and Other, which look at the roles the
        /// activity already has.
        /// </summary>
        public static ActivityRole GetPreferredRoleType(Activity activity, ActivityType activityType)
        {
            // Starts at the enum's zero value; every listed case overwrites it before the break.
            ActivityRole preferredRoleType = 0;

            switch (activity.Type)
            {
                case ActivityType.WatchTV:
                    // Matches on GetRoleType rather than runtime type. Any role reporting
                    // RunCalbeliaGoogleTV makes that the preferred role; otherwise ChangeChannel
                    // is used.
                    if (activity.Roles.ToList().Where(role => role.GetRoleType().Equals(ActivityRole.RunCalbeliaGoogleTV)).FirstOrDefault() != null)
                    { preferredRoleType = ActivityRole.RunCalbeliaGoogleTV; }
                    else
                    { preferredRoleType = ActivityRole.ChangeChannel; }
                    break;

                case ActivityType.WatchDvd:
                    preferredRoleType = ActivityRole.PlayMovie;
                    break;

                case ActivityType.PlayGame:
                    preferredRoleType = ActivityRole.PlayGame;
                    break;

                case ActivityType.ListenToMusic:
                    preferredRoleType = ActivityRole.PlayMedia;
                    break;

                case ActivityType.WatchNetflix:
                    preferredRoleType = ActivityRole.ControlsNetflix;
                    break;

                case ActivityType.SurfWeb:
                    preferredRoleType = ActivityRole.AccessInternet;
                    break;

                case ActivityType.MakeVideoCall:
                    preferredRoleType = ActivityRole.ControlsVideoCall;
                    break;

                case ActivityType.WatchAppleTV:
                    preferredRoleType = ActivityRole.ControlsAppleTV;
                    break;

                case ActivityType.WatchRoku:
                    preferredRoleType = ActivityRole.ControlsRoku;
                    break;

                case ActivityType.Other:
                    // ActivityRoleComparer decides which role comes first, and that role's type
                    // becomes the preferred one.
                    List<AbstractActivityRole> sortedRoles = activity.Roles.OrderBy(r => r, new ActivityRoleComparer()).ToList();
                    // If an Other activity has no roles, FirstOrDefault returns null and the
                    // GetRoleType call then throws.
                    preferredRoleType = sortedRoles.FirstOrDefault().GetRoleType();
                    break;

                case ActivityType.PCTV:
                    preferredRoleType = ActivityRole.ControlsComputer;
                    break;

                case ActivityType.SmartTV:
                    preferredRoleType = ActivityRole.SmartTV;
                    break;

                case ActivityType.MediaPlayer:
                    preferredRoleType = ActivityRole.ControlsMediaPlayer;
                    break;

                case ActivityType.ListenToSonos:
                    preferredRoleType = ActivityRole.ControlsSonos;
                    break;

                case ActivityType.Speaker:
                    preferredRoleType = ActivityRole.ControlsSpeaker;
                    break;

                case ActivityType.App:
                    preferredRoleType = ActivityRole.ControlsApp;
                    break;

                default:    // If the activity doesn't have an associated activity type then return no role
                    return default(ActivityRole);
            }

            return preferredRoleType;
        }
    }
}
