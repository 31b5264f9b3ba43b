/*
 * Holds the entry of a missing input name for a private device. It reads the pending device from
 * state to tell whether that device uses discrete inputs. Each new MissingInput text is checked
 * against two input lists. A changed value is stored, flagged when blank and then validated.
 * Validation sets IsValidEntry, and it throws ArgumentException with a resource message when the
 * trimmed text is empty or already appears in CommonInputList or YourInputList. The change
 * notification for MissingInput is raised only after validation passes.
 */
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System.Collections.ObjectModel;
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class PrivateDeviceMissingInputModel : ViewModel
    {
        #region member var

        /// <summary>
        /// True when the pending device's input type is Discrete; recomputed on every state-list
        /// change.
        /// </summary>
        private bool m_IsDiscrete = false;

        private Data.Web.Device m_PrivateDevice;

        /// <summary>
        /// Set by ValidateMissingInput: true after a passing check, and false just before each
        /// thrown error.
        /// </summary>
        private bool m_IsValidEntry = false;

        private string m_MissingInput;
        
        /// <summary>
        /// backup data of the inputs list
        /// </summary>
        private ObservableCollection<DragInputBase> m_commonInputList;

        /// <summary>
        /// data displayed in display box "Your Inputs"
        /// </summary>
        private ObservableCollection<DragInputBase> m_yourInputList;

        /// <summary>
        /// True when the last changed MissingInput was null, empty or whitespace only.
        /// </summary>
        private bool m_IsInvalidMissingInput = false;

        #endregion member var

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // The device is read from state each time the state list changes, so IsDiscrete
            // follows the current pending device.
            m_PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            this.IsDiscrete = m_PrivateDevice.InputFeature.InputType.Equals(Data.Web.InputType.Discrete);
        }

        #region property

        public bool IsDiscrete
        {
            get { return this.m_IsDiscrete; }
            set
            {
                this.m_IsDiscrete = value;
                RaisePropertyChanged("IsDiscrete");
            }
        }

        public bool IsValidEntry
        {
            get { return this.m_IsValidEntry; }
            set
            {
                this.m_IsValidEntry = value;
                RaisePropertyChanged("IsValidEntry");
            }
        }

        public string MissingInput
        {
            get { return this.m_MissingInput; }
            set
            {
                // Assigning the same string again does nothing, so a rejected value is not
                // validated again until it changes.
                if (this.m_MissingInput != value)
                {
                    // Set before validation so the blank flag is up to date even when validation
                    // then throws.
                    this.IsInvalidMissingInput = IsNullOrEmpty(value);
                    this.m_MissingInput = value;
                    // The new value is already stored when validation throws. The exception leaves
                    // this setter uncaught, so the change notification goes out only for a valid
                    // entry.
                    if(ValidateMissingInput(this.m_MissingInput))
                    {
                        RaisePropertyChanged("MissingInput");
                    }
                }
            }
        }
        
        public ObservableCollection<DragInputBase> CommonInputList
        {
            get { return this.m_commonInputList; }
            set
            {
                this.m_commonInputList = value;
                RaisePropertyChanged("CommonInputList");
            }
        }
        
        public ObservableCollection<DragInputBase> YourInputList
        {
            get { return this.m_yourInputList; }
            set
            {
                this.m_yourInputList = value;
                RaisePropertyChanged("YourInputList");
            }
        }
        
        public bool ValidateMissingInput(string missingInput)
        {
            // Trimming first means "  TV  " is checked as "TV", and whitespace-only text counts as
            // empty.
            missingInput = missingInput.Trim();
            if (string.IsNullOrEmpty(missingInput))
            {
                IsValidEntry = false;
                throw new ArgumentException(Tasks_Device_AddDevice_PrivateDeviceInputMissingView.InputEmptyMsg);
            }

            // The common list is checked before the user's own list, so a name found in both
            // reports the common-list message.
            var inputAlreadyInCommonList = CommonInputGenerator.InputExistsInList(missingInput, CommonInputList);
            if (inputAlreadyInCommonList)
            {
                IsValidEntry = false;
                throw new ArgumentException(Tasks_Device_AddDevice_PrivateDeviceInputMissingView.InputExistsInCommonListMsg);
            }

            var inputAlreadyInYourInputsList = CommonInputGenerator.InputExistsInList(missingInput, YourInputList);
            if(inputAlreadyInYourInputsList)
            {
                IsValidEntry = false;
                throw new ArgumentException(Tasks_Device_AddDevice_PrivateDeviceInputMissingView.InputExistsMsg);
            }
            
            IsValidEntry = true;
            return true;
        }

        public bool IsInvalidMissingInput
        {
            get { return this.m_IsInvalidMissingInput; }
            set
            {
                this.m_IsInvalidMissingInput = value;
                RaisePropertyChanged("IsInvalidMissingInput");
            }
        }

        #endregion property

        #region private method

        /// <summary>
        /// Returns true for null, for an empty string, and for text that trims to empty, such as "
        /// ".
        /// </summary>
        private bool IsNullOrEmpty(string value)
        {
            if(string.IsNullOrEmpty(value))
            {
                return true;
            }
            if(string.IsNullOrEmpty(value.Trim()))
            {
                return true;
            }
            
            return false;
        }

        #endregion private method
    }
}
