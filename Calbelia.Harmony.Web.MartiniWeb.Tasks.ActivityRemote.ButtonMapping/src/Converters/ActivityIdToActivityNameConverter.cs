/*
 * Maps a bound button action to the name of the activity it launches, looking the name up in the
 * account's activity list held in global state. Anything that is not a ButtonActivityAction, and
 * any action whose id matches no activity, shows the unmapped-function placeholder instead.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class ActivityIdToActivityNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string displayName = ActivityModeMapView.UnmappedFunctionText;
            if (value != null && value is ButtonActivityAction)
            {
                ActivityId activityId = (value as ButtonActivityAction).ActivityId;
                // A linear search by id equality, where the first match in list order wins.
                // GlobalState.Account must already be loaded when the binding evaluates.
                Activity activity = GlobalState.Account.Activities.Where(a => a.Id.Equals(activityId)).FirstOrDefault();
                if (activity != null)
                {
                    displayName = activity.Name;
                }
            }

            return displayName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
