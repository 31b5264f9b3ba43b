/*
 * Handles add-device navigation only when the current product has the WiFi setup capability,
 * overriding back from the model-number view so it leads to controller pairing.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Controller
{
    public class WifiNavigator : CapabilityNavigator
    {
        public WifiNavigator()
            : base(SupportedCapability.WiFiSetup)
        {
            base.AddOverride("CollectModelNumbersView", "previous", (c) => { return "paircontroller"; });
            
            // Maps the wpsprevious action of the view registered as Collect to wpsback.
            base.AddOverride("Collect", "wpsprevious", (c) => { return "wpsback"; }); 
        }

        protected override bool CanHandle(StateList stateList)
        {
            //Ensure we have the capability to handle this
            return GlobalState.Product.HasCapability(m_supportedCapability);
        }
    }
}
