/*
 * Decides whether to show an element for an activity. It is visible only when a participating
 * device found in the account has a role in the activity that is not a pass-through role. A value
 * that is not an Activity collapses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class RoleToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Activity activity = value as Activity;
            if (activity == null)
            {
                return Visibility.Collapsed;
            }
            
            var devices = new List<Device>();
            // Each participating id is looked up in the account, and lookups that give null are
            // skipped below.
            activity.ParticipatingDeviceIds.ToList().ForEach(id => devices.Add(GlobalState.Account.GetDeviceById(id)));

            foreach (Device device in devices)
            {
                if (device == null)
                {
                    continue;
                }

                // Roles are matched to the device by comparing each role's DeviceId with the
                // device's Id.
                var roles =
                    activity.Roles.Where(role => role.DeviceId.Equals(device.Id));

                foreach (AbstractActivityRole role in roles)
                {
                    if (!(role is PassThroughActivityRole))
                    {
                        // Returns on the first qualifying role, so later roles and devices are not
                        // examined.
                        return Visibility.Visible;
                    }
                }
            }
            
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
