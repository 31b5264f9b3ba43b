/*
 * Scales a numeric value between milliseconds and seconds as a decimal: Convert divides by 1000
 * and ConvertBack multiplies by 1000.
 */
using System;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class MilliSecondConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            decimal outValue = new decimal();
            // The value is read through its string form, so a null or non-numeric value fails the
            // parse and returns 0. For example, "1500" becomes 1.5 and "abc" becomes 0.
            if (decimal.TryParse(System.Convert.ToString(value), out outValue))
            {
                return outValue / 1000;
            }
            return outValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            decimal outValue = new decimal();
            if (decimal.TryParse(System.Convert.ToString(value), out outValue))
            {
                // For example, 2.25 seconds becomes 2250.
                return outValue * 1000;
            }
            return outValue;
        }
    }
}
