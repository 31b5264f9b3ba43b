/*
 * Drives the page where the user picks a device's active inputs and chooses whether the device
 * should skip unused inputs. When the task state list changes, the model pulls the shared
 * ActivityStore from task state, and RefreshUI loads the store's current device, rebuilds
 * DeviceInputs and picks the initial skip choice. The two skip flags are kept as opposites, and
 * every change to them or to an input's properties re-runs the validation text and the Next button
 * state. Next and Previous write the choice and the input flags back to the device and the store
 * before raising OperationComplete; Cancel raises it without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    /// <summary>
    /// The view model for the active input selection page.
    /// </summary>
    public class ActiveInputUserControlModel : ViewModel, IGuidableViewModel
    {
        #region Data Members
        /// <summary>
        /// The model for the temporary data store object.
        /// </summary>
        ActivityStore activityStore;
        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ActiveInputUserControlModel() {
            // At construction both skip flags are null, so this sets NextValidationText to the
            // NextText resource; NextButtonState starts Disabled from its field initializer.
            UpdateNextValidationText();
        }

        /// <summary>
        /// Applies the device's own default when neither the store nor existing activities decide
        /// the choice: CanSkipInputs 1 selects skip, 2 selects do-not-skip, and any other value
        /// leaves both flags as they are. Devices with no inputs are left untouched.
        /// </summary>
        private void DefaultSkipInputSelection() {
            if (CurrentDevice == null || CurrentDevice.InputFeature == null || CurrentDevice.InputFeature.Inputs == null || CurrentDevice.InputFeature.Inputs.Count == 0)
                return;

            switch (CurrentDevice.InputFeature.CanSkipInputs) {
                case 1:
                    SkipUnusedInputs = true;
                    break;
                case 2:
                    NotSkipUnusedInputs = true;
                    break;
            }
        }

        #region Accessors/Mutators
        private string m_TitleText;
        /// <summary>
        /// The title of this page.
        /// </summary>
        public string TitleText
        {
            get
            {
                return m_TitleText;
            }
            set
            {
                if (m_TitleText != value)
                {
                    m_TitleText = value;
                    RaisePropertyChanged("TitleText");
                }
            }
        }

        private ObservableCollection<InputWithOptionalChannel> m_DeviceInputs;
        /// <summary>
        /// The device to display Input selections for.
        /// </summary>
        public ObservableCollection<InputWithOptionalChannel> DeviceInputs
        {
            get
            {
                return m_DeviceInputs;
            }
            set
            {
                if (m_DeviceInputs != value)
                {
                    m_DeviceInputs = value;
                    RaisePropertyChanged("DeviceInputs");
                }
            }
        }

        private Calbelia.Harmony.Web.Data.Web.Device m_CurrentDevice;
        /// <summary>
        /// The current device this input should be displayed for.
        /// </summary>
        public Calbelia.Harmony.Web.Data.Web.Device CurrentDevice
        {
            get
            {
                return m_CurrentDevice;
            }
            set
            {
                if (m_CurrentDevice != value)
                {
                    // SetDeviceInputs runs before the field is assigned and rebuilds DeviceInputs
                    // from the new device's sorted inputs. When the new device is null or has no
                    // input list, the previous DeviceInputs collection stays in place.
                    this.SetDeviceInputs(value);
                    m_CurrentDevice = value;
                    RaisePropertyChanged("CurrentDevice");
                }
            }
        }

        private bool? m_SkipUnusedInputs;
        /// <summary>
        /// Boolean value to indicate if the device should be set to skip unused inputs.
        /// </summary>
        public bool? SkipUnusedInputs
        {
            get
            {
                return m_SkipUnusedInputs;
            }
            set
            {
                // Writes the opposite flag straight to its field rather than through its setter,
                // so the two setters never call each other. Setting true stores false in
                // m_NotSkipUnusedInputs, and null clears both. There is no equality check, so
                // every assignment raises both notifications and re-runs validation.
                m_NotSkipUnusedInputs = value == null ? null : (bool?)!value;
                m_SkipUnusedInputs = value;
                RaisePropertyChanged("SkipUnusedInputs");
                RaisePropertyChanged("NotSkipUnusedInputs");
            }
        }

        private bool? m_NotSkipUnusedInputs;
        /// <summary>
        /// Boolean value to indicate if the device should be set to not skip unused inputs.
        /// </summary>
        public bool? NotSkipUnusedInputs
        {
            get
            {
                return m_NotSkipUnusedInputs;
            }
            set
            {
                // Mirror of the SkipUnusedInputs setter: assigning false here stores true in
                // m_SkipUnusedInputs.
                m_SkipUnusedInputs = value == null ? null : (bool?)!value;
                m_NotSkipUnusedInputs = value;
                RaisePropertyChanged("NotSkipUnusedInputs");
                RaisePropertyChanged("SkipUnusedInputs");
            }
        }

        private string m_NextValidationText;
        /// <summary>
        /// Instructions for the user to select at least one input.
        /// </summary>
        public string NextValidationText
        {
            get
            {
                return m_NextValidationText;
            }
            set
            {
                if (m_NextValidationText != value)
                {
                    m_NextValidationText = value;
                    RaisePropertyChanged("NextValidationText");
                }
            }
        }
        #endregion

        #region OperationComplete Methods
        /// <summary>
        /// Moves the flow to the Next page.
        /// </summary>
        public void Next() {
            // Runs first so that, with do-not-skip chosen, every input's active flag is cleared
            // before the flags are copied back to the device.
            ResetInputSelection();
            if(activityStore!=null)
            {
                // The store receives null when no choice has been made; otherwise it receives the
                // SkipUnusedInputs value.
                if (SkipUnusedInputs == null && NotSkipUnusedInputs == null)
                    activityStore.UpdateDeviceWhichSkipsInputs(CurrentDevice, null);
                else
                    activityStore.UpdateDeviceWhichSkipsInputs(CurrentDevice, SkipUnusedInputs);

                // Copies the on-screen active flags onto the device's UserInput objects by name
                // before the store is given the input feature; reversing these two calls would
                // hand the store the old flags.
                UpdateCurrentDevice();
                activityStore.UpdateDeviceInputFeature(CurrentDevice);
            }
            // Raised even when no store was loaded, in which case nothing was saved.
            RaiseOperationComplete(new EventArgs<string>("Next"));    		
        }

        /// <summary>
        /// Moves the flow to the Previous page.
        /// </summary>
        public void Previous() {
            // Saves exactly as Next does, so the choices are kept when the user goes back a page.
            ResetInputSelection();
            if(activityStore != null)
            {
                if (SkipUnusedInputs == null && NotSkipUnusedInputs == null)
                    activityStore.UpdateDeviceWhichSkipsInputs(CurrentDevice, null);
                else
                    activityStore.UpdateDeviceWhichSkipsInputs(CurrentDevice, SkipUnusedInputs);

                UpdateCurrentDevice();
                activityStore.UpdateDeviceInputFeature(CurrentDevice);
            }    		
            RaiseOperationComplete(new EventArgs<string>("Previous"));
        }

        /// <summary>
        /// Cancels the flow
        /// </summary>
        public void Cancel() {
            // Nothing is written to the store on cancel.
            RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        #endregion

        #region IGuidableViewModel Members
        /// <summary>
        /// Starts Disabled; only ValidateNextButtonState changes it afterwards.
        /// </summary>
        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Disabled;
        /// <summary>
        /// Indicates the Next button state.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return m_NextButtonState;
            }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Indicates the Previous button state.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                // Previous and Cancel are always enabled, and their setters ignore any assigned
                // value.
                return GuidedFlowCommandState.Enabled;
            }
            set {}
        }

        /// <summary>
        /// Indicates the Cancel button state.
        /// </summary>
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set { }
        }

        /// <summary>
        /// Indicates to the workflow manager that the task has finished and gives
        /// the transition back to the virtual page.
        /// </summary>
        public event EventHandler<EventArgs<string>> OperationComplete;
        #endregion


        #region Private Methods

        private void ResetInputSelection() {
            // Only the explicit false value clears the flags; null (no choice yet) leaves them as
            // they are.
            if (SkipUnusedInputs == false) {
                foreach (InputWithOptionalChannel input in DeviceInputs) {
                    input.IsActiveInput = false;
                }
            }
        }


        private void UpdateCurrentDevice()
        {
            if (CurrentDevice != null)
            {
                foreach (InputWithOptionalChannel inputChannel in DeviceInputs)
                {
                    foreach (UserInput currInput in CurrentDevice.InputFeature.Inputs)
                    {
                        // Names are matched with string.CompareTo, so every device input whose
                        // name compares equal receives the flag. Device inputs with no matching
                        // entry keep their current value.
                        if (currInput.InputName.CompareTo(inputChannel.Name) == 0)
                            currInput.IsActiveInput = inputChannel.IsActiveInput;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the OperationComplete event.
        /// </summary>
        /// <param name="e">Contains the exit state of the task.</param>
        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // Does nothing when no handler is attached.
            if (OperationComplete != null)
                OperationComplete(this, e);
        }
        #endregion

        #region PrivateMethods

        private void SetDeviceInputs(Calbelia.Harmony.Web.Data.Web.Device value)
        {
            if (value != null && value.InputFeature != null && value.InputFeature.Inputs != null)
            {
                
                ObservableCollection<InputWithOptionalChannel> csInputs = new ObservableCollection<InputWithOptionalChannel>();
                // The list order follows GetSortedInputs, and each wrapper starts with the device
                // input's current active flag.
                ObservableCollection<UserInput> runInputs = value.InputFeature.GetSortedInputs();
                InputWithOptionalChannel input = null;

                // Null entries are skipped, so DeviceInputs may hold fewer items than the device
                // reports.
                foreach(UserInput ip in runInputs)
                {
                    //CS fix to exclude invalid inputs from the UI
                    if (ip != null)
                    {
                        input = new InputWithOptionalChannel(ip.InputName);
                        input.IsActiveInput = ip.IsActiveInput;

                        // This subscription lets any property change on an input re-run the
                        // validation text and the Next button state.
                        input.PropertyChanged += new PropertyChangedEventHandler(input_PropertyChanged);
                        csInputs.Add(input);
                    }
                }
                this.DeviceInputs = csInputs;
            }       
        }

        private string GetTitleText()
        {

            // Requires CurrentDevice to be non-null.
            return Tasks_Activity_Setup_ActiveInputUserControl.TitleTextFormat(CurrentDevice.Name);

        }

		/// <summary>
		/// Updates the NextValidationText property with message to reflect the current Input selection.
		/// </summary>
		private void UpdateNextValidationText()
		{
			// Cases: skip chosen with at least one active input gives an empty text; skip chosen
			// with none gives NextValidateText; do-not-skip gives an empty text; no choice gives
			// NextText.
			if (SkipUnusedInputs == true)
			{
				if (HasSkippedInputs())
					NextValidationText = string.Empty;
				else
					NextValidationText = Tasks_Activity_Setup_ActiveInputUserControl.NextValidateText;
			}
			else if (NotSkipUnusedInputs == true)
				NextValidationText = string.Empty;
			else
				NextValidationText = Tasks_Activity_Setup_ActiveInputUserControl.NextText;
		}

        /// <summary>
        /// Updates the NextButtonState property with message to reflect the current Input selection.
        /// </summary>
        private void ValidateNextButtonState()
        {
            // Uses the same conditions that produce an empty validation text, so Next is enabled
            // exactly when no message is shown. Example: skip chosen with all inputs inactive
            // gives Disabled, while do-not-skip gives Enabled whatever the inputs are.
            if (NotSkipUnusedInputs == true || (SkipUnusedInputs == true && HasSkippedInputs()))
            {
                NextButtonState = GuidedFlowCommandState.Enabled;
            }
            else
            {
                NextButtonState = GuidedFlowCommandState.Disabled;
            }
        }

        /// <summary>
        /// Returns true as soon as one listed input has IsActiveInput set, and false when
        /// DeviceInputs is null or empty.
        /// </summary>
        private bool HasSkippedInputs()
        {
            if (DeviceInputs != null)
            {
                foreach (InputWithOptionalChannel input in DeviceInputs)
                {
                    if (input.IsActiveInput)
                        return true;
                }
            }    
            return false;
        }

        private bool CurrentDeviceHasActivities()
        {
            // True when any activity on the account lists the current device's id among its
            // participating devices; a null activity list counts as none.
            if (GlobalState.Account.Activities != null)
            {
                foreach (Calbelia.Harmony.Web.Data.Web.Activity act in GlobalState.Account.Activities)
                {
                    foreach (long deviceId in act.ParticipatingDeviceIds)
                    {
                        if (CurrentDevice.DeviceId == deviceId)
                            return true;
                    }
                }
            }
            return false;
        }

        private void RefreshUI()
        {
            // Without a store there is nothing to load, so the page keeps its previous state.
            if (activityStore == null)
                return;
            // Assigning the device also rebuilds DeviceInputs, which the skip inference below
            // reads.
            CurrentDevice = activityStore.CurrentDeviceWithInputsCursor;
            TitleText = GetTitleText();
            bool? doesSkipInputs = activityStore?.DoesDeviceSkipUnusedInputs(CurrentDevice);
    		// Precedence: a skip setting already stored for the device wins. Otherwise, a device
    		// used by existing activities gets skip if any input is active and do-not-skip if none
    		// is. Otherwise both flags are cleared and the device default applies.
    		if (doesSkipInputs != null) {
                SkipUnusedInputs = doesSkipInputs;
           }
    		else if (CurrentDeviceHasActivities()) {
                SkipUnusedInputs = HasSkippedInputs();
            }
            else {
                // Clearing both means a CanSkipInputs value other than 1 or 2 leaves the page with
                // no choice, showing NextText and a disabled Next button.
                SkipUnusedInputs = null;
                NotSkipUnusedInputs = null;
                DefaultSkipInputSelection();
            }
        }
        #endregion

        #region Event handlers
        private void input_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
			UpdateNextValidationText();
            ValidateNextButtonState();
		}
		#endregion

		#region ViewModel Members
		protected override void StateListChanged()
		{
			base.StateListChanged();

			// The store is shared through task state under this key, so the model has no data
			// until the state list is set; until then Next and Previous save nothing.
			activityStore = State.Task.GetState<ActivityStore>("temp/activityStore");

			RefreshUI();
		}

        protected override void RaisePropertyChanged(string propertyName)
        {
            // Update state when certain properties are changed
            if (propertyName == "SkipUnusedInputs" ||
                propertyName == "NotSkipUnusedInputs")
            {
                // Each skip setter raises two notifications, so validation runs twice per
                // assignment; both runs read the already-updated fields.
                UpdateNextValidationText();
                ValidateNextButtonState();
            }

            base.RaisePropertyChanged(propertyName);
        }
        #endregion
    }
}
