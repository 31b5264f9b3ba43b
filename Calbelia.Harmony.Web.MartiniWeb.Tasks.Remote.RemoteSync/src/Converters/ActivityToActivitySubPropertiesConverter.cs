/*
 * Turns an activity into one display string chosen by the converter parameter. The string is one
 * of three things: a comma-separated list of participating device names; the selected input of the
 * first device that has one, with tuner channel wording; or the name of the first device holding a
 * volume or channel-changing role. Devices are looked up by id from the account in global state
 * before the parameter is checked. Unrecognised parameters, and cases with no match, yield an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Resources = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_WifiSummaryPage;

    public class ActivityToActivitySubPropertiesConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var activity = value as Activity;
            var devices = new List<Device>();
            // Every participating id is resolved, even when the parameter needs only some devices,
            // and list order follows ParticipatingDeviceIds.
            activity.ParticipatingDeviceIds.ToList().ForEach(id => { devices.Add(GlobalState.Account.GetDeviceById(id)); });

            // This branch returns directly, so the if/else chain below handles only the other
            // three parameter values.
            if (parameter.Equals("devicelist"))
            {
                return string.Join(",", devices.Select(list => (list.Name)));
            }

            if (parameter.Equals("inputname"))
            {
                // Only the first device with a selected input is reported; later devices are
                // ignored.
                foreach (var device in devices)
                {
                    if (activity.GetSelectedInput(device) != null)
                    {
                      return   UpdateLocalizedChannelTextForInputs(device,activity);
                    }
                }
            }

            else if (parameter.Equals("volumecontrol"))
            {
                foreach (var device in devices)
                {
                    // Roles are filtered to the current device, so devices are searched in
                    // participation order and the first one with a volume role wins.
                    foreach (var role in activity.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is VolumeActivityRole)
                        {
                            {return device.Name; }
                        }

                    }
                }
            }

            else if (parameter.Equals("channelcontrol"))
            {
                foreach (var device in devices)
                {
                    foreach (var role in activity.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is ChannelChangingActivityRole)
                        {
                            {return device.Name;}
                        }

                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the input label: the input name, then a channel suffix for tuner inputs. With a
        /// channel number equal to the default resource value, the default suffix plus that number
        /// is appended. With another number such as "7", the select-channel suffix, a space and "7"
        /// are appended. With no number, the last-channel suffix is appended.
        /// </summary>
        string UpdateLocalizedChannelTextForInputs(Device device,Activity activity)
        {

            if (activity.GetSelectedInput(device) != null)
            {
                ActivityInputState activityInputState = activity.GetSelectedInput(device);
                string inputText = activityInputState.Name;
                
                if (UserInput.IsTunerInput(inputText, device) == true)
                {
                    if (!string.IsNullOrEmpty(activityInputState.ChannelNumber))
                    {
                        if (activityInputState.ChannelNumber.CompareTo(Resources.DefaultChannelNumber) == 0)
                        {
                            inputText += Resources.TunerInput_DefaultChannelSuffix + Resources.DefaultChannelNumber;
                        }
                        else
                        {
                            inputText += Resources.TunerInput_SelectChannelSuffix + " " + activityInputState.ChannelNumber;
                        }
                    }
                    else
                    {
                        inputText += Resources.TunerInput_LastChannelSuffix;
                    }
                }

                // An input with no name falls back to the localized no-input text.
                if (string.IsNullOrEmpty(inputText))
                {
                    inputText = Resources.NoInputSelectedText;
                }

                return inputText;

            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
       
    }
}
