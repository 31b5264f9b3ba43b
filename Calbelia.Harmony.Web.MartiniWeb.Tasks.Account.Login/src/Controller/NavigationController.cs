/*
 * Builds the login task's navigation chain: WifiNavigator is the head and links to
 * ActivityNavigator, which links to CommonNavigator, the last navigator, with no Next set.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Controller
{
    public class NavigationController : AbstractNavigationController
    {
        public NavigationController()
        {
            var wifiNavigator = new WifiNavigator();
            var activityNavigator = new ActivityNavigator();
            var commonNavigator = new CommonNavigator();
            Navigators = wifiNavigator;
            wifiNavigator.Next = activityNavigator;
            activityNavigator.Next = commonNavigator;
        }
    }
}
