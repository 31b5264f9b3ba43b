using System;
using System.Windows;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Converters
{
    /// <summary>
    /// Select All Channel Name To Bold Font Converter
    /// </summary>
    public class SelectAllChannelNameToBoldFontConverter : IValueConverter
    {        
        /// <summary>
        /// Converts
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // Every value, including null, maps to Normal weight.
            return FontWeights.Normal;
        }

        /// <summary>
        /// Converts Back
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings must be one-way, because a two-way binding reaching this throws
            // NotImplementedException.
            throw new System.NotImplementedException();
        }       
    }
}
