/*
 * Shows a device's own name, or, for a receiver under multi-zone support, its parent manufacturer
 * plus the localized multi-zone receiver label.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class WebMultiZoneDeviceToModelNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                var device = value as Device;
                // Without the multi-zone capability, every device shows its plain name.
                if (!GlobalState.Product.HasCapability(SupportedCapability.MultiZoneReceiverAndDevice, false))
                {
                    return device.Name;
                }
                else
                {
                    // Devices with no capability list, or whose list lacks the receiver
                    // capability, also keep their own name.
                    if (device.DeviceCapabilitiesWithPriority == null)
                    {
                        return device.Name;
                    }
                    if (!device.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == DeviceCapabilityType.DeviceIsReceiver))
                    {
                        return device.Name;
                    }

                    // Gives the parent manufacturer, a space, then the resource text.
                    return String.Format("{0} {1}", device.ParentDeviceManufacturer, CommonResources.MultiZoneReceiver);
                }
            }

            // Null input shows an empty string.
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
