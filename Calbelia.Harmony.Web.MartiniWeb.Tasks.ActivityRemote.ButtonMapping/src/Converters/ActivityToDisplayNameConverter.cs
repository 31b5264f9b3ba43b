/*
 * Produces the display text for a bound Activity. It falls back to the view's unmapped-function
 * placeholder for values that are not an Activity and for activities that fail the check below.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class ActivityToDisplayNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string displayName = ActivityModeMapView.UnmappedFunctionText;
            if (value is Activity)
            {
                Activity activity = (Activity)value;
                // An activity whose Roles is null is shown as unmapped even when it has a real
                // name. So is one whose name already equals the placeholder text.
                if (activity.Name == ActivityModeMapView.UnmappedFunctionText || activity.Roles == null)
                {
                    return displayName;
                }

                displayName = activity.Name;
            }
            return displayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
