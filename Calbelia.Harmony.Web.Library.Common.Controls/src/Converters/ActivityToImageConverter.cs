using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Activity;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// ActivityToImageConverter
    /// </summary>
    public class ActivityToImageConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            #region Variable Declaration
            // This fallback is used for null or any non-Activity value and gives
            // "Act_Other_Setup.png".
            ActivityType actType = ActivityType.Other;

            #endregion Variable Declaration

            // Always the Setup-state image, whatever the activity's current state. For example, a
            // Watching activity gives "Act_Watching_Setup.png".
            if (value is Activity)
                return string.Format("Act_{0}_Setup.png", GetActivityTypeForImageName(value as Activity));
            
            return string.Format("Act_{0}_Setup.png", actType.ToString());
        }

        /// <summary>
        /// Gets the activity type for image name.
        /// </summary>
        /// <param name="activity">The activity.</param>
        string GetActivityTypeForImageName(Activity activity)
        {
            // Same naming rule as ActivityStateToImageConverter, so both converters produce
            // matching file names for one activity.
            return ActivityUtilities.IsTweakedAcivity(activity) ? activity.SuggestedDisplay.Replace(" ", "") : activity.Type.ToString();
        }
               
        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
