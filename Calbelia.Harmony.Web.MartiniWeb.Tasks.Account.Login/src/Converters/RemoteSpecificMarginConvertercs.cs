/*
 * Returns a product-specific margin: a left margin of 11 by default, which also applies to null or
 * non-Product values.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Converters
{
    public class RemoteSpecificMarginConvertercs : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var thickness = new System.Windows.Thickness(11, 0, 0, 0);
            if (value is Product)
            {
                // Three product identifiers, compared as strings, get a margin of -50 left and 50
                // top instead.
                if ((value as Product).ProductIdentifier == "86" || (value as Product).ProductIdentifier == "87" || (value as Product).ProductIdentifier == "54")
                {
                    thickness = new System.Windows.Thickness(-50, 50, 0, 0);
                }
            }
            return thickness;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
