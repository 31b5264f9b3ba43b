using System;
using System.Windows.Data;
using System.Globalization;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    /// <summary>
    /// Maps a keyboard locale id to its display name through KeyboardLocaleDataProvider.
    /// </summary>
    public class KeyboardLocaleIdToLocaleNameConverter : IValueConverter
    {
        #region Implementation of IValueConverter
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">Type of the target, if required by the conversion.</param>
        /// <param name="parameter">Parameter, if required by the conversion.</param>
        /// <param name="culture">The culture of the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The id is passed on as a string, so the bound value may be numeric or text. It must
            // not be null.
            return KeyboardLocaleDataProvider.GetKeyboardLocaleName(value.ToString());
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
