/*
 * Turns an Activity into a display value chosen by the binding's converter parameter. Convert
 * first resolves each participating device id to a Device through GlobalState.Account. It then
 * branches on the parameter to return one of three things: a comma-joined list of device names,
 * the name of a selected input, or a list of devices annotated with their inputs. For the role
 * parameters it returns the name of the first device that holds a role of the requested type. Any
 * parameter it does not recognize yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class ActivityToActivitySubPropertiesConverter: System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            #region Variable Declaration
            Activity convertedValue = value as Activity;
            List<string> currentActDeviceList = new List<string>();
            List<Device> devices = new List<Device>();
            #endregion Variable Declaration

            // The devices list keeps the order of ParticipatingDeviceIds, so every "first match"
            // result below follows that order.
            convertedValue.ParticipatingDeviceIds.ToList().ForEach(id => devices.Add(GlobalState.Account.GetDeviceById(id)));

            // The parameter's own Equals does the comparison, so for a string parameter the match
            // is exact and case-sensitive; for example, "DeviceList" matches no branch and the
            // method returns an empty string.
            if (parameter.Equals("devicelist"))
                return string.Join(", ", devices.Select(list => list.Name));

            if (parameter.Equals("inputname"))
            {
                // Returns the input name of the first device, in participating order, that has a
                // selected input; if no device has one, control falls through to the final empty
                // string.
                foreach (Device device in devices)
                {
                    if (convertedValue.GetSelectedInput(device) != null)
                        return UpdateLocalizedChannelTextForInputs(device, convertedValue);
                }
            }
            else if (parameter.Equals("devicewithinputs"))
            {
                Device currentDevice;
                // A device with a selected input is added as "Name(Input)", so a device "TV" on
                // input "HDMI 1" gives "TV(HDMI 1)". A non-null device without a selected input is
                // added by its name alone.
                for (int i = 0; i < convertedValue.ParticipatingDeviceIds.Count; i++)
                {
                    currentDevice = GlobalState.Account.GetDeviceById(convertedValue.ParticipatingDeviceIds[i]);
                    if (convertedValue.GetSelectedInput(currentDevice) != null)
                    {
                        string inputText = UpdateLocalizedChannelTextForInputs(currentDevice, convertedValue);

                        string deviceWithInput = currentDevice.Name + "(" + inputText + ")";

                        currentActDeviceList.Add(deviceWithInput);
                    }
                    else if (currentDevice != null)
                    {
                        currentActDeviceList.Add(currentDevice.Name);
                    }
                }
                // Appends home-automation device names not already present. The check compares
                // whole strings, so an entry such as "TV(HDMI 1)" does not stop a home-automation
                // device named "TV" from being added.
                if (GlobalState.ProductSupportsHomeAutomation)
                {
                    foreach (Device device in GlobalState.HomeAutomationDevices)
                    {
                        if (!currentActDeviceList.Contains(device.Name))
                        {
                            currentActDeviceList.Add(device.Name);
                        }
                    }
                }

                // Only this branch returns a List<string> rather than a string, so its binding
                // target must accept a collection.
                return currentActDeviceList;
            }
            else if (parameter.Equals("volumecontrol"))
            {
                // All role branches follow this pattern. Walk the devices in participating order,
                // and for each one look at the roles whose DeviceId equals its Id. The first role
                // of the requested type decides which device name is returned; with no match, the
                // result is an empty string.
                foreach(Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is VolumeActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }
            else if (parameter.Equals("channelcontrol"))
            {
                foreach(Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is ChannelChangingActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }
            else if (parameter.Equals("displaypicture"))
            {
                foreach (Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is DisplayActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }
            else if (parameter.Equals("playgame"))
            {
                foreach (Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is PlayGameActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }
            else if (parameter.Equals("playmovie"))
            {
                foreach (Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is PlayMovieActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }
            else if (parameter.Equals("playmedia"))
            {
                foreach(Device device in devices)
                {
                    foreach (AbstractActivityRole role in convertedValue.Roles.Where(role => role.DeviceId.Equals(device.Id)))
                    {
                        if (role is PlayMediaActivityRole)
                        {
                            return device.Name;
                        }
                    }
                }
                return string.Empty;
            }

            // Reached when the parameter is not recognized, or from "inputname" when no device has
            // a selected input.
            return string.Empty;
        }

        /// <summary>
        /// Returns the selected input's Name for the device, or an empty string when the activity
        /// has no selected input for it.
        /// </summary>
        private string UpdateLocalizedChannelTextForInputs(Device device, Activity activity)
        {
           
            if (activity.GetSelectedInput(device) != null )
                return activity.GetSelectedInput(device).Name;
            else
                return string.Empty;
        }

        /// <summary>
        /// Conversion is one-way; any binding that writes back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
