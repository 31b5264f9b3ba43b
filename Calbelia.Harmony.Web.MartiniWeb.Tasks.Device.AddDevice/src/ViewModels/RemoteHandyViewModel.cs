/*
 * View model for the add-device step, setting its header and cancel-confirmation texts and
 * handling cancel and previous. The texts are refreshed whenever the state list changes, chosen by
 * the returning-user flag and a device-fix flag in GlobalState. Cancel and previous usually
 * publish a RevertDeviceRequestMessage whose callback continues the navigation once the revert is
 * handled, and they skip the revert only under the language-fix and IR-language flags
 * respectively. The GlobalState keys originalRemoteViewNavigationSource and changeIRLangFlow are
 * shared with other steps: back navigation reads the first, and cancel clears both.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows;
    using Library.WFM.Core.Configuration.States;
    using Library.WFM.Core.State;

    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Core;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.Models.Messages;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

    using Ninject.Core;

    using C1.Silverlight;

    public class RemoteHandyViewModel : ViewModel
    {
        /// <summary>
        /// Filled in by Ninject through the Inject attribute.
        /// </summary>
        [Inject]
        public DeviceOrchestrator DeviceOrchestrator
        {
            get;
            set;
        }

        private GuidedFlowRemoteHandyUserControlModel m_GuidedFlowRemoteHandyUserControlModel;

        public GuidedFlowRemoteHandyUserControlModel GuidedFlowRemoteHandyUserControlModel
        {
            get
            {
                return this.m_GuidedFlowRemoteHandyUserControlModel;
            }

            set
            {
                // Each setter raises a change notification under the property's own name so bound
                // UI text refreshes.
                m_GuidedFlowRemoteHandyUserControlModel = value;
                this.RaisePropertyChanged("GuidedFlowRemoteHandyUserControlModel");
            }
        }

        private string m_CancelConfirmationSubTitle1;

        public string CancelConfirmationSubTitle1
        {
            get
            {
                return this.m_CancelConfirmationSubTitle1;
            }

            set
            {
                this.m_CancelConfirmationSubTitle1 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        private string m_CancelConfirmationSubTitle2;

        public string CancelConfirmationSubTitle2
        {
            get
            {
                return this.m_CancelConfirmationSubTitle2;
            }

            set
            {
                this.m_CancelConfirmationSubTitle2 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }

        private string m_HeaderText;

        public string HeaderText
        {
            get
            {
                return this.m_HeaderText;
            }

            set
            {
                this.m_HeaderText = value;
                this.RaisePropertyChanged("HeaderText");
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            if (GlobalState.IsReturningUserFlow)
            {
                // A returning user gets a single confirmation line: the first subtitle takes the
                // resource named CancelConfirmationSubTitle2 and the second is blanked.
                this.CancelConfirmationSubTitle1 = Resources.Tasks_Device_AddDevice_RemoteHandyView.CancelConfirmationSubTitle2;
                this.CancelConfirmationSubTitle2 = string.Empty;
                this.HeaderText = Resources.Tasks_Device_AddDevice_RemoteHandyView.HeaderDeviceVersion;
            }
            else
            {
                this.CancelConfirmationSubTitle1 = Resources.Tasks_Device_AddDevice_RemoteHandyView.CancelConfirmationSubTitle1;
                this.CancelConfirmationSubTitle2 = Resources.Tasks_Device_AddDevice_RemoteHandyView.CancelConfirmationSubTitle2;

                // The key is spelled exactly as written, and it must match the spelling wherever
                // the flag is set, or the read is false.
                bool isDeviceFixFlowIncorrrectModelNumber = GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber");
                if (isDeviceFixFlowIncorrrectModelNumber)
                {
                    this.HeaderText = Resources.Tasks_Device_AddDevice_RemoteHandyView.FixDeviceHeader;
                }
                else
                {
                    this.HeaderText = Resources.Tasks_Device_AddDevice_RemoteHandyView.Header;
                }
            }
        }

        public void HandleCancelConfirmed()
        {
            // Under the incorrect-language fix flow the revert is skipped and cancel goes straight
            // to clean-up and navigation.
            bool isDeviceFixFlowIncorrectLanguage = GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage");
            if (!isDeviceFixFlowIncorrectLanguage)
            {
                // Clean-up and navigation run only when the revert handler invokes this callback.
                Messenger.Publish<RevertDeviceRequestMessage>(new RevertDeviceRequestMessage { CallBack = HandleCancelConfirmedInternal, RevertAction = "Revert" });
            }
            else
            {
                HandleCancelConfirmedInternal();
            }
        }

        private void HandleCancelConfirmedInternal()
        {
            // Clears the back-navigation override so later views do not return to a stale source.
            if (GlobalState.GetValue<string>("/martiniWeb/originalRemoteViewNavigationSource") != null)
            {
                GlobalState.RemoveValue("/martiniWeb/originalRemoteViewNavigationSource");
            }

            // Resets the IR-language flow flag so a later visit starts with the revert path on
            // previous.
            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
            }

            this.Navigate("cancel");
        }

        public void HandlePreviousClick()
        {
            // In the IR-language flow, previous returns to device settings without reverting the
            // device.
            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                this.Navigate("backToDeviceSettings");
            }
            else
            {
                Messenger.Publish<RevertDeviceRequestMessage>(new RevertDeviceRequestMessage { CallBack = NavigateBack, RevertAction = "Revert" });
            }
        }

        public void NavigateBack()
        {
            // The interaction state carries the UpdatePrivateDeviceOnBack flag to the view reached
            // by going back.
            IState state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            state.SetState<bool>("UpdatePrivateDeviceOnBack", true);
            string navigateToSource = "back";
            // If another step stored a source such as "deviceList", navigation uses it instead of
            // "back". The key is left in place here and is cleared only on cancel.
            var originalSource = GlobalState.GetValue<string>("/martiniWeb/originalRemoteViewNavigationSource");
            if (originalSource != null)
            {
                navigateToSource = originalSource;
            }

            this.Navigate(navigateToSource, state);
        }
    }
}
