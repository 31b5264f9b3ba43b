/*
 * Chains a Wi-Fi capability navigator ahead of an ActivityNavigator, linked through Next. To
 * resolve a step, the controller turns the sending view model into a view name and passes that
 * name, the input and the sender's state to the head of the chain. The Wi-Fi navigator applies
 * only when the product reports HasWifi, and it overrides the Next input from
 * SummaryOfActivitiesView.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Constants;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Controller
{
    public class NavigationController : AbstractNavigationController
    {
        public NavigationController()
        {
            Navigators = new WifiNavigator();
            Navigators.Next = new ActivityNavigator();
        }

        public override string ResolveNavigation(ViewModel sender, string input)
        {
            var viewName = ResolveViewName(sender);
            return Navigators.Navigate(viewName, input, sender.State);
        }
    }

    public class WifiNavigator : CapabilityNavigator
    {
        public WifiNavigator()
            : base(SupportedCapability.HasWifi)
        {
            AddOverride("SummaryOfActivitiesView", NavigationConstants.Next, c => ResolveActivitiesSummaryNextNavigation());
        }

        private static string ResolveActivitiesSummaryNextNavigation()
        {
            // In guided mode, a product with both a wireless keyboard and Wi-Fi skips straight to
            // sync, and any other product goes to the Wi-Fi step. Outside guided mode, the next
            // step is the Harmony app step.
            if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.HasWirelessKeyboard, false) && GlobalState.Product.HasCapability(SupportedCapability.HasWifi, false))
                {
                    return ActivitySetupNavigationConstants.SkipToSync;
                }

                return ActivitySetupNavigationConstants.WiFiNext;
            }

            return ActivitySetupNavigationConstants.NextHarmonyApp;
        }

        protected override bool CanHandle(StateList stateList)
        {
            // Checks the capability passed through the base constructor, which is HasWifi here.
            // The state list is not consulted.
            return GlobalState.Product.HasCapability(m_supportedCapability, false);
        }
    }
}
