/*
 * Converts a bound account into a gallery image path that starts with the image asset path from
 * global state, and any value that is not an account converts to an empty string. Accounts with
 * type id 45 get one fixed file name. All others get a name built from the model token that
 * SkinIdToRemoteModelNumber derives from the account's product identifier. The conversion runs in
 * one direction only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    /// <summary>
    /// Builds a gallery image path for an account from the image asset path in global state.
    /// </summary>
    public class SkinIdToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as cast yields null for null and for any non-Account value, so both fall through
            // to the empty-string return.
            Account account = value as Account;
            if (account != null)
            {
                if (account.AccountTypeId == 45)
                {
                    // string.Format with no placeholders returns its text unchanged, so this is
                    // simply the asset path followed by gallery_MW_Account.png.
                    return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + string.Format("gallery_MW_Account.png");
                }

                // The file name is "gallery_harmony_" plus the model token plus
                // GlobalState.ProImageString for the active remote, then ".png".
                return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + string.Format("gallery_harmony_{0}.png", SkinIdToRemoteModelNumber(account.OriginalProductIdentifier) + GlobalState.ProImageString(account.ActiveRemote));
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a product identifier to the model token used in image names. Compound identifiers
        /// such as "97.98" map to the same token as their second part. Unknown identifiers give
        /// "default".
        /// </summary>
        public static string SkinIdToRemoteModelNumber(string productIdentifier)
        {
            // Matching is exact and case-sensitive on the whole string. For example, "78" gives
            // "300", so Convert builds gallery_harmony_300 plus the ProImageString suffix plus
            // .png. A null identifier matches no case and, like any unlisted one, gives "default".
            switch (productIdentifier)
            {
                case "78":
                case "79":
                    return "300";
                case "80":
                case "81":
                    return "200";
                case "71":
                case "73":
                    return "600";
                case "72":
                case "74":
                    return "650";
                case "75":
                    return "665";
                case "66":
                case "69":
                    return "700";
                case "82":
                case "83":
                    return "link";
                case "86":
                case "87":
                    return "800";
                case "54":
                    return "one";
                // Bare "97" gives "Hub", while the listed compound forms starting with "97." give
                // other tokens.
                case "97":
                    return "Hub";
                case "98":
                case "97.98":
                    return "HarmonySmartControl";
                case "99":
                    return "HarmonyTouch";
                case "100":
                case "97.100":
                    return "HarmonyTouchPlus";
                // There is no case for a bare "101", so "101" alone gives "default".
                case "97.101":
                    return "HarmonyKeyboardControl";
                case "102":
                    return "HarmonyUltimateOne";
                case "106":
                    return "HarmonyHomeHub";
                case "105":
                case "105.106":
                    return "HarmonyUltimateHome";
                case "108":
                case "106.108":
                    return "HarmonyUltimateHomeWhite";
                case "107":
                case "106.107":
                    return "HarmonyHomeControl";
                case "109":
                case "106.109":
                    return "HarmonyHomeControlWhite";
                case "112":
                    return "HarmonyElite";
                case "111":
                case "106.111":
                    return "HarmonyElitePlus";
                case "104":
                    return "350";
                default:
                    return "default";

            }
        }

        /// <summary>
        /// Binding from an image path back to an account is not supported, and any write-back
        /// through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
