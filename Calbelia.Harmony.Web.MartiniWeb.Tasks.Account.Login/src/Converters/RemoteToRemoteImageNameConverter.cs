/*
 * Maps a Product to the path of its welcome remote image by combining a configured asset path with
 * the product's model name.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Converters
{
    public class RemoteToRemoteImageNameConverter : IValueConverter
    {
        /// <summary>
        /// Read once per converter instance; the doubled braces leave a literal {0} placeholder, so
        /// an asset path of img/ gives img/welcome-remote{0}.png.
        /// </summary>
        private string ImageResourcePathPattern = string.Format("{0}welcome-remote{{0}}.png", GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath"));

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-Product values use this default, which gives img/welcome-remoteHarmony300.png
            // with the path above.
            string skinId = "Harmony300";
            string pattern = ImageResourcePathPattern;
            if (value is Product)
            {
                var product = value as Product;
                skinId = product.HarmonyModelName;
                // Two identifiers use the region-qualified model name; identifier 100 empties the
                // pattern, so Format returns an empty string.
                if (product.ProductIdentifier == "80" || product.ProductIdentifier == "81")
                {
                    skinId = product.HarmonyModelNameWithRegion;
                }
                if (product.ProductIdentifier == "100")
                {
                    pattern = string.Empty;
                }
            }
            return string.Format(pattern, skinId);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
