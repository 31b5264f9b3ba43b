using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    /// <summary>
    /// Holds the device being added or changed and saves it through the injected device manager.
    /// Views hand one store on to the next under the task state key "temp/deviceStore".
    /// </summary>
    public class DeviceStore
    {
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// The device being added or changed.
        /// </summary>
        public Data.Web.Device Device { get; set; }

        /// <summary>
        /// Adds the device with the add operation that the device search left in the message's
        /// global state under "/temp/addDeviceOperation"; a device that no search found (a private
        /// device, told its type) is added as a new device, as the teach task adds one. On success
        /// the device takes the id that the platform gave it, in the state its operation gave it, and the transport
        /// and capabilities of the platform's device.
        /// The callback gets the response, whose UserState is a HarmonyWebUserState holding the
        /// message.
        /// </summary>
        public void Save(Action<ResponseData> callback, SaveDeviceRequestMessage message)
        {
            DeviceManagerOperation operation = message.State[StateType.GlobalState].GetState<DeviceManagerOperation>("/temp/addDeviceOperation")
                ?? NewDeviceOperation(message.State);
            DeviceManager.UpdateMyDataAsync(operation, (ids, result) =>
            {
                CreateOperation createOperation = operation as CreateOperation;
                AbstractId id;
                if (result.Error == null && !result.Cancelled && ids != null && createOperation != null
                    && createOperation.ReturnIdAsKey is Guid && ids.TryGetValue((Guid)createOperation.ReturnIdAsKey, out id) && Device != null)
                {
                    Device.Id = new DeviceId { Value = id.Value };
                    // The device is in the state that its add operation gave it on the platform.
                    if (operation is AddDeviceOperation)
                    {
                        Device.State = ((AddDeviceOperation)operation).State;
                    }
                    // As the device search does after an add (SearchGlobalDevice.PublicDeviceAdded), the platform's
                    // device is read back: it tells how the device is controlled (its transport and capabilities) and
                    // the catalogue model it was set up from.
                    DeviceManager.GetDeviceAsync(new DeviceId { IsPersisted = false, Value = id.Value }, (platformDevice, read) =>
                    {
                        if (platformDevice != null && read.Error == null && !read.Cancelled)
                        {
                            Device.Transport = platformDevice.Transport;
                            Device.DeviceCapabilitiesWithPriority = platformDevice.DeviceCapabilitiesWithPriority;
                            Device.ParentDeviceModel = platformDevice.ParentDeviceModel;
                        }
                        callback(result);
                    }, null);
                    return;
                }
                callback(result);
            }, new HarmonyWebUserState(message, callback));
        }

        private AddNewDeviceOperation NewDeviceOperation(StateList state)
        {
            if (Device == null)
            {
                return null;
            }
            Account account = state[StateType.GlobalState].GetState<Account>("/martiniWeb/account");
            return new AddNewDeviceOperation
            {
                DeviceName = Device.Name,
                Manufacturer = Device.Manufacturer,
                ModelName = Device.ModelNumber,
                DeviceType = Device.DeviceType,
                IsScartCableSupported = Device.IsScartCableSupported,
                CharacterizationType = DeviceCharacterizationType.Partial,
                ParentAccount = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value },
                ReturnIdAsKey = Guid.NewGuid(),
                PrivateAddTypeUsed = state[StateType.GlobalState].GetState<PrivateAddType>("/temp/privateAddType"),
                // Added online and set up, as the teach task adds a private device.
                State = 1,
                SetupState = 1
            };
        }

        /// <summary>
        /// Applies an update operation (name, scart cable ...) to the device.
        /// </summary>
        public void UpdateDevice(DeviceManagerOperation operation, Action<ResponseData> callback)
        {
            DeviceManager.UpdateMyDataAsync(operation, (ids, result) =>
            {
                if (callback != null)
                {
                    callback(result);
                }
            }, new HarmonyWebUserState(operation, callback));
        }
    }
}
