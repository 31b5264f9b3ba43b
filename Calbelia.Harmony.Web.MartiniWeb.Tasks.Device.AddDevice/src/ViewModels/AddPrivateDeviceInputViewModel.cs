/*
 * Backs a wizard step where the user picks how a private device switches inputs, and writes that
 * choice back into shared state. StateListChanged loads the device being worked on from state,
 * gets a feature store keyed by its Id and fills the texts and button states. In the
 * returning-user flow it also asks the store for features, and the callback preselects
 * SelectedValue from the stored input type. The Next and Back handlers call UpdateInputInfo to
 * copy the selection onto the device and the store, save the device under a flow-specific global
 * state key, then navigate.
 */
using System;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class AddPrivateDeviceInputViewModel : ViewModel
    {  
        /// <summary>
        /// Assigned in StateListChanged, so CreateInputFeature, GetFeatureCompleted and
        /// ResolveInputSelection need that method to have run first; before then this field is
        /// null.
        /// </summary>
        protected UserFeatureStore m_FeatureStore;
        

        [Inject]    
        public DeviceSaveOrchestrator DeviceSaveOrchestrator { get; set; }

        private string m_Title;
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
                this.RaisePropertyChanged("Title");
            }
        }

        private string m_HelpLinkText;
        public string HelpLinkText
        {
            get
            {
                return m_HelpLinkText;
            }
            set
            {
                m_HelpLinkText = value;
                this.RaisePropertyChanged("HelpLinkText");
            }
        }

        private Web.Data.Web.Device m_PrivateDevice;
        public Web.Data.Web.Device PrivateDevice
        {
            get
            {
                return this.m_PrivateDevice;
            }
            set
            {
                this.m_PrivateDevice = value;
                this.RaisePropertyChanged("PrivateDevice");
            }
        }

        private string m_UsingDeviceText;
        public string UsingDeviceText
        {
            get
            {
                return m_UsingDeviceText;
            }
            set
            {
                m_UsingDeviceText = value;
                this.RaisePropertyChanged("UsingDeviceText");
            }
        }

        private string m_ExampleText;
        public string ExampleText
        {
            get
            {
                return m_ExampleText;
            }
            set
            {
                m_ExampleText = value;
                this.RaisePropertyChanged("ExampleText");
            }
        }

        private string m_LearnMoreID;
        public string LearnMoreID
        {
            get
            {
                return m_LearnMoreID;
            }
            set
            {
                m_LearnMoreID = value;
                this.RaisePropertyChanged("LearnMoreID");
            }
        }

        private string m_PressSameButtonText;
        public string PressSameButtonText
        {
            get
            {
                return m_PressSameButtonText;
            }
            set
            {
                m_PressSameButtonText = value;
                this.RaisePropertyChanged("PressSameButtonText");
            }
        }

        private string m_PressDifferentButtonText;
        public string PressDifferentButtonText
        {
            get
            {
                return m_PressDifferentButtonText;
            }
            set
            {
                m_PressDifferentButtonText = value;
                this.RaisePropertyChanged("PressDifferentButtonText");
            }
        }

        /// <summary>
        /// Setting this also recomputes IsNextButtonEnabled, although that calculation reads only
        /// SelectedValue.
        /// </summary>
        private object m_SelectedItem;
        public object SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }
            set
            {
                m_SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
                SetNextButtonState();
            }
        }

        /// <summary>
        /// Compared below against the strings "Discrete", "Toggle", "OnScreenMenu" and
        /// "NotListedHere". The setter recomputes the Next button before raising its own change, so
        /// IsNextButtonEnabled is already current when listeners react.
        /// </summary>
        private object m_SelectedValue;
        public object SelectedValue
        {
            get
            {
                return m_SelectedValue;
            }
            set
            {
                m_SelectedValue = value;
                SetNextButtonState();
                RaisePropertyChanged("SelectedValue");
            }
        }

        private bool m_IsNextButtonEnabled;
        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }
            set
            {
                m_IsNextButtonEnabled = value;
                this.RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        private bool m_IsPreviousButtonEnabled;
        public bool IsPreviousButtonEnabled
        {
            get
            {
                return m_IsPreviousButtonEnabled;
            }
            set
            {
                m_IsPreviousButtonEnabled = value;
                this.RaisePropertyChanged("IsPreviousButtonEnabled");
            }
        }

        /// <summary>
        /// Copied from GlobalState in both Activated and StateListChanged. It chooses the state
        /// key, titles, texts, navigation targets and button rules.
        /// </summary>
        private bool m_IsReturningUserFlow;
        public bool IsReturningUserFlow
        {
            get
            {
                return m_IsReturningUserFlow;
            }
            set
            {
                m_IsReturningUserFlow = value;
                this.RaisePropertyChanged("IsReturningUserFlow");
            }
        }


        private string m_OnScreenMenu;
        public string OnScreenMenu
        {
            get
            {
                return m_OnScreenMenu;
            }
            set
            {
                m_OnScreenMenu = value;
                this.RaisePropertyChanged("OnScreenMenu");
            }
        }


        private bool m_IsDisplayDevice;
        public bool IsDisplayDevice
        {
            get
            {
                return m_IsDisplayDevice;
            }
            set
            {
                m_IsDisplayDevice = value;
                this.RaisePropertyChanged("IsDisplayDevice");
            }
        }


        private string m_CancelConfirmationSubTitle1;
        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }


        private string m_CancelConfirmationSubTitle2;
        public string CancelConfirmationSubTitle2
        {
            get
            {
                return m_CancelConfirmationSubTitle2;
            }
            set
            {
                m_CancelConfirmationSubTitle2 = value;
                this.RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }

        /// <summary>
        /// Only the exact case-sensitive strings "Discrete" and "Toggle" become their enum values;
        /// Enum.Parse ignores case but is never reached with other text. For example,
        /// "OnScreenMenu" sets NoInput and changes the store only in the returning flow. With a
        /// null selection the input feature is left alone, but the device is still saved to state.
        /// </summary>
        private void UpdateInputInfo()
        {

            if (SelectedValue != null)
            {
                // Created on demand so the InputType assignments below never dereference a null
                // feature.
                if (PrivateDevice.InputFeature == null)
                {
                    PrivateDevice.InputFeature = new InputFeature();
                }

                string inputValue = SelectedValue.ToString();
                if (inputValue == "Discrete" || inputValue == "Toggle")
                {
                    PrivateDevice.InputFeature.InputType = (InputType)Enum.Parse(typeof(InputType), SelectedValue.ToString(), true);
                    CreateInputFeature();

                }
                else
                {
                    PrivateDevice.InputFeature.InputType = InputType.NoInput;
                    if (IsReturningUserFlow)
                    {
                        CreateInputFeature();
                    }
                }
            }

            // The early return means the device is written under exactly one key: the
            // selected-device path for returning users, the add-device path otherwise.
            if (IsReturningUserFlow)
            {
                SetStateValue(StateType.GlobalState, "/temp/selectedDevice", PrivateDevice);
                return;
            }
            SetStateValue(StateType.GlobalState, "/temp/addDevice", PrivateDevice);
        }

        /// <summary>
        /// Copies the device's input type into the feature store, which requires
        /// m_FeatureStore.InputFeature to be non-null. NoInput overwrites only a Toggle or Discrete
        /// value, so a stored OSD or SourceIndexPriority survives. For example, store OSD with
        /// device NoInput keeps OSD, while store Toggle with device NoInput becomes NoInput.
        /// </summary>
        private void CreateInputFeature()
        {
            switch (PrivateDevice.InputFeature.InputType)
            {
                case InputType.NoInput:
                    if (m_FeatureStore.InputFeature.InputType == InputType.Toggle || m_FeatureStore.InputFeature.InputType == InputType.Discrete)
                    {
                        m_FeatureStore.InputFeature.InputType = PrivateDevice.InputFeature.InputType;
                    }
                    break;
                default:
                    m_FeatureStore.InputFeature.InputType = PrivateDevice.InputFeature.InputType;
                    break;
            }
        }

        /// <summary>
        /// Passed as the callback to GetFeatures in the returning flow. The response argument is
        /// ignored; the method reads the store directly and preselects only when the store holds an
        /// input feature.
        /// </summary>
        protected void GetFeatureCompleted(ResponseData obj)
        {
            if (m_FeatureStore.InputFeature != null)
            {
                ResolveInputSelection();
            } 
        }

        /// <summary>
        /// Maps the stored type to a selection value. Toggle and Discrete use their enum names, and
        /// OSD, NoInput and SourceIndexPriority all map to "OnScreenMenu". Any other type leaves
        /// SelectedValue unchanged. Assigning SelectedValue runs its setter, so the Next button is
        /// updated as well.
        /// </summary>
        private void ResolveInputSelection()
        {
            InputType inputType = m_FeatureStore.InputFeature.InputType;

            switch (inputType)
            {   
                case InputType.Toggle:
                case InputType.Discrete:
                    inputType = m_FeatureStore.InputFeature.InputType;
                    SelectedValue = inputType.ToString();
                    break;

                case InputType.OSD:
                case InputType.NoInput:
                case InputType.SourceIndexPriority:
                    SelectedValue = "OnScreenMenu";
                    break;
            }
        }

        private void SetNextButtonState()
        {
            // Returning users may continue with any selection, while the add flow also rejects
            // "NotListedHere". For example, "NotListedHere" disables Next when adding a device but
            // enables it for a returning user.
            IsNextButtonEnabled = IsReturningUserFlow ? SelectedValue != null : (SelectedValue != null && !SelectedValue.Equals("NotListedHere"));
        }

        /// <summary>
        /// In the add flow, Back is enabled only when state holds no global language version id.
        /// Returning users lose Back inside the Flask integration flow.
        /// </summary>
        protected void SetBackButtonState()
        {
            GlobalState.GetValue<string>("temp/previousview");
            if (!IsReturningUserFlow)
            {
                GlobalLanguageVersionId selectedLanguage = GlobalState.GetValue<GlobalLanguageVersionId>("temp/globalLanguageVersionId");
                IsPreviousButtonEnabled = selectedLanguage == null;
            }
            else
            {
                if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    IsPreviousButtonEnabled = false;
                }
                else
                {
                    IsPreviousButtonEnabled = true;
                }
            }

            // Checked last so that the confirm-IR flag disables Back whatever the branches above
            // decided.
            if (GlobalState.GetValue<bool>("/martiniWeb/confirmIRFlow"))
            {
                IsPreviousButtonEnabled = false;
            }
        }

        /// <summary>
        /// In the fix-device branch HelpLinkText is not assigned, so it keeps whatever value it
        /// already had. The returning flow clears it explicitly.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            IsReturningUserFlow = GlobalState.IsReturningUserFlow;
            if (IsReturningUserFlow)
            {
                Title = Tasks_Device_AddDevice_AddPrivateDeviceInputView.InputSettingsTitle;
                HelpLinkText = string.Empty;
            }
            else
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                {
                    Title = Tasks_Device_AddDevice_AddPrivateDeviceInputView.TitleFixDevice;
                }
                else
                {
                    Title = Tasks_Device_AddDevice_AddPrivateDeviceInputView.Title;
                    HelpLinkText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.HelpLabel;
                }
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();

            // The device must be loaded first because the feature store below is keyed by its Id.
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();

            m_FeatureStore = StoreFactory<UserFeatureStore>.GetStore(PrivateDevice.Id, State);

            // Set before the calls below because SetNextButtonState, SetBackButtonState and
            // UpdateView all read it.
            IsReturningUserFlow = GlobalState.IsReturningUserFlow;
            if (IsReturningUserFlow)
            {
                // Asynchronous: when the callback preselects a value, the setter runs
                // SetNextButtonState again, after the synchronous call below.
                m_FeatureStore.GetFeatures(PrivateDevice.Id, GetFeatureCompleted);
            }

            SetNextButtonState();
            SetBackButtonState();
            UpdateView();
        }

        /// <summary>
        /// Chooses display-device or audio-device wording from the device type, with the header
        /// text formatted with the device name. LearnMoreID also varies by flow, which gives four
        /// possible values.
        /// </summary>
        private void UpdateView()
        {
            if (CommonInputsHelper.CheckPrivateDeviceTypeIsDisplayDevice(PrivateDevice.DeviceType))
            {
                UsingDeviceText = string.Format(Tasks_Device_AddDevice_AddPrivateDeviceInputView.HeaderTextForDisplayDevice, m_PrivateDevice.Name);
                ExampleText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.ExampleTextForDisplayDevice;
                LearnMoreID = IsReturningUserFlow ? Tasks_Device_AddDevice_AddPrivateDeviceInputView.LearnMoreDisplayReturningFlowID : Tasks_Device_AddDevice_AddPrivateDeviceInputView.LearnMoreDisplayID;
                PressSameButtonText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.PressSameButtonForDisplayDevice;  
                PressDifferentButtonText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.PressDifferentButtonForDisplayDevice;
                OnScreenMenu = Tasks_Device_AddDevice_AddPrivateDeviceInputView.OnScreenMenuForDisplayDevice;
                IsDisplayDevice = true;
            }
            else
            {
                UsingDeviceText = string.Format(Tasks_Device_AddDevice_AddPrivateDeviceInputView.HeaderTextForAudioDevice, m_PrivateDevice.Name);
                ExampleText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.ExampleTextForAudioDevice;
                LearnMoreID = IsReturningUserFlow ? Tasks_Device_AddDevice_AddPrivateDeviceInputView.LearnMoreAudioReturningFlowID : Tasks_Device_AddDevice_AddPrivateDeviceInputView.LearnMoreAudioID;
                PressSameButtonText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.PressSameButtonForAudioDevice;
                PressDifferentButtonText = Tasks_Device_AddDevice_AddPrivateDeviceInputView.PressDifferentButtonForAudioDevice;
                OnScreenMenu = Tasks_Device_AddDevice_AddPrivateDeviceInputView.OnScreenMenuForAudioDevice;
                IsDisplayDevice = false;
            }

            // Returning users see only the second cancel subtitle. It is moved into the first slot
            // and the second slot is emptied.
            if (IsReturningUserFlow)
            {
                CancelConfirmationSubTitle1 = Tasks_Device_AddDevice_AddPrivateDeviceInputView.CancelConfirmationSubTitle2;
                CancelConfirmationSubTitle2 = "";
            }
            else
            {
                CancelConfirmationSubTitle1 = Tasks_Device_AddDevice_AddPrivateDeviceInputView.CancelConfirmationSubTitle1;
                CancelConfirmationSubTitle2 = Tasks_Device_AddDevice_AddPrivateDeviceInputView.CancelConfirmationSubTitle2;
            }
        }

        /// <summary>
        /// UpdateInputInfo runs first so that state already holds the selection when the next step
        /// loads. "OnScreenMenu" goes to the fixed InputSelection target, and other values let the
        /// navigation controller resolve "next". With a null selection, state is still updated but
        /// no navigation happens.
        /// </summary>
        public void HandleNextClick()
        {
            UpdateInputInfo();

            if (SelectedValue != null)
            {
                if (SelectedValue.Equals("OnScreenMenu"))
                {
                    Navigate("InputSelection");
                }
                else
                {
                    Navigate(NavigationController.ResolveNavigation(this, "next"));
                }
            }
        }

        /// <summary>
        /// Back also saves the selection, so the choice is written to state before leaving; the
        /// navigation target depends on the flow.
        /// </summary>
        public void HandleBackClick()
        {
            UpdateInputInfo();
            if (IsReturningUserFlow)
            {
                Navigate("backToDeviceSettings");
            }
            else
            {
                Navigate("back");
            }
        }

        /// <summary>
        /// Does not call UpdateInputInfo, so the current selection is not written to state. Outside
        /// the Flask integration flow, an account with zero devices goes to "canceladddevice" and
        /// any other count goes to "cancelsummary".
        /// </summary>
        public void HandleCancelConfirmed()
        {
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                if (GlobalState.Account.Devices.Count == 0)
                {
                    Navigate("canceladddevice");
                }
                else
                {
                    Navigate("cancelsummary");
                }
            }
        }
    }
}
