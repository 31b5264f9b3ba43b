/*
 * Handles the alert's two buttons: cancel only navigates with "cancel", while continue first
 * publishes a DoneAlertActivityMessage and then navigates with "continue".
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class MobileActivityAlertViewModel : ViewModel
    {
        public void HandleCancelButtonClick()
        {
            Navigate("cancel");
        }

        public void HandleContinueButtonClick()
        {
            Messenger.Publish(new DoneAlertActivityMessage());
            Navigate("continue");
        }
    }
}
