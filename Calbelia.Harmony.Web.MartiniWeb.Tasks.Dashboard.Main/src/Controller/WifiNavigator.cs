/*
 * Navigator that handles only products with the WiTH capability, and for products lacking Wifi
 * redirects the dashboard view's remoteSync step to wifiRemoteSync.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Controller
{

    using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;


    public class WifiNavigator : CapabilityNavigator
    {
        public WifiNavigator()
            : base(SupportedCapability.WiTH)
        {
            // This check runs once, at construction; if GlobalState.Product is still null then, no
            // override is added.
            if (GlobalState.Product != null && (!GlobalState.Product.HasCapability(SupportedCapability.Wifi)))
            {
                AddOverride("DashBoardView", "remoteSync", (c) => "wifiRemoteSync");
            }
        }

        protected override bool CanHandle(StateList stateList)
        {
            // The state list is ignored; the decision rests only on the product's capability.
            return GlobalState.Product.HasCapability(m_supportedCapability);
        }
    }
}
