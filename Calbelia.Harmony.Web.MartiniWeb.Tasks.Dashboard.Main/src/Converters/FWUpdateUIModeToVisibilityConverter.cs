/*
 * Shows an element only when the bound FWUIMode equals the mode named by the converter parameter,
 * so one converter can drive a separate panel for each firmware-update step. The parameter is
 * compared with the enum member's name and must match it exactly; for example, "FWCheck" for
 * FWUIMode.FWCheck.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    /// <summary>
    ///  Firmware Upgrade NotificationViewModel UI Mode To Visibility Converter
    /// </summary>
    public class FWUpdateUIModeToVisibilityConverter : IValueConverter
    {
        #region IValueConverter members

        /// <summary>
        /// Convert Method.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="targetType">Target Type.</param>
        /// <param name="parameter">Parameter (optional).</param>
        /// <param name="culture">Task culture.</param>
        /// <returns>Returns Converted Object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is FWUIMode)
            {
                FWUIMode uIMode = (FWUIMode)value;

                // Each handled case returns Visible only when the name matches. A mismatch breaks
                // out of the switch and reaches the final Collapsed, so a panel for one mode stays
                // hidden in every other mode.
                switch (uIMode)
                {
                    case FWUIMode.ConnectPending:
                        {
                            if (parameter != null && parameter.ToString().Equals(FWUIMode.ConnectPending.ToString()))
                            {
                                return Visibility.Visible;
                            }
                        }

                        break;
                    case FWUIMode.FWCheck:
                        {
                            if (parameter != null && parameter.ToString().Equals(FWUIMode.FWCheck.ToString()))
                            {
                                return Visibility.Visible;
                            }
                        }

                        break;
                    case FWUIMode.FWUpdate:
                        {
                            if (parameter != null && parameter.ToString().Equals(FWUIMode.FWUpdate.ToString()))
                            {
                                return Visibility.Visible;
                            }
                        }

                        break;
                    // Modes other than the three handled ones collapse for every parameter.
                    default:
                        {
                            return Visibility.Collapsed;
                        }
                }
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Not supported; only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
