/*
 * Adds a private device for the current account through a chain of asynchronous calls. It builds
 * an add operation from the held Device and from global state, sends it, fetches the new device by
 * the id that comes back, stores that device in the state list and raises OnDeviceAdded with its
 * id. DeviceManager and States must be set before AddPrivateDevice runs. A null Device makes the
 * call do nothing. A failed, cancelled or empty response at either step ends the chain silently,
 * so OnDeviceAdded fires only when both steps succeed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Resources;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class AddDevice
    {
        public IWebDeviceManager DeviceManager { get; set; }

        public Device Device { get; set; }

        public StateList States { get; set; }

        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check even when no one
        /// has subscribed.
        /// </summary>
        public event EventHandler<EventArgs<long>> OnDeviceAdded = (s, e) => { };

        public void AddPrivateDevice(DeviceCharacterizationType deviceCharacterizationType)
        {
            if (Device != null)
            {
                // Both values are read from the global state entry by fixed keys; the account
                // supplies the parent id and the add type is copied onto the operation.
                Account account = States[StateType.GlobalState].GetState<Account>("/martiniWeb/account");
                PrivateAddType privateAddTypeUsed = States[StateType.GlobalState].GetState<PrivateAddType>("/temp/privateAddType");
                AddNewDeviceOperation operation = new AddNewDeviceOperation
                {
                    DeviceName = Device.Name,
                    Manufacturer = Device.Manufacturer,
                    ModelName = Device.ModelNumber,
                    DeviceType = Device.DeviceType,
                    CharacterizationType = deviceCharacterizationType,
                    ParentAccount = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value },
                    ReturnIdAsKey = Guid.NewGuid(),
                    PrivateAddTypeUsed = privateAddTypeUsed,
                };
                // These helpers fill in fields that are not taken from Device: transport, control
                // port, state and setup state.
                SetControlPortAndTransportType(operation);
                SetDeviceStateVariables(operation);

                // Control continues in AddPrivateDeviceCompleted once the service answers.
                DeviceManager.UpdateMyDataAsync(operation, AddPrivateDeviceCompleted, null);
            }

        }
        protected void AddPrivateDeviceCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            if (results != null && responseData != null && responseData.Error == null && responseData.Cancelled == false)
            {
                // Uses only the first id in the dictionary and ignores any others. An empty
                // dictionary ends the chain here.
                foreach (AbstractId id in results.Values)
                {
                    // The device is requested by the returned id and marked as not persisted.
                    DeviceManager.GetDeviceAsync(new DeviceId { IsPersisted = false, Value = id.Value }, GetDeviceCompleted, null);
                    break;
                }
            }
        }

        protected void GetDeviceCompleted(Device result, ResponseData responseData)
        {
            if (result != null && responseData != null && responseData.Error == null && responseData.Cancelled == false)
            {
                UpdateCompleted(result);
            }
        }

        private void UpdateCompleted(Device result)
        {
            //use result intead of private field, because we need to make sure current user can read this device after he added it.
            DeviceOperationHelper.AddDevice(States, result);

            // Raised with the id from the fetched device, not with anything held on this object.
            this.RaiseOperationCompleteEvent(new EventArgs<long>(result.DeviceId));
        }

        private void SetDeviceStateVariables(AddDeviceOperation operation)
        {
            operation.State = (int)DeviceStateConstants.Online;
            operation.SetupState = (int)DeviceSetupConstants.Success;
        }

        private void SetControlPortAndTransportType(AddDeviceOperation operation)
        {
            // Sets transport and control port only when the product has the Bluetooth test
            // capability; otherwise the operation keeps its defaults.
            if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothRemoteTest))
            {
                // Bluetooth is used only when the product supports Bluetooth control and the held
                // Device qualifies; every other case falls back to IR with the best available
                // remote port.
                if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothRemoteControl) && GlobalState.IsBluetoothSupportedDevice(Device))
                {
                    operation.ControlPort = (int)DeviceControlPort.MultiSensorLeftEar;
                    operation.Transport = (int)DeviceTransportType.BluetoothRemote;
                }
                else
                {
                    operation.ControlPort = (int)DeviceControlPort.BestRemoteAvailable;
                    operation.Transport = (int)DeviceTransportType.IR;
                }
            }
        }

        protected void RaiseOperationCompleteEvent(EventArgs<long> e)
        {
            this.OnDeviceAdded(this, e);
        }
	}
}
