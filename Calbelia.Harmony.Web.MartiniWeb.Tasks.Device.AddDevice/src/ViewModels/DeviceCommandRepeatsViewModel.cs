/*
 * Edits how many times a device's command is repeated and saves that value back to the account.
 * Initialize reads the device stored under "/temp/selectedDevice" and fetches a fresh copy of it.
 * That result fills PressMinRepeats and starts a lookup of the device's global device record,
 * which supplies the restore default. Saving copies PressMinRepeats onto Device, sends an update
 * operation, reloads the device and writes it back into global state. The busy indicator is shown
 * before each async chain and hidden by the last callback of that chain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class DeviceCommandRepeatsViewModel : ViewModel
    {

        /// <summary>
        /// Rebuilt on every UpdateDevice call from the account in global state; it becomes 0 when
        /// there is no account or no account id.
        /// </summary>
        private AccountId m_AccountId;
        private Account m_Account;

        public Data.Web.Device Device { get; set; }

        public Data.Web.Device SelectedDevice { get; set; }

        private string m_UsingDeviceText;
        private string m_RestoreConformationText;
        /// <summary>
        /// A value of -1 coming from the device is replaced with 3 once the device loads.
        /// </summary>
        private int m_PressMinRepeats;

        /// <summary>
        /// Holds the result of the lookup started in GetSelectedDeviceCompleted;
        /// RestoreDefaultDelayAction reads only its first entry.
        /// </summary>
        public Collection<Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> GlobalDevices { get; set; }

        [Inject]
        public IWebDeviceManager DeviceManager
        {
            get; set;
        }

        [Inject]
        public IWebUserFeatureManager FeatureManager { get; set; }

        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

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

        public int PressMinRepeats
        {
            get
            {
                return m_PressMinRepeats;
            }
            set
            {
                m_PressMinRepeats = value;
                RaisePropertyChanged("PressMinRepeats");
            }
        }

        /// <summary>
        /// If nothing is stored under "/temp/selectedDevice", nothing is loaded and Device stays
        /// null, so SaveDelays later navigates to "cancel".
        /// </summary>
        protected void Initialize()
        {
            SelectedDevice = GlobalState.GetValue<Web.Data.Web.Device>("/temp/selectedDevice");

            if (SelectedDevice != null)
            {
                UIStateHelper.ShowBusy();
                // This busy indicator stays on through GetSelectedDeviceCompleted and is hidden in
                // GetGlobalDevicesCompleted.
                this.DeviceManager.GetDeviceAsync(new DeviceId() { Value = SelectedDevice.Id.Value }, GetSelectedDeviceCompleted, State);
            }
        }

        public void CancelButton_Click()
        {
            Navigate("cancel");
        }

        public void HandlePreviousAction()
        {
            Navigate("backToDeviceSettings");
        }

        /// <summary>
        /// SaveDelays only starts the async save, so navigation happens before the update and
        /// reload callbacks run.
        /// </summary>
        public void HandleFinishAction()
        {
            SaveDelays();
            Navigate("finish");
        }

        /// <summary>
        /// Every state list change reloads the device, so edits not yet saved to PressMinRepeats
        /// are overwritten.
        /// </summary>
        protected override void StateListChanged()
        {
            Initialize();
            base.StateListChanged();
        }

        /// <summary>
        /// Errors are rethrown and cancellation raises an exception, both after the busy indicator
        /// is hidden; a null result keeps the previous GlobalDevices.
        /// </summary>
        private void GetGlobalDevicesCompleted(System.Collections.ObjectModel.ObservableCollection<Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> globalDevices, ResponseData data)
        {
            UIStateHelper.HideBusy();

            if (data.Error != null)
            {
                throw data.Error;
            }

            if (data.Cancelled)
            {
                throw new System.Exception("Getting of Global Devices was cancelled");
            }

            if (globalDevices != null)
            {
                this.GlobalDevices = globalDevices;
            }
        }

        public void CurrentRestoreButton(object sender, RoutedEventArgs e)
        {
            if (this.Device != null)
            {
                // Nothing is set while Device is null.
                RestoreConformationText = Tasks_Device_AddDevice_DeviceCommandRepeatsView.ConfirmationDeviceCommandRepeatsDelayRestoreFormat(this.Device.Name, "MinRepeats");

            }
        }

        /// <summary>
        /// Does nothing until the global device lookup has completed. With a first global device
        /// whose MinRepeats is null, PressMinRepeats becomes 3 and is saved. With an empty list it
        /// also becomes 3, but nothing is saved.
        /// </summary>
        public void RestoreDefaultDelayAction()
        {
            if (this.GlobalDevices == null)
            {
                return;
            }
            var currentGlobalDevice = this.GlobalDevices.FirstOrDefault();
            if (currentGlobalDevice != null)
            {
                this.PressMinRepeats = currentGlobalDevice.MinRepeats != null ? currentGlobalDevice.MinRepeats.Value : 3;
                SaveDelays();
                return;
            }

            this.PressMinRepeats = 3;
        }

        /// <summary>
        /// The busy indicator shown here is hidden by GetDeviceCompleted or by the error paths in
        /// UpdateForUserCompleted.
        /// </summary>
        private void SaveDelays()
        {
            if (this.Device != null)
            {
                this.Device.PressMinRepeats = this.PressMinRepeats;
                UIStateHelper.ShowBusy();
                UpdateDevice(this.Device);
            }
            else
            {
                CancelButton_Click();
            }
        }

        /// <summary>
        /// Reads the account from "/martiniWeb/account" and sends it as the parent of the updated
        /// device.
        /// </summary>
        public void UpdateDevice(Data.Web.Device device)
        {
            m_Account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

            m_AccountId = new AccountId { Value = m_Account != null && m_Account.Id != null ? m_Account.Id.Value : 0 };

            var op = new UpdateUserDeviceOperation
                   {
                       Device = device,
                       ParentAccount = m_AccountId
                   };

            this.DeviceManager.UpdateMyDataAsync(op, UpdateForUserCompleted, this.State);
        }

        /// <summary>
        /// On success the device is fetched again by id, so Device and global state reflect what
        /// the server stored.
        /// </summary>
        private void UpdateForUserCompleted(Dictionary<System.Guid, AbstractId> results, ResponseData data)
        {
            if (data.Error != null)
            {
                UIStateHelper.HideBusy();
                throw data.Error;
            }

            if (data.Cancelled)
            {
                UIStateHelper.HideBusy();
                throw new System.Exception("Saving of UpdateForUser was cancelled");
            }

            this.DeviceManager.GetDeviceAsync(new DeviceId() { Value = this.Device.Id.Value }, GetDeviceCompleted, State);

        }

        /// <summary>
        /// On error, cancellation or a null device, only the busy indicator is cleared and the
        /// previous Device is kept. On success the device replaces "/temp/selectedDevice", the
        /// account is marked for sync, and the device is also stored under its id as a string key.
        /// </summary>
        private void GetDeviceCompleted(Data.Web.Device device, ResponseData responseData)
        {
            if (responseData.Error != null || responseData.Cancelled || device == null)
            {
                UIStateHelper.HideBusy();
                return;
            }

            this.Device = device;
            var deviceInAccount = GlobalState.Account.GetDeviceById((long)device.Id.Value);
            deviceInAccount = device;

            GlobalState.SetValue<Data.Web.Device>("/temp/selectedDevice", device);
            Web.Data.Web.Account.SetAccountSyncRequired(true, true);
            GlobalState.SetValue<Data.Web.Device>(device.Id.Value.ToString(), deviceInAccount);
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// In the Flask integration flow the operation is terminated without navigating. Otherwise
        /// an account with no devices returns to adding a device, and one with devices goes to the
        /// summary.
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
        /// responseData is not checked; a null device falls back to SelectedDevice. For example, a
        /// stored PressMinRepeats of -1 is shown as 3.
        /// </summary>
        private void GetSelectedDeviceCompleted(Data.Web.Device device, ResponseData responseData)
        {
            this.Device = device;

            if (this.Device != null)
            {
                this.PressMinRepeats = this.Device.PressMinRepeats;
            }

            else if (this.SelectedDevice != null)
            {
                this.Device = this.SelectedDevice;
                this.PressMinRepeats = this.Device.PressMinRepeats;
            }

            if(this.PressMinRepeats == -1)
            {
                this.PressMinRepeats = 3;
            }
            
            // The lookup asks for exactly one version, the one the loaded device was created from.
            var globalDeviceVersionIdInputCollection = new System.Collections.ObjectModel.ObservableCollection<GlobalDeviceVersionId>();

            globalDeviceVersionIdInputCollection.Add(new GlobalDeviceVersionId
               {
                   Value = this.Device.GlobalDeviceVersionId.VersionId
               });

            this.GlobalDeviceManager.GetGlobalDevicesAsync(
                globalDeviceVersionIdInputCollection,
                GetGlobalDevicesCompleted,
                State);

            // The subheader takes the device name from whichever device was chosen above.
            this.UsingDeviceText = string.Format(Tasks_Device_AddDevice_DeviceCommandRepeatsView.SubHeaderText, this.Device.Name);
        }
    }
}
