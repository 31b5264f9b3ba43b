/*
 * Turns an activity and an optional flag into the image for the activity's current state, for use
 * in a multi-value binding. A product capability check picks one of two builders. One returns a
 * bare file name built from the activity type and state. The other returns a full address, built
 * from the activity's own image key or from the image store's default folder. Both builders share
 * a watch-TV case that swaps the image when the activity has a particular role, and conversion is
 * one-way.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class RemoteBasedActivityStateToImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing or non-activity first value yields an empty string rather than an image
            // path.
            var activity = values[0] as Activity;
            if (activity == null)
            {
                return string.Empty;
            }
            // The second value is optional; when present and non-null it must be a boolean, or the
            // cast throws.
            var isHarmonyLink = false;
            if (values.Length > 1)
            {
               if (values[1] != null)
               {
                   isHarmonyLink = (Boolean)values[1];
               }
            }
            if (GlobalState.Product.HasCapability(SupportedCapability.Act_1_0_Button_Rendering, false))
            {
                return GenerateHarmonyTouchURL(activity,isHarmonyLink);
            }
            return GenerateMolsonActivityURL(activity, isHarmonyLink);
        }

        /// <summary>
        /// Tweaked activities use their suggested display text with spaces removed, so "Watch
        /// Movie" becomes "WatchMovie"; others use the type's enum name.
        /// </summary>
        private string GetActivityTypeForImageName(Calbelia.Harmony.Web.Data.Web.Activity activity)
        {
            if (ActivityUtilities.IsTweakedAcivity(activity))
            {
                return activity.SuggestedDisplay.Replace(" ", ""); 
            }
            return activity.Type.ToString();
        }

        private string GenerateMolsonActivityURL(Calbelia.Harmony.Web.Data.Web.Activity activity, bool isHarmonyLink)
        {
            string activityImageURL = string.Empty;
            // A watch-TV activity with the role keeps the WatchTV image with a Default marker only
            // when it is the default and the flag is set. Otherwise it uses WatchGTV, so state Off
            // gives Act_WatchGTV_Off.png.
            if (activity.Type == ActivityType.WatchTV && HasRunCalbeliaGoogleTVActivityRole(activity.Roles))
            {
                if (isHarmonyLink && activity.IsDefault)
                {
                    activityImageURL = string.Format("{0}_{1}_Default_{2}.png", "Act", "WatchTV", activity.State.ToString());
                }
                else
                {
                    activityImageURL = string.Format("{0}_{1}_{2}.png", "Act", "WatchGTV", activity.State.ToString());
                }
            }
            else
            {
                activityImageURL = string.Format("{0}_{1}_{2}.png", "Act", GetActivityTypeForImageName(activity), activity.State.ToString());
            }
            return activityImageURL;
        }
        
        private string GenerateHarmonyTouchURL(Activity activity, bool isHarmonyLink)
        {
            var activityImageURL = string.Empty;
            // The default assets sit under the store base plus path, so base B and path P give
            // BP/Default/.
            var imageStoreInfo = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");
            var assetUrl = imageStoreInfo.UriBase + imageStoreInfo.Path + "/Default/";
            // A custom image from BaseImageUri plus ImageKey is used here only when the activity
            // is not Off and its key does not already contain the recommended type's non-blank
            // key.
            if (activity.ImageKey != null && activity.BaseImageUri != null 
                && activity.State != ActivityState.Off && activity.RecommendedActivityType != null 
                && !String.IsNullOrWhiteSpace(activity.RecommendedActivityType.ImageKey) && !activity.ImageKey.Contains(activity.RecommendedActivityType.ImageKey))
            {
                activityImageURL = activity.BaseImageUri + activity.ImageKey;
            }
            else if (activity.ImageKey != null && activity.BaseImageUri != null && activity.State != ActivityState.Off && activity.RecommendedActivityType == null)
            {
                activityImageURL = activity.BaseImageUri + activity.ImageKey;
            }
            else
            {
                // Placeholder 2 comes first in the pattern, so the result reads assetUrl, then
                // Act_type_state.png.
                activityImageURL = string.Format("{2}Act_{0}_{1}.png", GetActivityTypeForImageName(activity), activity.State.ToString(), assetUrl);
            }
            // This runs after the choice above and only when there is no image key, so it replaces
            // the default-folder fallback rather than a custom image.
            if (activity.Type == ActivityType.WatchTV && HasRunCalbeliaGoogleTVActivityRole(activity.Roles) && activity.ImageKey == null)
            {
                if (isHarmonyLink && activity.IsDefault)
                {
                    activityImageURL = string.Format("{2}Act_{0}_Default_{1}.png", "WatchTV", activity.State.ToString(), assetUrl);
                }
                else
                {
                    activityImageURL = string.Format("{2}Act_{0}_{1}.png", "WatchGTV", activity.State.ToString(), assetUrl);
                }
            }
            return activityImageURL;
        }

        /// <summary>
        /// Stops at the first matching role; roles must not be null, since a foreach over null
        /// throws.
        /// </summary>
        private bool HasRunCalbeliaGoogleTVActivityRole(System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole> roles)
        {
            bool isCalbeliaGoogleTVActivityRole = false;
            foreach (AbstractActivityRole role in roles)
            {
                if (role.GetRoleType() == ActivityRole.RunCalbeliaGoogleTV)
                {
                    isCalbeliaGoogleTVActivityRole = true;
                    break;
                }
            }
            return isCalbeliaGoogleTVActivityRole;
 
        }        
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
