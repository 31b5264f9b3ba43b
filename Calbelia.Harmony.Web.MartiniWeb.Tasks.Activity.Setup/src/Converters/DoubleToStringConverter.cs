/*
 * Formats a bound value as a whole-number string for a WPF binding: negatives show as "0", and
 * values that can't be converted show as an empty string.
 */
using System;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Converters
{
    /// <summary>
    /// Converts Double to String
    /// </summary>
    public class DoubleToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with halves
                // going to even, so 3.6 gives "4", 2.5 gives "2" and -1.2 gives -1, which is then
                // shown as "0".
                int selectedValue = System.Convert.ToInt32(value);
                return (selectedValue < 0) ? "0" : selectedValue.ToString();
            }
            catch
            {
                // Reached on non-numeric text or on values outside the Int32 range.
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts Back
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }       
    }
}
