/*
 * Converts a bound button action into a flag. It is false when the button has no action or holds a
 * ButtonCommandAction, and true for every other action type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using System.Globalization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    public class ButtonActionToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null || (value != null && value is ButtonCommandAction))
                return false;
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion back is not supported, so the binding must be one-way.
            throw new NotImplementedException();
        }
    }
}
