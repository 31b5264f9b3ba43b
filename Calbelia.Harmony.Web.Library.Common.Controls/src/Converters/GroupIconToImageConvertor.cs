/*
 * Picks the PNG file name for a group icon from a multi-binding whose second value is the group
 * type. Lamp and dimmer groups share the lights icon, and coverings and plugs each get their own.
 * Any other type falls back to default.png, and a null values array gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class GroupIconToImageConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // These two reads run before the null check on values, so they tolerate a null array
            // or unset entries.
            string name = values?[0]?.ToString();
            var deviceId = values?[2] is DeviceId ? (DeviceId)values[2] : default(DeviceId);

            if (values != null)
            {
                // A null group type becomes the empty string, which lands in the default case.
                var groupType = (values[1] ?? "").ToString();
                string imagepath = "{0}.png";

                switch (groupType)
                {
                    // Lamp and Dimmer fall through to the same icon.
                    case "Lamp":
                    case "Dimmer":
                        groupType = "Groupicon_Lights";
                        break;
                    case "Covering":
                        groupType = "Groupicon_Blinds";
                        break;
                    case "Plug":
                        groupType = "Groupicon_Plugs";
                        break;

                    default:
                        groupType = "default";
                        break;
                }
                // For example, "Covering" becomes "Groupicon_Blinds" and then
                // "Groupicon_Blinds.png".
                groupType = string.Format(imagepath, groupType);              
                return groupType;
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
