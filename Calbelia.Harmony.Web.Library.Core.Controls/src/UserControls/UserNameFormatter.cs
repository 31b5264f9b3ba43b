namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Data;

    /// <summary>
    /// User name formatter
    /// </summary>
    public class UserNameFormatter : IValueConverter
    {
        /// <summary>
        /// value converter override
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">target type of value</param>
        /// <param name="parameter">parameter in what ever form parent deems fit</param>
        /// <param name="culture">UI culture</param>
        /// <returns>returns the user name</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string ToReturn = string.Empty;

            // Any value that is not a Dictionary<string, object>, including null, yields an empty
            // string.
            Dictionary<string, object> resultparam = value as Dictionary<string, object>;
            if (resultparam != null)
            {
                // The indexer throws KeyNotFoundException if "UserName" is absent. A null value
                // concatenates to an empty string, and other values use ToString.
                ToReturn = "" + resultparam["UserName"];
            }

            return ToReturn;
        }

        /// <summary>
        /// value converter override, not supported
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">target type of value</param>
        /// <param name="parameter">parameter in what ever form parent deems fit</param>
        /// <param name="culture">UI culture</param>
        /// <returns>never returns</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter is one-way only; a TwoWay binding that writes back will throw here.
            throw new NotSupportedException();
        }
    }
}
