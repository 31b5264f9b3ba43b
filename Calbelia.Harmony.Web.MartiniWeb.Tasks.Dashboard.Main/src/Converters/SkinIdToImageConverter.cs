/*
 * Resolves a gallery image URL for a bound remote. It finds the account whose active remote has
 * the same id, maps that account's product identifier to a model token, and joins the configured
 * image asset path, that token and a GlobalState.ProImageString suffix into a gallery_harmony_
 * file name. SkinIdToRemoteModelNumber is public and static, so it can be called without a
 * converter instance. Conversion runs one way only.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    /// <summary>
    /// Maps a bound Remote to the URL of its gallery image. Any other value, including null, or a
    /// Remote that is no account's active remote, gives an empty string.
    /// </summary>
    public class SkinIdToImageConverter : IValueConverter
    {
        /// <summary>
        /// GlobalState's account list and settings are read on every call, so the result follows
        /// whatever is loaded when the binding updates.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as cast turns null and any non-Remote into null, which ends in the empty string
            // below.
            Remote remote = value as Remote;

            if (remote != null)
            {
                // Ids are compared by their string forms and the first matching account wins;
                // accounts with no active remote are skipped, so a remote that is active nowhere
                // finds nothing.
                Account account = GlobalState.Accounts.Where(acc => acc.ActiveRemote != null && acc.ActiveRemote.Id.Value.ToString() == remote.Id.Value.ToString()).FirstOrDefault();
                if (account == null)
                {
                    return string.Empty;
                }
                // The product comes from the account, not from the bound remote. For identifier
                // "79" the name is gallery_harmony_300 plus the ProImageString suffix plus .png,
                // appended to the ImageAssetPath setting with no separator added.
                return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + string.Format("gallery_harmony_{0}.png",
                        SkinIdToRemoteModelNumber(GlobalState.GetAccountProduct(account).ProductIdentifier) + GlobalState.ProImageString(account.ActiveRemote));

            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a product identifier string to the model token used in gallery image names; any
        /// identifier not listed yields "default".
        /// </summary>
        public static string SkinIdToRemoteModelNumber(string productIdentifier)
        {
            string remoteModelNumber = "";

            // Matching is on the whole string, so dotted identifiers must appear exactly as
            // listed: "97.99" gives HarmonyTouchAndHubCombo, while "99.97" falls through to
            // default. A null string matches no case and also reaches default.
            switch (productIdentifier)
            {
                // Returning here has the same effect as the assign-and-break used by the other
                // cases.
                case "78":
                    return "300i";
                case "79":
                    remoteModelNumber = "300";
                    break;
                case "80":
                case "81":
                    remoteModelNumber = "200";
                    break;
                case "71":
                case "73":
                    remoteModelNumber = "600";
                    break;
                case "72":
                case "74":
                    remoteModelNumber = "650";
                    break;
                case "75":
                    remoteModelNumber = "665";
                    break;
                case "66":
                case "69":
                    remoteModelNumber = "700";
                    break;
                case "82":
                case "83":
                    remoteModelNumber = "link";
                    break;
                case "86":
                case "87":
                    remoteModelNumber = "800";
                    break;
                case "54":
                    remoteModelNumber = "one";
                    break;
                case "97":
                    remoteModelNumber = "Hub";
                    break;
                case "98":
                // A single identifier and a dotted one can share a token: "98" and "97.98" both
                // give HarmonySmartControl, while "97" alone gives Hub.
                case "97.98":
                    remoteModelNumber = "HarmonySmartControl";
                    break;
                case "99":
                    remoteModelNumber = "HarmonyTouch";
                    break;
                case "100":
                case "97.100":
                    remoteModelNumber = "HarmonyTouchPlus";
                    break;
                case "97.99":
                    remoteModelNumber = "HarmonyTouchAndHubCombo";
                    break;
                case "97.98.99":
                    remoteModelNumber = "HarmonyTouchAndSmartControl";
                    break;
                case "97.98.100":
                    remoteModelNumber = "HarmonyUltimateAndSmartControl";
                    break;
                case "97.101":
                    remoteModelNumber = "HarmonyKeyboardControl";
                    break;
                case "97.98.101":
                    remoteModelNumber = "HarmonyKeyboardSmartControl";
                    break;
                case "102":
                    remoteModelNumber = "HarmonyUltimateOne";
                    break;
                case "104":
                    remoteModelNumber = "350";
                    break;
                case "97.102":
                    remoteModelNumber = "HarmonyUltimateOneAndHub";
                    break;
                case "97.98.102":
                    remoteModelNumber = "HarmonyUltimateOneAndSmartControl";
                    break;
                case "106":
                    remoteModelNumber = "HarmonyHomeHub";
                    break;
                case "105":
                case "105.106":
                    remoteModelNumber = "HarmonyUltimateHome";
                    break;
                case "108":
                case "106.108":
                    remoteModelNumber = "HarmonyUltimateHomeWhite";
                    break;
                case "106.107":
                    remoteModelNumber = "HarmonyHomeControl";
                    break;
                case "106.109":
                    remoteModelNumber = "HarmonyHomeControlWhite";
                    break;
                case "112":
                    remoteModelNumber = "HarmonyElite";
                    break;
                case "111":
                case "106.111":
                    remoteModelNumber = "HarmonyElitePlus";
                    break;
                case "97.100.101":
                    remoteModelNumber = "HarmonyUltimateAndKB";
                    break;
                case "97.98.100.101":
                    remoteModelNumber = "HarmonyUltimateAndSCAndKB";
                    break;
                case "97.99.101":
                    remoteModelNumber = "HarmonyTouchAndHubAndKB";
                    break;
                case "97.98.99.101":
                    remoteModelNumber = "HarmonyTouchAndSCAndKB";
                    break;
                case "97.101.102":
                    remoteModelNumber = "HarmonyUltimateOneAndHubAndKB";
                    break;
                case "97.98.101.102":
                    remoteModelNumber = "HarmonyUltimateOneAndSCAndKB";
                    break;
                case "113":
                case "113.114":
                    remoteModelNumber = "Express";
                    break;
                // Three identifiers, "115", "116" and the joined "115.116", all give pro2400.
                case "115":
                case "116":
                case "115.116":
                    remoteModelNumber = "pro2400";
                    break;
                // Unlisted identifiers, null and empty included, give "default", so the image name
                // is built from that token.
                default:
                    remoteModelNumber = "default";
                    break;
            }
            return remoteModelNumber;
        }

        /// <summary>
        /// The converter is one-way; any attempt to convert back throws NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
