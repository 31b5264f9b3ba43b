/*
 * One-way converter that replaces the power-toggle label with the power on/off label and passes
 * every other string through unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Converters
{
    public class PowerToggleToOnOffDisplayConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null here and is returned as null.
            string ret_val = value as string;

            // Strips spaces and ignores case before comparing. If the resource text were
            // "PowerToggle", an input of "power toggle" would also match.
            if (!string.IsNullOrEmpty(ret_val) && 
                ret_val.Replace(" ", string.Empty).Equals(Library.Common.Controls.UserControls.TeachCommand.Resources.TeachCommandGuide.PowerToggle,
                StringComparison.OrdinalIgnoreCase))
            {
                ret_val = Library.Common.Controls.UserControls.TeachCommand.Resources.TeachCommandGuide.PowerOnOff;
            }
            return ret_val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so use this converter only in one-way bindings.
            throw new NotSupportedException();
        }

        #endregion
    }
}
