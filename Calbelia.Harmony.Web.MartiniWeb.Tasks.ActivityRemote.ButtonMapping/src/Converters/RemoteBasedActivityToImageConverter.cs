/*
 * Builds the image file name for an activity tile from a multi-binding whose first value is the
 * activity and whose optional second value is a default flag. The name joins the activity's type,
 * or the suggested display text for tweaked activities, with the NotCurrent state. WatchTV
 * activities that hold the RunCalbeliaGoogleTV role get a separate name chosen by the flag.
 */
using System;
using System.Globalization;

using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.Activity;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class RemoteBasedActivityToImageConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a non-null Activity, since its Type is read below without a check.
            Activity activity = (values[0] as Activity);
            // The state part is NotCurrent for every result.
            string imageStateString = ActivityState.NotCurrent.ToString();
            // For example, a WatchTV activity gives "Act_WatchTV_NotCurrent.png".
            string returnString = string.Format("Act_{0}_{1}.png", GetActivityTypeForImageName(activity), imageStateString);

            bool isDefault = false;
            // A missing or null second value leaves the flag false, so such activities can only
            // get the WatchGTV name. A present value must be a bool, or the cast throws.
            if (values.Length > 1 && values[1] != null)
            {
                isDefault = (bool)values[1];
            }

            // A WatchTV activity holding the role checked below gets its own image. It is
            // "Act_WatchTV_Default_NotCurrent.png" when both the bound flag and activity.IsDefault
            // are true, and "Act_WatchGTV_NotCurrent.png" otherwise.
            if (activity.Type == ActivityType.WatchTV)
            {
                bool isAWatchGTVActivity = HasRunCalbeliaGoogleTVActivityRole(activity.Roles);
                if (isAWatchGTVActivity)
                {
                    if (isDefault && activity.IsDefault)
                    {
                        //Use default
                        returnString = string.Format("Act_{0}_Default_{1}.png", "WatchTV", imageStateString);
                    }
                    else
                    {
                        //Use w-gtv
                        returnString = string.Format("Act_{0}_{1}.png", "WatchGTV", imageStateString);
                    }
                }
            }
            return returnString;
        }

        /// <summary>
        /// A tweaked activity uses its suggested display text with spaces removed, so "Watch Movie"
        /// becomes "WatchMovie"; any other activity uses its type's enum name.
        /// </summary>
        private string GetActivityTypeForImageName(Activity activity)
        {
            if (ActivityUtilities.IsTweakedAcivity(activity))
                return activity.SuggestedDisplay.Replace(" ", "");
            return activity.Type.ToString();
        }

        /// <summary>
        /// Stops at the first role whose type is RunCalbeliaGoogleTV and returns true; an empty
        /// collection gives false. roles must not be null.
        /// </summary>
        private bool HasRunCalbeliaGoogleTVActivityRole(ObservableCollection<AbstractActivityRole> roles)
        {
            bool hasRole = false;
            foreach (AbstractActivityRole roleObj in roles)
            {
                if (roleObj.GetRoleType() == ActivityRole.RunCalbeliaGoogleTV)
                {
                    hasRole = true;
                    break;
                }
            }
            return hasRole;
        }

        /// <summary>
        /// One-way only; a two-way binding throws here.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
