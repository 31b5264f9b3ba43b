/*
 * Maps a web-layer Activity onto the platform's UserAccountDirector Activity. Scalar fields are
 * copied as they are, while ids, state and type go through ConversionHelper.Convert. Roles and
 * actions are rebuilt by testing each item's runtime type and converting it to the matching
 * platform type. The three Convert overloads at the end handle the channel, command and delay
 * actions. Any role or action whose type is not recognised is dropped rather than raising an
 * error, so the result can hold fewer items than the source.
 */
using System.Collections.ObjectModel;
using HPlatform = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public static class ActivityToUserAccountDirectorActivityConverter
    {
        /// <summary>
        /// Builds a new platform Activity and never changes the input. The result's Roles,
        /// EnterActions and LeaveActions are always fresh collections, and they are empty rather
        /// than null when nothing converts.
        /// </summary>
        public static HPlatform.Activity Convert(Activity activity)
        {
            // AccountId, Id, State and Type need ConversionHelper because the web and platform
            // types differ. All other properties share a type on both sides and are assigned
            // directly.
            var result = new HPlatform.Activity
            {
                AccountId             = ConversionHelper.Convert<AccountId, HPlatform.AccountId>(activity.AccountId),
                ActivityDisplayName   = activity.ActivityDisplayName,
                DateCreated           = activity.DateCreated,
                DateModified          = activity.DateModified,
                Icon                  = activity.Icon,
                Id                    = ConversionHelper.Convert<ActivityId, HPlatform.ActivityId>(activity.Id),
                IsDefault             = activity.IsDefault,
                Name                  = activity.Name,
                State                 = ConversionHelper.Convert<ActivityState, HPlatform.ActivityState>(activity.State),
                StartScreen           = activity.StartScreen,
                SuggestedDisplay      = activity.SuggestedDisplay,
                Type                  = ConversionHelper.Convert<ActivityType, HPlatform.ActivityType>(activity.Type),
                ActivityOrder         = activity.ActivityOrder,
                ImageKey              = activity.ImageKey,
                IsTuningDefault       = activity.IsTuningDefault,
                DefaultChannel        = activity.DefaultChannel,
                DefaultStation        = activity.DefaultStation,
                DefaultStationName    = activity.DefaultStationName,
                IsMultiZone           = activity.IsMultiZone
            };

            // Roles is created before the loop so that an activity with no convertible roles still
            // yields an empty, non-null collection.
            result.Roles = new ObservableCollection<HPlatform.AbstractActivityRole>();
            // activity.Roles is enumerated with no null check, so it must be non-null here, unlike
            // EnterActions and LeaveActions, which are checked below.
            foreach (var role in activity.Roles)
            {
                HPlatform.AbstractActivityRole convertedRole = null;
                // The type tests run in order and the first match wins. If one role type derived
                // from another listed later, the later branch would never be reached for it.
                if (role is DisplayActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<DisplayActivityRole, HPlatform.DisplayActivityRole>(role as DisplayActivityRole);
                }
                else if (role is ChannelChangingActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ChannelChangingActivityRole, HPlatform.ChannelChangingActivityRole>(role as ChannelChangingActivityRole);
                }
                else if (role is PlayGameActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<PlayGameActivityRole, HPlatform.PlayGameActivityRole>(role as PlayGameActivityRole);
                }
                else if (role is PlayMediaActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<PlayMediaActivityRole, HPlatform.PlayMediaActivityRole>(role as PlayMediaActivityRole);
                }
                else if (role is PlayMovieActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<PlayMovieActivityRole, HPlatform.PlayMovieActivityRole>(role as PlayMovieActivityRole);
                }
                else if (role is PassThroughActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<PassThroughActivityRole, HPlatform.PassThroughActivityRole>(role as PassThroughActivityRole);
                }
                else if (role is RunCalbeliaGoogleTVActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<RunCalbeliaGoogleTVActivityRole, HPlatform.RunCalbeliaGoogleTVActivityRole>(role as RunCalbeliaGoogleTVActivityRole);
                }
                else if (role is VolumeActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<VolumeActivityRole, HPlatform.VolumeActivityRole>(role as VolumeActivityRole);
                }
                else if (role is ControlsNetflixActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsNetflixActivityRole, HPlatform.ControlsNetflixActivityRole>(role as ControlsNetflixActivityRole);
                }
                else if (role is AccessInternetActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<AccessInternetActivityRole, HPlatform.AccessInternetActivityRole>(role as AccessInternetActivityRole);
                }
                else if (role is Calbelia.Harmony.Web.Data.Web.ActivityManager.SilentActivityRole)
                {
                    // SilentActivityRole is fully qualified so that both the test and the
                    // conversion use the ActivityManager type.
                    convertedRole = ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.ActivityManager.SilentActivityRole, HPlatform.SilentActivityRole>(role as Calbelia.Harmony.Web.Data.Web.ActivityManager.SilentActivityRole);
                }
                else if (role is ControlsVideoCallActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsVideoCallActivityRole, HPlatform.ControlsVideoCallActivityRole>(role as ControlsVideoCallActivityRole);
                }
                else if (role is ControlsAppleTVActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsAppleTVActivityRole, HPlatform.ControlsAppleTVActivityRole>(role as ControlsAppleTVActivityRole);
                }
                else if (role is ControlsAppActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsAppActivityRole, HPlatform.ControlsAppActivityRole>(role as ControlsAppActivityRole);
                }
                else if (role is ControlsRokuActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsRokuActivityRole, HPlatform.ControlsRokuActivityRole>(role as ControlsRokuActivityRole);
                }
                else if (role is ControlsComputerActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsComputerActivityRole, HPlatform.ControlsComputerActivityRole>(role as ControlsComputerActivityRole);
                }
                else if (role is SmartTVActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<SmartTVActivityRole, HPlatform.SmartTVActivityRole>(role as SmartTVActivityRole);
                }
                else if (role is KeyboardTextEntryActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<KeyboardTextEntryActivityRole, HPlatform.KeyboardTextEntryActivityRole>(role as KeyboardTextEntryActivityRole);
                }
                else if (role is ControlsMediaPlayerActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsMediaPlayerActivityRole, HPlatform.ControlsMediaPlayerActivityRole>(role as ControlsMediaPlayerActivityRole);
                }
                else if (role is ControlsSonosActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsSonosActivityRole, HPlatform.ControlsSonosActivityRole>(role as ControlsSonosActivityRole);
                }
                else if (role is ControlsSpeakerActivityRole)
                {
                    convertedRole = ConversionHelper.Convert<ControlsSpeakerActivityRole, HPlatform.ControlsSpeakerActivityRole>(role as ControlsSpeakerActivityRole);
                }
                else
                {
                    // An unrecognised role stays null and is skipped below. For example, a source
                    // with one DisplayActivityRole and one role of an unlisted type gives a result
                    // whose Roles holds one item.
                    convertedRole = null; // unknown role.
                }

                // This guard keeps null entries out of the platform collection, whether they come
                // from unknown role types or from a null returned by ConversionHelper.
                if (convertedRole != null)
                {
                    result.Roles.Add(convertedRole);
                }
            }

            // The collection is created even when the source EnterActions is null, so callers can
            // enumerate the result without their own null check.
            result.EnterActions = new ObservableCollection<HPlatform.AbstractActivityAction>();
            if (activity.EnterActions != null)
            {
                foreach (var action in activity.EnterActions)
                {
                    HPlatform.AbstractActivityAction convertedAction = null;
                    // Only channel, command and delay actions are recognised. Any other action
                    // type leaves convertedAction null, and the action is dropped.
                    if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.ChannelActivityAction)
                    {
                        // The `as` cast gives the argument its specific static type, so the
                        // compiler binds the call to the matching Convert overload below. The
                        // earlier `is` test guarantees the cast result is non-null.
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.ChannelActivityAction);
                    }
                    else if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.CommandActivityAction)
                    {
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.CommandActivityAction);
                    }
                    else if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.DelayActivityAction)
                    {
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.DelayActivityAction);
                    }

                    if (convertedAction != null)
                    {
                        result.EnterActions.Add(convertedAction);
                    }
                }
            }    

            // LeaveActions follow the same rules as EnterActions. Each converted action keeps its
            // source ActionOrder, and actions are added in enumeration order.
            result.LeaveActions = new ObservableCollection<HPlatform.AbstractActivityAction>();
            if (activity.LeaveActions != null)
            {
                foreach (var action in activity.LeaveActions)
                {
                    HPlatform.AbstractActivityAction convertedAction = null;
                    if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.ChannelActivityAction)
                    {
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.ChannelActivityAction);
                    }
                    else if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.CommandActivityAction)
                    {
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.CommandActivityAction);
                    }
                    else if (action is Calbelia.Harmony.Web.Data.Web.ActivityManager.DelayActivityAction)
                    {
                        convertedAction = Convert(action as Calbelia.Harmony.Web.Data.Web.ActivityManager.DelayActivityAction);
                    }

                    if (convertedAction != null)
                    {
                        result.LeaveActions.Add(convertedAction);
                    }
                }
            }    

            return result;
        }

        /// <summary>
        /// Copies ActionOrder, Id and ChannelNumber directly and converts DeviceId through
        /// ConversionHelper. A null argument would throw on the first property read.
        /// </summary>
        public static HPlatform.ChannelActivityAction Convert(Calbelia.Harmony.Web.Data.Web.ActivityManager.ChannelActivityAction channelActivityAction)
        {
            var result = new HPlatform.ChannelActivityAction();
            result.ActionOrder      = channelActivityAction.ActionOrder;
            result.Id               = channelActivityAction.Id;
            result.DeviceId         = ConversionHelper.Convert<DeviceId, HPlatform.DeviceId>(channelActivityAction.DeviceId);
            result.ChannelNumber    = channelActivityAction.ChannelNumber;
            return result;
        }

        /// <summary>
        /// Works like the channel overload, but carries CommandName and TargetLevel instead of a
        /// channel number.
        /// </summary>
        public static HPlatform.CommandActivityAction Convert(Calbelia.Harmony.Web.Data.Web.ActivityManager.CommandActivityAction commandActivityAction)
        {
            var result = new HPlatform.CommandActivityAction();
            result.ActionOrder      = commandActivityAction.ActionOrder;
            result.Id               = commandActivityAction.Id;
            result.DeviceId         = ConversionHelper.Convert<DeviceId, HPlatform.DeviceId>(commandActivityAction.DeviceId);
            result.CommandName      = commandActivityAction.CommandName;
            result.TargetLevel      = commandActivityAction.TargetLevel;
            return result;
        }

        /// <summary>
        /// A delay action has no device, so only ActionOrder, Id and Duration are copied.
        /// </summary>
        public static HPlatform.DelayActivityAction Convert(Calbelia.Harmony.Web.Data.Web.ActivityManager.DelayActivityAction delayActivityAction)
        {
            var result = new HPlatform.DelayActivityAction();
            result.ActionOrder      = delayActivityAction.ActionOrder;
            result.Id               = delayActivityAction.Id;
            result.Duration         = delayActivityAction.Duration;
            return result;
        }       
    }
}
