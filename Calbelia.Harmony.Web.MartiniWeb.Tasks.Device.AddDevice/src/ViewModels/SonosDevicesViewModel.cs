/*
 * Drives a speaker screen whose mode comes from interaction state. In AddSonosSpeaker mode it
 * shows devices newly found by a refresh scan, and in ManageSonosSpeakers mode it lists speakers
 * already on the account. Initialize runs on activation and on Refresh: it reads the mode, and in
 * add mode it turns the scan result into flags and the device list. SetValues then reads the
 * speaker brand and, in order, sets the texts, refills the list in manage mode, and sets the
 * buttons for each device. SetButtons must come after PopulateSonosDevices because it walks the
 * finished list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class SonosDevicesViewModel : ViewModel    
    {
        #region Public Methods

        public SonosDevicesViewModel()
            : base()
        {
        }

        #endregion

        private string m_HeaderText;
        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        private string m_InstructionText;
        public string InstructionText
        {
            get
            {
                return m_InstructionText;
            }
            set
            {
                m_InstructionText = value;
                RaisePropertyChanged("InstructionText");
            }
        }

        /// <summary>
        /// The screen's mode. SetButtons also copies it onto devices that lack the track
        /// capability.
        /// </summary>
        SonosMode _currentMode;
        public SonosMode CurrentMode
        {
            get { return _currentMode; }
            set { _currentMode = value; RaisePropertyChanged("CurrentMode"); }
        }

        /// <summary>
        /// Chooses between Sonos and HEOS wording and device filtering. It is read from interaction
        /// state in SetValues before the text and list are built.
        /// </summary>
        ControllableSpeaker _controllableSpeaker;
        public ControllableSpeaker ControllableSpeaker
        {
            get { return _controllableSpeaker; }
            set { _controllableSpeaker = value; }
        }

        private bool m_NextButtonState;
        public bool NextButtonState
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

        private bool m_CancelButtonState;
        public bool CancelButtonState
        {
            get
            {
                return m_CancelButtonState;
            }
            set
            {
                m_CancelButtonState = value;
                RaisePropertyChanged("CancelButtonState");
            }
        }

        private string m_NextOrCloseButtonText;
        public string NextOrCloseButtonText
        {
            get
            {
                return m_NextOrCloseButtonText;
            }
            set
            {
                m_NextOrCloseButtonText = value;
                RaisePropertyChanged("NextOrCloseButtonText");
            }
        }

        private string m_CancelAddButtonText;
        public string CancelAddButtonText
        {
            get
            {
                return m_CancelAddButtonText;
            }
            set
            {
                m_CancelAddButtonText = value;
                RaisePropertyChanged("CancelAddButtonText");
            }
        }

        /// <summary>
        /// Starts empty, so SetButtons and Refresh can walk or count it before any list is
        /// assigned. Only Initialize and PopulateSonosDevices replace it.
        /// </summary>
        private ObservableCollection<SonosDevice> m_SonosDevices = new ObservableCollection<SonosDevice>();
        public ObservableCollection<SonosDevice> SonosDevices
        {
            get
            {
                return m_SonosDevices;
            }
            private set
            {
                m_SonosDevices = value;
                RaisePropertyChanged("SonosDevices");
            }

        }

        private bool m_HideDevices;
        public bool HideDevices
        {
            get
            {
                return m_HideDevices;
            }
            private set
            {
                m_HideDevices = value;
                RaisePropertyChanged("HideDevices");
            }

        }

        private bool m_HideInstruction;
        public bool HideInstruction
        {
            get
            {
                return m_HideInstruction;
            }
            private set
            {
                m_HideInstruction = value;
                RaisePropertyChanged("HideInstruction");
            }
        }

        /// <summary>
        /// Results of the last scan, set in add mode and read by SetText to choose the instruction.
        /// </summary>
        public bool IsSonosRefreshSuccess { get; set; }
        public bool IsNoNewSonosFound { get; set; }

        protected override void Activated()
        {
            // Initialize runs before base.Activated, so the state is filled in before the base
            // class's activation step.
            Initialize();
            base.Activated();
        }

        /// <summary>
        /// Re-reads all state. If nothing is left to show afterwards, the screen leaves through the
        /// cancel path.
        /// </summary>
        public void Refresh()
        {
            Initialize();
            if (SonosDevices.Count == 0)
            {
                HandleCancelClick();
            }
        }

        private void Initialize()
        {
            CurrentMode = State.Interaction.GetState<SonosMode>("martiniWeb/SonosFlowMode");
            if (CurrentMode == SonosMode.AddSonosSpeaker)
            {
                // In add mode the scan arguments are used without a null check, so they must
                // already be stored under this key.
                var scanRefreshArgs = State.Interaction.GetState<IPScanRefreshArgs>("IPScanRefreshArgs");
                IsSonosRefreshSuccess = scanRefreshArgs.IsSonosRefreshSuccess;
                // A successful scan with NewlyAddedDevices null gives IsNoNewSonosFound true,
                // HideDevices true and HideInstruction false, so the "none found" text shows. A
                // successful scan with a list gives HideDevices false and HideInstruction true. A
                // failed scan gives HideDevices true and HideInstruction false, so the failure
                // text shows.
                IsNoNewSonosFound = IsSonosRefreshSuccess && scanRefreshArgs.NewlyAddedDevices == null;
                HideDevices = !IsSonosRefreshSuccess || IsNoNewSonosFound;
                HideInstruction = IsSonosRefreshSuccess && !IsNoNewSonosFound;
                if (IsSonosRefreshSuccess && scanRefreshArgs.NewlyAddedDevices != null)
                {
                    // Turns the scan's generic devices into SonosDevice items through
                    // ConversionHelper.
                    SonosDevices = ConversionHelper.Convert<ObservableCollection<Data.Web.Device>, ObservableCollection<SonosDevice>>(scanRefreshArgs.NewlyAddedDevices);
                }
                else
                {
                    SonosDevices = new ObservableCollection<SonosDevice>();
                }

                // The busy indicator is hidden only on the add path.
                UIStateHelper.HideBusy();
            }

            SetValues();
        }

        private void SetValues()
        {
            // Read before SetText and PopulateSonosDevices, which both branch on the brand.
            ControllableSpeaker = State.Interaction.GetState<ControllableSpeaker>("martiniWeb/ControllableSpeaker");

            SetText();
            PopulateSonosDevices();
            SetButtons();
        }

        private void SetButtons()
        {
            // Everything is reset first, so a mode with no matching branch ends with both buttons
            // off and blank labels. CancelButtonState is never turned on here.
            NextButtonState = false;
            CancelButtonState = false;
            NextOrCloseButtonText = string.Empty;
            CancelAddButtonText = string.Empty;

            if (CurrentMode == SonosMode.ManageSonosSpeakers
                || CurrentMode == SonosMode.AddSonosSpeaker)
            {
                NextOrCloseButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.CloseText;
                NextButtonState = true;
            }

            // Each device gets its own mode. A device with the ListenToTrack capability is set to
            // AddContent, and any other device takes the screen's mode, so one list can mix both.
            foreach (SonosDevice eachDevice in SonosDevices)
            {
                //MH: This is to determine which add button to display, AddAndSetupSonos or AddSonos
                if (GlobalState.HasDeviceCapability(eachDevice, DeviceCapabilityType.ListenToTrack))
                {
                    eachDevice.CurrentMode = SonosMode.AddContent;
                }
                else
                {
                    eachDevice.CurrentMode = CurrentMode;
                }

                //Set the delete icon
                if (CurrentMode == SonosMode.ManageSonosSpeakers)
                {
                    // Manage mode shows a delete icon on every listed device.
                    eachDevice.IconImagePath = Tasks_Device_AddDevice_DeviceMetaDataView.DeleteIconPath;
                }
            }
        }

        private void PopulateSonosDevices()
        {
            // The list is rebuilt from the account only in manage mode. In add mode the list set
            // by Initialize stays as it is.
            if (CurrentMode == SonosMode.ManageSonosSpeakers)
            {
                var converted = new List<Data.Web.Device>();
                // For Sonos, a device is kept when any non-null capability entry is ListenToTrack.
                // For HEOS, a device is kept when IsHEOSDevice accepts it. Any other brand leaves
                // the list empty.
                switch (ControllableSpeaker)
                {
                    case ControllableSpeaker.Sonos:
                        converted = GlobalState.Account.Devices.Where(d => d.DeviceCapabilitiesWithPriority != null
                            && d.DeviceCapabilitiesWithPriority.Any(c => c != null && c.DeviceCapability == DeviceCapabilityType.ListenToTrack)).ToList();
                        break;
                    case ControllableSpeaker.HEOS:
                        converted = GlobalState.Account.Devices.Where(d => GlobalState.IsHEOSDevice(d)).ToList();
                        break;
                }
                // Get all already added Sonos devices
                SonosDevices = ConversionHelper.Convert<ObservableCollection<Data.Web.Device>, ObservableCollection<SonosDevice>>(converted.ToObservableCollection());
            }
        }

        /// <summary>
        /// Manage mode uses fixed texts. Add mode formats the header with the brand name and picks
        /// the failure text, the "none found" text or an empty instruction. Any other mode leaves
        /// both texts unchanged.
        /// </summary>
        private void SetText()
        {
            if (CurrentMode == SonosMode.ManageSonosSpeakers)
            {
                HeaderText = Tasks_Device_AddDevice_DeviceMetaDataView.SonosSpeakerDetails;
                InstructionText = Tasks_Device_AddDevice_DeviceMetaDataView.SonosSpeakerDetailsInstructionText;
            }
            else if (CurrentMode == SonosMode.AddSonosSpeaker)
            {
                switch (ControllableSpeaker)
                {
                    case Data.Web.ControllableSpeaker.Sonos:
                        HeaderText = string.Format(Tasks_Device_AddDevice_DeviceMetaDataView.SonosRefreshHeader, "Sonos");
                        break;
                    case ControllableSpeaker.HEOS:
                        HeaderText = string.Format(Tasks_Device_AddDevice_DeviceMetaDataView.SonosRefreshHeader, "HEOS".ToUpper());
                        break;
                }
                
                if (!IsSonosRefreshSuccess)
                {
                    InstructionText = Tasks_Device_AddDevice_DeviceMetaDataView.SonosRefresh_RefreshFailed;
                }
                else if (IsNoNewSonosFound)
                {
                    InstructionText = Tasks_Device_AddDevice_DeviceMetaDataView.SonosRefresh_NoNewSonosFound;
                }
                else
                {
                    InstructionText = string.Empty;
                }
            }
        }

        #region Events
        public void HandleCancelClick()
        {
            Navigate("cancel");
        }

        /// <summary>
        /// The Close/Next button leaves through the same 'cancel' route as Cancel, so both end the
        /// flow.
        /// </summary>
        public void HandleNextClick()
        {
            Navigate("cancel");
        }

        #endregion Events
    }
}
