/*
 * View model for the success step of IR teaching. When its state list changes, it reads the asset
 * path, the account and the device being added from global state, wraps the device for display and
 * removes the temporary entry. Next picks the following step by comparing the account's device
 * count with the product limit. Previous and Cancel do nothing, and all three buttons report
 * enabled.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class SuccessUserControlModel : ViewModel, IGuidableViewModel
    {
        protected string m_AssetsPath;
        Account m_Account;
        DeviceEx m_PrivateDevice;

        public SuccessUserControlModel()
        {
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();

            m_AssetsPath = this.GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            m_Account = this.GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

            // The entry is removed after reading, so a later state change wraps whatever is then
            // stored there, possibly null.
            Device tempDevice = this.GetStateValue<Device>(StateType.GlobalState, "/temp/addDevice");
            PrivateDevice = new DeviceEx(tempDevice) { AssetsPath = m_AssetsPath };
            RemoveStateValue(StateType.GlobalState, "/temp/addDevice");
        }

        public DeviceEx PrivateDevice
        {
            get
            {
                return m_PrivateDevice;
            }
            set
            {
                m_PrivateDevice = value;
                // Raising the change lets bound views pick up the newly wrapped device.
                RaisePropertyChanged("PrivateDevice");
            }
        }


        public void Next()
        {
            // With no product, or fewer entertainment devices than the product maximum, the flow
            // offers adding another device; for example, 4 devices with a limit of 8 gives
            // OkAddDevice, while 8 of 8 gives OkRemoteUpdate.
            if (MartiniWeb.Common.State.GlobalState.Product == null || MartiniWeb.Common.State.GlobalState.Account.EntertainmentDevices.Count < MartiniWeb.Common.State.GlobalState.Product.MaxDevicesPerAccount)
            {
                this.RaiseOperationComplete(new Library.Common.EventArgs<string>("OkAddDevice"));
            }
            else
            {
                this.RaiseOperationComplete(new Library.Common.EventArgs<string>("OkRemoteUpdate"));
            }
        }

        public void Previous()
        {
        }

        public void Cancel()
        {
        }

        public event EventHandler<Library.Common.EventArgs<string>> OperationComplete;


        protected void RaiseOperationComplete(Library.Common.EventArgs<String> eventArgs)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, eventArgs);
            }
        }

        /// <summary>
        /// The setters ignore values, so each button state stays fixed at Enabled.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }
    }
}
