using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class ResetHarmonyLinkRequestViewModel : ViewModel
    {
        #region Properties

        [Inject]
        public IRemoteCommunicator RemoteCommunicator {get; set;}

        private bool m_IsInstructedAlready;
        public bool IsInstructedAlready
        {
            get { return m_IsInstructedAlready; }
            set
            {
                m_IsInstructedAlready = value;
                RaisePropertyChanged("IsInstructedAlready");
            }
        }

        #endregion


        protected override void Activated()
        {
            base.Activated();
            
            // A pending condition in global state forwards straight on. The flag is cleared first
            // so the instructions start hidden if this screen is shown again. Forwarding ends
            // the activation, so the firmware check below is skipped.
            string conditionValue = GetStateValue<string>(StateType.GlobalState, "FurtherNavigationCondition");
            if (!string.IsNullOrEmpty(conditionValue))
            {
                IsInstructedAlready = false;
                Navigate(conditionValue);
                return;
            }

            // Coming back from firmware update
            bool? firmwareUpdated = GetStateValue<bool?>(StateType.InteractionState, "FirmwareUpdated");
            if (firmwareUpdated.HasValue && firmwareUpdated.Value)
            {
                // Reset the FirmwareVersionOnSever since the firmware can now have been updated!
                SetStateValue<RemoteFirmware>(StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer", null);

                // A fresh local state carries FirmwareUpdated to the "updated" target.
                IState localState = StateFactory.GetStateInstance(StateType.InteractionState, (PersistenceInfo)null);
                localState.SetState<bool?>("FirmwareUpdated", true);
                Navigate("updated", localState);
            }
        }


        public void NavigateNext()
        {
            // CIL Hub = Navigate away directly after remove from PC instructions (firmware update will be guided by hub)
            if (RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.FirmwareType == Calbelia.Harmony.Web.Driver.Unit.FirmwareType.CIL)
            {
                Navigate("next");
                return;
            }

            // The first Next only marks the instructions as shown. A second Next while they are
            // shown counts as a failed reset and leaves through the failure path.
            if (!IsInstructedAlready)
            {
                IsInstructedAlready = true;
            }
            else
            {
                IsInstructedAlready = false;
                NavigateAway("failure");
            }
        }

        public void NavigateCancel()
        {
            IsInstructedAlready = false;
            NavigateAway("cancel");
        }

        /// <summary>
        /// Both cancel and failure clear the stored server firmware version before leaving.
        /// </summary>
        private void NavigateAway(string condition)
        {
            // Reset the FirmwareVersionOnSever since we giving up on updating firmware.
            SetStateValue<RemoteFirmware>(StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer", null);

            Navigate(condition);
            IsInstructedAlready = false;
        }
    }
}
