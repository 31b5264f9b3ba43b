using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    /// <summary>
    /// Inverse visibility for images. Collapsed when the value is a BitmapImage, visible for
    /// anything else, null included.
    /// </summary>
    public class ImageSourceToVisibilityConverter : IValueConverter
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
            Visibility returnVal = Visibility.Visible;

            // Other image source types that are not BitmapImage count as absent and leave the
            // element visible.
            if (value != null && value is BitmapImage)
            {
                returnVal = Visibility.Collapsed;
            }

            return returnVal;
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
