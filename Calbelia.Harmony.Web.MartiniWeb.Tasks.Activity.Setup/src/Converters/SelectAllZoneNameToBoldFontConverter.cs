/*
 * Picks the font weight for a Zone item in the view: a zone whose DeviceId is 0 is drawn extra
 * bold, and every other zone is drawn at normal weight.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Converters
{
    /// <summary>
    /// Select All Zone Name To Bold Font Converter
    /// </summary>
    public class SelectAllZoneNameToBoldFontConverter : IValueConverter
    {        
        /// <summary>
        /// Converts
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly to Zone, so a non-null value of any other type throws. A
            // null value skips the check and gets normal weight.
            if (value != null && ((Zone)value).DeviceId == 0L)
            {
                return FontWeights.ExtraBold;
            }

            return FontWeights.Normal;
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
