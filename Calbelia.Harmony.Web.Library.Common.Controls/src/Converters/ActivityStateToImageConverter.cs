using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;


namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// ActivityStateToImageConverter
    /// </summary>
    public class ActivityStateToImageConverter : System.Windows.Data.IValueConverter
    {

        #region IValueConverter Members
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            #region Variable Declaration
            Activity convertedValue = value as Activity;
            #endregion Variable Declaration

            // Touch products get a full address under the image store's Default folder. All other
            // products get a bare file name such as "Act_Watching_<State>.png".
            if (GlobalState.Product.HasCapability(SupportedCapability.IsHarmonyTouchProduct))
                return GenerateHarmonyTouchURL(convertedValue);

            return GenerateMolsonActivityURL(convertedValue);
        }

        /// <summary>
        /// Gets the activity type for image name.
        /// </summary>
        /// <param name="activity">The activity.</param>
        string GetActivityTypeForImageName(Activity activity)
        {
            // A tweaked activity is named from its SuggestedDisplay with spaces removed, so "Watch
            // Movie" becomes "WatchMovie". Any other activity uses its Type name.
            return Models.Activity.ActivityUtilities.IsTweakedAcivity(activity) ? activity.SuggestedDisplay.Replace(" ", "") : activity.Type.ToString();
        }

        /// <summary>
        /// Generates the molson activity URL.
        /// </summary>
        /// <param name="activity">The activity.</param>
        string GenerateMolsonActivityURL(Activity activity)
        {
            string imageFilename = string.Empty;
            // A Watching activity with the RunCalbeliaGoogleTVAppActivityRole uses the fixed
            // "WatchGTV" name instead of its type.
            if (activity.Type == ActivityType.Watching && HasRunCalbeliaGoogleTVActivityRole(activity.Roles))
                imageFilename = string.Format("Act_{0}_{1}.png", "WatchGTV", activity.State.ToString());
            else
                imageFilename = string.Format("Act_{0}_{1}.png", GetActivityTypeForImageName(activity), activity.State.ToString());
            return imageFilename;
        }

        /// <summary>
        /// Generates the harmony touch URL.
        /// </summary>
        /// <param name="activity">The activity.</param>
        string GenerateHarmonyTouchURL(Activity activity)
        {
            string imageFilename = string.Empty;
            ImageStoreInfo imageData = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");
            string activityImagePath = imageData.UriBase + imageData.Path + "/Default/";

            // The activity's own image is used only when ImageKey and BaseImageUri are set and the
            // state is not Setup. There must also be either no recommended type, or a recommended
            // ImageKey that does not appear inside the activity's ImageKey. In every other case
            // the default Act_ file is used.
            if ((activity.ImageKey != null && activity.RecommendedActivityType != null && !string.IsNullOrWhiteSpace(activity.RecommendedActivityType.ImageKey) && !activity.ImageKey.Contains(activity.RecommendedActivityType.ImageKey)
                && activity.BaseImageUri != null && activity.State != ActivityState.Setup) ||
                (activity.ImageKey != null && activity.BaseImageUri != null && activity.State != ActivityState.Setup && activity.RecommendedActivityType == null))
            {
                imageFilename = activity.BaseImageUri + activity.ImageKey;
            }
            else
            {
                imageFilename = string.Format("{2}Act_{0}_{1}.png",
                    GetActivityTypeForImageName(activity)
                    , activity.State.ToString(), activityImagePath);
            }

            // This runs after the choice above and overrides it for Watching activities with the
            // Google TV role. With no ImageKey it always uses the WatchGTV default. With an
            // ImageKey, the earlier result stays unless the recommended key test passes.
            if (activity.Type == ActivityType.Watching && HasRunCalbeliaGoogleTVActivityRole(activity.Roles) && activity.ImageKey == null)
                imageFilename = string.Format("{2}Act_{0}_{1}.png",
                    "WatchGTV"
                    , activity.State.ToString(), activityImagePath);
            else if (activity.Type == ActivityType.Watching && HasRunCalbeliaGoogleTVActivityRole(activity.Roles)
                && activity.ImageKey != null)
            {
                if (activity.RecommendedActivityType != null && activity.RecommendedActivityType != null && !string.IsNullOrWhiteSpace(activity.RecommendedActivityType.ImageKey)
                    && !activity.ImageKey.Contains(activity.RecommendedActivityType.ImageKey))
                    imageFilename = activity.BaseImageUri + activity.ImageKey;
            }
            return imageFilename;
        }

        /// <summary>
        /// Determines whether [has run calbelia google TV activity role] [the specified roles].
        /// </summary>
        /// <param name="roles">The roles.</param>
        /// <returns>
        /// 	<c>true</c> if [has run calbelia google TV activity role] [the specified roles]; otherwise, <c>false</c>.
        /// </returns>
        private bool HasRunCalbeliaGoogleTVActivityRole(ObservableCollection<AbstractActivityRole> roles)
        {
            bool hasGtvRole = false;
            // Stops at the first matching role. An empty collection gives false.
            foreach (AbstractActivityRole role in roles)
            {
                if (role.GetRoleType() == ActivityRole.RunCalbeliaGoogleTV)
                {
                    hasGtvRole = true;
                    break;
                }
            }

            return hasGtvRole;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
