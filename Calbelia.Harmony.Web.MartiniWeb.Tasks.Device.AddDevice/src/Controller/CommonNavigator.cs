/*
 * Registers fixed results for four view and action pairs with no state checks: close after the
 * wrap-up, finish the guided flow without activities from either Done action, and deviceadded on
 * next from the remote view.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Controller
{
    public class CommonNavigator : NavigationChainOfResponsibility
    {
        public CommonNavigator()
        {    
            base.AddOverride("AddPrivateDeviceWrapupView", "next", (c) => { return "PrivateDeviceAddedClose"; });
            base.AddOverride("GuidedFlowDoYouWantMoreDeviceView", "Done", (c) => { return "doneAddingDevices_NoActivities"; });
            base.AddOverride("GuidedFlowAddGroupView", "Done", (c) => { return "doneAddingDevices_NoActivities"; });
            base.AddOverride("RemoteHandyView", "next", (c) => { return "deviceadded"; });
        }
    }
}
