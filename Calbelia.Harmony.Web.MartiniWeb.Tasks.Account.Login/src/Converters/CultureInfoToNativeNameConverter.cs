/*
 * Turns a CultureInfo into a short display label taken from its native name; any other value
 * becomes an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Converters
{
    public class CultureInfoToNativeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is CultureInfo)
            {
                CultureInfo culturInfo = (value as CultureInfo);
                string nativeName = culturInfo.NativeName;
                int index = nativeName.IndexOf(' ');
                if (index < 0)
                {
                    index = nativeName.Length - 1;
                }
                // Takes the first word and uppercases its first letter. For a NativeName of
                // "english (x)" the space is at 7, Substring(1, 7) yields "nglish ", and Trim
                // drops the space. With no space, the whole name is kept.
                string displayName = char.ToUpper(nativeName[0]).ToString() + nativeName.Substring(1, index);
                displayName = displayName.Trim();
                // For nb-NO, the last character of the trimmed label is also removed.
                if(string.Compare(culturInfo.Name, "nb-NO", StringComparison.OrdinalIgnoreCase)==0)
                {
                    displayName = displayName.Remove(displayName.Length - 1);
                }
                return displayName;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
