/*
 * Turns an activity role into the name of the account device it targets, for display in a binding.
 * It yields an empty string when GlobalState.IsActiveRemoteHarmony350 reports true, for
 * pass-through roles, and when no account device matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class ActivityRoleToDeviceNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
			// This check runs before anything else, so in that case the role and the device list
			// are never read.
			if (GlobalState.IsActiveRemoteHarmony350())
			{
				return string.Empty;
			}

            AbstractActivityRole activityRole = value as AbstractActivityRole;
            
            List<Device> devices = new List<Device>();
            devices = GlobalState.Account.Devices.ToList();

            // Pass-through roles are skipped, so their DeviceId is never read.
            if (!(activityRole is PassThroughActivityRole))
            {
                foreach (Device d in devices)
                {
                    // The first device whose id equals the role's DeviceId value supplies the
                    // name.
                    if (d.DeviceId.Equals(activityRole.DeviceId.Value))
                    {
                        return d.Name;
                    }
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
