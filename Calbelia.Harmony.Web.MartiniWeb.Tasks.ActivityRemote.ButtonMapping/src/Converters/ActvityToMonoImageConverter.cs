using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Activity;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    /// <summary>
    /// Builds the setup image for an activity as "Act_{name}_Setup.png" under the configured image
    /// asset path.
    /// </summary>
    public class ActvityToMonoImageConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">Type of the target, if required by the conversion.</param>
        /// <param name="parameter">Parameter, if required by the conversion.</param>
        /// <param name="culture">The culture of the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null input, or a lookup that throws, yields "Act_Undefined_Setup.png".
            string imageName = ActivityType.Undefined.ToString();

            //Try to get activity type
            if (value != null)
            {
                try
                {
                    imageName = GetActivityTypeForImageName(value as Activity);
                }
                catch (Exception)
                {
                    //for some cases, while deleting act. we set glock view with act null for 
                    //a particular time
                    //NullReferenceException  exception
                    //This is something to do with loading of img at wrong time
                }
            }

            string imageFileName = String.Format("Act_{0}_Setup.png", imageName);

            //Get base image path
            var imageAssetPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");
            // With no asset path configured, no image is returned at all.
            if (!string.IsNullOrEmpty(imageAssetPath))
            {

                var imgPath = imageAssetPath;
                // Ensures exactly one separator. For example, "assets" plus
                // "Act_WatchTv_Setup.png" gives "assets/Act_WatchTv_Setup.png".
                if (!imgPath.EndsWith("/"))
                {
                    imgPath = imgPath + "/";
                }

                // A file name containing "Activity/" is used on its own, without the asset path in
                // front.
                if (imageFileName.Contains("Activity/"))
                {
                    imgPath = "";
                }

                // RelativeOrAbsolute accepts both a full asset URL and a relative path.
                return new BitmapImage(new Uri(imgPath + imageFileName, UriKind.RelativeOrAbsolute));

            }
            return null;
        }

        /// <summary>
        /// A tweaked activity uses its SuggestedDisplay with spaces removed, so "Watch Movie"
        /// becomes "WatchMovie". Other activities use their ActivityType name.
        /// </summary>
        private string GetActivityTypeForImageName(Activity activity)
        {
            if (ActivityUtilities.IsTweakedAcivity(activity))
                return activity.SuggestedDisplay.Replace(" ", "");
            return activity.Type.ToString();
        }


        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
