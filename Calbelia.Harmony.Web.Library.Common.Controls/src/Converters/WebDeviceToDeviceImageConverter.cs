/*
 * Makes the device-to-image value converter one-way: ConvertBack always throws
 * NotImplementedException, so a binding that writes a value back through this converter fails at
 * the moment it tries.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public partial class WebDeviceToDeviceImageConverter : IValueConverter
    {
        /// <summary>
        /// Conversion is one-way. Binding this converter two-way throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
