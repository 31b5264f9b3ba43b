/*
 * Backs the success screen shown after teaching. On each state change it builds a DeviceEx from
 * the device stored in global state under "/temp/addDevice", with the image asset path added, and
 * then removes that entry. Next reports "OkAddDevice" or "OkRemoteUpdate", depending on the
 * product and its device limit. All three button states always read Enabled, and their setters
 * discard the value.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class TeachIrSuccessUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        protected string m_AssetsPath;
        private DeviceEx m_PrivateDevice;

        public TeachIrSuccessUserControlModel()
        {
        }

        #region override

        /// <summary>
        /// The device is read before its entry is removed; a later state change finds the entry
        /// gone.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            m_AssetsPath = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            var device = GetStateValue<Device>(StateType.GlobalState, "/temp/addDevice");
            PrivateDevice = new DeviceEx(device) {AssetsPath = m_AssetsPath};
            RemoveStateValue(StateType.GlobalState, "/temp/addDevice");
        }

        #endregion override

        #region data binding

        public DeviceEx PrivateDevice
        {
            get => m_PrivateDevice;
            set
            {
                m_PrivateDevice = value;
                RaisePropertyChanged("PrivateDevice");
            }
        }

        #endregion data binding

        #region commands

        /// <summary>
        /// Example: with no product, or while the device limit has not been reached, the result is
        /// "OkAddDevice". With a product whose HasMaxDevices is true, it is "OkRemoteUpdate".
        /// </summary>
        public void Next()
        {
            if (GlobalState.Product == null || !GlobalState.HasMaxDevices)
            {
                RaiseOperationComplete(new EventArgs<string>("OkAddDevice"));
            }
            else
            {
                RaiseOperationComplete(new EventArgs<string>("OkRemoteUpdate"));
            }
        }

        public void Previous()
        {
        }

        public void Cancel()
        {
        }
        #endregion commands

        #region Events ready

        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// Skips invoking when there are no subscribers.
        /// </summary>
        protected void RaiseOperationComplete(EventArgs<string> eventArgs)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, eventArgs);
            }
        }
        #endregion

        #region data binding

        /// <summary>
        /// Fixed at Enabled; assigned values are ignored and no notification is raised.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get => GuidedFlowCommandState.Enabled;
            set { }
        }

        public GuidedFlowCommandState PreviousButtonState
        {
            get => GuidedFlowCommandState.Enabled;
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get => GuidedFlowCommandState.Enabled;
            set { }
        }
        #endregion data binding
    }
}
