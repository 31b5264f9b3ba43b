using System;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public partial class WebDeviceToDeviceImageConverter
    {
        /// <summary>
        /// The icon file name of a device, as WebDeviceToDeviceHidImageConverter gives it for a
        /// device that is not HID: by its type and, for the types that depend on it, by the
        /// device itself. Anything but a device gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var device = value as Device;
            if (device == null)
            {
                return String.Empty;
            }

            return new WebDeviceToDeviceHidImageConverter().Convert(new object[] { String.Empty, device.DeviceType, device.Id }, targetType, parameter, culture);
        }
    }
}
