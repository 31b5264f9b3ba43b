/*
 * Shortens a culture's native name to its first word, upper-casing the first letter, for display.
 * Values that are not cultures give an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    public class CultureInfoToNativeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CultureInfo)
            {
                var ExtractLanguageFromLocale = (value as CultureInfo).NativeName;

                // Example: "English (United States)" has its first space at index 7, so
                // Substring(1, 7) gives "nglish ", and the trim yields "English". Without a space,
                // the whole name is kept.
                int featureIndexToRemove = ExtractLanguageFromLocale.IndexOf(' ');
                if (featureIndexToRemove < 0)
                {
                    featureIndexToRemove = ExtractLanguageFromLocale.Length - 1;
                }

                var result = char.ToUpper(ExtractLanguageFromLocale[0]) + ExtractLanguageFromLocale.Substring(1, featureIndexToRemove);
                result = result.Trim();

                if (result.IndexOf(',') > 0)
                {
                    result = result.Substring(0, result.IndexOf(','));
                }

                return result;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
