/*
 * Shows a last-sync element only when a real sync time is bound; null or DateTime.MinValue
 * collapses it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    public class LastSyncTimeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The null test must come first, since unboxing null to DateTime would throw, as would
            // any non-DateTime value.
            if (value == null || (DateTime)value == DateTime.MinValue)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
