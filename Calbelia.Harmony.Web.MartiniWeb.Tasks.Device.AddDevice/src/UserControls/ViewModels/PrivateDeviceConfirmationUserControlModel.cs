/*
 * Backs the confirmation step for adding a private device. It reads the pending device from global
 * state under "/temp/addDevice" and formats a double-check message with that device's name. It
 * also fills a title and subtitle that the view can bind to. The titles start from fixed resource
 * strings, and RefreshTitles may swap in device-fix-flow texts after construction and after every
 * state or state-list change. Confirming raises DeviceAdded and does nothing else here.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class PrivateDeviceConfirmationUserControlModel : ViewModel
    {
        /// <summary>
        /// Derived in StateListChanged from the global account; it is 0 when there is no account or
        /// the account has no Id.
        /// </summary>
        private AccountId m_AccountId;
        private Data.Web.Device m_Device = null;

        #region Events
        /// <summary>
        /// Raised by AddPrivateDeviceToAccount, and only while Device is non-null.
        /// </summary>
        public event EventHandler DeviceAdded;
        #endregion

        #region Dependency Properties
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }
        #endregion

        public Data.Web.Device Device
        {
            get { return m_Device; }
            // A null device still raises the change notification, but DoubleCheckModelText keeps
            // the text built for the previous device.
            set
            {
                m_Device = value;
                if(m_Device != null)
                {
                    this.DoubleCheckModelText = string.Format(Tasks_Device_AddDevice_PrivateDeviceConfirmationView.DoubleCheckText, m_Device.Name);
                }
                RaisePropertyChanged("Device");
            }
        }

        #region DoubleCheck
        private string m_DoubleCheckModelText;

        public string DoubleCheckModelText
        {
            get { return m_DoubleCheckModelText; }
            set
            {
                m_DoubleCheckModelText = value;
                RaisePropertyChanged("DoubleCheckModelText");
            }
        }
        #endregion

        #region ConfirmationPrimaryTitle
        private string m_ConfirmationPrimaryTitle;

        public string ConfirmationPrimaryTitle
        {
            get { return m_ConfirmationPrimaryTitle; }
            set
            {
                m_ConfirmationPrimaryTitle = value;
                RaisePropertyChanged("ConfirmationPrimaryTitle");
            }
        }
        #endregion

        #region ConfirmationPrimarySubTitle
        private string m_ConfirmationPrimarySubTitle;

        public string ConfirmationPrimarySubTitle
        {
            get { return m_ConfirmationPrimarySubTitle; }
            set
            {
                m_ConfirmationPrimarySubTitle = value;
                RaisePropertyChanged("ConfirmationPrimarySubTitle");
            }
        }
        #endregion

        #region handle state changed action
        /// <summary>
        /// React to state change
        /// </summary>
        protected override void StateChanged(StateType stateType, string key)
        {
            // The base runs first. Device is then reloaded only for the "/temp/addDevice" key,
            // while the titles are recomputed for any key, since the fix-flow flag and the
            // selected devices live under other keys.
            base.StateChanged(stateType, key);
            if(key == "/temp/addDevice")
            {
                this.Device = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
            }
            RefreshTitles();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            Data.Web.Account account = GetStateValue<Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");

            // Example: an account whose Id is null gives AccountId 0, and so does no account at
            // all.
            m_AccountId = new AccountId() { Value = account == null || account.Id == null ? 0 : account.Id.Value };

            // Goes through the Device setter so the double-check text is rebuilt for the device
            // now in state.
            this.Device = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
            RefreshTitles();
        }
        #endregion

        #region Methods
        public void AddPrivateDeviceToAccount()
        {
            // Nothing happens when there is no device or when nothing is subscribed to the event.
            if(Device != null)
            {
                if(DeviceAdded != null)
                {
                    DeviceAdded(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// True only when both devices exist, the new device's manufacturer equals the first
        /// device's parent manufacturer ignoring case, and the model numbers match exactly. For
        /// example, "Brand"/"M1" against parent "BRAND"/"M1" matches, but "Brand"/"m1" does not.
        /// </summary>
        private static bool IsSameModel(Data.Web.Device selectedContinuedSetupHelpDevice, Data.Web.Device newDevice)
        {
            if(selectedContinuedSetupHelpDevice == null || newDevice == null)
            {
                return false;
            }

            return (newDevice.Manufacturer.Equals(selectedContinuedSetupHelpDevice.ParentDeviceManufacturer, System.StringComparison.OrdinalIgnoreCase)
                    && newDevice.ModelNumber.Equals(selectedContinuedSetupHelpDevice.ParentDeviceModel));
        }

        public PrivateDeviceConfirmationUserControlModel()
            : base()
        {
            // These defaults apply outside the fix flow; RefreshTitles below replaces them at once
            // if the fix-flow flag is already set in global state.
            ConfirmationPrimaryTitle = Tasks_Device_AddDevice_PrivateDeviceConfirmationView.Title;
            ConfirmationPrimarySubTitle = Tasks_Device_AddDevice_PrivateDeviceConfirmationView.DidNotFind;
            RefreshTitles();
        }

        private void RefreshTitles()
        {
            // The titles change only in the fix flow for an incorrect model number; otherwise the
            // current titles are kept and just announced again.
            if(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                Data.Web.Device fixDevice = GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
                // A chosen search match takes precedence: its manufacturer and model replace the
                // pending device for the comparison.
                PublicDeviceSearchMatch selectedDevice = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
                if(selectedDevice != null)
                {
                    fixDevice = new Data.Web.Device()
                    {
                        Manufacturer = selectedDevice.Manufacturer,
                        ModelNumber = selectedDevice.DeviceModel
                    };
                }

                Data.Web.Device db3Device = GlobalState.GetValue<Data.Web.Device>("/temp/selectedDevice");
                // The fix-flow texts appear only when the pending or matched device has the same
                // model as the parent of the device stored under "/temp/selectedDevice"; the
                // subtitle names that stored device.
                if (db3Device != null && IsSameModel(db3Device, fixDevice))
                {
                    // Each assignment raises its own change notification, so clearing first makes
                    // bound views see each title change twice.
                    ConfirmationPrimaryTitle = null;
                    ConfirmationPrimarySubTitle = null;
                    ConfirmationPrimaryTitle = Tasks_Device_AddDevice_PrivateDeviceConfirmationView.DeviceFixFlowPrimaryTitle;
                    ConfirmationPrimarySubTitle = string.Format(Tasks_Device_AddDevice_PrivateDeviceConfirmationView.DeviceFixFlowPrimarySubTitle, db3Device.Name);
                }
            }

            // Raised even when nothing changed, so bindings re-read the current titles after every
            // refresh.
            RaisePropertyChanged("ConfirmationPrimaryTitle");
            RaisePropertyChanged("ConfirmationPrimarySubTitle");
        }
    }
}
