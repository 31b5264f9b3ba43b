/*
 * Turns a last-sync DateTime into display text: the localized LastSync label, a space, then the
 * short date and short time.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    public class LastSyncTimeToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to DateTime, so null or any other type throws.
            return string.Format("{0} {1}"
               , Tasks_Dashboard_Main_RemoteToolbarUserControl.LastSync
               , GetLastSyncDateText((DateTime)value)
               );
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string GetLastSyncDateText(DateTime value)
        {
            // Both parts are formatted with the thread's current culture, not the culture
            // argument.
            return string.Format("{0} {1}", value.ToShortDateString(), value.ToShortTimeString());
        }
    }
}
