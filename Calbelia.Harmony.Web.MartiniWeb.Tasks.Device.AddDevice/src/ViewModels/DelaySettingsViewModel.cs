/*
 * Backs the delay-settings page of the add-device task, where a user views and edits four delays
 * for one device: power-on, input, inter-key and inter-device. Power-on and input delays travel as
 * user features through the feature manager, and inter-key and inter-device delays travel on the
 * device record through the device manager. Loading runs as a chain of async callbacks: features,
 * then the device, then sometimes the device commands. Saving and per-field restore reuse the same
 * callbacks and are told apart by the isRestoreDefaultCall, RestoreType and IsSaveChangesAndClose
 * state. StateListChanged must run first, because it sets SelectedDevice, which almost every other
 * method reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access.Interfaces;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class DelaySettingsViewModel : ViewModel
    {
        #region Property Variables

        /// <summary>
        /// Flow captured in StateListChanged; ResolveTitles reads it, so it must be set before that
        /// call.
        /// </summary>
        protected DeviceFlow m_CurrentFlow;

        private AccountId m_AccountId;
        private Account m_Account;
        /// <summary>
        /// Set by HandleFinishAction and cleared by StateListChanged; when true, GetDeviceCompleted
        /// ends the save chain by navigating to "finish" instead of loading device commands.
        /// </summary>
        private bool m_isSaveChangesAndClose = false;
        /// <summary>
        /// The four tmp fields snapshot the values loaded on a normal (non-restore) fetch. Restore
        /// calls never overwrite them, so CancelButton_Click can put them back and save them after
        /// one or more restores.
        /// </summary>
        private int tmpInterKeyDelay;
        private int tmpInterDeviceDelay;
        private int tmpPowerOnDelay;
        private int tmpInputDelay;
        /// <summary>
        /// True while a restore-default chain is running, and it stays true after that chain ends.
        /// It is set only by RestoreDefaultDelayAction and cleared by Initialize,
        /// HandleFinishAction and UpdateDelayValues. The completion callbacks read it to decide
        /// whether to update one field or all of them, and whether to continue the load chain.
        /// </summary>
        private bool isRestoreDefaultCall;

        #endregion

        #region Private Properties

        /// <summary>
        /// Assigned in Initialize from the store factory, keyed by the selected device id and the
        /// current State.
        /// </summary>
        private UserFeatureStore UserFeatureStore { get; set; }

        #endregion

        #region Public Properties

        public bool IsSaveChangesAndClose
        {
            get
            {
                return m_isSaveChangesAndClose;
            }
            set
            {
                m_isSaveChangesAndClose = value;
            }
        }

        /// <summary>
        /// Which delay the pending restore targets. CurrentRestoreButton sets it, and
        /// RestoreDefaultDelayAction and both completion callbacks read it. Only
        /// GetUserFeaturesCompleted and Initialize reset it to None.
        /// </summary>
        public RestoreDefaultType RestoreType { get; set; }

        public Calbelia.Harmony.Web.Data.Web.Device Device { get; set; }
        /// <summary>
        /// Injected; used for device fetch, device update and command fetch.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Injected; used to read and save the power and input user features.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager FeatureManager { get; set; }

        #endregion

        #region View Properties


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
                RaisePropertyChanged("Title");
            }
        }

        private Data.Web.Device m_SelectedDevice;
        /// <summary>
        /// Setter raises no change notification, so bindings to SelectedDevice itself are not
        /// refreshed; the text properties derived from it are set separately.
        /// </summary>
        public Data.Web.Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                m_SelectedDevice = value;
            }
        }

        private PowerFeature m_PowerFeature;
        /// <summary>
        /// Holds the feature whose PowerOnDelay is edited. It can come from the user features, from
        /// a laptop/Mac default, or from the device commands in GetDeviceCommandsCompleted.
        /// </summary>
        public PowerFeature PowerFeature
        {
            get
            {
                return m_PowerFeature;
            }
            set
            {
                m_PowerFeature = value;
            }
        }

        private int m_PowerOnDelay;
        /// <summary>
        /// The four delay properties always raise PropertyChanged, even when the value is
        /// unchanged. This lets a reload or restore push the same number back to the view.
        /// </summary>
        public int PowerOnDelay
        {
            get
            {
                return m_PowerOnDelay;
            }
            set
            {
                m_PowerOnDelay = value;
                RaisePropertyChanged("PowerOnDelay");
            }
        }

        private int m_InputDelay;
        public int InputDelay
        {
            get
            {
                return m_InputDelay;
            }
            set
            {
                m_InputDelay = value;
                RaisePropertyChanged("InputDelay");
            }
        }

        private int m_InterKeyDelay;
        public int InterKeyDelay
        {
            get
            {
                return m_InterKeyDelay;
            }
            set
            {
                m_InterKeyDelay = value;
                RaisePropertyChanged("InterKeyDelay");
            }
        }

        private int m_InterDeviceDelay;
        public int InterDeviceDelay
        {
            get
            {
                return m_InterDeviceDelay;
            }
            set
            {
                m_InterDeviceDelay = value;
                RaisePropertyChanged("InterDeviceDelay");
            }
        }

        private Data.Web.InputFeature m_InputFeature;
        public Data.Web.InputFeature InputFeature
        {
            get
            {
                return m_InputFeature;
            }
            set
            {
                m_InputFeature = value;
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
                RaisePropertyChanged("HelpLinkText");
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
                RaisePropertyChanged("UsingDeviceText");
            }
        }

        private string m_RestoreConformationText;
        public string RestoreConformationText
        {
            get
            {
                return m_RestoreConformationText;
            }
            set
            {
                m_RestoreConformationText = value;
                RaisePropertyChanged("RestoreConformationText");
            }
        }

        private string m_MolsonDelayText;
        public string MolsonDelayText
        {
            get
            {
                return m_MolsonDelayText;
            }
            set
            {
                m_MolsonDelayText = value;
                RaisePropertyChanged("MolsonDelayText");
            }
        }


        private string m_ErrorMessage;
        /// <summary>
        /// This and the four per-field error messages raise PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }
            set
            {
                if (m_ErrorMessage != value)
                {
                    m_ErrorMessage = value;
                    RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        private bool m_IsInputDelayVisible;
        public bool IsInputDelayVisible
        {
            get
            {
                return m_IsInputDelayVisible;
            }
            set
            {
                m_IsInputDelayVisible = value;
                RaisePropertyChanged("IsInputDelayVisible");
            }
        }

        private bool m_IsInputErrorVisible;
        public bool IsInputErrorVisible
        {
            get
            {
                return m_IsInputErrorVisible;
            }
            set
            {
                m_IsInputErrorVisible = value;
                RaisePropertyChanged("IsInputErrorVisible");
            }
        }

        private bool m_IsInterDeviceErrorVisible;
        public bool IsInterDeviceErrorVisible
        {
            get
            {
                return m_IsInterDeviceErrorVisible;
            }
            set
            {
                m_IsInterDeviceErrorVisible = value;
                RaisePropertyChanged("IsInterDeviceErrorVisible");
            }
        }

        private bool m_IsInterKeyErrorVisible;
        public bool IsInterKeyErrorVisible
        {
            get
            {
                return m_IsInterKeyErrorVisible;
            }
            set
            {
                m_IsInterKeyErrorVisible = value;
                RaisePropertyChanged("IsInterKeyErrorVisible");
            }
        }

        private bool m_IsBackButtonVisible = true;
        public bool IsBackButtonVisible
        {
            get
            {
                return m_IsBackButtonVisible;
            }
            set
            {
                m_IsBackButtonVisible = value;
                RaisePropertyChanged("IsBackButtonVisible");
            }
        }

        private bool m_IsPowerErrorVisible;
        public bool IsPowerErrorVisible
        {
            get
            {
                return m_IsPowerErrorVisible;
            }
            set
            {
                m_IsPowerErrorVisible = value;
                RaisePropertyChanged("IsPowerErrorVisible");
            }
        }

        private bool m_IsInterDeviceDelayVisible;
        public bool IsInterDeviceDelayVisible
        {
            get
            {
                return m_IsInterDeviceDelayVisible;
            }
            set
            {
                m_IsInterDeviceDelayVisible = value;
                RaisePropertyChanged("IsInterDeviceDelayVisible");
            }
        }

        private bool m_IsPowerOnDelayVisible;
        public bool IsPowerOnDelayVisible
        {
            get
            {
                return m_IsPowerOnDelayVisible;
            }
            set
            {
                m_IsPowerOnDelayVisible = value;
                RaisePropertyChanged("IsPowerOnDelayVisible");
            }
        }
        private string m_HelpText;
        public string HelpText
        {
            get
            {
                return m_HelpText;
            }
            set
            {
                m_HelpText = value;
                RaisePropertyChanged("HelpText");
            }
        }


        private bool m_IsDelayOverrideTextVisible;
        public bool IsDelayOverrideTextVisible
        {
            get
            {
                return m_IsDelayOverrideTextVisible;
            }
            set
            {
                m_IsDelayOverrideTextVisible = value;
                RaisePropertyChanged("IsDelayOverrideTextVisible");
            }
        }



        /// <summary>
        /// Restore targets. Each name except None is also used as a resource key in
        /// CurrentRestoreButton to build the confirmation text.
        /// </summary>
        public enum RestoreDefaultType
        {
            None,
            PowerOnDelay,
            InputDelay,
            InterKeyDelay,
            InterDeviceDelay
        };

        private string m_PowerOnDelayErrorMessage;
        public string PowerOnDelayErrorMessage
        {
            get
            {
                return m_PowerOnDelayErrorMessage;
            }
            set
            {
                if (m_PowerOnDelayErrorMessage != value)
                {
                    m_PowerOnDelayErrorMessage = value;
                    RaisePropertyChanged("PowerOnDelayErrorMessage");
                }
            }
        }

        private string m_InterKeyDelayErrorMessage;
        public string InterKeyDelayErrorMessage
        {
            get
            {
                return m_InterKeyDelayErrorMessage;
            }
            set
            {
                if (m_InterKeyDelayErrorMessage != value)
                {
                    m_InterKeyDelayErrorMessage = value;
                    RaisePropertyChanged("InterKeyDelayErrorMessage");
                }
            }
        }

        private string m_InputDelayErrorMessage;
        public string InputDelayErrorMessage
        {
            get
            {
                return m_InputDelayErrorMessage;
            }
            set
            {
                if (m_InputDelayErrorMessage != value)
                {
                    m_InputDelayErrorMessage = value;
                    RaisePropertyChanged("InputDelayErrorMessage");
                }
            }
        }

        private string m_InterDeviceDelayErrorMessage;
        public string InterDeviceDelayErrorMessage
        {
            get
            {
                return m_InterDeviceDelayErrorMessage;
            }
            set
            {
                if (m_InterDeviceDelayErrorMessage != value)
                {
                    m_InterDeviceDelayErrorMessage = value;
                    RaisePropertyChanged("InterDeviceDelayErrorMessage");
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Requires SelectedDevice to be set; StateListChanged provides it. Resets restore state
        /// and error text, decides which fields are visible, then starts the load chain with
        /// GetFeatures. Busy is shown here and hidden at the end of that chain.
        /// </summary>
        protected void Initialize()
        {
            UserFeatureStore = StoreFactory<UserFeatureStore>.GetStore(SelectedDevice.Id, State);
            IsInputDelayVisible = IsInputDelaySupported();

            // Show power-on and inter-device fields by default, then hide them below for products
            // with only the Molson capability set.
            ShowPowerOnDelayAndInterDeviceDelay(true);

            // Example: a product with MolsonFeatures but neither
            // DeviceDelayForPowerOnAndInterDevice nor DeviceDelaySettings hides both fields and
            // shows the override text with the product name instead.
            if (GlobalState.Product.HasCapability(SupportedCapability.MolsonFeatures)
                && !GlobalState.Product.HasCapability(SupportedCapability.DeviceDelayForPowerOnAndInterDevice)
                && !GlobalState.Product.HasCapability(SupportedCapability.DeviceDelaySettings))
            {
                ShowPowerOnDelayAndInterDeviceDelay(false);
                MolsonDelayText = Resources.Tasks_Device_AddDevice_DelaySettingsView.MolsonDelayTextFormat(GlobalState.Product.DisplayName);
            }

            ClearErrorMessages();

            isRestoreDefaultCall = false;
            RestoreType = RestoreDefaultType.None;

            UIStateHelper.ShowBusy();
            // The feature API is keyed by the numeric DeviceId, while the device and command calls
            // below use SelectedDevice.Id.
            ObservableCollection<Int64> deviceIds = new ObservableCollection<Int64>();
            deviceIds.Add(SelectedDevice.DeviceId);
            GetFeatures(deviceIds);

            // Guided-task products hide Back unless they also have BackForLaptop.
            if (GlobalState.Product.HasCapability(SupportedCapability.GuidedTask) && !GlobalState.Product.HasCapability(SupportedCapability.BackForLaptop))
            {
                IsBackButtonVisible = false;
            }
        }

        /// <summary>
        /// Input delay applies only to devices that have inputs, and never in a guided task.
        /// </summary>
        private bool IsInputDelaySupported()
        {
            return (CommonInputsHelper.DeviceHasInputs(SelectedDevice) && !GlobalState.Product.HasCapability(SupportedCapability.GuidedTask));
        }

        /// <summary>
        /// Re-reads the device. GetDeviceCompleted continues whichever chain (load, save or
        /// restore) is active.
        /// </summary>
        private void GetDevice()
        {
            DeviceManager.GetDeviceAsync(new DeviceId { Value = SelectedDevice.Id.Value },
                                        GetDeviceCompleted,
                                        State);
        }

        /// <summary>
        /// PowerOff and AsIs hide the power-on field. Any other power type shows it only when one
        /// of the two capabilities is present; otherwise the visibility set earlier is left as it
        /// is.
        /// </summary>
        private void ValidatePowerOnDelayVisibility()
        {
            if (PowerFeature.PowerTypeId == PowerType.PowerOff ||
                PowerFeature.PowerTypeId == PowerType.AsIs)
            {
                IsPowerOnDelayVisible = false;
            }
            else
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.DeviceDelayForPowerOnAndInterDevice)
                    || GlobalState.Product.HasCapability(SupportedCapability.GuidedTask))
                {
                    IsPowerOnDelayVisible = true;
                }
            }
        }

        private void ClearErrorMessages()
        {
            PowerOnDelayErrorMessage = string.Empty;
            InterKeyDelayErrorMessage = string.Empty;
            InterDeviceDelayErrorMessage = string.Empty;
            InputDelayErrorMessage = string.Empty;
        }

        /// <summary>
        /// true shows both fields and hides the override text; false does the reverse.
        /// </summary>
        private void ShowPowerOnDelayAndInterDeviceDelay(bool val)
        {
            IsDelayOverrideTextVisible = !(val);
            IsInterDeviceDelayVisible = val;
            IsPowerOnDelayVisible = val;
        }
        #endregion

        #region State
        /// <summary>
        /// Entry point whenever the state list changes. It resets the save flag, guided flag and
        /// error text, reloads the temp device from state, picks help text and titles, then calls
        /// Initialize.
        /// </summary>
        protected override void StateListChanged()
        {
            UIStateHelper.ShowBusy();
            IsSaveChangesAndClose = false;
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isGuided", false);
            ErrorMessage = string.Empty;
            base.StateListChanged();

            m_CurrentFlow = GlobalState.DeviceFlow;
            // Must precede ResolveTitles and Initialize, which both dereference SelectedDevice.
            SelectedDevice = DeviceOperationHelper.GetTempDeviceFromState();
            // Retrieve device, if we need to
            if (GlobalState.IsReturningUserFlow && SelectedDevice != null)
            {
                // This fetch runs alongside the feature load that Initialize starts. Both
                // completions write InterKeyDelay and InterDeviceDelay, and whichever arrives last
                // sets the values.
                DeviceManager.GetDeviceAsync(new DeviceId { Value = SelectedDevice.Id.Value },
                                             GetSelectedDeviceCompleted,
                                             State);
            }
            //If remote is Templeton, then change the help_text
            if(GlobalState.IsActiveRemoteHarmony350())
            {
              HelpText= Resources.Tasks_Device_AddDevice_DelaySettingsView.HelpDocForTempleton;
            }
            else
            {
              HelpText= Resources.Tasks_Device_AddDevice_DelaySettingsView.HelpDocument;
            }
            ResolveTitles();
            Initialize();
        }

        /// <summary>
        /// Shared completion for device fetches on load, on save and on restore. It stores the
        /// device in global state and then updates either all the device-held delays or only the
        /// one being restored.
        /// </summary>
        private void GetDeviceCompleted(Calbelia.Harmony.Web.Data.Web.Device device, ResponseData responseData)
        {
            SelectedDevice = device;

            GlobalState.Account.GetDeviceById((Int64)device.Id.Value);
            GlobalState.SetValue("/temp/selectedDevice", device);

            // During a restore, only the field named by RestoreType is refreshed, so edits in the
            // other fields survive. Example: restoring InterKeyDelay leaves a typed
            // InterDeviceDelay untouched.
            if (isRestoreDefaultCall)
            {
                if (RestoreType == RestoreDefaultType.InterKeyDelay)
                    InterKeyDelay = device.InterKeyDelay;
                if (RestoreType == RestoreDefaultType.InterDeviceDelay)
                    InterDeviceDelay = device.InterDeviceDelay;
            }
            else
            {
                InterKeyDelay = device.InterKeyDelay;
                InterDeviceDelay = device.InterDeviceDelay;
            }

            // On a first load with no power feature yet, the power feature is derived from the
            // device commands. In every other case the chain ends here and busy is hidden.
            if ((!isRestoreDefaultCall && !IsSaveChangesAndClose && PowerFeature == null))
            {
                GetDeviceCommands();
            }
            else
            {
                UIStateHelper.HideBusy();
            }
            // Snapshots taken only on normal loads, so Cancel can roll back to them after
            // restores.
            if (!isRestoreDefaultCall)
            {
                tmpInterKeyDelay = InterKeyDelay;
                tmpInterDeviceDelay = InterDeviceDelay;
            }

            // End of the finish chain (HandleFinishAction → SaveUserFeatures → UpdateDevice →
            // device refetch): leave the page.
            if (!isRestoreDefaultCall && IsSaveChangesAndClose)
            {
                UIStateHelper.HideBusy();
                Navigate("finish");
                return;
            }
        }

        /// <summary>
        /// Completion of GetFeatures. It copies the power and input delays out of the returned
        /// features, applies a default power feature for laptops and Macs, and then either
        /// continues the load with GetDevice or ends a restore. Errors and cancellation hide busy
        /// and rethrow.
        /// </summary>
        private void GetUserFeaturesCompleted(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> deviceFeatures, ResponseData responseData)
        {
            if (responseData.Error != null)
            {
                UIStateHelper.HideBusy();
                throw responseData.Error;
            }

            if (responseData.Cancelled)
            {
                UIStateHelper.HideBusy();
                throw new Exception("User has cancelled the operation");
            }

            foreach (DeviceId deviceId in deviceFeatures.Keys)
            {
                foreach (DeviceFeature feature in deviceFeatures[deviceId])
                {
                    if (feature != null)
                    {
                        // Normal load takes every power and input feature. A restore takes only
                        // the one matching RestoreType, so the other fields keep what the user
                        // typed.
                        if (!isRestoreDefaultCall)
                        {
                            if (feature is PowerFeature)
                            {
                                PowerFeature = feature as PowerFeature;
                                if (PowerFeature != null)
                                {
                                    PowerOnDelay = PowerFeature.PowerOnDelay;
                                    ValidatePowerOnDelayVisibility();
                                }
                            }
                            if (feature is InputFeature)
                            {
                                InputFeature = feature as InputFeature;
                                if (InputFeature != null)
                                {
                                    InputDelay = InputFeature.InputDelay;
                                }
                            }
                        }
                        else
                        {
                            if (feature is PowerFeature && RestoreType == RestoreDefaultType.PowerOnDelay)
                            {
                                PowerFeature = feature as PowerFeature;
                                if (PowerFeature != null) 
                                {
                                    PowerOnDelay = PowerFeature.PowerOnDelay;                                   
                                }
                                
                            }
                            if (feature is InputFeature && RestoreType == RestoreDefaultType.InputDelay)
                            {
                                InputFeature = feature as InputFeature;
                                if (InputFeature != null)
                                {
                                    InputDelay = InputFeature.InputDelay;
                                }
                            }
                        }
                    }
                }
            }
            IsInputDelayVisible = IsInputDelaySupported();
            bool isSelectedDeviceDeviceTypePCOrMac = (SelectedDevice.DeviceType == DeviceType.Laptop
                                                || SelectedDevice.DeviceType == DeviceType.Mac);
            // True only while restoring the power-on delay and the returned power feature carries
            // no GlobalDeviceVersionId.
            bool isRestoredeDefaultPowerOnDelay = (isRestoreDefaultCall && RestoreType == RestoreDefaultType.PowerOnDelay && PowerFeature.GlobalDeviceVersionId == null);

            // Laptops and Macs without a stored power feature, or with an unversioned one just
            // restored, get the AsIs default built below.
            if ((PowerFeature == null || isRestoredeDefaultPowerOnDelay) && isSelectedDeviceDeviceTypePCOrMac)
            {
                PowerFeature = GetDefaultPowerFeatureForLaptop();
                PowerOnDelay = PowerFeature.PowerOnDelay;

            }
            // Restore target is cleared here, so the feature-based restores end with RestoreType
            // None.
            RestoreType = RestoreDefaultType.None;

            // A normal load snapshots these two values and moves on to fetch the device; a restore
            // stops here.
            if (!isRestoreDefaultCall)
            {
                tmpPowerOnDelay = PowerOnDelay;
                tmpInputDelay = InputDelay;
                GetDevice();
            }
            else
            {
                UIStateHelper.HideBusy();
            }
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Builds an AsIs, Overridden power feature for the selected device, stamped with the
        /// current local time. Its AsIs type makes ValidatePowerOnDelayVisibility hide the field.
        /// </summary>
        private PowerFeature GetDefaultPowerFeatureForLaptop()
        {
            PowerFeature powerFeature = new PowerFeature
            {
                PowerTypeId = PowerType.AsIs,
                DateModified = DateTime.Now,
                DeviceId = new DeviceId { Value = SelectedDevice.DeviceId },
                State = FeatureState.Overridden
            };
            return powerFeature;
        }

        /// <summary>
        /// Same default as GetDefaultPowerFeatureForLaptop, but also attaches it to
        /// SelectedDevice.PowerFeature and returns that reference.
        /// </summary>
        private PowerFeature GetDefaultPowerFeatureIfValueIsNull()
        {
            PowerFeature feature = new PowerFeature();
            feature.PowerTypeId = PowerType.AsIs;
            feature.DateModified = DateTime.Now;
            feature.DeviceId = new DeviceId { Value = SelectedDevice.DeviceId };
            feature.State = FeatureState.Overridden;
            SelectedDevice.PowerFeature = feature;
            return SelectedDevice.PowerFeature;
        }
        #endregion

        #region Action Handlers

        public void HandleCancelAborted()
        {
            // Default action
        }

        /// <summary>
        /// Finish starts a save chain that ends in GetDeviceCompleted navigating to "finish".
        /// Validation failure stops it before anything is sent.
        /// </summary>
        public void HandleFinishAction()
        {
            ClearErrorMessages();
            isRestoreDefaultCall = false;
            IsSaveChangesAndClose = true;
            if (!ValidateDelaySettings())
                return;
            SaveDelays();
        }
        /// <summary>
        /// Copies the edited values into the feature objects and the device, then saves the
        /// features. Their completion updates the device, so both stores are written one after the
        /// other.
        /// </summary>
        private void SaveDelays()
        {
            ObservableCollection<DeviceFeature> deviceFeatures = new ObservableCollection<DeviceFeature>();

            // Power-on and input delays are written only when their field is shown or supported.
            // Hidden values are not copied, but non-null features are still sent below.
            if (IsPowerOnDelayVisible)
            {
                PowerFeature.PowerOnDelay = PowerOnDelay;
            }
            if (IsInputDelaySupported() && InputFeature != null)
            {
                InputFeature.InputDelay = InputDelay;
            }
            // Marks inter-key delay as optimized the first time it differs from the stored value.
            // Example: stored 300 and entered 400 sets the flag; it is never cleared here.
            if (!SelectedDevice.IsInterKeyDelayOptimized && SelectedDevice.InterKeyDelay != InterKeyDelay)
            {
                SelectedDevice.IsInterKeyDelayOptimized = true;
            }
            SelectedDevice.InterKeyDelay = InterKeyDelay;
            SelectedDevice.InterDeviceDelay = InterDeviceDelay;

            // Shown once here; SaveUserFeatures and UpdateDevice show busy again only on restore
            // chains.
            UIStateHelper.ShowBusy();

            if (PowerFeature != null)
            {
                deviceFeatures.Add(PowerFeature);
            }

            if (InputFeature != null)
            {
                deviceFeatures.Add(InputFeature);
            }
            UpdateDelayValues(deviceFeatures);
        }

        /// <summary>
        /// Runs after the user confirms a restore for the field chosen in CurrentRestoreButton.
        /// Input and power-on restores save the feature with delay -1 and reload the features.
        /// Inter-key and inter-device restores write to the device and reload it. With RestoreType
        /// None it does nothing except set the restore flag.
        /// </summary>
        public void RestoreDefaultDelayAction()
        {
            ObservableCollection<DeviceFeature> deviceFeatures = new ObservableCollection<DeviceFeature>();
            isRestoreDefaultCall = true;

            switch (RestoreType)
            {
                case RestoreDefaultType.InputDelay:
                    InputFeature tempInputFeature = InputFeature;
                    // Modifies the shared InputFeature itself, not a copy; the reload then
                    // overwrites InputDelay with the stored value.
                    tempInputFeature.InputDelay = -1;
                    deviceFeatures.Add(tempInputFeature);
                    SaveUserFeatures(deviceFeatures);
                    break;
                case RestoreDefaultType.InterDeviceDelay:
                    // Example: a device with GlobalDeviceVersionId 12 gets -1; one with no version
                    // id, or with a value of 0 or less, gets the fixed value 500.
                    if ((SelectedDevice.GlobalDeviceVersionId != null && (Int64)SelectedDevice.GlobalDeviceVersionId.Value > 0))
                    {
                        SelectedDevice.InterDeviceDelay = -1;
                    }
                    else
                    {
                        SelectedDevice.InterDeviceDelay = 500;
                    }
                    UpdateDevice(SelectedDevice);
                    break;
                case RestoreDefaultType.InterKeyDelay:
                    // Same rule as inter-device, but with the fixed value 300 for devices without
                    // a positive GlobalDeviceVersionId.
                    if ((SelectedDevice.GlobalDeviceVersionId != null && (Int64)SelectedDevice.GlobalDeviceVersionId.Value > 0))
                    {
                        SelectedDevice.InterKeyDelay = -1;
                    }
                    else
                    {
                        SelectedDevice.InterKeyDelay = 300;
                    }
                    UpdateDevice(SelectedDevice);
                    break;
                case RestoreDefaultType.PowerOnDelay:
                    PowerFeature tempPowerFeature = PowerFeature;
                    tempPowerFeature.PowerOnDelay = -1;
                    deviceFeatures.Add(tempPowerFeature);
                    SaveUserFeatures(deviceFeatures);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Click handler shared by the four restore buttons. The sender must be a FrameworkElement,
        /// or the Name access throws. It picks the target from the button name, clears that field's
        /// error and builds the confirmation text. Example: "InterKeyRestoreDefault" looks up the
        /// resource named "InterKeyDelay".
        /// </summary>
        public void CurrentRestoreButton(object sender, RoutedEventArgs e)
        {
            switch ((sender as FrameworkElement).Name)
            {
                case "InputRestoreDefault":
                    RestoreType = RestoreDefaultType.InputDelay;
                    InputDelayErrorMessage = null;
                    break;

                case "InterDeviceRestoreDefault":
                    RestoreType = RestoreDefaultType.InterDeviceDelay;
                    InterDeviceDelayErrorMessage = null;
                    break;

                case "PowerOnRestoreDefault":
                    RestoreType = RestoreDefaultType.PowerOnDelay;
                    PowerOnDelayErrorMessage = null;
                    break;

                case "InterKeyRestoreDefault":
                    RestoreType = RestoreDefaultType.InterKeyDelay;
                    InterKeyDelayErrorMessage = null;
                    break;

                default:
                    RestoreType = RestoreDefaultType.None;
                    break;
            }
            string confirmAction = Resources.Tasks_Device_AddDevice_DelaySettingsView.ResourceManager.GetString(RestoreType.ToString());
            RestoreConformationText = Resources.Tasks_Device_AddDevice_DelaySettingsView.ConfirmationDeviceDelayRestoreFormat(SelectedDevice.Name, confirmAction);
        }

        /// <summary>
        /// When a restore has run, the values snapshotted on load are put back and saved before
        /// leaving. Navigation happens right away, without waiting for that async save.
        /// </summary>
        public void CancelButton_Click()
        {
            if (isRestoreDefaultCall)
            {
                PowerOnDelay = tmpPowerOnDelay;
                InputDelay = tmpInputDelay;
                InterKeyDelay = tmpInterKeyDelay;
                InterDeviceDelay = tmpInterDeviceDelay;
                SaveDelays();
            }
            Navigate("cancel");
        }
        /// <summary>
        /// Clearing the restore flag first makes the save chain take its normal branches:
        /// SaveUserFeaturesCompleted goes on to UpdateDevice instead of reloading features.
        /// </summary>
        private void UpdateDelayValues(ObservableCollection<DeviceFeature> deviceFeatures)
        {
            isRestoreDefaultCall = false;
            SaveUserFeatures(deviceFeatures);
        }

        /// <summary>
        /// Checks each visible field against a step and an upper bound. Only the upper bound is
        /// tested, so a negative multiple such as -500 passes, while -1 fails because -1 % 500 is
        /// -1. Inter-key delay is checked even when no field visibility applies to it. Every
        /// failing field gets its message and error flag.
        /// </summary>
        private bool ValidateDelaySettings()
        {
            bool isValid = true;
            InterKeyDelayErrorMessage = null;
            InputDelayErrorMessage = null;
            InterDeviceDelayErrorMessage = null;
            PowerOnDelayErrorMessage = null;
            if (IsPowerOnDelayVisible)
            {
                // Example: 1250 fails (1250 % 500 = 250), 60000 passes, 60500 fails.
                if (PowerOnDelay % 500 != 0 || PowerOnDelay > 60000)
                {
                    PowerOnDelayErrorMessage = Resources.Tasks_Device_AddDevice_DelaySettingsView.ErrorMessagePod;
                    isValid = false;
                    IsPowerErrorVisible = true;
                }
            }
            // Steps of 100 up to 1000: 1000 passes, 250 and 1100 fail.
            if (InterKeyDelay % 100 != 0 || InterKeyDelay > 1000)
            {
                InterKeyDelayErrorMessage = Resources.Tasks_Device_AddDevice_DelaySettingsView.ErrorMessage;
                isValid = false;
                IsInterKeyErrorVisible = true;
            }
            if (IsInputDelayVisible)
            {
                // Steps of 500 up to 5000.
                if (InputDelay % 500 != 0 || InputDelay > 5000)
                {
                    InputDelayErrorMessage = Resources.Tasks_Device_AddDevice_DelaySettingsView.ErrorMessageInputDelay;
                    isValid = false;
                    IsInputErrorVisible = true;
                }
            }
            if (IsInterDeviceDelayVisible)
            {
                // Steps of 100 up to 5000.
                if (InterDeviceDelay % 100 != 0 || InterDeviceDelay > 5000)
                {
                    InterDeviceDelayErrorMessage = Resources.Tasks_Device_AddDevice_DelaySettingsView.ErrorMessage;
                    isValid = false;
                    IsInterDeviceErrorVisible = true;
                }
            }

            return isValid;
        }

        public void HandlePowerOnDelayValueChanged()
        {
        }

        /// <summary>
        /// Fetches the device's language commands so a power feature can be derived from them. It
        /// passes null user state, unlike the other calls, which pass State.
        /// </summary>
        private void GetDeviceCommands()
        {
            UIStateHelper.ShowBusy();
            ObservableCollection<DeviceId> deviceIds = new ObservableCollection<DeviceId>();
            deviceIds.Add(new DeviceId { Value = SelectedDevice.Id.Value });
            DeviceManager.GetCommandsAsync(deviceIds, GetDeviceCommandsCompleted, null);
        }

        private void GetDeviceCommandsCompleted(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands, ResponseData response)
        {
            object userState = response.UserState;

            if (response.Error != null)
            {
                UIStateHelper.HideBusy();
                throw response.Error;
            }

            if (response.Cancelled)
            {
                UIStateHelper.HideBusy();
                throw new Exception("Fetching of device commands was cancelled");
            }
            // Starts from an empty feature, so if no command list is returned for the device,
            // PowerFeature is still non-null and only gets the device id below.
            PowerFeature = new PowerFeature();
            ObservableCollection<LanguageCommand> languageCommands = new ObservableCollection<LanguageCommand>();
            if (commands.ContainsKey(SelectedDevice.Id))
            {
                languageCommands = commands[SelectedDevice.Id];
            }

            if (languageCommands != null)
            {
                PowerFeature = UserPowerFeatureHelper.GetPowerFeature(languageCommands);
                PowerOnDelay = PowerFeature.PowerOnDelay;
            }
            //Give the DeviceId as the selectedDevice.Id
            PowerFeature.DeviceId = SelectedDevice.Id;

            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Shows busy only for restores; the finish path already showed it in SaveDelays.
        /// </summary>
        private void SaveUserFeatures(ObservableCollection<DeviceFeature> deviceFeatures)
        {
            if (isRestoreDefaultCall)
            {
                UIStateHelper.ShowBusy();
            }
            FeatureManager.SaveUserFeaturesAsync(deviceFeatures, SaveUserFeaturesCompleted, State);
        }

        /// <summary>
        /// After the features are saved, a restore reloads the features to pick up the stored
        /// values. A normal save goes on to write the device-held delays with UpdateDevice.
        /// </summary>
        protected void SaveUserFeaturesCompleted(ResponseData data)
        {
            if (data.Error != null)
            {
                UIStateHelper.HideBusy();
                throw data.Error;
            }

            if (data.Cancelled)
            {
                UIStateHelper.HideBusy();
                throw new Exception("Saving of UserFeatures was cancelled");
            }
            if (isRestoreDefaultCall)
            {
                ObservableCollection<Int64> deviceIds = new ObservableCollection<Int64>();
                deviceIds.Add(SelectedDevice.DeviceId);
                GetFeatures(deviceIds);
            }
            else
            {
                UpdateDevice(SelectedDevice);
            }
        }

        private void GetFeatures(ObservableCollection<Int64> deviceIds)
        {
            FeatureManager.GetUserFeaturesAsync(deviceIds, GetUserFeaturesCompleted, State);
        }

        /// <summary>
        /// Sends the device together with its parent account id through UpdateMyDataAsync. The
        /// completion refetches the device, and GetDeviceCompleted then finishes the save or
        /// restore.
        /// </summary>
        public void UpdateDevice(Data.Web.Device device)
        {
            if (isRestoreDefaultCall)
            {
                UIStateHelper.ShowBusy();
            }
            m_Account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            // Falls back to a boxed 0 when the account or its id is missing from global state.
            m_AccountId = new AccountId { Value = m_Account == null || m_Account.Id == null ? (object)0 : m_Account.Id.Value };

            UpdateUserDeviceOperation updateUserDeviceOperation = new UpdateUserDeviceOperation
            {
                // Set Device
                Device = device,
                // Reference ParentAccount
                ParentAccount = m_AccountId
            };

            DeviceManager.UpdateMyDataAsync(updateUserDeviceOperation, UpdateForUserCompleted, State);
        }

        /// <summary>
        /// Unlike the other completions, it throws on error or cancellation without hiding busy. On
        /// success it always re-reads the device so the view shows the stored values.
        /// </summary>
        private void UpdateForUserCompleted(Dictionary<Guid, AbstractId> results, ResponseData data)
        {
            if (data.Error != null)
            {
                throw data.Error;
            }
            if (data.Cancelled)
            {
                throw new Exception("Saving of UpdateForUser was cancelled");
            }
            DeviceManager.GetDeviceAsync(new DeviceId { Value = SelectedDevice.Id.Value },
                                            GetDeviceCompleted,
                                            State);
        }

        /// <summary>
        /// Back goes to device settings only in the returning-user flow; otherwise this does
        /// nothing.
        /// </summary>
        public void HandlePreviousAction()
        {
            if (GlobalState.IsReturningUserFlow)
            {
                Navigate("backToDeviceSettings");
            }
        }

        /// <summary>
        /// Flask integration flows end the operation with no navigation. Otherwise the cancel
        /// target depends on whether the account has any devices left.
        /// </summary>
        public void HandleCancelConfirmed()
        {
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            if (GlobalState.Account.Devices.Count == 0)
            {
                Navigate("Taskcanceladddevice");
            }
            else
            {
                Navigate("Taskcancelsummary");
            }
        }

        /// <summary>
        /// Completion of the returning-user fetch started in StateListChanged. It updates only the
        /// device-held delays, not the snapshots or busy state.
        /// </summary>
        private void GetSelectedDeviceCompleted(Calbelia.Harmony.Web.Data.Web.Device device, ResponseData responseData)
        {
            SelectedDevice = device;
            InterKeyDelay = SelectedDevice.InterKeyDelay;
            InterDeviceDelay = SelectedDevice.InterDeviceDelay;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Needs SelectedDevice and m_CurrentFlow already set. The DoubleClickDevice flow sets the
        /// settings title and hides the help link; every other flow leaves Title unchanged and
        /// shows the help label.
        /// </summary>
        protected void ResolveTitles()
        {
            UsingDeviceText = string.Format(Resources.Tasks_Device_AddDevice_DelaySettingsView.SubHeaderText, SelectedDevice.Name);
            switch (m_CurrentFlow)
            {
                case DeviceFlow.DoubleClickDevice:
                    Title = Resources.Tasks_Device_AddDevice_DelaySettingsView.SettingsTitle;
                    HelpLinkText = string.Empty;
                    break;
                default:
                    HelpLinkText = Resources.Tasks_Device_AddDevice_DelaySettingsView.HelpLabel;
                    break;
            }
        }

        #endregion
    }
}
