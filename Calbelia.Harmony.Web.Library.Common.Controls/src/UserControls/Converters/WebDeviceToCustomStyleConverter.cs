/*
 * Maps a Device and a style key, passed as the converter parameter, to a value for a device list
 * row. Devices whose name equals one of three localized captions are styled as header rows: bold,
 * shorter, with smaller text, a negative top margin, a darker background and Collapsed visibility.
 * Other devices get larger text, a taller row and a background that differs for home theater PCs.
 * Values come back as strings for the binding to convert, except visibility, which is returned as
 * a Visibility value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using Calbelia.Harmony.Web.Data.Web;


namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Converters
{
    public class WebDeviceToCustomStyleConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Device)
            {
                // Names are compared with the localized resource strings, so which rows count as
                // headers follows the current resource culture.
                if (((Device)value).Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.Entertainment) ||
                    ((Device)value).Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.HomeControl) ||
                    ((Device)value).Name.Equals(Library_UserControls_CommonControls_DragDropActionsDataGrid.SelectDeviceCaption))
                {
                    // Keys are matched case-sensitively, so the visibility key must be passed in
                    // lowercase exactly as written below.
                    if (parameter.ToString() == "FontWeight")
                    {
                        return "ExtraBold";
                    }
                    else if (parameter.ToString() == "RowHeight")
                    {
                        return "30";
                    }
                    else if (parameter.ToString() == "DeviceNameMargin")
                    {
                        return "10,-8,0,0";
                    }
                    else if (parameter.ToString() == "FontSize")
                    {
                        return "12";
                    }
                    else if (parameter.ToString() == "Background")
                    {
                        return "#dadada";
                    }
                    else if (parameter.ToString() == "visibility")
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {

                    // Ordinary rows have no visibility entry; asking for it falls through to the
                    // empty string below.
                    if (parameter.ToString() == "FontSize")
                    {
                        return "14";
                    }
                    else if (parameter.ToString() == "DeviceNameMargin")
                    {
                        return "10,0,0,0";
                    }
                    else if (parameter.ToString() == "RowHeight")
                    {
                        return "40";
                    }
                    else if (parameter.ToString() == "Background" && ((Device)value).DeviceType != DeviceType.HomeTheaterPC)
                    {
                        return "#f3f3f3";
                    }
                    else if (parameter.ToString() == "Background" && ((Device)value).DeviceType == DeviceType.HomeTheaterPC)
                    {
                        return "#eeeded";
                    }
                }

                // Any key not handled here, and any value that is not a Device, yields an empty
                // string rather than null.
                return string.Empty;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Converting a style value back to a device is not supported; this always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
