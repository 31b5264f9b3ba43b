using System;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    /// <summary>
    /// Converter to return boolean values based on control port values for Entertainment Devices
    /// </summary>
    public class ControlPortToBoolConverter : IValueConverter
    {
        private const string constRemote = "Remote";
        private const string constHub = "Hub";
        /// <summary>
        /// Returns true for Remote when the port is zero, and true for Hub when the port is greater than zero.
        /// </summary>
        /// <param name="value">The value to check for IR port type.</param>
        /// <param name="parameter">Remote or Hub</param>
        /// <returns>Whether the port matches the given parameter.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string parameterValue = parameter.ToString();
                // The value must be a boxed int; any other type throws on the unboxing cast.
                int controlport = (int)value;

                if (parameterValue.Equals(constRemote, StringComparison.OrdinalIgnoreCase))
                {
                    return controlport.Equals(0);
                }
                else if (parameterValue.Equals(constHub, StringComparison.OrdinalIgnoreCase))
                {
                    return controlport > 0;
                }
            }

            // A null value or an unrecognised parameter gives false.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The unboxing cast throws if the value is not a bool. An unchecked toggle
                // writes nothing back.
                bool isHub = (bool)value;
                if (!isHub)
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                string parameterValue = parameter.ToString();

                // Writes a fixed port back: 0 for Remote and 7 for Hub.
                if (parameterValue.Equals(constRemote, StringComparison.OrdinalIgnoreCase))
                {
                    return 0;
                }
                else if (parameterValue.Equals(constHub, StringComparison.OrdinalIgnoreCase))
                {
                    return 7;
                }
            }

            // A null value or an unrecognised parameter hands the value back unchanged.
            return value;
        }
    }
}
