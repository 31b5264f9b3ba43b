/*
 * Decides whether a customized activity differs from its original, returning true on any
 * difference and false when they agree. Compare checks names first, ignoring case. It then
 * requires equal role counts and, for each original role, at least one customized role with the
 * same device ID, the same selected input (by name, or none on both sides) and the class tied to
 * the original role's type. That per-type check comes from a dictionary rebuilt on each call and
 * keyed by what GetRoleType returns. Matching is not one-to-one: one customized role can satisfy
 * several original roles.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public static class ActivityComparer
    {
        public static bool Compare(Data.Web.Activity originalActivity, Data.Web.Activity customizedActivity)
        {
            Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>> ActivityRolesMatcher = 
                CreateNewActivityRolesMatcherCollection();

            // If both are null, return false.
            if (originalActivity == null && customizedActivity == null) return false;

            // User to activate clone activity does not have to change activity name,
            // so we compare activity name at beginning 
            if (originalActivity != null
                && customizedActivity != null
                && !String.Equals(originalActivity.Name, customizedActivity.Name, StringComparison.OrdinalIgnoreCase))
            {
                // For example, "Movie Night" and "movie night" go on to the role checks, while
                // "Movie Night 2" returns true at once without looking at roles.
                return true;
            }

            // If either activity or its roles are missing, return true.
            if (originalActivity != null
                && originalActivity.Roles != null
                && customizedActivity != null
                && customizedActivity.Roles != null)
            {
                // Check role count, if different, return true.
                if (originalActivity.Roles.Count != customizedActivity.Roles.Count) return true;

                // Iterate through original activity roles and see if a match is found in customized activity one by one
                foreach (AbstractActivityRole originalActivityRole in originalActivity.Roles)
                {
                    // This type picks the matcher below; a type with no entry in the dictionary
                    // throws KeyNotFoundException from inside the Any call rather than counting as
                    // a difference.
                    ActivityRole originalActivityRoleType = originalActivityRole.GetRoleType();

                    // If none match, return true.
                    if (!customizedActivity.Roles.Any(customizedActivityRole =>
                        ActivityRolesMatcher[originalActivityRoleType](originalActivityRole, customizedActivityRole)))
                    {
                        // One unmatched original role is enough to report a difference; with equal
                        // counts this also catches a role swapped for another type, device or
                        // input.
                        return true;
                    }
                }
            }
            else
            {
                // Reached when exactly one activity is null or either Roles list is null; two
                // non-null activities with null Roles on both sides still count as different.
                return true;
            }

            // Names agree and every original role found a partner, so the activities are treated
            // as the same.
            return false;
        }

        /// <summary>
        /// Each entry checks device and input through DoesRolesMatchInSelectedInputAndDeviceId,
        /// then checks only role2's class; role1's class is implied by the key it was looked up
        /// under.
        /// </summary>
        private static Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>> 
            CreateNewActivityRolesMatcherCollection()
        {
            Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>> ActivityRolesMatcher
                = new Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>>();

            // Each key is the role type that the role class named in its lambda returns.
            ActivityRolesMatcher.Add(ActivityRole.AccessInternet,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as AccessInternetActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ChangeChannel,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ChannelChangingActivityRole != null));

            // The as-cast test also accepts subclasses of the named class, so a customized role
            // derived from it matches as that type.
            ActivityRolesMatcher.Add(ActivityRole.ControlsAppleTV,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsAppleTVActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsApp,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsAppActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsComputer,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsComputerActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsNetflix,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsNetflixActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsRoku,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsRokuActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsVideoCall,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsVideoCallActivityRole != null));

            // Key and class names do not always line up, as here and for ChangeChannel and
            // DisplayPicture; keep each pairing as written when editing.
            ActivityRolesMatcher.Add(ActivityRole.ControlVolume,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as VolumeActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.DisplayPicture,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as DisplayActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.PassThrough,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as PassThroughActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.PlayGame,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as PlayGameActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.PlayMedia,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as PlayMediaActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.PlayMovie,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as PlayMovieActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.RunCalbeliaGoogleTV,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as RunCalbeliaGoogleTVActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.KeyboardTextEntry,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as KeyboardTextEntryActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsMediaPlayer,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsMediaPlayerActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.SmartTV,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as SmartTVActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsSonos,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsSonosActivityRole != null));

            ActivityRolesMatcher.Add(ActivityRole.ControlsSpeaker,
                (AbstractActivityRole role1, AbstractActivityRole role2) =>
                    DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) &&
                        (role2 as ControlsSpeakerActivityRole != null));

            // Add throws ArgumentException on a repeated key, so each role type appears once; a
            // new role type needs its own entry here or Compare throws when it meets one.
            return ActivityRolesMatcher;
        }

        /// <summary>
        /// Roles match when their DeviceId values are equal and either both selected inputs are
        /// absent or both are present with the same Name.
        /// </summary>
        static bool DoesRolesMatchInSelectedInputAndDeviceId(AbstractActivityRole role1, AbstractActivityRole role2)
        {
            if (role1.DeviceId.Value.Equals(role2.DeviceId.Value))
            {
                if (role1.SelectedInput != null && role2.SelectedInput != null)
                {
                    // string.Equals here is ordinal and case-sensitive, unlike the activity-name
                    // check in Compare, so "HDMI 1" and "hdmi 1" do not match.
                    return role1.SelectedInput.Name.Equals(role2.SelectedInput.Name);
                }
                else if (role1.SelectedInput == null && role2.SelectedInput == null)
                {
                    // With no input on either side, the device match alone decides; an input on
                    // only one side falls through to false.
                    return true;
                }
            }
            return false;
        }
    }
}
