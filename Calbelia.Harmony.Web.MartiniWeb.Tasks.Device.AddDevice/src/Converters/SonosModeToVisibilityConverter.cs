/*
 * Shows an element only when a SonosMode value matches one of the names listed in the
 * ConverterParameter, separated by '|'.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class SonosModeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SonosMode mode = (SonosMode)value;
            // Empty entries are dropped and names are compared without regard to case, so the
            // parameter "a||B" is read as a and B. The unboxing cast above throws unless the value
            // is a SonosMode, and a missing parameter throws on ToString.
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
