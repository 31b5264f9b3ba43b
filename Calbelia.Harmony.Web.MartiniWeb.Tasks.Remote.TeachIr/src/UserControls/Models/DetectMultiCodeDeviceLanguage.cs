/*
 * Drives IR language detection for a multi-code device and then saves that device.
 * PopulateInitialLanguageList asks the web device manager for a first command to teach and raises
 * OnCommandReadyToLearn for it. SubmitDetectedCommands sends the learned commands back, and each
 * reply either asks for more commands, names a language, or gives up. SaveDevice then takes one of
 * several save paths, chosen by product capabilities, whether the Device already has an id, and
 * GlobalState flags. When their async calls succeed, those paths end by raising
 * OnDetectLanguageCompleted with "Next" or "NextScart".
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.Models
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class DetectMultiCodeDeviceLanguage : IDetectLanguage
    {
        /// <summary>
        /// Both fetch counts are 1: one command is requested at the start and one more on each
        /// submit.
        /// </summary>
        const int initialNumberOfCommandsToFetch = 1;
        const int numberOfCommandsToFetchForSubmit = 1;
        /// <summary>
        /// Holds the commands from the latest submit so that new commands already learned are not
        /// raised again. AddCommandsToLearn resets it to empty.
        /// </summary>
        protected ObservableCollection<LearnedCommand> m_LearnedCommands;
        #region events

        /// <summary>
        /// Invoked without a null check, so a handler must be attached before
        /// PopulateInitialLanguageList runs or a MoreCommands reply arrives.
        /// </summary>
        public event EventHandler<EventArgs<CommandToLearn>> OnCommandReadyToLearn;

        #endregion

        #region properties

        /// <summary>
        /// Filled in by Ninject property injection; the other properties have no attribute and are
        /// set by whoever creates this object.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        public IWebDeviceManager WebDeviceManager { get; set; }

        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// Device.ParentDevice.Value identifies the device to the detection service. A DeviceId of
        /// zero or less means the device is not saved yet. GetDeviceCompleted replaces this with
        /// the server's copy.
        /// </summary>
        public Device Device { get; set; }

        public Library.WFM.Core.State.StateList State { get; set; }

        /// <summary>
        /// Its Match carries the language version id that is sent when the device is added.
        /// </summary>
        public AddDeviceBySearchResultOperation AddDeviceOperation { get; set; }

        /// <summary>
        /// The argument is the name of the next step, "Next" or "NextScart".
        /// </summary>
        public event EventHandler<EventArgs<string>> OnDetectLanguageCompleted;
        #endregion

        #region IDetectLanguage
        /// <summary>
        /// Submit detected commands to server and retrieve next commands to learn
        /// </summary>
        /// <param name="commands"> Commands learned by the IR Bridge</param>
        public void SubmitDetectedCommands(ObservableCollection<LearnedCommand> commands)
        {
            // Stored before the request so the reply is filtered against the same commands that
            // were just sent.
            m_LearnedCommands = commands;

            WebDeviceManager.DetectLanguageForMultiCodeDeviceAsync(
                new PublicGlobalDeviceId { Value = Device.ParentDevice.Value },
                numberOfCommandsToFetchForSubmit,
                commands,
                SubmitDetectedCommandsComplete
                );
        }

        protected void SubmitDetectedCommandsComplete(DetectLanguageForMultiCodeDeviceResult result, string error, ResponseData response)
        {
            // A missing result or response, an error, or a cancellation all fall through to saving
            // the device without a language.
            if (result != null && response != null && response.Error == null && !response.Cancelled)
            {
                // The switch has no default, so any other status neither saves nor raises an
                // event.
                switch (result.Status)
                {
                    case DetectLanguageStatus.LanguageFound:
                        SaveDevice(result.GlobalLanguageVersionId);
                        break;
                    // No save here; the listener teaches each new command and calls
                    // SubmitDetectedCommands again, which repeats the loop.
                    case DetectLanguageStatus.MoreCommands:
                        foreach (CommandToLearn command in result.DetectLanguageCommands)
                        {
                            // Do not attempt to learn commands we have already learned
                            if (FindCommandByName(command.Name) == null)
                            {
                                OnCommandReadyToLearn(this, new EventArgs<CommandToLearn>(command));
                            }
                        }
                        break;
                    // These three statuses end detection and save the device with no IR language.
                    case DetectLanguageStatus.IncorrectInputCode:
                    case DetectLanguageStatus.IncorrectCategory:
                    case DetectLanguageStatus.TooManyCodes:
                        SaveDevice(null);
                        break;
                }
            }
            else
            {
                SaveDevice(null);
            }
        }

        /// <summary>
        /// Save a multi-code device with no IR language.
        /// </summary>
        public void TryLastChanceGuess()
        {
            SaveDevice(null);
        }
        #endregion

        private void SaveDevice(GlobalLanguageVersionId globalLanguageVersionId)
        {
            // With this capability, saving goes through messages and update operations; without
            // it, the else branch sends AddDeviceOperation directly.
            if (GlobalState.Product.HasCapability(SupportedCapability.DeviceLanguageIdentificationFlow))
            {
                // Records that teaching was skipped in the fix flow when no language was found;
                // the check further down reads this flag to choose UpdateExistingDevice.
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage") &&
                    globalLanguageVersionId == null)
                {
                    GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped", true);
                }

                if (Device.DeviceId <= 0)
                {
                    // Keeps the match's previous language id before it is overwritten. For
                    // example, if the match held A and detection found B, the match gets B and A
                    // is passed on. It stays null when no language was found.
                    GlobalLanguageVersionId defaultGlobalLanguageVersionId = null;
                    if (globalLanguageVersionId != null)
                    {
                        // This is the case when outofbox device is being added and found its IRLanguage           
                        defaultGlobalLanguageVersionId = AddDeviceOperation.Match.GlobalLanguageVersionId;
                        AddDeviceOperation.Match.GlobalLanguageVersionId = globalLanguageVersionId;
                    }
                    AddMultiCodeDevice(defaultGlobalLanguageVersionId);
                }
                else
                {
                    // In the change-language flow, only the language of the existing device is
                    // updated.
                    if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                    {
                        if (globalLanguageVersionId != null)
                        {
                            var operation = new UpdateLanguageOperation
                            {
                                DeviceId = Device.Id,
                                GlobalLanguageVersionId = globalLanguageVersionId,
                                ParentAccount = GlobalState.Account.Id,
                                DeviceSetupState = GlobalState.GetRecommendedDeviceSetupState(ContinuedSetupHelpDeviceFlow.TeachIrFlow),
                                DeviceState = GlobalState.GetRecommendedDeviceState(ContinuedSetupHelpDeviceFlow.TeachIrFlow)
                            };

                            // UpdateLanguageCompleted ignores the outcome and moves on to the next
                            // screen.
                            WebDeviceManager.UpdateMyDataAsync(operation, UpdateLanguageCompleted, null);
                        }
                        else
                        {
                            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped"))
                            {
                                UpdateExistingDevice();
                            }
                            else
                            {
                                GoToNextScreen();
                            }
                        }
                    }
                    else
                    {
                        // Outside the change-language flow, a subscriber handles the revert and
                        // gets GoToNextScreen as its callback.
                        Messenger.Publish(new RevertDeviceRequestMessage
                        {
                            CallBack = GoToNextScreen,
                            GlobalLanguageVersionId = globalLanguageVersionId,
                            RevertAction = "UpdateLanguage"
                        });
                    }
                }
            }
            else
            {
                // Here the match keeps its own language id unless detection found one.
                if (globalLanguageVersionId != null)
                {
                    AddDeviceOperation.Match.GlobalLanguageVersionId = globalLanguageVersionId;
                }

                // The same Guid is the operation's return key and the call's user state, so
                // addDevice_OnDeviceSaved can find the new id in the returned dictionary.
                var key = Guid.NewGuid();
                AddDeviceOperation.ReturnIdAsKey = key;
                SetControlPortAndTransportType(AddDeviceOperation);
                SetDeviceStateVariables(AddDeviceOperation);

                WebDeviceManager.UpdateMyDataAsync(AddDeviceOperation, addDevice_OnDeviceSaved, key);
            }
        }

        private void SetControlPortAndTransportType(AddDeviceOperation operation)
        {
            // Without RemoteBluetoothEnabled, the operation's port and transport are left as they
            // were.
            if (GlobalState.Product.HasCapability(SupportedCapability.RemoteBluetoothEnabled))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothSupport) && GlobalState.IsBluetoothSupportedDevice(Device))
                {
                    operation.ControlPort = 1;
                    operation.Transport = 8;
                }
                else
                {
                    operation.ControlPort = 7;
                    operation.Transport = 1;
                }
            }
        }

        /// <summary>
        /// Sets the device state variables.
        /// </summary>
        /// <param name="operation">The operation to update.</param>
        private void SetDeviceStateVariables(AddDeviceOperation operation)
        {
            // Marks the device as configured and set up successfully before it is sent.
            operation.State = (int)DeviceState.Configured;
            operation.SetupState = (int)DeviceSetupState.Success;
        }

        private void UpdateExistingDevice()
        {
            // Balanced by HideBusy in UpdateExistingDeviceCompleted, which runs whether or not the
            // update succeeded.
            UIStateHelper.ShowBusy();
            // The selected device also becomes /temp/addDevice, and its setup state and state are
            // set to success values before the update is sent.
            var existingDevice = GlobalState.GetValue<Device>("/temp/selectedDevice");
            GlobalState.SetValue("/temp/addDevice", existingDevice);
            existingDevice.SetupState = (int)DeviceSetupState.Success;
            existingDevice.State = (int)DeviceState.Configured;
            var operation = new UpdateUserDeviceOperation() { Device = existingDevice, ParentAccount = GlobalState.Account.Id };

            // The DeviceId travels as user state so the completion handler knows which account
            // device to reset.
            WebDeviceManager.UpdateMyDataAsync(operation, UpdateExistingDeviceCompleted, existingDevice.DeviceId);
        }

        protected void UpdateExistingDeviceCompleted(System.Collections.Generic.Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            if (response != null && response.Error == null)
            {
                long existingDeviceId = Convert.ToInt64(response.UserState);
                Device deviceToReset = GlobalState.Account.Devices.FirstOrDefault(d => d.DeviceId.Equals(existingDeviceId));
                if (deviceToReset != null)
                {
                    deviceToReset.HealedSetupState = -1; //-1 = value reset
                }
            }
            UIStateHelper.HideBusy();

            // Moves on even when the response reports an error.
            GoToNextScreen();
        }

        private void UpdateLanguageCompleted(System.Collections.Generic.Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            GoToNextScreen();
        }

        private void AddMultiCodeDevice(GlobalLanguageVersionId defaultLanguageVersionId)
        {
            // Stores the prior language id, or null, for the subscriber that saves the device.
            GlobalState.SetValue("temp/defaultGlobalLanguageVersionId", defaultLanguageVersionId);

            // Saving is left to a subscriber of SaveDeviceRequestMessage, which calls
            // MultiCodeMolsonSaveCompleted when done.
            Messenger.Publish(new SaveDeviceRequestMessage
            {
                CallBack = MultiCodeMolsonSaveCompleted,
                State = State
            });
        }

        private void MultiCodeMolsonSaveCompleted(string result)
        {
            //get input type of the device here - always do this.
            if (AddDeviceOperation != null)
            {
                PublicDeviceSearchMatch match = AddDeviceOperation.Match;

                // Copies the match's id value and persisted flag into a DeviceId so the input type
                // can be fetched for the account's country.
                DeviceId deviceId = new DeviceId() { Value = match.Id.Value, IsPersisted = match.Id.IsPersisted };
                GlobalDeviceManager.GetDeviceInputTypeAsync(deviceId, GlobalState.Account.Properties.CountryType, GetDeviceInputTypeCompleted, null);
            }
        }

        private void GetDeviceInputTypeCompleted(InputType inputType, ResponseData result)
        {
            // Creates an InputFeature only when the device has none, so an existing one is kept
            // and only its type changes.
            Device.InputFeature = Device.InputFeature ?? new InputFeature();
            Device.InputFeature.InputType = inputType;
            // This flag decides in GoToNextScreen whether the scart step comes next.
            Device.IsScartCableSupported = ScartCableInfoProvider.IsScartQuestionApplicable(Device,
                 GlobalState.Account.Properties.CountryType);

            GlobalState.SetValue("/temp/addDevice", Device);
            GoToNextScreen();
        }

        private void GoToNextScreen()
        {
            // Devices with scart support go to "NextScart"; every other device goes to "Next".
            if (Device.IsScartCableSupported)
            {
                OnDetectLanguageCompleted(this, new EventArgs<string>("NextScart"));
            }
            else
            {
                // Outside the change-language flow, the add-device path is recorded as the teach
                // IR flow before moving on.
                if (!GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                {
                    GlobalState.SetValue("temp/adddevice/adddeviceflowpath", (DeviceFlow)ContinuedSetupHelpDeviceFlow.TeachIrFlow);
                }
                OnDetectLanguageCompleted(this, new EventArgs<string>("Next"));
            }
        }

        protected void addDevice_OnDeviceSaved(System.Collections.Generic.Dictionary<Guid, AbstractId> devices,
                                                          ResponseData responseData)
        {
            if (devices != null && responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                // This is the Guid set as ReturnIdAsKey in SaveDevice, which keys the new device's
                // id.
                var key = (Guid)responseData.UserState;
                AbstractId id = devices[key];

                //An Out of the Box Device situation.
                WebDeviceManager.GetDeviceAsync(new DeviceId { IsPersisted = false, Value = id.Value },
                                                         GetDeviceCompleted, null);
            }
            else
            {
                // The message is empty when there is no response or no error, for example on a
                // cancelled call.
                string reason = responseData != null && responseData.Error != null ? responseData.Error.Message : string.Empty;
                throw new Exception("Device could not be added: " + reason);
            }
        }

        protected void GetDeviceCompleted(Device device, ResponseData responseData)
        {
            if (device != null && responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                // The server's copy replaces Device, is added to the account, and the pending add
                // operation is cleared.
                Device = device;
                GlobalState.Account.Devices.Add(device);

                GlobalState.SetValue<AddDeviceBySearchResultOperation>("/temp/addDeviceOperation", null);
                GlobalState.SetValue("/temp/addDevice", device);
                OnDetectLanguageCompleted(this, new EventArgs<string>("Next"));
            }
        }

        public void PopulateInitialLanguageList()
        {
            // An empty list means no commands have been learned yet, so the service returns the
            // first command to teach.
            ObservableCollection<LearnedCommand> learnedCommands = new ObservableCollection<LearnedCommand>();
            WebDeviceManager.DetectLanguageForMultiCodeDeviceAsync(
                new PublicGlobalDeviceId { Value = Device.ParentDevice.Value },
                initialNumberOfCommandsToFetch,
                learnedCommands,
                PopulateInitialLanguageListComplete
            );
        }

        protected void PopulateInitialLanguageListComplete(DetectLanguageForMultiCodeDeviceResult result, string error, ResponseData response)
        {
            // On failure or cancellation nothing is raised, so no command is offered.
            if (result != null && response != null && !response.Cancelled && response.Error == null)
            {
                AddCommandsToLearn(result.DetectLanguageCommands);
            }
        }

        private void AddCommandsToLearn(ObservableCollection<CommandToLearn> commandsToLearn)
        {
            // Starts an empty list for the new round; it is replaced by the caller's collection at
            // the next submit.
            m_LearnedCommands = new ObservableCollection<LearnedCommand>();
            foreach (var commandToLearn in commandsToLearn)
            {
                OnCommandReadyToLearn(this, new EventArgs<CommandToLearn>(commandToLearn));
            }
        }

        private LearnedCommand FindCommandByName(string commandName)
        {
            // Linear scan with an exact, case-sensitive name match; returns the first hit, or null
            // when the list is empty or has no match.
            foreach (LearnedCommand learnedCommand in m_LearnedCommands)
            {
                if (learnedCommand.Name == commandName)
                {
                    return learnedCommand;
                }
            }
            return null;
        }
    }
}
