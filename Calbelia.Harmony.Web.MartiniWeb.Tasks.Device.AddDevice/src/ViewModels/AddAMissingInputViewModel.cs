/*
 * Backs a screen where the user types the name of an input that a device lacks. StateListChanged
 * reads the selected device from global state, loads that device's command store and builds the
 * title. Each change to MissingInput is validated and refreshes IsNextButtonEnabled. NavigateNext
 * writes the typed name to global state, both as the single command to learn and as the selected
 * input, then goes to "next" or "teach_introduction" depending on whether the store already holds
 * input commands. NavigateNext relies on m_CommandStore, which is set only after StateListChanged
 * has found a device.
 */
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;
using InputDevice = Calbelia.Harmony.Web.Data.Web.Device;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class AddAMissingInputViewModel : ViewModel
    {
        #region Members

        /// <summary>
        /// Assigned only in StateListChanged when a selected device exists; NavigateNext reads its
        /// input-command count and passes it on to the teach navigation.
        /// </summary>
        CommandStore m_CommandStore;
        /// <summary>
        /// Written under "temp/previousview" in NavigateNext.
        /// </summary>
        private const string ADDMISSINGINPUTVIEW = "AddAMissingInputView";
        private string m_missingInput;
        private string m_viewTitle = string.Empty;
        private Data.Web.Device m_device;

        #endregion Members
        #region Properties

       
        public bool IsNextButtonEnabled
        {
            //Validation through IdataErrorInfo does not happen when clicked Enter after typing text on WP7 emulator
            // so had to add this property.
            get
            {
                // A null or empty MissingInput gives false; any other string gives true.
                if (!string.IsNullOrEmpty(MissingInput))
                {
                    return true;
                }
                return false;
            }
        }

        public string MissingInput
        {
            get
            {
                return m_missingInput;
            }
            set
            {
                if (m_missingInput != value)
                {
                    // The field is set before validation runs, so a value that makes
                    // ValidateMissingInput throw stays stored, and no MissingInput change is
                    // raised for it.
                    m_missingInput = value;
                    var isInputValid = ValidateMissingInput(m_missingInput);
                    // ValidateMissingInput either returns true or throws, so this branch runs for
                    // every value that passes.
                    if (isInputValid)
                    {
                        RaisePropertyChanged("MissingInput");
                        ResetNextButtonState();
                    }
                }
            }
        }

       
        public string ViewTitle
        {
            get { return m_viewTitle; }
            private set
            {
                m_viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

       
        public InputDevice Device
        {
            get { return m_device; }
            private set
            {
                m_device = value;
                RaisePropertyChanged("Device");
            }
        }

        #endregion Properties
        #region Constructor & Destructor

        public AddAMissingInputViewModel() { }
        #endregion Constructor & Destructor

        #region Methods
        private void ResetNextButtonState()
        {
            RaisePropertyChanged("IsNextButtonEnabled");
        }

        /// <summary>
        /// Validates the missing input.
        /// </summary>
        /// <param name="missingInput">The missing input.</param>
        public bool ValidateMissingInput(string missingInput)
        {
            // A null argument throws here, when Trim is called. For example, "  " trims to "" and
            // takes the empty branch below.
            missingInput = missingInput.Trim();

            if (string.IsNullOrEmpty(missingInput))
            {
                // Raises the IsNextButtonEnabled change before throwing, so a bound button
                // re-reads the property even when the value is rejected.
                ResetNextButtonState();
                throw new ArgumentException(Resources.Tasks_Device_AddDevice_AddAMissingInputView.InputEmptyMsg);
            }

            return true;
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        protected override void Activated() { base.Activated(); }

       

        /// <summary>
        /// Called when [state list changed].
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // If no device is stored under this key, the store and the title keep their previous
            // values.
            Device = GlobalState.GetValue<InputDevice>("/temp/selectedDevice");
            if (Device != null)
            {
                // The store is obtained by the device id and this view's State, then loaded for
                // the same id.
                m_CommandStore = StoreFactory<CommandStore>.GetStore(m_device.Id, this.State);
                m_CommandStore.LoadStore(Device.Id, null);
                
                // The device's name is inserted into the resource format string.
                ViewTitle = string.Format(Resources.Tasks_Device_AddDevice_AddAMissingInputView.ViewTitle, InputDevice.GetName(Device));
            }
        }

        /// <summary>
        /// Navigates the next.
        /// On Next click will navigate user to a input learning cycle page
        /// </summary>
        public void NavigateNext()
        {
            var inputToLearn = new CommandToLearn
                {
                    Name = MissingInput
                };
            var commandToLearnList = new List<CommandToLearn> { inputToLearn };
            // The list always holds exactly one entry, the typed name.
            GlobalState.SetValue<List<CommandToLearn>>("temp/privateadddevice/commandToLearn", commandToLearnList);

            State.Global.SetState("temp/previousview", ADDMISSINGINPUTVIEW);
            // This fresh state carries only the command store and is passed on only on the
            // "teach_introduction" path.
            var columbus = new Library.WFM.Core.State.StateBase();
            columbus.SetState("temp/CommandStore", m_CommandStore);
            UpdateInputInGlobalState();

            // A count above zero goes to "next"; a count of zero goes to the teach introduction
            // with the store attached.
            if (m_CommandStore.GetInputCommandsCount() > 0)
            {
                Navigate("next");
            }
            else
            {
                Navigate("teach_introduction", columbus);
            }
        }

        /// <summary>
        /// Navigates the cancel.
        /// </summary>
        public void NavigateCancel()
        {
            // The "cancel" message is published before navigating away.
            Common.UserInputFeatureHelper.PublishMessanger("cancel");
            Navigate("cancel");
        }

       ///<summary>
       ///updating Globalstate with missing input data
       ///</summary>
        private void UpdateInputInGlobalState()
        {
            var currentInput = new UserInput
                {
                    InputName = MissingInput
                };
            // Stores the typed name as the currently selected input under the key exactly as
            // spelled here.
            GlobalState.SetValue<UserInput>("temp/settings/selectecinput", currentInput);
        }
        #endregion Methods
    }

}
