using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer.Converters
{
    /// <summary>
    /// Turns an IUnit into the string value of one of its properties for one-way display in
    /// bindings.
    /// </summary>
    public class IUnitToPropertyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The ConverterParameter names the property to read; for example, "Name" yields the
            // unit's Name as a string, and a null property value yields an empty string. The name
            // must be a property declared on IUnit itself.
            if (parameter != null)
            {
                IUnit unit = (IUnit)value;
                if (unit != null)
                    return (typeof (IUnit).GetProperty(parameter.ToString()).GetValue(unit, null) ?? string.Empty).ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Only one-way use is supported; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
