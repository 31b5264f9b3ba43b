/*
 * Drives the wizard step where a private device's power method is chosen and carries that choice
 * on to learning or saving. StateListChanged runs first: it reads the current flow and the
 * temporary device from state, sets the texts and buttons, and loads the device's
 * UserFeatureStore. In the returning-user flow it also fetches the saved features and preselects
 * their power type. Each new SelectedValue is written into the shared store as a power type id,
 * and the Next button is updated to match. HandleNextAction then builds the list of power commands
 * to learn, or saves a key-press choice at once, or passes the store on to the next view.
 */
using System;
using System.Collections.Generic;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class AddPrivateDevicePowerMethodViewModel : ViewModel
    {
        #region Constants

        /// <summary>
        /// Command names put on the learn list by UpdatePowerCommandToLearnList: Toggle adds one
        /// entry, and OnOff adds the on and off pair.
        /// </summary>
        private const string POWERTOGGLE = "Power Toggle";
        private const string POWERON = "Power On";
        private const string POWEROFF = "Power Off";
        #endregion

        #region Members

        /// <summary>
        /// Copied from GlobalState.DeviceFlow in StateListChanged; it picks the title set and
        /// decides whether Next builds a learn list.
        /// </summary>
        protected DeviceFlow m_CurrentFlow;
        /// <summary>
        /// Read from state in StateListChanged and dereferenced right away for its DeviceType, Name
        /// and Id, so a null device there throws.
        /// </summary>
        protected Data.Web.Device m_PrivateDevice;
        /// <summary>
        /// Stays null until InitializeViewModel runs, yet the SelectedValue setter and
        /// HandleNextAction dereference it, so a selection must not arrive before StateListChanged.
        /// </summary>
        private UserFeatureStore m_UserFeatureStore;
        /// <summary>
        /// Set in StateListChanged before ResolveTitles, because ResolveIfBackButtonShouldBeEnabled
        /// reads it.
        /// </summary>
        protected bool m_HasInputs = false;

        private String m_Title;
        private String m_HelpLinkText;
        private Boolean m_IsNextButtonEnabled;
        private Boolean m_IsBackButtonEnabled;
        private Object m_SelectedItem;
        private Object m_SelectedValue;
        private String m_UsingDeviceText;
        private String m_NextButtonContent;

        private String m_CancelConfirmationSubTitle1;
        private String m_CancelConfirmationSubTitle2;
        private Boolean m_IsManualPowerOptionVisible;
        private Boolean m_IsReturningUserFlow;

        #endregion

        #region Injected Properties

        [Inject]
        public DeviceSaveOrchestrator DeviceSaveOrchestrator { get; set; }

        #endregion

        #region Properties

        public String Title
        {
            get { return m_Title; }
            set { 
                m_Title = value;
                RaisePropertyChanged("Title");
            }
        }

        public String HelpLinkText
        {
            get { return m_HelpLinkText; }
            set {
                m_HelpLinkText = value;
                RaisePropertyChanged("HelpLinkText");
            }
        }

        public Boolean IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        public Boolean IsBackButtonEnabled
        {
            get { return m_IsBackButtonEnabled; }
            set
            {
                m_IsBackButtonEnabled = value;
                RaisePropertyChanged("IsBackButtonEnabled");
            }
        }

        public Object SelectedItem
        {
            get { return m_SelectedItem; }
            set
            {
                if (m_SelectedItem != value)
                {
                    m_SelectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        public Object SelectedValue
        {
            get { return m_SelectedValue; }
            set
            {
                // This compares object references, so a different string instance with the same
                // text still passes and runs the store update again.
                if (m_SelectedValue != value)
                {
                    m_SelectedValue = value;
                    RaisePropertyChanged("SelectedValue");
                    // The selection's text is turned into a power type id and stored before the
                    // Next button is resolved, because ResolveNextButtonTitleAndState reads that
                    // id back from the store; a null value throws at ToString.
                    m_UserFeatureStore.PowerFeature.PowerTypeId = UserPowerFeatureHelper.GetPowerTypeId(m_SelectedValue.ToString());
                    ResolveNextButtonTitleAndState();
                }
            }
        }

        public String UsingDeviceText
        {
            get { return m_UsingDeviceText; }
            set
            {
                m_UsingDeviceText = value;
                RaisePropertyChanged("UsingDeviceText");
            }
        }

        public String NextButtonContent
        {
            get { return m_NextButtonContent; }
            set
            {
                m_NextButtonContent = value;
                RaisePropertyChanged("NextButtonContent");
            }
        }

        public String CancelConfirmationSubTitle1
        {
            get { return m_CancelConfirmationSubTitle1; }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }
        public String CancelConfirmationSubTitle2
        {
            get { return m_CancelConfirmationSubTitle2; }
            set
            {
                m_CancelConfirmationSubTitle2 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }
        public Boolean IsManualPowerOptionVisible
        {
            get { return m_IsManualPowerOptionVisible; }
            set
            {
                m_IsManualPowerOptionVisible = value;
                RaisePropertyChanged("IsManualPowerOptionVisible");
            }
        }

        public Boolean IsReturningUserFlow
        {
            get { return m_IsReturningUserFlow; }
            set
            {
                m_IsReturningUserFlow = value;
                RaisePropertyChanged("IsReturningUserFlow");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Outcomes depend on flow: the add flow builds the learn list and moves on, a returning
        /// user's key-press choice is saved without navigation, and every other case goes straight
        /// to the next view.
        /// </summary>
        public void HandleNextAction()
        {
            if (m_CurrentFlow.Equals(DeviceFlow.AddPrivateDevice))
            {
                // Execution continues after this call to the default delay check and the
                // navigation below.
                UpdatePowerCommandToLearnList(m_UserFeatureStore.PowerFeature.PowerTypeId);
            }
            else if (GlobalState.IsReturningUserFlow)
            {
                // Key press needs no learned commands, so the feature is saved here; the UI stays
                // suspended until FeatureSaveCompleted resumes it, and the return skips
                // navigation.
                if (m_UserFeatureStore.PowerFeature.PowerTypeId.Equals(PowerType.KeyPress))
                {
                    UIStateHelper.SuspendUI();
                    Messenger.Publish(new UpdateDeviceRequestMessage() { State = this.State, UpdateAction = "Power", CallBack = FeatureSaveCompleted });
                    return;
                }
            }
            // Only a feature with Id 0 and no GlobalDeviceVersionId gets the default delay; a
            // feature that already has an Id keeps its stored delay.
            if (m_UserFeatureStore.PowerFeature != null && m_UserFeatureStore.PowerFeature.Id == 0 && m_UserFeatureStore.PowerFeature.GlobalDeviceVersionId == null)
            {
                SetDefaultPowerOnDelay();
            }
            // A fresh state carries the store to the next view under "temp/UserFeatureStore".
            StateBase newUIState = new StateBase();
            newUIState.SetState<UserFeatureStore>("temp/UserFeatureStore", m_UserFeatureStore);
            Navigate(NavigationController.ResolveNavigation(this, "Next"), newUIState);
        }

        private void SetDefaultPowerOnDelay()
        {
            m_UserFeatureStore.PowerFeature.PowerOnDelay = 3500;
        }

        /// <summary>
        /// Returning users go back to a settings view, picked by the activity engine capability;
        /// other flows use the plain "back" route.
        /// </summary>
        public void HandlePreviousAction()
        {
            if (GlobalState.IsReturningUserFlow)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.SupportsActivityEngineBehaviors,false))
                {
                    Navigate("backToLeaveDevicesPoweredOnSettings");
                    return;
                }
                Navigate("backToDeviceSettings");                
            }
            else
            {
                Navigate("back");
            }
        }

        public void HandleCancelAction()
        {
            // In the Flask integration flow the whole operation ends; otherwise the cancel route
            // depends on whether the account already has any devices.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                if (GlobalState.Account.Devices.Count == 0)
                {
                    Navigate("Taskcanceladddevice");
                }
                else
                {
                    Navigate("Taskcancelsummary");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: the flow, device and input flag feed ResolveTitles, and ResolveTitles
        /// runs before the store is loaded. The Flask check comes last so that it overrides any
        /// back-button state set earlier.
        /// </summary>
        protected override void StateListChanged()
        {
            // Ensure not guided.
            State[StateType.GlobalState].SetState<Boolean>("/martiniWeb/isGuided", false);
            base.StateListChanged();
            m_CurrentFlow = GlobalState.DeviceFlow;
            m_PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            m_HasInputs = CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(m_PrivateDevice.DeviceType);
            ResolveTitles();
            InitializeViewModel();

            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                IsBackButtonEnabled = false;
            }
        }

        protected void ResolveTitles()
        {
            IsReturningUserFlow = GlobalState.IsReturningUserFlow;

            // The manual power option is hidden only for a returning user whose product supports
            // activity engine behaviors.
            if(IsReturningUserFlow && GlobalState.Product.HasCapability(SupportedCapability.SupportsActivityEngineBehaviors,false))
            {
                IsManualPowerOptionVisible = false;
            }
            else 
            {
                IsManualPowerOptionVisible = true;
            }

            // All views have some text set here.
            UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.SubHeaderText, m_PrivateDevice.Name);
            NextButtonContent = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.NextButton;

            // Only the learned-device settings flow gets the settings title and a computed back
            // button; every other flow gets the header, the help link and no back button.
            switch (m_CurrentFlow)
            {
                case DeviceFlow.AddLearnedDeviceSettings:
                    Title = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.SettingsTitle;
                    HelpLinkText = String.Empty;
                    IsBackButtonEnabled = ResolveIfBackButtonShouldBeEnabled();
                    if (GlobalState.Product.HasCapability(SupportedCapability.SupportsActivityEngineBehaviors,false))
                    {
                        // With the activity engine capability, the back button is enabled whatever
                        // the computed result was.
                        IsBackButtonEnabled = true;
                    }
                    break;

                default:
                    Title = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.HeaderText;
                    HelpLinkText = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.HelpLabel;
                    IsBackButtonEnabled = false;
                    break;
            }

            // Returning users see one subtitle line: the second resource text moves to the first
            // slot, and the second slot is blank.
            if (GlobalState.IsReturningUserFlow)
            {
                CancelConfirmationSubTitle1 = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.CancelConfirmationSubTitle2;
                CancelConfirmationSubTitle2 = "";
            }
            else
            {
                CancelConfirmationSubTitle1 = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.CancelConfirmationSubTitle1;
                CancelConfirmationSubTitle2 = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.CancelConfirmationSubTitle2;
            }
        }

        /// <summary>
        /// Returns true when there is no store, when the device has inputs of a type other than
        /// Manual or MultipleNumbers, or when the flow is the learned-device settings flow;
        /// otherwise false. This store is looked up by state alone, unlike the per-device lookup in
        /// InitializeViewModel.
        /// </summary>
        private Boolean ResolveIfBackButtonShouldBeEnabled()
        {
            UserFeatureStore deviceStore = StoreFactory<UserFeatureStore>.GetStore(State);
            if (deviceStore == null)
                return true;

            InputType inputType = deviceStore.InputFeature.InputType;

            if (m_HasInputs && inputType != InputType.Manual && inputType != InputType.MultipleNumbers)
            {
                return true;
            }
            if (m_CurrentFlow == DeviceFlow.AddLearnedDeviceSettings)
            {
                return true;
            }
            return false;
        }

        protected void InitializeViewModel()
        {
            // The store is keyed by device id and state; only the returning-user flow loads the
            // saved features, and it does so asynchronously.
            m_UserFeatureStore = StoreFactory<UserFeatureStore>.GetStore(m_PrivateDevice.Id, this.State);
            if (GlobalState.IsReturningUserFlow)
            {
                m_UserFeatureStore.GetFeatures(m_PrivateDevice.Id, GetFeaturesCompleted);
            }
        }
        /// <summary>
        /// Preselection happens only on an uncancelled, error-free response whose power type is not
        /// None. Setting SelectedValue runs its setter, which writes the id back and updates the
        /// Next button.
        /// </summary>
        protected void GetFeaturesCompleted(ResponseData response)
        {
            if (!response.Cancelled && response.Error == null &&
                m_UserFeatureStore.PowerFeature != null && m_UserFeatureStore.PowerFeature.PowerTypeId != Data.Web.PowerType.None)
            {
                SelectedValue = m_UserFeatureStore.PowerFeature.PowerTypeId.ToString();
            }
        }

        protected void ResolveNextButtonTitleAndState()
        {
            // Next is enabled as soon as any value is selected.
            IsNextButtonEnabled = SelectedValue != null;
            if (GlobalState.IsReturningUserFlow)
            {
                // A returning user choosing key press sees Finish, because HandleNextAction saves
                // directly in that case instead of moving on.
                if (m_UserFeatureStore.PowerFeature.PowerTypeId.Equals(Data.Web.PowerType.KeyPress))
                {
                    NextButtonContent = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.FinishButton;
                    return;
                }
            }
            NextButtonContent = Tasks_Device_AddDevice_AddPrivateDevicePowerMethodView.NextButton;
        }

        /// <summary>
        /// This method resolves the set of power commands that will be on the learn list, based on what power repertoire is supported/selected
        /// </summary>
        protected void UpdatePowerCommandToLearnList(Data.Web.PowerType powerType)
        {
            //display string, name used to identify the correct icon
            List<CommandToLearn> powerCommands = new List<CommandToLearn>();
            // For example, OnOff produces two entries, Power On and Power Off; KeyPress, None or
            // any other type leaves the list empty.
            switch (powerType)
            {
                case PowerType.Toggle:
                    powerCommands.Add(new CommandToLearn { Name = POWERTOGGLE });
                    break;
                case PowerType.OnOff:
                    powerCommands.Add(new CommandToLearn { Name = POWERON });
                    powerCommands.Add(new CommandToLearn { Name = POWEROFF });
                    break;
                default: //keep the list at zero
                    break;
            }

            // For device types without inputs, the input step is skipped: the previous view and
            // the selected commands are recorded, the device's input type is set to None, and the
            // device is written back to "/temp/addDevice".
            if (!CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(m_PrivateDevice.DeviceType))
            {
                State.Global.SetState<string>("temp/previousview", "powerfeature");
                State.Global.SetState<List<CommandToLearn>>("/temp/selectedLanguageCommands", powerCommands);
                m_PrivateDevice.InputFeature = new Data.Web.InputFeature { InputType = Data.Web.InputType.None };
                State.Global.SetState<Data.Web.Device>("/temp/addDevice", m_PrivateDevice);
            }

            // The full list, even an empty one, is stored in every case, whether or not the device
            // has inputs.
            SetStateValue(StateType.GlobalState, "temp/privateadddevice/fullteachpowercommands", powerCommands);
        }

        /// <summary>
        /// Callback for the UpdateDeviceRequestMessage sent from HandleNextAction; it resumes the
        /// UI suspended there and does not look at the result string.
        /// </summary>
        protected void FeatureSaveCompleted(string result)
        {
            UIStateHelper.ResumeUI();
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate("Completed");
            }
        }


        #endregion
    }

}
