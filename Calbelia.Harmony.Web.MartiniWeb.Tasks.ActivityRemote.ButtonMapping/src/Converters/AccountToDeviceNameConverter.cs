/*
 * Turns a bound Device into the text shown for it in the button-mapping view. A Device yields its
 * Name, and any other value, null included, yields the view's unmapped-function placeholder text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class AccountToDeviceNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
             // Starts as the placeholder so that any value that is not a Device falls through and
             // returns it unchanged.
             string displayName = ActivityModeMapView.UnmappedFunctionText;
             if (value is Device)
             {
                 Device device = (Device)value;
                 if (device.Name == ActivityModeMapView.UnmappedFunctionText)
                 {
                     return displayName;
                 }
                 displayName = device.Name;
             }
             return displayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target conversion is supported, so a two-way binding using this
            // converter would throw here.
            throw new NotImplementedException();
        }
    }

}
