/*
 * Builds web addresses for help videos, support pages, email preferences, account settings and
 * user manuals, then opens them through ExternalBrowserWindowOpener or by calling named script
 * functions on the hosting page through HtmlPage.Window. Most addresses start from configuration
 * values read from GlobalState by path, with language, model or token values formatted into them.
 * GetUserCulture supplies the language part and falls back to "en".
 */
using System;
using System.Linq;
using System.Windows.Browser;
using System.Windows;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Threading;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.Utils
{
    public static class LinkLauncher
    {

        public static void LaunchVideoAsset(String assetPath)
        {
            // Uses the current product's model name, so GlobalState.Product must be set before
            // this overload is called.
            LaunchVideoAsset(assetPath, GlobalState.Product.HarmonyModelName);
        }

        public static void LaunchVideoAsset(String assetPath, string modelName)
        {
            string baseUrl = GlobalState.GetValue<String>("/martiniWeb/videoAssetPath");
            // assetPath is a composite format string: {0} takes the language code and {1} the
            // model name, so "/{0}/{1}/intro.mp4" with "fr" and "X" becomes "/fr/X/intro.mp4",
            // which is appended to the base URL with no separator added.
            assetPath = String.Format(assetPath, GetUserCulture(), modelName);
            Launch(baseUrl + assetPath, ExternalBrowserWindowOpener.VIDEO_TARGET_WINDOW_NAME);
        }

        public static void Launch(string url, string windowName)
        {
            ExternalBrowserWindowOpener.Open(url, windowName);
        }

        public static void LaunchFromImage(object sender)
        {
            FrameworkElement element = sender as FrameworkElement;
            // Only a non-empty string Tag leads anywhere; any other sender or Tag does nothing.
            if (element != null && element.Tag is string && !String.IsNullOrEmpty((string)element.Tag))
            {
                // A full address opens as is in the "Help" window; anything else is treated as a
                // video asset format string.
                if (IsAbsoluteUrl((string) element.Tag))
                {
                    Launch((string) element.Tag, "Help");
                }
                else
                {
                    LaunchVideoAsset((string) element.Tag);
                }
            }
        }

        public static bool IsAbsoluteUrl(string url)
        {
            return !string.IsNullOrEmpty(url) && url.IndexOf("http", StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public static void LaunchContactUsPage(bool check = true)
        {
            const string SUPPORT_LINK = "http://support.example/article.htm?faqid=s-a-2118&utm_source=harmony%20desktop%20software&utm_medium=information%20panel&utm_campaign=support%20article%20-%20s-a-2118";
            HtmlPage.Window.Invoke("OpenSupportPage", SUPPORT_LINK);
        }

        public static void LaunchSupportPage(bool check = true)
        {
            // Takes the thread culture's two-letter code directly, without the default-language
            // fallback that GetUserCulture applies.
            string SUPPORT_LINK = "http://support.example/" 
                + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName
                + "/index.htm?utm_source=harmony%20desktop%20software&utm_medium=top%20bar&utm_campaign=support%20homepage";

            HtmlPage.Window.Invoke("OpenSupportPage", SUPPORT_LINK);
        }

		public static void LaunchEmailPreferences()
		{
			var address = new Uri(GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"));
			var hs_url = GlobalState.GetValue<string>("/martiniWeb/HarmonySupportUrl");
            // The env value is the host of the discovery service address; the Uri constructor
            // throws if that setting is not an absolute URI.
            var url = string.Format("{0}/email-preferences?token={1}&utm_source=harmony%20desktop%20software&utm_medium=account%20preferences&utm_campaign=email%20preferences&env={2}", hs_url, GlobalState.Account.EmailToken, address.Host);
			HtmlPage.Window.Invoke("LaunchEmailPreferences", new[] { url });
		}

        public static void LaunchAccountSettings()
        {
            ExternalBrowserWindowOpener.Open(HarmonyPlatformServices.Instance.RestApiServices["LIPService/AccountInfo"].Address, "_new");
        }

        public static void LaunchDefaultUserManual()
        {
            LaunchUserManual();
        }

        public static void LaunchUserManual()
        {
			string UserManualUrl = GlobalState.GetValue<string>("/martiniWeb/userManualUrl").TrimEnd('/').Trim();
            
            // If the setting is empty or no product is selected, nothing opens.
            if ((UserManualUrl != "") && (GlobalState.Product != null))
            {
                //Url is raw manual pdf URL
                UserManualUrl = string.Format("{0}/{1}/{2}_{3}_{4}.pdf", UserManualUrl, GlobalState.Product.HarmonyModelName, GlobalState.Product.HarmonyModelName, GlobalState.Product.Region.ToString().ToLower(), GetUserCulture().ToLower());
                // For example, base "m", model "H", region US and culture "de" produce
                // "m/H/H_us_de.pdf".
                ExternalBrowserWindowOpener.Open(UserManualUrl, "_new");
            }
        }

        public static void LaunchNewUserManual()
        {
            string UserManualUrl = GlobalState.GetValue<string>("/martiniWeb/remoteUserManualUrl").Trim();

            if ((UserManualUrl != "") && (GlobalState.Product != null))
            {
                // The setting is a format string: {0} gets the lowercased language code and {1}
                // the active remote model, though the check above requires a product.
                UserManualUrl = string.Format(UserManualUrl, GetUserCulture().ToLower(), GlobalState.ActiveRemoteModel);
                ExternalBrowserWindowOpener.Open(UserManualUrl, "_new");
            }
        }

		private static string GetUserCulture()
		{
			var defaultCultures = GlobalState.GetValue<string>("/martiniWeb/defaultLanguages");
			
			var currentCulture = Thread.CurrentThread.CurrentCulture.Name;

			// defaultCultures is one string, so this is a substring test: "en-US" matches wherever
			// it appears in the configured list.
			if (defaultCultures.Contains(currentCulture))
			{
				return Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;	
			}
			else
			{
				return "en";
			}
		}
    }
}
