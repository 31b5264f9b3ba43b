/*
 * Resolves dashboard navigation by finding the sender's current view name and passing it, the
 * input and the sender's state to the single WifiNavigator installed in the constructor.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Controller
{
    public class NavigationController : AbstractNavigationController
    {
        public NavigationController()
        {
            Navigators =
                new WifiNavigator();
         
        }

        public override string ResolveNavigation(ViewModel sender, string input)
        {
            var currentViewName = ResolveViewName(sender);

            return Navigators.Navigate(currentViewName, input, sender.State);
        }
    }
}
