/*
 * Picks the image URL for a bound Activity. When both ImageKey and BaseImageUri are set, the URL
 * is simply BaseImageUri followed by ImageKey. Otherwise the URL is built from the ImageStoreInfo
 * kept in global state, pointing at the Default folder and a file named from the activity type and
 * the Default state. Values that are not an Activity yield null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    public class ActivityToRemoteImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var act = value as Activity;

            if (act != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(act.ImageKey) && !string.IsNullOrEmpty(act.BaseImageUri))
                        return act.BaseImageUri + act.ImageKey;

                    // Any exception in this block is caught and ignored, so control then falls
                    // through to the default-image path.
                    Enum.Parse(typeof(ActivityType), act.Type.ToString(), true);
                }
                catch (Exception)
                {
                }
            }

            var imageStore = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");
            string imageUri = imageStore.UriBase + imageStore.Path + "/Default/";

            string actState = ActivityState.Default.ToString();
            if (act == null)
                return null;
            // For a tweaked activity whose SuggestedDisplay is "Watch TV", this gives UriBase +
            // Path + "/Default/Act_WatchTV_Default.png".
            return String.Format("{2}Act_{0}_{1}.png", GetActivityTypeForImageName(act), actState, imageUri);
        }

        private string GetActivityTypeForImageName(Activity activity)
        {
            return ActivityUtilities.IsTweakedAcivity(activity) ? activity.SuggestedDisplay.Replace(" ", "") : activity.Type.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
