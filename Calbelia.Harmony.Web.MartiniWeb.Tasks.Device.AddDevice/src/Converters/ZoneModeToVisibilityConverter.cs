/*
 * Shows an element only when a ZoneMode value matches one of the '|'-separated names in the
 * ConverterParameter; any other mode collapses it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class ZoneModeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ZoneMode mode = (ZoneMode)value;
            // Matching drops empty entries and ignores case, so the parameter "x||y" shows the
            // element for modes named X or Y. A value that is not a ZoneMode makes the unboxing
            // cast above throw.
            if (parameter.ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Any(param => string.Equals(mode.ToString(), param.ToString(), StringComparison.InvariantCultureIgnoreCase)))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
