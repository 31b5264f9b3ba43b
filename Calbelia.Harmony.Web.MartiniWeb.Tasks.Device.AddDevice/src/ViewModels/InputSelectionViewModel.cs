/*
 * Backs the step where the user picks how a device switches inputs: a discrete menu, a one-way
 * toggle or a two-way toggle. StateListChanged loads the device being set up and gets its feature
 * store by device id. In the returning flow it also asks the store for saved features, and the
 * callback turns the stored InputType back into a selection string. Each new selection is written
 * straight into the store's InputFeature, and Next copies that feature onto the device, saves the
 * device under a global state path and navigates on. StateListChanged must run before the other
 * methods, since later steps read Device or m_FeatureStore.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class InputSelectionViewModel : ViewModel
    {
        /// <summary>
        /// Set in StateListChanged from the device id and null until then, so
        /// ResolveInputSelection, HandleNextAction and ResolveSelectedValue need StateListChanged
        /// to have run first.
        /// </summary>
        protected UserFeatureStore m_FeatureStore;
        private string m_Title;
        private string m_HelpLinkText;
        private Data.Web.Device m_Device;
        /// <summary>
        /// Holds the list's selected entry, but the Next button depends on m_SelectedValue instead.
        /// </summary>
        private object m_SelectedItem;
        /// <summary>
        /// ResolveSelectedValue only ever sets this to Discrete, UniDirectionalToggle or
        /// BiDirectionalToggle; null means nothing is chosen yet.
        /// </summary>
        private object m_SelectedValue;
        private bool m_IsNextButtonEnabled;
        private bool m_IsDisplayDevice;
        private string m_InputSelectionHeader;
        private string m_DifferentInput;
        private string m_HelpID;
        private string m_LearnMoreID;
        private string m_CancelConfirmationSubTitle1;
        private string m_CancelConfirmationSubTitle2;

        #region Properties

        public string Title
        {
            get
            {
                return m_Title;
            }

            set
            {
                m_Title = value;
                RaisePropertyChanged("Title");
            }
        }
        public string HelpLinkText
        {
            get
            {
                return m_HelpLinkText;
            }

            set
            {
                m_HelpLinkText = value;
                RaisePropertyChanged("HelpLinkText");
            }
        }

        public Data.Web.Device Device
        {
            get
            {
                return m_Device;
            }

            set
            {
                m_Device = value;
                RaisePropertyChanged("Device");
            }
        }

        public object SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }

            set
            {
                m_SelectedItem = value;
                // Refreshes Next from the current SelectedValue, not from the item just set.
                SetNextButtonState();
                RaisePropertyChanged("SelectedItem");
            }
        }

        public object SelectedValue
        {
            get
            {
                return m_SelectedValue;
            }

            set
            {
                // Both sides are typed object, so != compares references; an equal string held in
                // a different instance still counts as a change and rewrites the store.
                if (m_SelectedValue != value)
                {
                    m_SelectedValue = value;
                    // Writes the choice into the store before Next is re-evaluated, so the store
                    // follows the latest selection. This also runs when ResolveSelectedValue sets
                    // the value from loaded data.
                    ResolveInputSelection();
                    SetNextButtonState();
                    RaisePropertyChanged("SelectedValue");
                }
            }
        }

        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }

            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        public bool IsDisplayDevice
        {
            get
            {
                return m_IsDisplayDevice;
            }

            set
            {
                m_IsDisplayDevice = value;
                RaisePropertyChanged("IsDisplayDevice");

                // The header and alternate-input texts follow the device kind and are reassigned
                // on every set, even when the value is unchanged.
                if (value)
                {
                    InputSelectionHeader = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.InputSelectionHeaderDisplay;
                    DifferentInput = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.DifferentInputDisplay;
                }
                else
                {
                    InputSelectionHeader = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.InputSelectionHeaderAudio;
                    DifferentInput = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.DifferentInputAudio;
                }
            }
        }

        public string InputSelectionHeader
        {
            get
            {
                return m_InputSelectionHeader;
            }

            set
            {
                m_InputSelectionHeader = value;
                RaisePropertyChanged("InputSelectionHeader");
            }
        }

        public string DifferentInput
        {
            get
            {
                return m_DifferentInput;
            }

            set
            {
                m_DifferentInput = value;
                RaisePropertyChanged("DifferentInput");
            }
        }

        public string HelpID
        {
            get
            {
                return m_HelpID;
            }

            set
            {
                m_HelpID = value;
                RaisePropertyChanged("HelpID");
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

        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }

            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        public string CancelConfirmationSubTitle2
        {
            get
            {
                return m_CancelConfirmationSubTitle2;
            }

            set
            {
                m_CancelConfirmationSubTitle2 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }
        #endregion // Properties

        #region ViewModel Lifecycle
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // Initialize data
            Device = DeviceOperationHelper.GetTempDeviceFromState();
            // Device must be set first because the store is looked up by its Id; if
            // GetTempDeviceFromState returns null, reading Device.Id throws here.
            m_FeatureStore = StoreFactory<UserFeatureStore>.GetStore(Device.Id, State);

            if (GlobalState.IsReturningUserFlow)
            {
                // Only the returning flow reloads saved features, and OnGetFeatureCompleted maps
                // them back to SelectedValue. A new setup starts with no selection.
                m_FeatureStore.GetFeatures(Device.Id, OnGetFeatureCompleted);
            }

            IsDisplayDevice = CommonInputsHelper.CheckPrivateDeviceTypeIsDisplayDevice(Device.DeviceType);

            // Do final setup
            ResolveTitle();
            // With no selection set, this leaves Next disabled until the user picks an option.
            SetNextButtonState();
            // Returning users get the ReturningFlow learn-more and help documents, while new
            // setups get the plain ones.
            LearnMoreID = GlobalState.IsReturningUserFlow ? MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.LearnMoreDocumentReturningFlow : MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.LearnMoreDocument;
            HelpID = GlobalState.IsReturningUserFlow ? MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.HelpDocumentReturningFlow : MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.HelpDocument;
        }
        #endregion // ViewModel Lifecycle

        #region Methods
        public void HandleNextAction()
        {
            // Re-applies the current selection to the store. SelectedValue must be non-null here,
            // which IsNextButtonEnabled reports to the view.
            ResolveInputSelection();
            // A device with no input feature takes the store's object itself. When it already has
            // one, InputType and the toggle fields are copied across below.
            if (Device.InputFeature == null)
            {
                Device.InputFeature = m_FeatureStore.InputFeature;
            }

            Device.InputFeature.InputType = m_FeatureStore.InputFeature.InputType;
            Device.InputFeature.MenuToggleType = m_FeatureStore.InputFeature.MenuToggleType;
            Device.InputFeature.MenuToggleInputType = m_FeatureStore.InputFeature.MenuToggleInputType;

            // The device is stored under the path that matches the flow: selectedDevice for a
            // returning user, addDevice for a new setup.
            if (GlobalState.IsReturningUserFlow)
            {
                SetStateValue(StateType.GlobalState, "/temp/selectedDevice", Device);
            }
            else
            {
                SetStateValue(StateType.GlobalState, "/temp/addDevice", Device);
            }

            // The target comes from the controller's mapping of next for this view model, while
            // Previous and Cancel use fixed names.
            Navigate(NavigationController.ResolveNavigation(this, "next"));
        }

        public void HandlePreviousAction()
        {
            Navigate("previous");
        }

        public void HandleCancelAction()
        {
            // Example: an account with 0 devices leaves the whole add-device task, while one with
            // 1 or more returns to the summary.
            if(GlobalState.Account.Devices.Count == 0)
            {
                Navigate("canceladddevice");
            }
            else
            {
                Navigate("cancelsummary");
            }
        }

        #endregion // Methods

        #region Implementation
        private void SetNextButtonState()
        {
            IsNextButtonEnabled = SelectedValue != null;
        }

        /// <summary>
        /// SelectedValue must not be null here, because ToString() is called on it. The strings
        /// must match those set in ResolveSelectedValue, or a stored choice would not survive a
        /// load-and-save round trip. Any other string stores InputType.Unknown.
        /// </summary>
        private void ResolveInputSelection()
        {
            switch (SelectedValue.ToString())
            {
                // Example: after BiDirectionalToggle, picking Discrete sets InputType to
                // MenuDiscrete but leaves both toggle fields at BiDirectional, because only the
                // toggle cases write them.
                case "Discrete":
                    m_FeatureStore.InputFeature.InputType = InputType.MenuDiscrete;
                    break;

                case "UniDirectionalToggle":
                    m_FeatureStore.InputFeature.InputType = InputType.MenuToggle;
                    m_FeatureStore.InputFeature.MenuToggleType = MenuToggleInputType.UniDirectional;
                    m_FeatureStore.InputFeature.MenuToggleInputType = MenuToggleInputType.UniDirectional;
                    break;

                case "BiDirectionalToggle":
                    m_FeatureStore.InputFeature.InputType = InputType.MenuToggle;
                    m_FeatureStore.InputFeature.MenuToggleType = MenuToggleInputType.BiDirectional;
                    m_FeatureStore.InputFeature.MenuToggleInputType = MenuToggleInputType.BiDirectional;
                    break;

                // Unknown also leaves both toggle fields as they were.
                default:
                    m_FeatureStore.InputFeature.InputType = InputType.Unknown;
                    break;
            }
        }

        private void ResolveTitle()
        {
            // Returning users see the settings title and no help link. They also get a single
            // cancel subtitle, taken from the CancelConfirmationSubTitle2 resource, with the
            // second one blanked.
            if (GlobalState.IsReturningUserFlow)
            {
                Title = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.InputSettingsTitle;
                HelpLinkText = string.Empty;
                this.CancelConfirmationSubTitle1 = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.CancelConfirmationSubTitle2;
                this.CancelConfirmationSubTitle2 = "";
            }
            else
            {
                // The fix-flow flag only changes the title; the help text and subtitles match a
                // normal setup.
                if(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                {
                    Title = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.TitleFixDevice;
                }
                else
                {
                    Title = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_InputSelection.SetupStepHeader;
                }

                HelpLinkText = Resources.Tasks_Device_AddDevice_InputSelection.HelpLabel;
                this.CancelConfirmationSubTitle1 = Resources.Tasks_Device_AddDevice_InputSelection.CancelConfirmationSubTitle1;
                this.CancelConfirmationSubTitle2 = Resources.Tasks_Device_AddDevice_InputSelection.CancelConfirmationSubTitle2;
            }
        }

        protected void OnGetFeatureCompleted(Data.Access.ResponseData data)
        {
            // The response argument is not read; the selection is rebuilt from the store's
            // InputFeature.
            ResolveSelectedValue();
        }

        private void ResolveSelectedValue()
        {
            // Assigning SelectedValue here goes through its setter, so the store is rewritten and
            // Next is re-evaluated. For MenuToggle this also sets MenuToggleInputType to match
            // MenuToggleType.
            switch (m_FeatureStore.InputFeature.InputType)
            {
                case InputType.MenuDiscrete:
                    SelectedValue = "Discrete";
                    break;

                case InputType.MenuToggle:
                    // Only MenuToggleType is read back. Any value other than BiDirectional, UniDirectional
                    // included, shows as the one-way toggle.
                    if (m_FeatureStore.InputFeature.MenuToggleType.Equals(MenuToggleInputType.BiDirectional))
                    {
                        SelectedValue = "BiDirectionalToggle";
                    }
                    else
                    {
                        SelectedValue = "UniDirectionalToggle";
                    }
                    break;

                // Unknown or any other type leaves SelectedValue as it was, so Next stays disabled
                // if nothing had been chosen.
                default:
                    break;
            }
        }
        #endregion // Implementation
    }
}
