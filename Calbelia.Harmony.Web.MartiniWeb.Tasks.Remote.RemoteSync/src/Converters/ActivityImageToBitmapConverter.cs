/*
 * Turns bound activity state into a bitmap. Another converter picks an image file name from the
 * same bindings, and that name is joined to the asset folder read from global state. Returns null
 * when either the folder or the name is empty.
 */
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.Library.Common.MultiBinding;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    public class ActivityImageToBitmapConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string imageName = new RemoteBasedActivityStateToImageConverter().Convert(values, targetType, parameter, culture).ToString();
            String ImagePath = GlobalState.GetValue<String>("/martiniWeb/ImageAssetPath");
            if (!(string.IsNullOrEmpty(ImagePath)) && !(string.IsNullOrEmpty(imageName)))
            {
                // Adds the separator, so a folder "assets" and a name "x.png" give "assets/x.png"
                // rather than "assetsx.png".
                if (!ImagePath.EndsWith("/"))
                    ImagePath += "/";

                return new BitmapImage(new Uri(ImagePath + imageName, UriKind.RelativeOrAbsolute));
            }

            else
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
