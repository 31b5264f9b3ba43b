/*
 * Drives the guided-flow step that asks whether to add more devices, passing a child view model's
 * outcome on through its own events. The child assigned to DeviceAddedUserControlModel is
 * subscribed for OperationComplete and PropertyChanged, after the previous child is unsubscribed.
 * A "Done" outcome raises AddingDevicesCompleted. "AddMoreDevices" and "renameDevice" raise
 * AddMoreDevicesRequested and then remove the feature and command stores from state.
 * StateListChanged marks the flow as guided and fills the cancel-confirmation subtitles from the
 * account's device count. EnableIPScan resets scan flags when no account device needs IP mapping,
 * and FilterScannedDevice keeps the scanned devices whose USN matches no account device.
 */
using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Collections.Generic;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;
using System.Linq;
using Calbelia.Harmony.Web.Library.Models;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class GuidedFlowDoYouWantMoreDeviceViewModel : ViewModel
    {

        /// <summary>
        /// Match flag for FilterScannedDevice's inner loop. It is reset to false after each match,
        /// so it is false again before the next scanned device is checked.
        /// </summary>
        bool foundinHubandAccount;
        bool m_IsIPScanPopupOpen = false;
        #region Events

        public event EventHandler<EventArgs> AddMoreDevicesRequested;
        public event EventHandler<EventArgs> AddingDevicesCompleted;

        #endregion Events

        /// <summary>
        /// Closed on deactivation and by EnableIPScan when there is nothing left to map.
        /// </summary>
        public bool IsIPScanPopupOpen
        {
            get { return m_IsIPScanPopupOpen; }
            set
            {
                m_IsIPScanPopupOpen = value;
                RaisePropertyChanged("IsIPScanPopupOpen");
            }
        }

        Library.WFM.Core.Views.IGuidableViewModel m_DeviceAddedUserControlModel;
        public Library.WFM.Core.Views.IGuidableViewModel DeviceAddedUserControlModel
        {
            get
            {
                return m_DeviceAddedUserControlModel;
            }
            // The new value is cast to IGuidableOperation and subscribed without a null check, so
            // it must be non-null and implement that interface. Assigning the same instance again
            // does nothing, which avoids subscribing twice.
            set
            {
                if (m_DeviceAddedUserControlModel != value)
                {
                    if (m_DeviceAddedUserControlModel != null)
                    {
                        ((Library.WFM.Core.Views.IGuidableOperation)m_DeviceAddedUserControlModel).OperationComplete -= DeviceAddedUserControlModel_OperationComplete;
                        m_DeviceAddedUserControlModel.PropertyChanged -= DeviceAddedUserControlModel_PropertyChanged;
                    }

                    m_DeviceAddedUserControlModel = value;

                    ((Library.WFM.Core.Views.IGuidableOperation)m_DeviceAddedUserControlModel).OperationComplete += DeviceAddedUserControlModel_OperationComplete;
                    m_DeviceAddedUserControlModel.PropertyChanged += DeviceAddedUserControlModel_PropertyChanged;

                    RaisePropertyChanged("DeviceAddedUserControlModel");
                }
            }
        }


        /// <summary>
        /// Gets the next button state.
        /// </summary>
        /// <value>The state of the next button.</value>
        public Library.WFM.Core.Views.GuidedFlowCommandState NextButtonState
        {
            // Forwards the child's state, so DeviceAddedUserControlModel must be set before this
            // is read. Change notifications reach the view through
            // DeviceAddedUserControlModel_PropertyChanged.
            get { return this.DeviceAddedUserControlModel.NextButtonState; }
        }

        string m_CancelConfirmationSubTitle;
        public string CancelConfirmationSubTitle
        {
            get { return m_CancelConfirmationSubTitle; }
            set
            {
                if (m_CancelConfirmationSubTitle != value)
                {
                    m_CancelConfirmationSubTitle = value;
                    RaisePropertyChanged("CancelConfirmationSubTitle");
                }
            }
        }

        string m_CancelConfirmationSubTitle2;
        public string CancelConfirmationSubTitle2
        {
            get { return m_CancelConfirmationSubTitle2; }
            set
            {
                if (m_CancelConfirmationSubTitle2 != value)
                {
                    m_CancelConfirmationSubTitle2 = value;
                    RaisePropertyChanged("CancelConfirmationSubTitle2");
                }
            }
        }

        ObservableCollection<UIScannedDevice> m_ScannedDevicesForNetrics;
        public ObservableCollection<UIScannedDevice> ScannedDevicesForNetrics
        {
            get
            {
                return m_ScannedDevicesForNetrics;
            }
            set
            {
                m_ScannedDevicesForNetrics = value;
                RaisePropertyChanged("ScannedDevicesForNetrics");
            }
        }

        protected override void Activated()
        {
            base.Activated();

            Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
            this.TaskName = Library.Common.Utils.TaskNames.AddDevice;
        }

        /// <summary>
        /// When "/martiniweb/csOperation" holds a value, the operation is ended through
        /// FlaskIntegrationHelper and an empty string is returned instead of a route. Otherwise the
        /// "Done" route comes from the NavigationController.
        /// </summary>
        public string ResolveNextNavigation()
        {
            string csOperation = GlobalState.GetValue<string>("/martiniweb/csOperation");
            if (!string.IsNullOrEmpty(csOperation))
            {
                Calbelia.Harmony.Web.Library.Models.Device.FlaskIntegrationHelper.TerminateOperation();
                return string.Empty;
            }
            else
                return this.NavigationController.ResolveNavigation(this, "Done");
        }

        /// <summary>
        /// Outcome values are compared as exact strings, and any other value is ignored.
        /// "renameDevice" leads to the same event and store cleanup as "AddMoreDevices".
        /// </summary>
        protected void DeviceAddedUserControlModel_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            if (e.Value == "Done")
            {
                this.RaiseAddingDevicesCompleted(EventArgs.Empty);
            }
            else if (e.Value == "AddMoreDevices")
            {
                this.RaiseAddMoreDevicesRequested(EventArgs.Empty);
            }
            else if(e.Value == "renameDevice")
            {
                this.RaiseAddMoreDevicesRequested(EventArgs.Empty);
            }
        }

        protected void DeviceAddedUserControlModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                this.RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Handlers run before the stores are removed, so they still find the feature and command
        /// stores in State.
        /// </summary>
        protected void RaiseAddMoreDevicesRequested(EventArgs eventArgs)
        {
            if (this.AddMoreDevicesRequested != null)
            {
                this.AddMoreDevicesRequested(this, eventArgs);
            }
            
            
            //remove the feature and command stores from State 
            Library.Models.Device.StoreFactory<Library.Models.Device.UserFeatureStore>.RemoveStoreFromState(this.State);

            Library.Models.Device.StoreFactory<CommandStore>.RemoveStoreFromState(this.State);
        }

        /// <summary>
        /// Unlike the add-more path, completion leaves the feature and command stores in State.
        /// </summary>
        private void RaiseAddingDevicesCompleted(EventArgs eventArgs)
        {
            if (this.AddingDevicesCompleted != null)
            {
                this.AddingDevicesCompleted(this, eventArgs);
            }
        }

        protected  override void StateListChanged()
        {
            base.StateListChanged();
            
            // Set the isGuided flow flag to true
            this.State[StateType.GlobalState].SetState<bool>("/martiniWeb/isGuided", true);
            
            InitializeFromState();
        }

        string m_StepNumber;
        public string StepNumber
        {
            get { return m_StepNumber; }
            set
            {
                if (m_StepNumber != value)
                {
                    m_StepNumber = value;
                    RaisePropertyChanged("StepNumber");
                }
            }
        }

        /// <summary>
        /// Initializes UI based on the state
        /// </summary>
        private void InitializeFromState()
        {
            // Expects an account in global state, since Devices is read without a null check.
            Account account = base.GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

            // With zero devices the "NoDevices" texts are used. Otherwise the "HasDevices" texts
            // are formatted with the product's display name, but only when a product is set;
            // without one, the subtitles keep their earlier values.
            if (account.Devices.Count == 0)
            {
                this.CancelConfirmationSubTitle = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView.CancelConfirmationSubTitle1NoDevices;
                this.CancelConfirmationSubTitle2 = MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView.CancelConfirmationSubTitle2NoDevices;
            }
            else
            {
                if(GlobalState.Product != null)
                {
                    this.CancelConfirmationSubTitle = String.Format(MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView.CancelConfirmationSubTitle1HasDevices, GlobalState.Product.DisplayName);
                    this.CancelConfirmationSubTitle2 = String.Format(MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_GuidedFlowDoYouWantMoreDeviceView.CancelConfirmationSubTitle2HasDevices, GlobalState.Product.DisplayName);
                }
            }
        }

        protected override void Deactivated()
        {
            // The popup is closed before the base deactivation runs.
            IsIPScanPopupOpen = false;
            base.Deactivated();
        }

        public void EnableIPScan()
        {
            #region EnableIPScan

            // All three must hold: the product has IP control capability, checked with false as
            // the second argument; "martiniWeb/WifiConnected" is true; and
            // "martiniWeb/IsImportDoneorBackinIPScan" is true.
            if (GlobalState.Product.HasCapability(Web.Data.Web.SupportedCapability.IPControl, false)
                    && GlobalState.GetValue<Boolean>("martiniWeb/WifiConnected")
                    && GlobalState.GetValue<Boolean>("martiniWeb/IsImportDoneorBackinIPScan"))
            {
                var filteredDevice = new List<Web.Data.Web.Device>();
                // These are the IP- or TCP-capable devices that still need mapping, because they
                // have no auto-detected device or IsIPMapRequired reports true for them.
                filteredDevice = GlobalState.Account.Devices.Where(device =>
                ((GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority)
                        || GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))
                                        && (device.AutoDetectedDevice == null || GlobalState.IsIPMapRequired(device)))).ToList();

                // These are all IP- or TCP-capable devices, whether mapped or not.
                var Ipdevices = GlobalState.Account.Devices.Where(dev => GlobalState.HasIPControlCapability(dev.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(dev.DeviceCapabilitiesWithPriority)).ToList();
                // Example: the account has two IP devices, both auto-detected and not needing a
                // map. The filtered count is 0, so the import flag is cleared, Scan Now is enabled
                // and the popup closes. If any device still needs mapping, nothing changes.
                if ((Ipdevices.Count == 0 || (filteredDevice.Count == 0)))
                {
                    GlobalState.SetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan", false);
                    GlobalState.SetValue<bool>("martiniWeb/IsScanNowEnabled", true);
                    IsIPScanPopupOpen = false;
                }
            }
            #endregion EnableIPScan


        }

        public void FilterScannedDevice(ObservableCollection<UIScannedDevice> ipDevicesfromHub)
        {

            // A null list leaves ScannedDevicesForNetrics as it was.
            if(ipDevicesfromHub ==  null)
            {
                return;
            }
            var IpAccountdevices = new List<Web.Data.Web.Device>();
            // A fresh collection replaces the bound one on each call, so results never build up
            // across calls.
            ScannedDevicesForNetrics = new ObservableCollection<UIScannedDevice>();

            // Only account devices with a non-empty auto-detected USN take part in the comparison.
            IpAccountdevices = GlobalState.Account.Devices.Where(dev => dev.AutoDetectedDevice != null && !string.IsNullOrEmpty(dev.AutoDetectedDevice.USN)).ToList();
            foreach (UIScannedDevice scannedDevice in ipDevicesfromHub)
            {
                foreach (Web.Data.Web.Device ipdevice in IpAccountdevices)
                {

                    // Uses an exact, case-sensitive string match, and each scanned device's Usn
                    // must be non-null. Example: the hub reports USNs A, B and C, and the account
                    // holds A; the result is B and C.
                    if (scannedDevice.Usn.Equals(ipdevice.AutoDetectedDevice.USN))
                    {
                        foundinHubandAccount = true;
                        break;
                    }

                }

                if (!foundinHubandAccount)
                {
                    ScannedDevicesForNetrics.Add(scannedDevice);

                }
                else
                {
                    foundinHubandAccount = false;
                }

            }

        }


    }
}
