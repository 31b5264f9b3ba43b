using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// WebActionValueFormatConverter
    /// </summary>
    public class WebActionValueFormatConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is CommandActivityAction)
                {
                    CommandActivityAction action = value as CommandActivityAction;

                    // A VolumeUp command with a TargetLevel shows the level instead of the name,
                    // and only when DeviceId is set. In every other case the command name is
                    // shown.
                    if (action.DeviceId != null)
                    {
                        //Check to see if its a volumeup and if so return the target level
                        if (action.TargetLevel != null && action.CommandName == "VolumeUp")
                            return action.TargetLevel;
                        else
                            return action.CommandName;
                    }
                    else
                        return action.CommandName;
                }
                // The channel number is returned as it is, with no formatting.
                if (value is ChannelActivityAction)
                    return (value as ChannelActivityAction).ChannelNumber;
                // The duration is followed by a space and the localized unit. For example,
                // Duration 2 gives "2 " plus the unit text.
                if (value is DelayActivityAction)
                    return string.Format("{0} {1}", (value as DelayActivityAction).Duration, Library_UserControls_CommonControls_DragDropActionsDataGrid.DurationUnit);

                //Delay in a configured button
                if (value is ButtonDelayAction)
                    return string.Format("{0} {1}", (value as ButtonDelayAction).Duration, Library_UserControls_CommonControls_DragDropActionsDataGrid.DurationUnit);

                //Command in a configured button
                if (value is ButtonCommandAction)
                    return (value as ButtonCommandAction).CommandName;
            }
            // Null or an unhandled action type gives an empty string.
            return string.Empty;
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

        #endregion
    }
}
