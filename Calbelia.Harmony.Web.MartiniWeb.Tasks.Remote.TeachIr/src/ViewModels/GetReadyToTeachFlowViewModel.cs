/*
 * Drives the screen shown before IR teaching starts. On activation it sends remote initialization
 * through SmartDispatcher, listens for connectivity changes and activates the embedded
 * user-control model with the current state. It then works out the title, help topic, help
 * document and back-button visibility from global and interaction state keys. Deactivation
 * de-initializes the remote. A connectivity change recomputes only the help topic. Next and back
 * go through the navigation controller. Cancel first asks for a device revert, unless the
 * incorrect-language fix flow is set, then publishes a "cancel" completion message and navigates.
 */
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Ninject.Core;
using DeviceFlow = Calbelia.Harmony.Web.Data.Web.DeviceFlow;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using System.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class GetReadyToTeachFlowViewModel : Calbelia.Harmony.Web.Library.WFM.Silverlight.Views.ViewModel
    {
        private GetReadyToTeachFlowUserControlModel m_GetReadyToTeachFlowUserControlModel;
        private Visibility backButtonVisibility;
        private string title;
        private string m_LearnMoreID;
        private string m_HelpDocument;

        #region --- State Controller Activate/Deactivate ---

        protected override void Activated()
        {
            base.Activated();

            SmartDispatcher.BeginInvoke(() =>
            {
                GetReadyToTeachFlowUserControlModel.RemoteInitialize();
            });
            GetReadyToTeachFlowUserControlModel.OnConnectivityChanged += GetReadyToTeachFlowUserControlModel_OnConnectivityChanged;

            // GetReadyToTeachFlowUserControlModel must already be set before Activated runs. The
            // lines above use it directly, and ResolveHelpTopic calls AddSuffixByRemote on it, so
            // a null model throws here.
            GetReadyToTeachFlowUserControlModel.Activate(State);

            ResolveTitle();
            ResolveHelpTopic();
            GetHelpDocument();
            ResolveBackButtonVisibility();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            GetReadyToTeachFlowUserControlModel.RemoteDeInitialize();
        }

        #endregion

        [Inject]
        public DeviceOrchestrator DeviceOrchestrator { get; set; }

        public GetReadyToTeachFlowUserControlModel GetReadyToTeachFlowUserControlModel
        {
            get
            {
                return m_GetReadyToTeachFlowUserControlModel;
            }
            set
            {
                m_GetReadyToTeachFlowUserControlModel = value;
                RaisePropertyChanged("GetReadyToTeachFlowUserControlModel");
            }
        }

        public Visibility BackButtonVisibility
        {
            get
            {
                return this.backButtonVisibility;
            }
            set
            {
                this.backButtonVisibility = value;
                RaisePropertyChanged("BackButtonVisibility");
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                title = value;
                RaisePropertyChanged("Title");
            }
        }

        public string LearnMoreID
        {
            get
            {
                return m_LearnMoreID;
            }
            set
            {
                m_LearnMoreID = value;
                RaisePropertyChanged("LearnMoreID");
            }
        }

        public string HelpDocument
        {
            get { return m_HelpDocument; }
            set
            {
                m_HelpDocument = value;
                RaisePropertyChanged("HelpDocument");
            }
        }

        /// <summary>
        /// State.Interaction is passed to the next view only when the helper finds a command store
        /// in it. Otherwise the next view is entered without interaction state.
        /// </summary>
        public void HandleNextClick()
        {
            if (CommonTeachIrHelper.InteractionStateHasCommandStore(State.Interaction))
            {
                Navigate(NavigationController.ResolveNavigation(this, "next"), State.Interaction);
            }
            else
            {
                Navigate(NavigationController.ResolveNavigation(this, "next"));
            }
        }

        public void HandleBackClick()
        {
            Navigate(NavigationController.ResolveNavigation(this, "previous"));
        }

        /// <summary>
        /// When the incorrect-language flag is false, the busy indicator is shown and a revert
        /// request is published, and its callback finishes the cancel. When the flag is true, the
        /// revert is skipped and the cancel finishes at once. HideBusy in the callback then runs
        /// even though ShowBusy was never called.
        /// </summary>
        public void HandleCancelClick()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage") == false)
            {
                UIStateHelper.ShowBusy();
                Messenger.Publish(new RevertDeviceRequestMessage { CallBack = HandleCancelClickInternal, RevertAction = "Revert" });
            }
            else
            {
                HandleCancelClickInternal();
            }
        }

        /// <summary>
        /// Clearing changeIRLangFlow stops a later ResolveTitle from choosing TitleDeviceVersion.
        /// The "cancel" completion message is published before navigation leaves this view.
        /// </summary>
        private void HandleCancelClickInternal()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
            }
            UIStateHelper.HideBusy();
            PublishMessenger("cancel");
            Navigate("cancel");
        }

        private void PublishMessenger(string status)
        {
            Messenger.Publish(new TeachIrCompletedMessage { Status = status });
        }

        /// <summary>
        /// Only the help topic depends on the remote, through AddSuffixByRemote, so only it is
        /// recomputed. The update goes through SmartDispatcher, like the remote initialization in
        /// Activated.
        /// </summary>
        protected void GetReadyToTeachFlowUserControlModel_OnConnectivityChanged(object sender, System.EventArgs e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ResolveHelpTopic();
            });
        }

        /// <summary>
        /// A null Product falls through to the default help document, the same as a product without
        /// the PimentoLearning capability.
        /// </summary>
        private void GetHelpDocument()
        {
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.PimentoLearning, false))
            {
                HelpDocument = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.HelpDocumentForPimento;
            }
            else
            {
                HelpDocument = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.HelpDocument;
            }
        }

        /// <summary>
        /// The title is set in three layers, and each later one replaces the earlier. First comes
        /// the base title (fix-device or default). If the commands-to-learn list is not empty, a
        /// title built from the command name replaces it. Finally, the language-change flow
        /// overrides everything. Example: the list holds one command named "Power", the previous
        /// view is "FixAnInputView" and changeIRLangFlow is false, so the title is
        /// TitleInputFormat("Power").
        /// </summary>
        private void ResolveTitle()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                Title = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.TitleFixDevice;
            }
            else
            {
                Title = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.Title;
            }

            List<CommandToLearn> commands = State.Global.GetState<List<CommandToLearn>>("temp/privateadddevice/commandToLearn");
            if (commands != null && commands.Count > 0)
            {
                string previousView = GlobalState.GetValue<string>("temp/previousview");
                // Only the first command in the list names the title, however many the list holds.
                string commandName = commands[0].Name;
                if (string.IsNullOrEmpty(previousView) == false && (previousView == "FixAnInputView" || previousView == "AddAMissingInputView"))
                {
                    Title = Tasks_Remote_TeachIr_GetReadyToTeachFlowUserControl.TitleInputFormat(commandName);
                }
                else
                {
                    Title = Tasks_Remote_TeachIr_GetReadyToTeachFlowUserControl.TitleCommandFormat(commandName);
                }
            }

            if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
            {
                Title = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.TitleDeviceVersion;
            }
        }

        /// <summary>
        /// The checks run in a fixed order. A full-teach path comes first, split into multi-code or
        /// not. Next is a previous view of "collectinputs", then a multi-code device, and last the
        /// confirm topic. A null device counts as not multi-code. Example: the path is not
        /// FullTeach, the previous view is "collectinputs" and the device is multi-code, so the
        /// inputs ID wins because its check comes before the multi-code one. The chosen key gets a
        /// remote suffix and is looked up in the resource manager. GetString returns null for a
        /// missing key.
        /// </summary>
        private void ResolveHelpTopic()
        {
            ResourceManager resourceManager = Tasks_Remote_TeachIr_GetReadyToTeachFlowView.ResourceManager;
            string previousView = State.Global.GetState<string>("temp/previousview");
            DeviceFlow path = GetStateValue<DeviceFlow>(StateType.GlobalState, "temp/adddevice/adddeviceflowpath");
            Data.Web.Device device = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");

            string id = null;
            if (path == DeviceFlow.FullTeach)
            {
                if (device != null && device.IsMultiCode)
                {
                    id = "QuickTipsHelpDocFullTeachMultiID";
                }
                else
                {
                    id = "QuickTipsHelpDocFullTeachID";
                }
            }
            else if (string.IsNullOrEmpty(previousView) == false && previousView.Equals("collectinputs"))
            {
                id = "QuickTipsHelpDocInputsID";
            }
            else if (device != null && device.IsMultiCode)
            {
                id = "QuickTipsHelpDocMulticodeID";
            }
            else
            {
                id = "QuickTipsHelpDocConfirmID";
            }
            LearnMoreID = resourceManager.GetString(GetReadyToTeachFlowUserControlModel.AddSuffixByRemote(id));
        }

        /// <summary>
        /// The back button is hidden when the interaction command store already holds IR commands,
        /// or when the previous view is "CollectScartCableInputView". Otherwise it is visible.
        /// Example: a store with two IR commands gives Collapsed, whatever the previous view.
        /// </summary>
        protected void ResolveBackButtonVisibility()
        {
            string stringValue = GlobalState.GetValue<string>("temp/previousview");
            CommandStore store = State.Interaction.GetState<CommandStore>("temp/CommandStore");
            // A missing command store counts as holding no commands, so the button stays visible
            // unless the previous-view check below hides it.
            BackButtonVisibility = (store != null) && (store.GetIRCommands().Count > 0) ? Visibility.Collapsed : Visibility.Visible;

            if ((string.IsNullOrEmpty(stringValue) == false) && (stringValue == "CollectScartCableInputView"))
            {
                BackButtonVisibility = Visibility.Collapsed;
            }
        }
    }
}
