/*
 * Simulates the device-manager service in memory against an injected MockDataModel. Each answering
 * method reads or changes the model's catalogue data and the signed-in account's devices, builds a
 * reply, and raises the matching completed event before returning, passing the result array, a
 * null error, false and the caller's userState. Write requests all go through Apply, which walks
 * one operation or the items of an OperationBag and returns the ids of added devices keyed by
 * ReturnIdAsKey; UpdateMyDataAsync and UpdateMultipleAsync then set the model's
 * ConfigurationChanged flag. Searches try matches from strict to loose on lowercased manufacturer
 * and model text. The MockDataModel field must be injected before any call, and most methods raise
 * their event without a null check, so a handler has to be attached first.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;
using UserDevice = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;
using UserDeviceId = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.DeviceId;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Answers each service call at once from MockDataModel and raises the matching completed event
    /// before the call returns. Only the signed-in account is read or changed, so the model must hold at
    /// least one account.
    /// </summary>
    public class MockDeviceManagerClient : IDeviceManagerClient
    {
        /// <summary>
        /// Filled by Ninject after construction; every service method reads the catalogue and the
        /// signed-in account through it, so it is null inside the constructor and in any instance
        /// built without the kernel.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        /// <summary>
        /// Does nothing, because the only dependency arrives later through the injected field.
        /// </summary>
        public MockDeviceManagerClient()
        {
        }

        #region IDeviceManagerClient Members

        /// <summary>
        /// Like the other completed events below, this one is invoked directly, so calling its
        /// method with no subscriber throws NullReferenceException; only the two teaching-command
        /// methods check for a handler first.
        /// </summary>
        public event EventHandler<PingCompletedEventArgs> PingCompleted;
        public event EventHandler<UpdateMyDataCompletedEventArgs> UpdateMyDataCompleted;
        public event EventHandler<UpdateMultipleCompletedEventArgs> UpdateMultipleCompleted;
        public event EventHandler<GetDeviceCompletedEventArgs> GetDeviceCompleted;
        public event EventHandler<GetDevicesCompletedEventArgs> GetDevicesCompleted;
        public event EventHandler<GetCommandsCompletedEventArgs> GetCommandsCompleted;
        public event EventHandler<GetDeviceTypePropertiesCompletedEventArgs> GetDeviceTypePropertiesCompleted;
        public event EventHandler<SearchManufacturersCompletedEventArgs> SearchManufacturersCompleted;
        public event EventHandler<ValidateDeviceCompletedEventArgs> ValidateDeviceCompleted;
        public event EventHandler<DetectLanguageCompletedEventArgs> DetectLanguageCompleted;
        public event EventHandler<SearchGlobalDevicesCompletedEventArgs> SearchGlobalDevicesCompleted;
        public event EventHandler<GetAllTeachingCommandsCompletedEventArgs> GetAllTeachingCommandsCompleted;
        public event EventHandler<GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs> GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted;
        public event EventHandler<DetectLanguageForMultiCodeDeviceCompletedEventArgs> DetectLanguageForMultiCodeDeviceCompleted;
        public event EventHandler<GetKeyboardLocalesCompletedEventArgs> GetKeyboardLocalesCompleted;
        public event EventHandler<SearchMultipleGlobalDevicesCompletedEventArgs> SearchMultipleGlobalDevicesCompleted;
        public event EventHandler<SearchIPScanDevicesCompletedEventArgs> SearchIPScanDevicesCompleted;
        public event EventHandler<GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;

        public void PingAsync()
        {
            // The result array is empty and userState is null, since this method has no userState
            // overload.
            PingCompleted(this, new PingCompletedEventArgs(new object[0], null, false, null));
        }

        public void UpdateMyDataAsync(Operation operation)
        {
            // A null userState is handed back unchanged in the completed event's arguments.
            UpdateMyDataAsync(operation, null);
        }

        public void UpdateMyDataAsync(Operation operation, object userState)
        {
            // Apply changes the model first, so by the time the handler runs the new devices are
            // already in the signed-in account.
            var returnedIds = Apply(operation);
            // Set to true unconditionally, even when Apply changed nothing; UpdateMultipleAsync
            // sets it only when ids come back.
            MockDataModel.ConfigurationChanged = true;
            // The single result is the dictionary from Apply, empty when no device was added.
            UpdateMyDataCompleted(this, new UpdateMyDataCompletedEventArgs(new object[] { returnedIds }, null, false, userState));
        }

        /// <summary>The account's devices added, updated or renamed by the operation (or those of a bag); the
        /// ids of the added devices by the operations' ReturnIdAsKey.</summary>
        Dictionary<object, AbstractId> Apply(Operation operation)
        {
            // Figure out the largest Id value, for new Ids
            var account = MockDataModel.SignedInAccount;
            // A fresh account may have no device list yet; creating one here lets the Add calls
            // below work.
            if (account.Devices == null)
            {
                account.Devices = new ObservableCollection<UserDevice>();
            }
            // Keys come from each add operation's ReturnIdAsKey cast to Guid, and Dictionary.Add
            // throws ArgumentException if two operations in one bag share a key.
            Dictionary<object,AbstractId> returnedIds = new Dictionary<object,AbstractId>();
            // The operations of a bag are applied one by one.
            var bag = operation as OperationBag;
            // A bag with null Items is not unpacked; it is wrapped like any single operation and
            // goes through the branches below as the bag itself.
            foreach (Operation item in bag != null && bag.Items != null ? bag.Items : new ObservableCollection<Operation> { operation })
            {
            // The parameter is reused so every type test below looks at the current item rather
            // than the bag.
            operation = item;
            // Computed again for each item so that adds inside one bag get consecutive ids; a
            // device with a null Id makes Convert fail here.
            IEnumerable<long> ids = from d in account.Devices select Convert.ToInt64(d.Id.Value);
            // Example: existing ids 3 and 7 give 8 for the first add in a bag and 9 for a second
            // one; an empty list starts at 1.
            long nextId = ids.Count() > 0 ? ids.Max() + 1 : 1;

            // Maps each operation's ReturnIdAsKey to the id it produced. It stays empty when the
            // operation is neither add type or the search result is not found; an update or a rename of a
            // user device is written to the model's devices.

            if (operation is AddNewDeviceOperation)
            {

                // The model name fills both Model and ParentDeviceModel, and the new device starts
                // in the Setup state.
                account.Devices.Add(new UserDevice
                {
                    Manufacturer = (operation as AddNewDeviceOperation).Manufacturer,
                    Model = (operation as AddNewDeviceOperation).ModelName,
                    ParentDeviceModel = (operation as AddNewDeviceOperation).ModelName,
                    Name = (operation as AddNewDeviceOperation).DeviceName,
                    IsScartCableSupported = (operation as AddNewDeviceOperation).IsScartCableSupported,
                    Id = new UserDeviceId() { Value = nextId },
                    State = (int)DeviceState.Setup
                });
                // IsPersisted false marks the id as assigned by this mock rather than stored; its
                // value is the nextId computed above.
                returnedIds.Add((Guid)(operation as AddNewDeviceOperation).ReturnIdAsKey, new AbstractId() { Value = nextId, IsPersisted = false });
            }
            else if (operation is AddDeviceBySearchResultOperation)
            {
                // Looks the match up in the catalogue by id, so only the id of the incoming Match
                // is used; manufacturer and model are copied from the catalogue entry.
                List<PublicDeviceSearchMatch> matches = MockDataModel.PublicDevices.Where(d => d.Id.Value.Equals((operation as AddDeviceBySearchResultOperation).Match.Id.Value)).ToList();
                // An unknown catalogue id adds nothing and returns no id, so the caller gets an
                // empty entry for this operation rather than an error.
                if (matches.Count > 0)
                {
                    // Unlike a manual add, the user device takes the catalogue id as its own id
                    // instead of nextId, so it matches later lookups in the catalogue-keyed
                    // tables.
                    account.Devices.Add(new UserDevice
                    {
                        Manufacturer = matches[0].Manufacturer,
                        Model = matches[0].DeviceModel,
                        ParentDeviceModel = matches[0].DeviceModel,
                        Name = (operation as AddDeviceBySearchResultOperation).DeviceName,
                        Id = new UserDeviceId() { Value = matches[0].Id.Value },
                        State = (int)DeviceState.Setup,
                        // a multi-code model's device takes the code set its language detection found
                        IsMultiCode = matches[0].IsMultiCode,
                        GlobalLanguageVersionId = (operation as AddDeviceBySearchResultOperation).Match.GlobalLanguageVersionId != null ? new HarmonyPlatform.AccountManager.GlobalLanguageVersionId { Value = (operation as AddDeviceBySearchResultOperation).Match.GlobalLanguageVersionId.Value } : null,
                        // a network device of the catalogue is controlled over IP, with its capabilities
                        Transport = MockDataModel.NetworkCapabilities.ContainsKey(Convert.ToInt64(matches[0].Id.Value)) ? (int)Web.TransportType.IPControl : (operation as AddDeviceBySearchResultOperation).Transport,
                        DeviceCapabilitiesWithPriority = MockDataModel.CatalogueCapabilities(Convert.ToInt64(matches[0].Id.Value), (name, i) => new HarmonyPlatform.AccountManager.PrioritizedDeviceCapability
                            { DeviceCapability = (HarmonyPlatform.AccountManager.DeviceCapabilityType)Enum.Parse(typeof(HarmonyPlatform.AccountManager.DeviceCapabilityType), name), Priority = i })
                    });
                    // The returned id is the catalogue id, the same value stored on the new
                    // device.
                    returnedIds.Add((Guid)(operation as AddDeviceBySearchResultOperation).ReturnIdAsKey, new AbstractId() { Value = matches[0].Id.Value, IsPersisted = false});
                }
            }

            else if (operation is UpdateUserDeviceOperation && (operation as UpdateUserDeviceOperation).Device != null && (operation as UpdateUserDeviceOperation).Device.Id != null)
            {
                // This is the device-manager Device from the operation, not an account device; its
                // fields are handed to the model, which finds the account device by the converted
                // id.
                Device device = (operation as UpdateUserDeviceOperation).Device;
                // An update whose Device or Device.Id is null never reaches this branch and is
                // skipped without an error.
                MockDataModel.UpdateUserDevice(Convert.ToInt64(device.Id.Value), device.Name, device.Manufacturer, device.Model, device.InterKeyDelay, device.InterDeviceDelay, device.PressMinRepeats, device.ControlPort);
            }
            else if (operation is UpdateLanguageOperation && (operation as UpdateLanguageOperation).DeviceId != null)
            {
                // a device's IR code set changed: the account's device of that id takes the language
                var update = operation as UpdateLanguageOperation;
                // Every account device with that id is updated, and devices with a null Id are
                // passed over; the operation's GlobalLanguageVersionId must be non-null or reading
                // its Value throws.
                foreach (UserDevice device in account.Devices.Where(d => d.Id != null && Convert.ToInt64(d.Id.Value) == Convert.ToInt64(update.DeviceId.Value)))
                {
                    // A new id object is built, so the account device does not share the
                    // operation's instance.
                    device.GlobalLanguageVersionId = new HarmonyPlatform.AccountManager.GlobalLanguageVersionId { Value = update.GlobalLanguageVersionId.Value };
                }
            }
            else if (operation is UpdateScartCableOperation && (operation as UpdateScartCableOperation).DeviceId != null)
            {
                // whether the account's device with that id is connected by a SCART cable
                var scart = operation as UpdateScartCableOperation;
                // Devices are matched by comparing both ids as Int64, so an id stored as another
                // numeric type still matches.
                foreach (UserDevice device in account.Devices.Where(d => d.Id != null && Convert.ToInt64(d.Id.Value) == Convert.ToInt64(scart.DeviceId.Value)))
                {
                    // Copies the flag as given, so false clears SCART support on a device that had
                    // it.
                    device.IsScartCableSupported = scart.IsScartCableSupported;
                }
            }
            else if (operation is UpdateDeviceNameOperation && (operation as UpdateDeviceNameOperation).DeviceId != null)
            {
                // A rename names the account's device with that id.
                var rename = operation as UpdateDeviceNameOperation;
                // An id that no account device has leaves the account unchanged without an error.
                foreach (UserDevice device in account.Devices.Where(d => d.Id != null && Convert.ToInt64(d.Id.Value) == Convert.ToInt64(rename.DeviceId.Value)))
                {
                    // The name is copied as given, including null or empty text.
                    device.Name = rename.DeviceName;
                }
            }

            }
            // Operations of other types, and guarded branches whose check failed, add nothing
            // here.
            return returnedIds;
        }

        /// <summary>
        /// A null userState is passed through to the completed event.
        /// </summary>
        public void UpdateMultipleAsync(Operation operation)
        {
            UpdateMultipleAsync(operation, null);
        }

        /// <summary>
        /// Taught-command deletions run first and the remaining operations go through Apply, so one
        /// bag can both delete commands and add devices.
        /// </summary>
        public void UpdateMultipleAsync(Operation operation, object userState)
        {
            // Replies with the ids of the devices added (as UpdateMyData adds them); deleting taught
            // commands changes the mock data too.
            var bag = operation as OperationBag;
            // OfType keeps only the delete items; everything else in the bag is left for Apply.
            foreach (DeleteCommandOperation delete in (bag != null && bag.Items != null ? bag.Items : new ObservableCollection<Operation> { operation }).OfType<DeleteCommandOperation>())
            {
                // A delete with a null DeviceId is skipped rather than raising.
                if (delete.DeviceId != null)
                {
                    // The model removes the listed language elements from that device's taught
                    // commands, which GetCommandsAsync appends to its lists.
                    MockDataModel.DeleteTaughtCommands(Convert.ToInt64(delete.DeviceId.Value), delete.LanguageElementIds);
                }
            }
            // Delete operations match no branch in Apply, so they are not applied twice.
            var ids = Apply(operation);
            // The compound OR only ever turns the flag on: a call that adds no device leaves an
            // earlier true in place, and deletes, renames or updates alone do not set it.
            MockDataModel.ConfigurationChanged |= ids.Count > 0;
            // The reply carries the same id dictionary that UpdateMyDataAsync would return.
            UpdateMultipleCompleted(this, new UpdateMultipleCompletedEventArgs(new object[] {ids}, null, false, userState));
        }

        /// <summary>
        /// A null userState is passed through to the completed event.
        /// </summary>
        public void GetDeviceAsync(DeviceId deviceId)
        {
            GetDeviceAsync(deviceId, null);
        }

        public void GetDeviceAsync(DeviceId deviceId, object userState)
        {
            Device device;
            UserDevice userDevice = null;

            // Devices in UserDevices, keyed by long, take precedence. Only if the id is absent
            // there is the signed-in account searched, and First throws if it is in neither.
            if (MockDataModel.UserDevices.Where(d => d.Key.Equals((long)deviceId.Value)).Count() > 0)
            {
                // The cast to long requires the id's value to convert that way; the same cast keys
                // the GlobalDevices lookup further down.
                userDevice = MockDataModel.UserDevices[(long)deviceId.Value];
            } 

            if (userDevice == null)
            {
                // A null Devices list on the account makes Where throw ArgumentNullException
                // before First is reached.
                userDevice = MockDataModel.SignedInAccount.Devices.Where(d => d.Id.Value.Equals(deviceId.Value)).First();
            }

            // Copies more than ConvertToDeviceManagerDevice does: the delays, repeats, transport,
            // capabilities and the catalogue version id are filled here only.
            device = new Device
                     {
                         Id = new DeviceId { Value = userDevice.Id.Value },
                         Manufacturer = userDevice.Manufacturer,
                         Model = userDevice.Model,
                         ParentDeviceModel = userDevice.ParentDeviceModel,
                         DeviceType = userDevice.DeviceType != null ? (DeviceType)Enum.Parse(typeof(DeviceType), userDevice.DeviceType, false) : DeviceType.Unknown,
                         Name = userDevice.Name,
                         InterKeyDelay = userDevice.InterKeyDelay,
                         InterDeviceDelay = userDevice.InterDeviceDelay,
                         PressMinRepeats = userDevice.PressMinRepeats,
                         GlobalDeviceVersionId = MockDataModel.GlobalDevices.ContainsKey((long)deviceId.Value) ? new GlobalDeviceVersionId { Value = MockDataModel.GlobalDevices[(long)deviceId.Value], VersionId = MockDataModel.GlobalDevices[(long)deviceId.Value] } : null,
                         // The platform answers every device with its setup state; the mock's are set up.
                         SetupState = 1,
                         State = userDevice.State,
                         Transport = userDevice.Transport,
                         DeviceCapabilitiesWithPriority = Web.ConversionHelper.Convert<ObservableCollection<HarmonyPlatform.AccountManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>>(userDevice.DeviceCapabilitiesWithPriority)
                     };

            // The single result is the device built above.
            GetDeviceCompleted(this, new GetDeviceCompletedEventArgs(new object[] { device }, null, false, userState));
        }

        /// <summary>
        /// A null userState is passed through to the completed event.
        /// </summary>
        public void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds)
        {
            GetDevicesAsync(deviceIds, null);
        }

        public void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds, object userState)
        {
            // A null deviceIds makes this loop throw; the long values are what UserDevices is
            // keyed by.
            ObservableCollection<long> longIds = new ObservableCollection<long>();
            foreach (DeviceId id in deviceIds)
            {
                longIds.Add((long)id.Value);
            }

            // The query is lazy, so Count below runs it once and the foreach runs it again.
            IEnumerable<KeyValuePair<long, UserDevice>> devices = MockDataModel.UserDevices.Where(d => longIds.Contains(d.Key));
            ObservableCollection<Device> deviceList = new ObservableCollection<Device>();

            // If none of the requested ids is a key of UserDevices, the reply is every device of
            // the signed-in account, whatever was asked for, and an empty request gets that full list
            // too. If some ids match, only those are returned and the rest are dropped.
            if (devices.Count() > 0)
            {
                // Results follow the dictionary's enumeration order, not the order the ids were
                // asked in, and duplicate requested ids still give one device each.
                foreach (KeyValuePair<long, UserDevice> kvp in devices)
                {
                    UserDevice userDevice = kvp.Value;

                    // Only the fields ConvertToDeviceManagerDevice copies are filled, so the
                    // delays and capabilities are left unset in this list.
                    deviceList.Add(ConvertToDeviceManagerDevice(userDevice));
                }
            }
            else
            {
                // The Select is an identity projection, so this walks the signed-in account's devices
                // in their stored order.
                foreach (UserDevice userDevice in (MockDataModel.SignedInAccount.Devices ?? new ObservableCollection<UserDevice>()).Select(d => d))
                {
                    // A null Devices list is replaced by an empty one, so an account without
                    // devices gets an empty list instead of an exception.
                    deviceList.Add(ConvertToDeviceManagerDevice(userDevice));
                }
            }

            // The single result is the device list, which may be empty.
            GetDevicesCompleted(this, new GetDevicesCompletedEventArgs(new object[] { deviceList }, null, false, userState));
        }

        /// <summary>
        /// Copies id, manufacturer, model and its catalogue model, name and state; the device type follows the same parsing rule
        /// as GetDeviceAsync.
        /// </summary>
        static Device ConvertToDeviceManagerDevice(UserDevice userDevice)
        {
            // The device type name is parsed case-sensitively, so a name not spelled exactly as a
            // DeviceType member makes Enum.Parse throw.
            return new Device
            {
                Id = new DeviceId { Value = userDevice.Id.Value },
                Manufacturer = userDevice.Manufacturer,
                Model = userDevice.Model,
                ParentDeviceModel = userDevice.ParentDeviceModel,
                DeviceType = userDevice.DeviceType != null ? (DeviceType)Enum.Parse(typeof(DeviceType), userDevice.DeviceType, false) : DeviceType.Unknown,                            
                Name = userDevice.Name,
                State = userDevice.State
            };
        }

        public void GetCommandsAsync(ObservableCollection<DeviceId> deviceIds, object userState)
        {
            // Only the first id chooses the command list, and First throws
            // InvalidOperationException when deviceIds is empty. Every id in the request is then
            // mapped to that list followed by the commands taught to it.
            DeviceId deviceId = deviceIds.First();
            // Three fixed lists exist, each holding Command objects shared by every entry of the
            // reply.
            ObservableCollection<Command> commands;

            // This list has 22 commands with ids 1 to 22.
            if (deviceId.Value.Equals(15L))
            {
                commands = new ObservableCollection<Command>();
                commands.Add(new Command() { Id = new CommandId() { Value = 1L }, Name = "Play" });
                commands.Add(new Command() { Id = new CommandId() { Value = 2L }, Name = "Stop" });
                commands.Add(new Command() { Id = new CommandId() { Value = 3L }, Name = "Pause" });
                commands.Add(new Command() { Id = new CommandId() { Value = 4L }, Name = "Input 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 5L }, Name = "Input 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 6L }, Name = "Input 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 7L }, Name = "Info" });
                commands.Add(new Command() { Id = new CommandId() { Value = 8L }, Name = "Guide" });
                commands.Add(new Command() { Id = new CommandId() { Value = 9L }, Name = "Menu" });
                commands.Add(new Command() { Id = new CommandId() { Value = 10L }, Name = "Exit" });
                commands.Add(new Command() { Id = new CommandId() { Value = 11L }, Name = "Number 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 12L }, Name = "Number 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 13L }, Name = "Number 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 14L }, Name = "Number 4" });
                commands.Add(new Command() { Id = new CommandId() { Value = 15L }, Name = "Number 5" });
                commands.Add(new Command() { Id = new CommandId() { Value = 16L }, Name = "Number 6" });
                commands.Add(new Command() { Id = new CommandId() { Value = 17L }, Name = "Number 7" });
                commands.Add(new Command() { Id = new CommandId() { Value = 18L }, Name = "Number 8" });
                commands.Add(new Command() { Id = new CommandId() { Value = 19L }, Name = "Number 9" });
                commands.Add(new Command() { Id = new CommandId() { Value = 20L }, Name = "Number 0" });
                commands.Add(new Command() { Id = new CommandId() { Value = 21L }, Name = "Volume Up" });
                commands.Add(new Command() { Id = new CommandId() { Value = 22L }, Name = "Volume Down" });
            }
            else if (deviceId.Value.Equals(13L))
            {
                // This list has 22 commands with ids 23 to 44, stored out of id order: ids 33 to
                // 40 come first, then 23 to 32, then 41 to 44.
                commands = new ObservableCollection<Command>();
                commands.Add(new Command() { Id = new CommandId() { Value = 33L }, Name = "CD 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 34L }, Name = "CD 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 35L }, Name = "CD 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 36L }, Name = "CD 4" });
                commands.Add(new Command() { Id = new CommandId() { Value = 37L }, Name = "CD 5" });
                commands.Add(new Command() { Id = new CommandId() { Value = 38L }, Name = "CD 6" });
                commands.Add(new Command() { Id = new CommandId() { Value = 39L }, Name = "CD 7" });
                commands.Add(new Command() { Id = new CommandId() { Value = 40L }, Name = "CD 8" });
                commands.Add(new Command() { Id = new CommandId() { Value = 23L }, Name = "Play" });
                commands.Add(new Command() { Id = new CommandId() { Value = 24L }, Name = "Stop" });
                commands.Add(new Command() { Id = new CommandId() { Value = 25L }, Name = "Pause" });
                commands.Add(new Command() { Id = new CommandId() { Value = 26L }, Name = "Input 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 27L }, Name = "Input 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 28L }, Name = "Input 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 29L }, Name = "Info" });
                commands.Add(new Command() { Id = new CommandId() { Value = 30L }, Name = "Guide" });
                commands.Add(new Command() { Id = new CommandId() { Value = 31L }, Name = "Menu" });
                commands.Add(new Command() { Id = new CommandId() { Value = 32L }, Name = "Exit" });
                commands.Add(new Command() { Id = new CommandId() { Value = 41L }, Name = "Prev Track" });
                commands.Add(new Command() { Id = new CommandId() { Value = 42L }, Name = "Next Track" });
                commands.Add(new Command() { Id = new CommandId() { Value = 43L }, Name = "Volume Up" });
                commands.Add(new Command() { Id = new CommandId() { Value = 44L }, Name = "Volume Down" });
            }
            else
            {
                // Any other first id gets 22 commands with ids 123 to 144, then the ten digits, 32
                // commands in all.
                commands = new ObservableCollection<Command>();
                commands.Add(new Command() { Id = new CommandId() { Value = 123L }, Name = "Play" });
                commands.Add(new Command() { Id = new CommandId() { Value = 124L }, Name = "Stop" });
                commands.Add(new Command() { Id = new CommandId() { Value = 125L }, Name = "Pause" });
                commands.Add(new Command() { Id = new CommandId() { Value = 126L }, Name = "Input 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 127L }, Name = "Input 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 128L }, Name = "Input 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 129L }, Name = "Info" });
                commands.Add(new Command() { Id = new CommandId() { Value = 130L }, Name = "Guide" });
                commands.Add(new Command() { Id = new CommandId() { Value = 131L }, Name = "Menu" });
                commands.Add(new Command() { Id = new CommandId() { Value = 132L }, Name = "Exit" });
                commands.Add(new Command() { Id = new CommandId() { Value = 133L }, Name = "CD 1" });
                commands.Add(new Command() { Id = new CommandId() { Value = 134L }, Name = "CD 2" });
                commands.Add(new Command() { Id = new CommandId() { Value = 135L }, Name = "CD 3" });
                commands.Add(new Command() { Id = new CommandId() { Value = 136L }, Name = "CD 4" });
                commands.Add(new Command() { Id = new CommandId() { Value = 137L }, Name = "CD 5" });
                commands.Add(new Command() { Id = new CommandId() { Value = 138L }, Name = "CD 6" });
                commands.Add(new Command() { Id = new CommandId() { Value = 139L }, Name = "CD 7" });
                commands.Add(new Command() { Id = new CommandId() { Value = 140L }, Name = "CD 8" });
                commands.Add(new Command() { Id = new CommandId() { Value = 141L }, Name = "Prev Track" });
                commands.Add(new Command() { Id = new CommandId() { Value = 142L }, Name = "Next Track" });
                commands.Add(new Command() { Id = new CommandId() { Value = 143L }, Name = "Volume Up" });
                commands.Add(new Command() { Id = new CommandId() { Value = 144L }, Name = "Volume Down" });
                // the digits a channel number is keyed with, named as the channel numbers are checked against them
                for (int digit = 0; digit <= 9; digit++)
                {
                    // Digit d gets id 145 + d and its own digit as name, so digit 0 is id 145
                    // named "0" and digit 9 is id 154 named "9".
                    commands.Add(new Command() { Id = new CommandId() { Value = 145L + digit }, Name = digit.ToString() });
                }
            }

            // Each requested id gets its own collection, though the Command objects in it are the
            // same instances for all ids.
            Dictionary<DeviceId, ObservableCollection<Command>> commandsById = new Dictionary<DeviceId, ObservableCollection<Command>>();
            foreach (DeviceId id in deviceIds)
            {
                // The fixed list comes first and the id's taught commands are appended, so
                // deleting taught commands through UpdateMultipleAsync shortens only the tail.
                commandsById.Add(id, new ObservableCollection<Command>(commands.Concat(MockDataModel.TaughtCommandsOf(Convert.ToInt64(id.Value)))));
            }

            GetCommandsCompleted(this, new GetCommandsCompletedEventArgs(new object[] { commandsById }, null, false, userState));
        }

        public void GetDeviceTypePropertiesAsync(DeviceType deviceType)
        {
            // The result array is empty and userState is null, since there is no userState
            // overload here.
            GetDeviceTypePropertiesCompleted(this, new GetDeviceTypePropertiesCompletedEventArgs(new object[0], null, false, null));
        }

        public void SearchManufacturersAsync(string manufacturer, int maxResults)
        {
            // A null userState is passed through to the completed event.
            SearchManufacturersAsync(manufacturer, maxResults, null);
        }

        public void SearchManufacturersAsync(string manufacturer, int maxResults, object userState)
        {
            // Prefix match after lowercasing both sides, so "so" finds "Sony" and an empty prefix
            // finds every manufacturer; Distinct compares the original spelling, so two casings of
            // one name both appear.
            List<string> manufacturers = (from dev in MockDataModel.PublicDevices
                                          where dev.Manufacturer.ToLower().StartsWith(manufacturer.ToLower())
                                          select dev.Manufacturer).Distinct().ToList();

            // The names keep the catalogue order of their first occurrence.
            ObservableCollection<string> results = new ObservableCollection<string>();
            foreach (string s in manufacturers)
            {
                results.Add(s);
            }
            

            // The single result is the list of manufacturer names.
            SearchManufacturersCompleted(this, new SearchManufacturersCompletedEventArgs(new object[] { results }, null, false, userState));
        }

        /// <summary>
        /// Tries four tiers from strict to loose and answers with the first that finds anything: a
        /// success, a question listing candidates, or a success carrying an empty add-new
        /// operation.
        /// </summary>
        public void ValidateDeviceAsync(string manufacturer, string modelNumber, PublicGlobalDeviceId deviceId, ObservableCollection<Answer> answeredQuestions, int maxResults, object userState)
        {
            List<PublicDeviceSearchMatch> matches = null;

            // try to find the perfect answer.
            matches = (from dev in MockDataModel.PublicDevices
                        where dev.Manufacturer.ToLower().Equals(manufacturer.ToLower()) && dev.DeviceModel.ToLower().Equals(modelNumber.ToLower())
                        select dev).ToList();

            // Only the first exact match is used; later duplicates in the catalogue are ignored.
            PublicDeviceSearchMatch answer = matches.Count > 0 ? matches.First() : null;
            // if we didn't find it try to find the someway in-between way
            if (answer == null)
            {
                // Second tier: same manufacturer, model contains the input; for example input "x1"
                // finds catalogue model "X100" of that manufacturer and is answered as ModelTypo.
                matches = (from dev in MockDataModel.PublicDevices
                           where dev.Manufacturer.ToLower().Equals(manufacturer.ToLower()) && dev.DeviceModel.ToLower().Contains(modelNumber.ToLower())
                           select dev).ToList();

                // Set before each tier's query and overwritten by the next tier, so the question
                // type always names the tier that produced the matches.
                QuestionType qtype = QuestionType.ModelTypo;

                if (matches == null || matches.Count == 0)
                {
                    // Third tier: model equal to the input under any manufacturer.
                    matches = (from dev in MockDataModel.PublicDevices
                               where dev.DeviceModel.ToLower().Equals(modelNumber.ToLower())
                               select dev).ToList();

                    qtype = QuestionType.BrandTypo;

                    if (matches == null || matches.Count == 0)
                    {
                        // Fourth tier: both the model and the manufacturer contain the inputs.
                        matches = (from dev in MockDataModel.PublicDevices
                                   where dev.DeviceModel.ToLower().Contains(modelNumber.ToLower()) && dev.Manufacturer.ToLower().Contains(manufacturer.ToLower())
                                   select dev).ToList();

                        qtype = QuestionType.BrandModelTypo;

                        // if we didn't find ANYTHING then return none of the above left to the client
                        if (matches == null || matches.Count == 0)
                        {                            
                            // The caller gets a success with a bare AddNewDeviceOperation, so the
                            // device has to be described by hand.
                            ValidateDeviceCompleted(this, new ValidateDeviceCompletedEventArgs(new object[] { new SuccessVerifyDeviceResult()
                                                                                                                   {                                                                                                            
                                                                                                                       AddDeviceOperation = new AddNewDeviceOperation()
                                                                                                                   }
                            }, null, false, userState));

                            return;
                        }
                    }
                }
                                
                // Keeps at most maxResults candidates in catalogue order; zero or a negative
                // maxResults gives a question with no answers.
                ObservableCollection<PublicDeviceSearchMatch> subMatches = new ObservableCollection<PublicDeviceSearchMatch>();
                foreach (PublicDeviceSearchMatch match in matches)
                {
                    if (subMatches.Count >= maxResults)
                    {
                        break;
                    }
                    subMatches.Add(match);

                }

                // The client receives a question of the tier's type whose answers are the kept
                // candidates.
                ValidateDeviceCompleted(this, new ValidateDeviceCompletedEventArgs(new object[] { new QuestionVerifyDeviceResult()
                                                                                    {
                                                                                        Question = new Question()
                                                                                        {
                                                                                            QuestionType = qtype,
                                                                                            Answers = subMatches
                                                                                        }
                                                                                    }
                },
                null, false, userState));

            }
            else
            {
                // The operation's Match carries only the catalogue id, which is all Apply reads to
                // add the device.
                ValidateDeviceCompleted(this, new ValidateDeviceCompletedEventArgs(new object[] { new SuccessVerifyDeviceResult() {
                                                                                       AddDeviceOperation =  new AddDeviceBySearchResultOperation(){
                                                                                        Match = new PublicDeviceSearchMatch(){Id = answer.Id}
                                                                                       }
                                                                                   }
                },
                null, false, userState));
            }
        }

        public void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands)
        {
            // A null userState is passed through to the completed event.
            DetectLanguageAsync(deviceType, maxNewCommands, learnedCommands, null);
        }
        public void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, object userState)
        {
            ObservableCollection<CommandToLearn> commands = new ObservableCollection<CommandToLearn>();
            // Builds maxNewCommands entries all named "command1"; zero or a negative count gives
            // an empty list.
            for (int i = 0; i < maxNewCommands; i++)
            {
                commands.Add(new CommandToLearn
                {Name = "command1"});
            }

            // The reply always reports NoMatchFound with no language operation.
            DetectLanguageCompleted(this, new DetectLanguageCompletedEventArgs(
                new object[] {new DetectLanguageResult
                    {
                        DetectLanguageCommands = commands,
                        Status = DetectLanguageStatus.NoMatchFound,
                        UpdateLanguageOperation = null
                    }
            }, null, false, userState));
        }


        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerButtonType powerType, InputSwitchingType inputType)
        {
            // A null userState is passed through to the completed event.
            GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(deviceType, powerType, inputType, null);
        }
        public void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerButtonType powerType, InputSwitchingType inputType, object userState)
        {
            // Unlike most methods here, a missing handler means nothing happens instead of an
            // exception.
            if (GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted != null)
            {
                // The same five command names come back whatever device, power or input type is
                // asked for.
                GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted(
                    this
                    ,
                    new GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs(new object[]
                    {
                        new GetAllTeachingCommandsResult
                            {CommandsToLearn = new ObservableCollection<CommandToLearn>
                                {
                                    new CommandToLearn() {Name = "play"},
                                    new CommandToLearn() {Name = "pause"},
                                    new CommandToLearn() {Name = "stop"},
                                    new CommandToLearn() {Name = "fastforward"},
                                    new CommandToLearn() {Name = "channelup"}                                        
                                },
                            Status = GetAllTeachingCommandsStatus.Success            
                            }
                    }, null, false, userState));
            }
        }

        public void GetAllTeachingCommandsAsync(DeviceType deviceType)
        {
            // A null userState is passed through to the completed event.
            GetAllTeachingCommandsAsync(deviceType, null);
        }
        public void GetAllTeachingCommandsAsync(DeviceType deviceType, object userState)
        {
            // Without a subscriber the call returns silently.
            if (GetAllTeachingCommandsCompleted != null)
            {
                GetAllTeachingCommandsCompleted(
                    this
                    ,
                    new GetAllTeachingCommandsCompletedEventArgs(new object[]
                        {
                            new GetAllTeachingCommandsResult
                                {
                                    // Identical to the list the power-and-input variant returns.
                                    CommandsToLearn = new ObservableCollection<CommandToLearn>
                                        {
                                            new CommandToLearn { Name = "play" }, 
                                            new CommandToLearn { Name = "pause" }, 
                                            new CommandToLearn { Name = "stop" }, 
                                            new CommandToLearn { Name = "fastforward" }, 
                                            new CommandToLearn { Name = "channelup" }
                                        },
                                    Status = GetAllTeachingCommandsStatus.Success            
                                }
                        }
                    , 
                    null, 
                    false, 
                    userState
                    ));
            }
        }

        public void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands)
        {
            // A null userState is passed through to the completed event.
            DetectLanguageForMultiCodeDeviceAsync(publicGlobalDeviceId, maxNewCommands, learnedCommands, null);
        }

        public void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, object userState)
        {
            // The public id is converted to the long that keys the model's IR language tables.
            long publicDeviceId = Convert.ToInt64(publicGlobalDeviceId.Value);
            // Only catalogue ids with an IR language table take this path; any other id gets the
            // fixed NoMatchFound answer further down.
            if (MockDataModel.IrLanguages.ContainsKey(publicDeviceId))
            {
                // a multi-code model of the catalogue: the language of the command its user's remote taught, else its
                // next command not yet answered (the web's statuses, which the platform contract here lacks, go by their number)
                var answered = learnedCommands ?? new ObservableCollection<LearnedCommand>();
                // Only commands with Learned status count toward finding the language; a result of
                // 0 is treated below as no language found.
                long language = MockDataModel.IrLanguageOf(publicDeviceId, answered.Where(c => c.Status == LearnedCommandStatus.Learned).Select(c => c.Name));
                // The first name of the device's table that has no answered command of any status,
                // so a command reported as failed is not offered again.
                string next = MockDataModel.IrLanguages[publicDeviceId].Values.FirstOrDefault(name => !answered.Any(c => c.Name == name));
                DetectLanguageForMultiCodeDeviceCompleted(this, new DetectLanguageForMultiCodeDeviceCompletedEventArgs(new object[] { new DetectLanguageForMultiCodeDeviceResult
                    {
                        // At most one command is asked for, and only while no language is known;
                        // once a language is found the list is empty.
                        DetectLanguageCommands = new ObservableCollection<CommandToLearn>(language == 0 && next != null ? new[] { new CommandToLearn { Name = next } } : new CommandToLearn[0]),
                        Status = (DetectLanguageStatus)(int)(language != 0 ? Web.DetectLanguageStatus.LanguageFound : next != null ? Web.DetectLanguageStatus.MoreCommands : Web.DetectLanguageStatus.TooManyCodes),
                        GlobalLanguageVersionId = language != 0 ? new GlobalLanguageVersionId { Value = language, VersionId = 1, IsPersisted = true } : null
                    } }, null, false, userState));
                // Returning here keeps the generic answer below from being raised as a second
                // event.
                return;
            }
            ObservableCollection<CommandToLearn> commands = new ObservableCollection<CommandToLearn>();
            // Generic answer: maxNewCommands entries all named "command1".
            for (int i = 0; i < maxNewCommands; i++)
            {
                commands.Add(new CommandToLearn
                {
                    Name = "command1"
                });
            }

            // This reply reports NoMatchFound yet still carries a fixed language version id with
            // value 3 and version 3.
            DetectLanguageForMultiCodeDeviceCompleted(this, new DetectLanguageForMultiCodeDeviceCompletedEventArgs(
                new object[] 
                {new DetectLanguageForMultiCodeDeviceResult
                    {
                        DetectLanguageCommands = commands,
                        Status = DetectLanguageStatus.NoMatchFound,
                        GlobalLanguageVersionId = new GlobalLanguageVersionId
                                                      {
                                                          VersionId = 3,
                                                          Value = 3,
                                                          IsPersisted = true
                                                      }
                    }
            }, null, false, userState));
        }

        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults)
        {
            // A null userState is passed through to the completed event.
            SearchGlobalDevicesAsync(manufacturer, modelNumber, deviceType, searchType, maxResults, null);
        }

        public void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults, object userState)
        {
            PublicDeviceSearchMatch publicDeviceSearchMatch = null;
            ObservableCollection<PublicDeviceSearchMatch> resultsSimulatedFromDidYouMeanWebMethod = null;
            GlobalDevicesSearchStatus searchStatusFromDidYouMeanSearch = GlobalDevicesSearchStatus.NoMatchFound; // this is just something, value doesn't matter we won't use it if we don't hit the correct block in the case statement below

            // Exact and close matches answer only the fixed firmware test pair; every other search
            // type searches the catalogue by manufacturer and model.
            switch (searchType)
            {
                //We are going to serach for Firmware Match to Prevent New Device Id
                case GlobalDeviceSearchType.ExactMatch:
                    // Compares the lowercased inputs with a fixed literal pair, so a null
                    // manufacturer or model throws here; any other pair leaves the match null and
                    // the reply becomes NoMatchFound.
                    if (manufacturer.ToLower().Equals("sony1") && modelNumber.ToLower().Equals("blah"))
                    {
                        // Indexing by position requires the catalogue to hold at least five
                        // entries.
                        publicDeviceSearchMatch = MockDataModel.PublicDevices[4];
                    }
                    break;

                //We are going to serach for ModelMatchReturningMultipleResult to Prevent New Device Id
                case GlobalDeviceSearchType.CloseMatch:
                    // Answers the same catalogue entry as the exact case, but for a different
                    // literal model.
                    if (manufacturer.ToLower().Equals("sony1") && modelNumber.ToLower().Equals("blahb"))
                    {
                        publicDeviceSearchMatch = MockDataModel.PublicDevices[4];
                    }
                    break;

                case GlobalDeviceSearchType.DidYouMeanMatch:
                    // The inputs are passed as given, so a null manufacturer or model throws
                    // inside the search.
                    resultsSimulatedFromDidYouMeanWebMethod = SimulateDidYouMeanSearch(manufacturer, modelNumber, maxResults, out searchStatusFromDidYouMeanSearch);
                    break;

                // The other search types look the model up in the catalogue the same way.
                default:
                    // Nulls become empty strings, and since every string contains the empty
                    // string, empty manufacturer and model match every catalogue entry, cut to
                    // maxResults and reported as DidYouMean.
                    resultsSimulatedFromDidYouMeanWebMethod = SimulateDidYouMeanSearch(manufacturer ?? string.Empty, modelNumber ?? string.Empty, maxResults, out searchStatusFromDidYouMeanSearch);
                    break;
            }

            GlobalDevicesSearchResult searchResult = null;
            // A single fixed match wins and is reported as Success.
            if (publicDeviceSearchMatch != null)
            {
                searchResult = new GlobalDevicesSearchResult() { Status = GlobalDevicesSearchStatus.Success, Matches = new ObservableCollection<PublicDeviceSearchMatch>() { publicDeviceSearchMatch } };
            }
            else if (resultsSimulatedFromDidYouMeanWebMethod != null)
            {
                // The status comes from the simulated search: Success for one exact hit or
                // DidYouMean for a candidate list.
                searchResult = new GlobalDevicesSearchResult() { Status = searchStatusFromDidYouMeanSearch, Matches = resultsSimulatedFromDidYouMeanWebMethod };
            }
            else
            {
                // The Matches collection is left null in this answer.
                searchResult = new GlobalDevicesSearchResult() { Status = GlobalDevicesSearchStatus.NoMatchFound };
            }

            // The single result is the search result built above.
            SearchGlobalDevicesCompleted(this, new SearchGlobalDevicesCompletedEventArgs(new object[] { searchResult }, null, false, userState));
        }

        //This method will simulate DidYouMean search that is similar to global Physical Device Catalog web method
        private ObservableCollection<PublicDeviceSearchMatch> SimulateDidYouMeanSearch(string manufacturer, string modelNumber, int maxResults, out GlobalDevicesSearchStatus status)
        {
            // Every return path assigns the out status, which the caller uses only when the list
            // is non-null.
            ObservableCollection<PublicDeviceSearchMatch> publicDeviceSearchMatchList = new ObservableCollection<PublicDeviceSearchMatch>();
            List<PublicDeviceSearchMatch> matches = null; 

            // Exact manufacturer and model, both lowercased.
            matches = (from dev in MockDataModel.PublicDevices
                       where dev.Manufacturer.ToLower().Equals(manufacturer.ToLower()) && dev.DeviceModel.ToLower().Equals(modelNumber.ToLower())
                       select dev).ToList();

            // One exact hit is returned alone as Success, even when maxResults is zero.
            if (matches.Count > 0)
            {
                publicDeviceSearchMatchList.Add(matches.First());
                status = GlobalDevicesSearchStatus.Success;

                return publicDeviceSearchMatchList;
            }

            //search for model number contains Search string
            matches = (from dev in MockDataModel.PublicDevices
                        where (dev.Manufacturer.ToLower().Equals(manufacturer.ToLower()) && dev.DeviceModel.ToLower().Contains(modelNumber.ToLower())) ||
                            (dev.DeviceModel.ToLower().Equals(modelNumber.ToLower())) ||
                                (dev.DeviceModel.ToLower().Contains(modelNumber.ToLower()) && dev.Manufacturer.ToLower().Contains(manufacturer.ToLower()))
                       select dev).ToList();

            // Null with NoMatchFound lets the caller build an answer without matches.
            if (matches == null || matches.Count == 0)
            {
                status = GlobalDevicesSearchStatus.NoMatchFound;
                return null;
            }

            // Keeps at most maxResults candidates; zero or less gives an empty list still reported
            // as DidYouMean.
            foreach (PublicDeviceSearchMatch match in matches)
            {
                if (publicDeviceSearchMatchList.Count >= maxResults)
                {
                    break;
                }

                publicDeviceSearchMatchList.Add(match);
            }

            status = GlobalDevicesSearchStatus.DidYouMean;
            return publicDeviceSearchMatchList;
        }


        /// <summary>
        /// This member and the ones below, but GetKeyboardLocalesAsync and GetGlobalDevicesAsync, throw NotSupportedException
        /// synchronously, so their completed events are never raised.
        /// </summary>
        public void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId)
        {
            // Thrown synchronously, before any event could be raised.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Never raised, because both overloads throw.
        /// </summary>
        public event EventHandler<GetGlobalLanguageCommandsCompletedEventArgs> GetGlobalLanguageCommandsCompleted;

        public void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId, object userState)
        {
            // Same as the overload above: no event is raised.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The keyboard locales of every device: the English keyboard (EIL) of the mock's accounts' country.
        /// </summary>
        public void GetKeyboardLocalesAsync(DeviceId deviceId, object userState)
        {
            // A new one-element list is built on each call, and the deviceId argument does not
            // change it.
            var english = new KeyboardLocale { Id = 1, Name = "English", LanguageCode = "en", LocaleCode = "EIL", SupportedCountries = new ObservableCollection<CountryType> { CountryType.CA, CountryType.US } };
            // The single result is the locale list.
            GetKeyboardLocalesCompleted(this, new GetKeyboardLocalesCompletedEventArgs(new object[] { new ObservableCollection<KeyboardLocale> { english } }, null, false, userState));
        }

        public void UpdateForUserAsync(AccountId accountId, Operation operation)
        {
            // Thrown synchronously; nothing in the model changes.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Never raised, because both overloads throw.
        /// </summary>
        public event EventHandler<AddDeviceIdsInTokenForMHAssistCompletedEventArgs> AddDeviceIdsInTokenForMHAssistCompleted;
        public void AddDeviceIdsInTokenForMHAssistAsync(ObservableCollection<AccountId> accountIds, object userState)
        {
            throw new NotSupportedException();
        }

        public void AddDeviceIdsInTokenForMHAssistAsync(ObservableCollection<AccountId> accountIds)
        {
            throw new NotSupportedException();
        }

        public void SearchMultipleGlobalDevicesAsync(ObservableCollection<DeviceSearchRequest> deviceSearchRequest)
        {
            // SearchMultipleGlobalDevicesCompleted is therefore never raised by this class.
            throw new NotSupportedException();
        }

        public void SearchMultipleGlobalDevicesAsync(ObservableCollection<DeviceSearchRequest> deviceSearchRequest, object userState)
        {
            throw new NotSupportedException();
        }

        public void SearchIPScanDevicesAsync(ObservableCollection<IPScanDeviceSearchRequest> deviceSearchRequest)
        {
            // Only the userState overload below answers; this one throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Answers each scanned device with the catalogue's devices of its manufacturer and model name (or
        /// number): found when there is one, no match otherwise.
        /// </summary>
        public void SearchIPScanDevicesAsync(ObservableCollection<IPScanDeviceSearchRequest> deviceSearchRequest, object userState)
        {
            var responses = new ObservableCollection<DeviceSearchResponse>();
            // A null request gives an empty response list and the event is still raised.
            foreach (IPScanDeviceSearchRequest scanned in deviceSearchRequest ?? new ObservableCollection<IPScanDeviceSearchRequest>())
            {
                // Manufacturer must equal the scanned one ignoring case, and the catalogue model
                // must equal either the scanned model name or model number.
                var matches = new ObservableCollection<PublicDeviceSearchMatch>(MockDataModel.PublicDevices.Where(d => string.Equals(d.Manufacturer, scanned.Manufacturer, StringComparison.OrdinalIgnoreCase)
                    && (string.Equals(d.DeviceModel, scanned.ModelName, StringComparison.OrdinalIgnoreCase) || string.Equals(d.DeviceModel, scanned.ModelNumber, StringComparison.OrdinalIgnoreCase))));
                // The response's ModelNumber is filled from the scanned ModelName, and Id,
                // Manufacturer and USN are echoed from the request.
                responses.Add(new DeviceSearchResponse
                {
                    Id = scanned.Id,
                    Manufacturer = scanned.Manufacturer,
                    ModelNumber = scanned.ModelName,
                    USN = scanned.Usn,
                    GlobalDeviceSearchResult = new GlobalDevicesSearchResult { Matches = matches, Status = matches.Count > 0 ? GlobalDevicesSearchStatus.FoundMatch : GlobalDevicesSearchStatus.NoMatch }
                });
            }
            // The single result holds one response per scanned device, in request order.
            SearchIPScanDevicesCompleted(this, new SearchIPScanDevicesCompletedEventArgs(new object[] { responses }, null, false, userState));
        }

        public void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds)
        {
            // A null userState is passed through to the completed event.
            GetGlobalDevicesAsync(globalDeviceIds, null);
        }

        /// <summary>
        /// Answers the catalogue's device for each id it holds, with its child devices (a receiver's zones); an id not in
        /// the catalogue is left out.
        /// </summary>
        public void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds, object userState)
        {
            // An entry is kept when its own id or its ParentDeviceId is asked for; for example
            // asking for 10 returns entry 10 and every entry whose parent is 10, while asking only
            // for a child returns just that child.
            var globalDevices = new ObservableCollection<GlobalDevice>(
                from dev in MockDataModel.PublicDevices
                let id = Convert.ToInt64(dev.Id.Value)
                where (globalDeviceIds ?? new ObservableCollection<long>()).Any(asked => asked == id || asked == dev.ParentDeviceId)
                select new GlobalDevice
                {
                    // Results follow catalogue order; DefaultGlobalLanguageVersionId reuses the
                    // catalogue id, and DisplayText fills both FriendlyName and Name.
                    Id = id,
                    FriendlyName = dev.DisplayText,
                    ParentDeviceId = dev.ParentDeviceId,
                    DefaultGlobalLanguageVersionId = id,
                    Manufacturer = dev.Manufacturer,
                    Model = dev.DeviceModel,
                    Name = dev.DisplayText,
                    DeviceType = dev.DeviceType,
                    PrimaryManufacturerAlias = dev.Manufacturer,
                    PrimaryModelAlias = dev.DeviceModel,
                    DeviceCapabilitiesWithPriority = MockDataModel.CatalogueCapabilities(id, (name, i) => new PrioritizedDeviceCapability
                        { DeviceCapability = (DeviceCapabilityType)Enum.Parse(typeof(DeviceCapabilityType), name), Priority = i })
                });
            // The single result is the device list, empty when nothing matched or the id list was
            // null.
            GetGlobalDevicesCompleted(this, new GetGlobalDevicesCompletedEventArgs(new object[] { globalDevices }, null, false, userState));
        }
        #endregion
    }
}
