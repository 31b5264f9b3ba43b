/*
 * Maps a device setup state to a localized message. The bound value's text is parsed into
 * ContinuedSetupHelpDeviceSetupState, and four states map to resource strings. A null value or any
 * other state yields an empty string.
 */
using System;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// DeviceStateToMessageConverter
    /// </summary>
    public class DeviceStateToMessageConverter : System.Windows.Data.IValueConverter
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
            #region Variable Declaration
            ContinuedSetupHelpDeviceSetupState state = ContinuedSetupHelpDeviceSetupState.NotApplicable;
            #endregion Variable Declaration
            if (value != null)
            {
                // Parsing ignores case, so "skipped" and "Skipped" give the same state, and an
                // enum value bound directly round-trips through ToString. Text that names no
                // member makes Enum.Parse throw an ArgumentException.
                state = (ContinuedSetupHelpDeviceSetupState)Enum.Parse(typeof(ContinuedSetupHelpDeviceSetupState), value.ToString(), true);
                // States without a case here, such as NotApplicable, fall through to the empty
                // string.
                switch (state)
                {
                    case ContinuedSetupHelpDeviceSetupState.Skipped:
                        return Library_UserControls_CommonControls_DeviceStateToMessageConverter.SkippedStateText;

                    case ContinuedSetupHelpDeviceSetupState.Fixed:
                        return Library_UserControls_CommonControls_DeviceStateToMessageConverter.FixedStateText;

                    case ContinuedSetupHelpDeviceSetupState.WrongModelNumber:
                        return Library_UserControls_CommonControls_DeviceStateToMessageConverter.IncorrectModelNumberText;

                    case ContinuedSetupHelpDeviceSetupState.MultipleCodeset:
                        return Library_UserControls_CommonControls_DeviceStateToMessageConverter.MulticodeDeviceText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Conversion is one-way; writing back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
