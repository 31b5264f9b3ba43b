namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    using Common.State;
    using Web.Data.Web;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Collapses a volume or channel section unless one of the activity's participating devices has
    /// the matching role; one-way only.
    /// </summary>
    public class ActivityRoleToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Value must be an Activity; anything else leaves activityRoles null and the ForEach
            // below throws.
            Activity activityRoles = value as Activity;

            List<Device> devices = new List<Device>();
            activityRoles.ParticipatingDeviceIds.ToList().ForEach(id =>
            {
                // Every participating device id must exist in the account, since the role filter
                // below reads the Id of each device returned.
                devices.Add(GlobalState.Account.GetDeviceById(id));
            });

            //if parameter value is 'volumecontrol' the method will return Visiblity.Visible only if activity has VolumeActivityRole set for
            //at least one of it's participator devices (otherwise Visiblity.Collapsed is returned).
            if (parameter.Equals("volumecontrol"))
            {
                foreach (Device device in devices)
                {
                    // Only roles whose DeviceId matches a participating device count, so a role
                    // for a device outside the activity never makes the section visible.
                    foreach (var item in from role in activityRoles.Roles where role.DeviceId.Equals(device.Id) select role)
                    {
                        if (item is VolumeActivityRole)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }
            //if parameter value is 'channelcontrol' the method will return Visiblity.Visible only if activity has ChannelActivityRole set
            //for at least one of it's participator devices (otherwise Visiblity.Collapsed is returned).
            else if (parameter.Equals("channelcontrol"))
            {
                foreach (Device device in devices)
                {
                    foreach (var item in from role in activityRoles.Roles where role.DeviceId.Equals(device.Id) select role)
                    {
                        if (item is ChannelChangingActivityRole)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }
            // Reached for any parameter other than the two recognised strings, and when no
            // matching role is found.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
