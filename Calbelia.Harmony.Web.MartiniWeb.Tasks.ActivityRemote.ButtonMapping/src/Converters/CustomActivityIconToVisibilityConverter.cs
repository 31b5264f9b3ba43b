using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Calbelia.Harmony.Web.Data.Web;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    /// <summary>
    /// Visible only when the activity has both an ImageKey and a BaseImageUri; otherwise collapsed.
    /// </summary>
    public class CustomActivityIconToVisibilityConverter : IValueConverter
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
            Visibility visibilityResult = Visibility.Collapsed;

            Activity activity = value as Activity;
            if (activity != null && !string.IsNullOrEmpty(activity.ImageKey) && !string.IsNullOrEmpty(activity.BaseImageUri))
            {
                visibilityResult = Visibility.Visible;
            }

            // A parameter of "false" (any casing) inverts the result, while no parameter or "true"
            // keeps it. Any other parameter text makes bool.Parse throw FormatException.
            if (parameter != null && !bool.Parse(parameter.ToString()))
            {
                if (visibilityResult == Visibility.Visible)
                {
                    visibilityResult = Visibility.Collapsed;
                }
                else if (visibilityResult == Visibility.Collapsed)
                {
                    visibilityResult = Visibility.Visible;
                }
            }

            return visibilityResult;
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
            throw new NotSupportedException();
        }

        #endregion
    }
}
