using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Controller
{
    /// <summary>
    /// The add device task's navigators, as the task looks them up by its name: Wi-Fi, then
    /// activity, then common as the last one.
    /// </summary>
    public class NavigationController : AbstractNavigationController
    {
        public NavigationController()
        {
            var wifiNavigator = new WifiNavigator();
            var activityNavigator = new ActivityNavigator();
            Navigators = wifiNavigator;
            wifiNavigator.Next = activityNavigator;
            activityNavigator.Next = new CommonNavigator();
        }
    }
}
