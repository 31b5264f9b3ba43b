/*
 * Backs the blocked-upgrade view with a formatted support-link text, a setup image path and click
 * handlers. Cancel navigates away, and switching to mobile logs out through the LoginController
 * from the service locator. The three external-link handlers each open a URL read from global
 * state in a new browser window, and do nothing when that value is null or empty.
 */
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class MooseHeadUpgradeBlockedViewModel : ViewModel
    {

        public string HubExtenderSupportLinkText
        {
            get
            {
                string extenderText = MooseHeadUpgradeBlockedView.HubExtenderSupportLinkText;
                // The link value is wrapped in an anchor element and passed as the first format
                // argument. A missing setting becomes "<a></a>" instead of a null.
                string anchorText = "<a>" + (GlobalState.GetValue<string>("/martiniweb/HarmonyExtenderSupportLink") ?? string.Empty) + "</a>";
                return string.Format(extenderText, anchorText);
            }
        }

        public void HandleCancelClick()
        {
            Navigate("cancel");
        }

        public void HandleSwitchToMobileClick()
        {
            LoginController loginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            // The logout call is the whole switch action; no navigation happens here.
            loginController.Logout(true);
        }
        /// <summary>
        /// Navigates to Apple store page
        /// </summary>
        public void NavigateToAppleStore()
        {
            string appleURI = GlobalState.GetValue<string>("/martiniWeb/harmonyappandroidlink");
            if (!string.IsNullOrEmpty(appleURI))
            {
                HtmlPage.Window.Navigate(new System.Uri(appleURI), "_blank");
            }
        }
        /// <summary>
        ///  Navigates to Google store page
        /// </summary>
        public void NavigateToGoogleStore()
        {
            string googleURI = GlobalState.GetValue<string>("/martiniWeb/harmonyappituneslink");
            if (!string.IsNullOrEmpty(googleURI))
            {
                HtmlPage.Window.Navigate(new System.Uri(googleURI), "_blank");
            }
        }
        /// <summary>
        ///  Navigates to help page
        /// </summary>
        public void HandleSupportArticle()
        {
            // This is the same global key that HubExtenderSupportLinkText shows, so the displayed
            // text and the opened page come from one setting.
            string helpLink = GlobalState.GetValue<string>("/martiniweb/HarmonyExtenderSupportLink");
            if (!string.IsNullOrEmpty(helpLink))
            {
                HtmlPage.Window.Navigate(new System.Uri(helpLink), "_blank");
            }
        }

        /// <summary>
        /// To read mobile setup image
        /// </summary>
        public string MobileSetupImage
        {
            get
            {
                // For example, an asset path of "/assets/" gives
                // "/assets/Images/Settings_Mobile-setup_HC.png" for a home control product, and
                // the same name without "_HC" otherwise.
                return string.Format("{0}Images/Settings_Mobile-setup{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), GlobalState.IsHomeControlProduct ? "_HC" : string.Empty);
            }
        }
    }
}
