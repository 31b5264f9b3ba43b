/*
 * Lets the user rename a device and checks the new name as it is typed. StateListChanged and
 * Activating locate the device store, taking it from interaction state when it is there and
 * copying it into task state, then load the account's devices, the device being renamed and its
 * current name. Each change to DeviceTitle or the text box runs ValidateDeviceName: its result
 * sets IsNextButtonEnabled, and its error code picks the message in NextButtonStateText.
 * HandleNextButtonClick writes the trimmed name back through the store and navigates away.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class RenameDeviceNameViewModel : ViewModel
    {
        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="RenameDeviceNameViewModel" /> class.
        /// </summary>
        public RenameDeviceNameViewModel()
        {
        }

        #endregion

        #region State Management

        protected override void StateListChanged()
        {
            // The store is resolved before the base call runs.
            ReplaceDeviceStoreFromInteractionState();
            base.StateListChanged();
        }

        #endregion State Management

        #region NInject Dependancy

        /// <summary>
        ///     Gets or sets the device store.
        /// </summary>
        /// <value>
        ///     The device store.
        /// </value>
        [Ninject.Core.Inject]
        public Library.Models.Device.DeviceStore DeviceStore { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Resolved from state by ReplaceDeviceStoreFromInteractionState and Activating, not from
        /// the injected DeviceStore property.
        /// </summary>
        protected DeviceStore m_DeviceStore;
        private List<Data.Web.Activity> m_AccountActivities;

        private string m_DeviceTitle;

        private Data.Web.Device m_SelectedDevice;

        private ObservableCollection<Data.Web.Device> m_ExistingDevices;

        private bool m_IsNextButtonEnabled;

        /// <summary>
        /// Error code of the last ValidateDeviceName call made through DeviceTitle: -1 valid, 0
        /// same as another device, 1 empty, 2 forbidden character, 3 same as an activity.
        /// IsNextButtonEnabled reads it to pick the message.
        /// </summary>
        private int errorFlag = -1;

        private string m_NextButtonStateText = string.Empty;

        #endregion

        #region Properties

        public List<Data.Web.Activity> AccountActivities
        {
            get { return m_AccountActivities; }
            set
            {
                m_AccountActivities = value;
                RaisePropertyChanged("AccountActivities");
            }
        }

        private void ReplaceDeviceStoreFromInteractionState()
        {
            // Interaction state takes precedence. A store found there is also saved to task state
            // so Activating and later pages find it; otherwise the task state copy is used, which
            // may be null.
            m_DeviceStore = this.State.Interaction.GetState<DeviceStore>("temp/deviceStore");
            if (m_DeviceStore != null)
            {
                this.State.Task.SetState("temp/deviceStore", m_DeviceStore);
            }
            else
            {
                m_DeviceStore = this.State.Task.GetState<DeviceStore>("temp/deviceStore");
            }
        }

        /// <summary>
        ///     Called when [activating].
        /// </summary>
        protected override void Activating()
        {
            base.Activating();
            // Falls back to task state again in case StateListChanged found nothing.
            if (m_DeviceStore == null)
            {
                m_DeviceStore = this.State.Task.GetState<DeviceStore>("temp/deviceStore");
            }

            // ExistingDevices and SelectedDevice must be set before DeviceTitle, because its
            // setter validates against both. The code assumes the store and its device are not
            // null.
            ExistingDevices = GlobalState.Account.Devices;

            SelectedDevice = m_DeviceStore.Device;

            DeviceTitle = m_DeviceStore.Device.Name;
        }

        /// <summary>
        ///     Gets or sets the name of the device.
        /// </summary>
        /// <value>
        ///     The name of the device.
        /// </value>
        public string DeviceTitle
        {
            get { return m_DeviceTitle; }

            set
            {
                m_DeviceTitle = value;
                RaisePropertyChanged("DeviceTitle");

                // Passes the field as the out argument, so errorFlag holds this result before
                // IsNextButtonEnabled reads it to build the message.
                this.IsNextButtonEnabled = this.ValidateDeviceName(value, out errorFlag);
            }
        }

        /// <summary>
        ///     Gets or sets the selected device.
        /// </summary>
        /// <value>
        ///     The selected device.
        /// </value>
        public Data.Web.Device SelectedDevice
        {
            get { return m_SelectedDevice; }

            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        #endregion

        #region Validate device name field.

        /// <summary>
        ///     Validates the name of the device.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="errorFlag">The kind of validation error, or -1 if valid.</param>
        /// <returns>true/false</returns>
        private bool ValidateDeviceName(string name, out int errorFlag)
        {
            // Checks run in order, and the first failure decides the code. A name equal to another
            // device's name, ignoring case and outer spaces, fails with 0 unless it belongs to the
            // device being renamed; renaming "TV" to " tv " on the same device passes. Devices
            // with a null Id are not counted.
            Data.Web.Device deviceWithSameName = ExistingDevices.Where(act => act.Name.Trim().ToLower().Equals(name.Trim().ToLower())).FirstOrDefault();
            char[] ch = new char[] { ',', '$', '<', '`', '(', ')', '\\', ':', '\'', '"', '>', '_' };

            if ((deviceWithSameName != null && deviceWithSameName.Id != null) && !deviceWithSameName.Id.Equals(SelectedDevice.Id))
            {
                errorFlag = 0;
                return false;
            }

            if (string.IsNullOrEmpty(name.Trim()))
            {
                errorFlag = 1;
                return false;
            }

            // Any listed character fails with 2; e.g. "My_TV" fails because of the underscore.
            if (name.IndexOfAny(ch) != -1)
            {
                errorFlag = 2;
                return false;
            }

            // A name matching any account activity, compared the same way, fails with 3.
            if (GlobalState.Account.Activities.Where(rr => rr.Name.Trim().ToLower().Equals(name.Trim().ToLower())).Count() > 0)
            {
                errorFlag = 3;
                return false;
            }

            errorFlag = -1;
            return true;
        }

        #endregion

        #region To validate the device names.

        /// <summary>
        ///     Gets or sets all devices.
        /// </summary>
        /// <value>
        ///     All devices.
        /// </value>
        public ObservableCollection<Data.Web.Device> ExistingDevices
        {
            get { return m_ExistingDevices; }

            set
            {
                if (m_ExistingDevices != value)
                {
                    m_ExistingDevices = value;
                    RaisePropertyChanged("ExistingDevices");
                }
            }
        }

        #endregion

        #region Next button validation check.

        /// <summary>
        ///     Gets or sets a value indicating whether the next button is enabled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                if (m_IsNextButtonEnabled != value)
                {
                    m_IsNextButtonEnabled = value;

                    // The message is refreshed only when the value changes to false; a further
                    // invalid name while Next is already off does not pass through here.
                    if (!value)
                    {
                        this.ValidationErrorMessage(errorFlag);
                    }

                    RaisePropertyChanged("IsNextButtonEnabled");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the next button state text.
        /// </summary>
        /// <value>
        ///     The next button state text.
        /// </value>
        public string NextButtonStateText
        {
            get { return m_NextButtonStateText; }

            set
            {
                if (m_NextButtonStateText != value)
                {
                    m_NextButtonStateText = value;
                    RaisePropertyChanged("NextButtonStateText");
                }
            }
        }

        /// <summary>
        ///     Handles the next button click.
        /// </summary>
        public void HandleNextButtonClick()
        {
            UIStateHelper.ShowBusy();
            // The trimmed title is written to the device, the store and task state before the
            // update, so later pages see the new name.
            SelectedDevice.Name = DeviceTitle.Trim();
            m_DeviceStore.Device = SelectedDevice;

            State.Task.SetState("temp/deviceStore", m_DeviceStore);
            var operation = new UpdateDeviceNameOperation { DeviceId = SelectedDevice.Id, DeviceName = SelectedDevice.Name, ParentAccount = GlobalState.Account.Id };
            // UpdateDevice receives whatever the callback property holds; the busy indicator is
            // hidden as soon as this call returns.
            m_DeviceStore.UpdateDevice(operation, callback);
            UIStateHelper.HideBusy();
            Data.Web.Account.SetAccountSyncRequired(true, false);
            // The guided flow goes on to its device list; a rename chosen on the dashboard (not
            // guided) returns there.
            Navigate(GlobalState.GetValue<bool>("/martiniWeb/isGuided") ? "finish" : "finishAndReturn");

            Messenger.Publish(new DeviceNameChangedMessage());
        }

        /// <summary>
        ///     method returns callback with the ResponseData as a parameter
        /// </summary>
        public Action<ResponseData> callback { get; set; }

        /// <summary>
        ///     method to check the validation check for device name.
        /// </summary>
        public void DeviceNameTextBox_TextChanged(object sender, TextModifiedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // This local shadows the field, so the text box message comes from this call's result.
            // The later DeviceTitle assignment validates again and updates the field.
            int errorFlag = -1;
            this.IsNextButtonEnabled = this.ValidateDeviceName((sender as TextBox).Text, out errorFlag);
            if (this.IsNextButtonEnabled)
            {
                textBox.ClearValidationError();
            }
            else
            {
                textBox.SetValidation(this.ValidationErrorMessage(errorFlag));
                textBox.RaiseValidationError();
            }

            DeviceTitle = textBox.Text;
        }

        private string ValidationErrorMessage(int errorFlag)
        {
            // Codes 0 and 3 map to the same resource text. Any other code, including -1, leaves
            // NextButtonStateText as it was and returns it.
            if (errorFlag == 0)
            {
                this.NextButtonStateText = Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameShouldNotSameAsDeviceNameErrorMess;
            }

            if (errorFlag == 1)
            {
                this.NextButtonStateText = Tasks_Device_AddDevice_RenameDevice.NotEmptyText;
            }
            else if (errorFlag == 2)
            {
                this.NextButtonStateText = Tasks_Device_AddDevice_RenameDevice.ConditionText;
            }
            else if (errorFlag == 3)
            {
                this.NextButtonStateText = Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameShouldNotSameAsDeviceNameErrorMess;
            }

            return this.NextButtonStateText;
        }

        #endregion Next button validation check.
    }

}
