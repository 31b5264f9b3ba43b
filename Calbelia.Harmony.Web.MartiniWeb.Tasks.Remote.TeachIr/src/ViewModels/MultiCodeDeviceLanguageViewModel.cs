/*
 * Backs the language screen for multi-code devices through its ConfirmIrUserControlModel. Previous
 * asks for a revert-or-update of the device, and only in the callback de-initializes the confirm
 * model and navigates back. A confirmed cancel goes straight to the confirm model's cancel when
 * the product has the FireTV capability. Otherwise it waits until a revert request calls back.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    public class MultiCodeDeviceLanguageViewModel : ViewModel
    {
        private ConfirmIrUserControlModel m_ConfirmIrUserControlModel;

        [Inject]
        public DeviceOrchestrator DeviceOrchestrator { get; set; }

        public ConfirmIrUserControlModel ConfirmIrUserControlModel
        {
            get
            {
                return m_ConfirmIrUserControlModel;
            }
            set
            {
                m_ConfirmIrUserControlModel = value;
                RaisePropertyChanged("ConfirmIrUserControlModel");
            }
        }

        public void HandlePreviousClick()
        {
            Messenger.Publish(new RevertDeviceRequestMessage { CallBack = NavigateBack, RevertAction = "RevertOrUpdate" });
        }

        private void NavigateBack()
        {
            // The confirm model is de-initialized before navigation, so it is torn down while this
            // view is still current.
            ConfirmIrUserControlModel.DeInitialize();
            Navigate("back");
        }

        public void HandleCancelConfirmed()
        {
            // This reads GlobalState.Product directly with no null check, so a product must
            // already be present when cancel is confirmed.
            if (GlobalState.Product.HasCapability(SupportedCapability.FireTV, false))
            {
                HandleCancelConfirmInternal();
            }
            else
            {
                Messenger.Publish(new RevertDeviceRequestMessage { CallBack = HandleCancelConfirmInternal, RevertAction = "Revert" });
            }
        }

        private void HandleCancelConfirmInternal()
        {
            ConfirmIrUserControlModel.CancelConfirmIr();
        }
    }
}
