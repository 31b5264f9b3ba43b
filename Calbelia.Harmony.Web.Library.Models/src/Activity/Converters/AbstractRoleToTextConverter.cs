/*
 * Two one-way WPF value converters that turn an activity role into its localized name for display.
 * Both return an empty string when the active remote is a Harmony 350, for a null role and for any
 * role type not listed. Both show a PlayMovie role on a Nexus Player or Shield TV device under the
 * media-player name. Otherwise each checks role types in a fixed order and returns the first
 * match. The summary version appends a colon to each name, and the other returns the bare name.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

// ReSharper disable once CheckNamespace
namespace Calbelia.Harmony.Web.Library.Models.Activity.Converters
{
    /// <summary>
    /// Used in the activity summary: each recognized role yields its localized name followed by a
    /// colon.
    /// </summary>
    public class AbstractRoleToTextConverterForSummaryofActivities : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                return string.Empty;
            }

            // A non-null value that is not an AbstractActivityRole throws InvalidCastException
            // here; a null value becomes a null role and falls through to the empty string.
            var role = (AbstractActivityRole)value;
            // Any failure in the device lookup, such as a null role or a DeviceId with no value,
            // is swallowed by the catch, and the role is then labeled by type below.
            try
            {
                if (role is PlayMovieActivityRole)
                {
                    // The role's DeviceId is converted to Int64 and looked up in
                    // GlobalState.Devices; if it is a Nexus Player or Shield TV, the movie role is
                    // named as a media player role.
                    if (GlobalState.IsNexusPlayer(GlobalState.Devices.FirstOrDefault(d=> d.DeviceId == System.Convert.ToInt64(role.DeviceId.Value)))||
                        GlobalState.IsShieldTV(GlobalState.Devices.FirstOrDefault(d=> d.DeviceId == System.Convert.ToInt64(role.DeviceId.Value))))
                    {
                        // This name is returned without the colon suffix that the type checks
                        // below add.
                        return ActivityNames.ControlsMediaPlayerActivityRole;
                    }
                }
            }
            catch { }
            // Checks run top to bottom and the first match returns, so if one listed role type
            // derives from another, whichever comes first decides the label.
            if (role is ChannelChangingActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ChannelChangingActivityRole);
            }
            if (role is DisplayActivityRole)
            {
                return string.Format("{0}:", ActivityNames.DisplayActivityRole);
            }
            if (role is VolumeActivityRole)
            {
                return string.Format("{0}:", ActivityNames.VolumeActivityRole);
            }
            if (role is PlayMovieActivityRole)
            {
                return string.Format("{0}:", ActivityNames.PlayMovieActivityRole);
            }
            if (role is PlayGameActivityRole)
            {
                return string.Format("{0}:", ActivityNames.PlayGameActivityRole);
            }
            if (role is PlayMediaActivityRole)
            {
                return string.Format("{0}:", ActivityNames.PlayMediaActivityRole);
            }
            if (role is RunCalbeliaGoogleTVActivityRole)
            {
                return string.Format("{0}:", ActivityNames.RunCalbeliaGoogleTVActivityRole);
            }
            if (role is AccessInternetActivityRole)
            {
                return string.Format("{0}:", ActivityNames.AccessInternetActivityRole);
            }
            if (role is ControlsNetflixActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsNetflixActivityRole);
            }
            if (role is ControlsVideoCallActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsVideoCallActivityRole);
            }
            if (role is ControlsAppleTVActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsAppleTVActivityRole);
            }
            if (role is ControlsAppActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsAppActivityRole);
            }
            if (role is ControlsRokuActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsRokuActivityRole);
            }
            if (role is ControlsComputerActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsComputerActivityRole);
            }
            if (role is KeyboardTextEntryActivityRole)
            {
                return string.Format("{0}:", ActivityNames.KeyBoardTextEntryRole);
            }
            if (role is SmartTVActivityRole)
            {
                return string.Format("{0}:", ActivityNames.SmartTVActivityRole);
            }
            if (role is ControlsMediaPlayerActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsMediaPlayerActivityRole);
            }
            if (role is ControlsSonosActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsSonosActivityRole);
            }
            if (role is ControlsSpeakerActivityRole)
            {
                return string.Format("{0}:", ActivityNames.ControlsSpeakerActivityRole);
            }

            // Role types not listed, and a null role, produce an empty label.
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            // One-way only: converting a label back to a role throws.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same mapping as the summary converter but returns the bare localized name, with no colon.
    /// </summary>
    public class AbstractRoleToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                return string.Empty;
            }
            // A non-role value throws InvalidCastException; null falls through the type checks to
            // an empty string.
            var role = (AbstractActivityRole)value;
            try
            {
                if (role is PlayMovieActivityRole)
                {
                    // Nexus Player and Shield TV movie roles are labeled as media player roles;
                    // lookup errors are swallowed by the catch below.
                    if (GlobalState.IsNexusPlayer(GlobalState.Devices.FirstOrDefault(d => d.DeviceId == System.Convert.ToInt64(role.DeviceId.Value))) ||
                        GlobalState.IsShieldTV(GlobalState.Devices.FirstOrDefault(d => d.DeviceId == System.Convert.ToInt64(role.DeviceId.Value))))
                    {
                        return ActivityNames.ControlsMediaPlayerActivityRole;
                    }
                }
            }
            catch { }
            // First matching type in this order wins; SmartTV is checked before keyboard text
            // entry here.
            if (role is ChannelChangingActivityRole)
            {
                return ActivityNames.ChannelChangingActivityRole;
            }
            if (role is DisplayActivityRole)
            {
                return ActivityNames.DisplayActivityRole;
            }
            if (role is VolumeActivityRole)
            {
                return ActivityNames.VolumeActivityRole;
            }
            if (role is PlayMovieActivityRole)
            {
                return ActivityNames.PlayMovieActivityRole;
            }
            if (role is PlayGameActivityRole)
            {
                return ActivityNames.PlayGameActivityRole;
            }
            if (role is PlayMediaActivityRole)
            {
                return ActivityNames.PlayMediaActivityRole;
            }
            if (role is RunCalbeliaGoogleTVActivityRole)
            {
                return ActivityNames.RunCalbeliaGoogleTVActivityRole;
            }
            if (role is AccessInternetActivityRole)
            {
                return ActivityNames.AccessInternetActivityRole;
            }
            if (role is ControlsNetflixActivityRole)
            {
                return ActivityNames.ControlsNetflixActivityRole;
            }
            if (role is ControlsVideoCallActivityRole)
            {
                return ActivityNames.ControlsVideoCallActivityRole;
            }
            if (role is ControlsAppleTVActivityRole)
            {
                return ActivityNames.ControlsAppleTVActivityRole;
            }
            if (role is ControlsAppActivityRole)
            {
                return ActivityNames.ControlsAppActivityRole;
            }
            if (role is ControlsRokuActivityRole)
            {
                return ActivityNames.ControlsRokuActivityRole;
            }
            if (role is ControlsComputerActivityRole)
            {
                return ActivityNames.ControlsComputerActivityRole;
            }
            if (role is SmartTVActivityRole)
            {
                return ActivityNames.SmartTVActivityRole;
            }
            if (role is KeyboardTextEntryActivityRole)
            {
                return ActivityNames.KeyboardTextEntryActivityRole;
            }
            if (role is ControlsMediaPlayerActivityRole)
            {
                return ActivityNames.ControlsMediaPlayerActivityRole;
            }
            if (role is ControlsSonosActivityRole)
            {
                return ActivityNames.ControlsSonosActivityRole;
            }
            if (role is ControlsSpeakerActivityRole)
            {
                return ActivityNames.ControlsSpeakerActivityRole;
            }
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
        {
            // One-way only: ConvertBack always throws.
            throw new NotImplementedException();
        }
    }
}
