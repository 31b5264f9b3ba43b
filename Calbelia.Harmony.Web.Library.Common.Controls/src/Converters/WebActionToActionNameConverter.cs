/*
 * Builds the caption shown for an activity action in the drag-and-drop actions grid. Command and
 * channel actions get fixed resource captions. Input actions get a caption composed from the input
 * name and its channel choice, placed in one of two format strings. Power actions show "Power On"
 * or "Power Off". A null value or any other action type gives an empty string.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Library.Models.Resources;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// WebActionToActionNameConverter
    /// </summary>
	public class WebActionToActionNameConverter : System.Windows.Data.IValueConverter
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
                if (value is Data.Web.ActivityManager.CommandActivityAction)
                    return Library_UserControls_CommonControls_DragDropActionsDataGrid.IRCommandCaption;
                if (value is Data.Web.ActivityManager.ChannelActivityAction)
                    return Library_UserControls_CommonControls_DragDropActionsDataGrid.ChannelNumberCaption;
                if (value is Data.Web.ActivityManager.InputActivityAction)
                {
                    // Composes the name plus a channel suffix. A channel equal to
                    // DefaultChannelNumber appends the default suffix and that number. Any other
                    // non-empty channel appends the select suffix, a space and the number, for
                    // example "Tuner" with channel "7". A null or empty channel appends the
                    // last-channel suffix.
                    ActivityInputState activityInputState = (value as Data.Web.ActivityManager.InputActivityAction).InputState;
                    string inputText = activityInputState.Name;
                    if (!string.IsNullOrEmpty(activityInputState.ChannelNumber))
                    {
                        // String.CompareTo uses a culture-sensitive comparison, and zero means the
                        // two channel strings compare as equal.
                        if (activityInputState.ChannelNumber.CompareTo(InputRelatedStrings.DefaultChannelNumber) == 0)
                            inputText += InputRelatedStrings.TunerInput_DefaultChannelSuffix +
                            InputRelatedStrings.DefaultChannelNumber;
                        else
                            inputText += InputRelatedStrings.TunerInput_SelectChannelSuffix + " " + activityInputState.ChannelNumber;
                    }
                    else
                        inputText += InputRelatedStrings.TunerInput_LastChannelSuffix;

                    // A suffix is always appended, so this fallback applies only when the name and
                    // the appended text are both empty.
                    if (string.IsNullOrEmpty(inputText))
                        inputText = InputRelatedStrings.NoInputSelectedText;

                    // Only the exact, case-sensitive parameter "CustomFormat" selects the custom
                    // format string. Both format strings receive the composed input text as {0}.
                    if (parameter != null && parameter.ToString() != null && parameter.ToString().Equals(@"CustomFormat"))
                        return string.Format(InputRelatedStrings.PowerInput_CustomText, inputText);
                    else
                        return string.Format(InputRelatedStrings.PowerInput, inputText);
                }
                if (value is Data.Web.ActivityManager.PowerActivityAction)
                    return ((value as PowerActivityAction).PowerType == PowerActionType.PowerOn) ? "Power On" : "Power Off";
            }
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
            // Conversion is one-way; writing back throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
