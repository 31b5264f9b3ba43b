/*
 * A wizard step asking whether the device being added is a remote or handy. It turns the yes/no
 * answer into a string outcome raised through OperationComplete. StateListChanged loads the
 * temporary device from state and sets the title and help text. Next then branches on the answer,
 * the device's multi-code flag, the product's MultiBrain capability and global fix-flow flags.
 * Depending on the branch it reports straight away, updates an existing device, stores or adds a
 * public device, searches globally, or publishes a save. The async callbacks release the UI and
 * raise the final outcome, sharing data through GlobalState keys such as
 * "/temp/addDeviceOperation" and "/temp/addDevice".
 */
using System;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// Acts as a guidable wizard step. The host calls Next, Previous and Cancel, and listens to
    /// OperationComplete for the outcome key.
    /// </summary>
    public class GuidedFlowRemoteHandyUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// Holds the user's remote/handy answer. Next reads it to pick a branch, and the search
        /// objects get its negation as AddToAccountIfMultiCode.
        /// </summary>
        private bool m_IsAnswerPositive;
        private bool m_IsNextButtonEnabled;
        private bool m_IsPreviousButtonVisible;
        private Data.Web.Device m_PrivateDevice;
        private string m_WhyAskingAnswer;
        private string m_viewSecondaryTitle;
        /// <summary>
        /// Captured at the start of Next and read again in DeviceSaveCompleted, after the async
        /// save has returned.
        /// </summary>
        private AddDeviceOperation m_AddDeviceOperation;

        /// <summary>
        /// Next stays disabled until an answer is chosen. Previous is hidden while the
        /// incorrect-language fix flow is active, so the user cannot step back in that flow.
        /// </summary>
        public GuidedFlowRemoteHandyUserControlModel()
        {
            IsNextButtonEnabled = false;

            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
            {
                IsPreviousButtonVisible = false;
            }
            else
            {
                IsPreviousButtonVisible = true;
            }

        }

        public string ViewSecondaryTitle
        {
            get { return m_viewSecondaryTitle; }
            set
            {
                m_viewSecondaryTitle = value;
                RaisePropertyChanged("ViewSecondaryTitle");
            }
        }
        public Data.Web.Device PrivateDevice
        {
            get { return m_PrivateDevice; }
            set
            {
                m_PrivateDevice = value;
                RaisePropertyChanged("PrivateDevice");
            }
        }

        public string WhyAskingAnswer
        {
            get { return m_WhyAskingAnswer; }
            set
            {
                m_WhyAskingAnswer = value;
                RaisePropertyChanged("WhyAskingAnswer");
            }
        }

        /// <summary>
        /// Any assignment, true or false, enables Next, so picking either answer unlocks the
        /// button. No change notification is raised for the answer itself.
        /// </summary>
        public bool IsAnswerPositive
        {
            get { return m_IsAnswerPositive; }
            set { m_IsAnswerPositive = value; IsNextButtonEnabled = true; }
        }

        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set { m_IsNextButtonEnabled = value; RaisePropertyChanged("IsNextButtonEnabled"); }
        }
        public bool IsPreviousButtonVisible
        {
            get { return m_IsPreviousButtonVisible; }
            set { m_IsPreviousButtonVisible = value; RaisePropertyChanged("IsPreviousButtonVisible"); }
        }

        /// <summary>
        /// Carries the outcome key, e.g. "Yes", "Next", "NoRemote", "YesForMultiCode",
        /// "AllDevicesAdded", "Alert", "LastChanceMatch", "Thankyou", "Back" or "Cancel".
        /// </summary>
        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// Filled by Ninject property injection. Both managers are used only from Next and its
        /// callbacks, so they must be injected before Next runs.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// Expects PrivateDevice to have been loaded by StateListChanged, because every branch
        /// reads its IsMultiCode or DeviceId.
        /// </summary>
        public void Next()
        {
            // Cached because DeviceSaveCompleted runs later, after the save message round-trip,
            // and needs the same operation.
            m_AddDeviceOperation = GetStateValue<AddDeviceOperation>(StateType.GlobalState, "/temp/addDeviceOperation");

            if (IsAnswerPositive)
            {
                //User has chosen remote/handy but this might be incorrect because
                //the remote might be a part of a multicode appliance
                if (PrivateDevice.IsMultiCode)
                {
                    // With MultiBrain the multi-code device is not stored here; the step reports
                    // "YesForMultiCode" at once.
                    if (GlobalState.Product.HasCapability(SupportedCapability.MultiBrain))
                    {
                        RaiseOperationComplete(new EventArgs<string>("YesForMultiCode"));
                    }
                    else
                    {
                        // Reads the same state key as the search-result operation type, to get its
                        // Match and search type.
                        var operation = GetStateValue<AddDeviceBySearchResultOperation>(StateType.GlobalState, "/temp/addDeviceOperation");

                        // IsAnswerPositive is true in this branch, so AddToAccountIfMultiCode is
                        // false and the device is stored without being added to the account.
                        var searchDevice = new SearchGlobalDevice
                        {
                            Device = PrivateDevice,
                            DeviceManager = DeviceManager,
                            States = State,
                            GlobalDeviceSearchType = operation.Match.GlobalDeviceSearchType,
                            AddToAccountIfMultiCode = !IsAnswerPositive,
                        };
                        // The result arrives in DeviceSearchCompleted, which maps it to an outcome
                        // key.
                        searchDevice.StoreMultiCodeDevice(operation.Match, DeviceSearchCompleted);
                    }
                }
                else
                {
                    RaiseOperationComplete(new EventArgs<string>("Yes"));
                }
            }
            else
            {

                if (PrivateDevice.IsMultiCode)
                {
                    // In the IR-language-change flow a "no" for a multi-code device either updates
                    // the existing device (incorrect-language fix) or reports "NoRemote".
                    if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                    {
                        if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
                        {
                            UpdateExistingDevice();
                        }
                        else
                        {
                            RaiseOperationComplete(new EventArgs<string>("NoRemote")); 
                        }
                    }
                    else
                    {
                        // The UI is blocked here and released in DeviceSearchCompleted. The
                        // MultiBrain paths below release it in the save callback or before
                        // moving on.
                        RaiseBlockUI();

                        // Clears GlobalLanguageVersionId on the stored match before any save or
                        // public add, so the device gets the default language.
                        SetDefaultLanguageForDevice();

                        if (GlobalState.Product.HasCapability(SupportedCapability.MultiBrain))
                        {
                            // A DeviceId of zero or less means the device has not been saved yet,
                            // so a save is published. A saved device skips straight to "Next".
                            if (PrivateDevice.DeviceId <= 0)
                            {
                                this.AddDevice();
                            }
                            else
                            {
                                RaiseReleaseUI();
                                RaiseOperationComplete(new EventArgs<string>("Next"));
                            }
                        }
                        else
                        {
                            var operation = GetStateValue<AddDeviceBySearchResultOperation>(StateType.GlobalState, "/temp/addDeviceOperation");

                            // IsAnswerPositive is false here, so AddToAccountIfMultiCode is true,
                            // unlike the positive branch above.
                            var searchDevice = new SearchGlobalDevice
                            {
                                Device = PrivateDevice,
                                DeviceManager = DeviceManager,
                                GlobalDeviceManager = GlobalDeviceManager,
                                States = State,
                                GlobalDeviceSearchType = operation.Match.GlobalDeviceSearchType,
                                AddToAccountIfMultiCode = !IsAnswerPositive,
                            };

                            // Puts the device under "/temp/addDevice" before the async add, so
                            // later steps read the same object.
                            State.Global.SetState("/temp/addDevice", PrivateDevice);
                            searchDevice.AddPublicDevice(operation.Match, DeviceSearchCompleted);
                        }
                    }
                }
                else
                {
                    // In the model-number or language fix flows a non-multi-code "no" updates the
                    // device already on the account instead of searching.
                    if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber")
                                   || GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
                    {
                        UpdateExistingDevice();
                    }
                    else
                    {
                        // The UI is released in DeviceSearchCompleted, or in the catch inside
                        // SearchGlobalDevice if the search call throws.
                        RaiseBlockUI();

                        SearchGlobalDevice();
                    }
                }
            }
        }

        /// <summary>
        /// Works on "/temp/selectedDevice", not PrivateDevice. It resets the device to Initial
        /// setup and Hidden, and passes DeviceId as the user state so the callback can find the
        /// account's copy.
        /// </summary>
        private void UpdateExistingDevice()
        {
            UIStateHelper.ShowBusy();

            var device = GlobalState.GetValue<Data.Web.Device>("/temp/selectedDevice");

            GlobalState.SetValue("/temp/addDevice", device);
            device.SetupState = (int)DeviceSetupState.Initial;
            device.State = (int)DeviceState.Hidden;

            var updateUserDeviceOperation = new UpdateUserDeviceOperation
            {
                Device = device,
                ParentAccount = GlobalState.Account.Id
            };

            DeviceManager.UpdateMyDataAsync(updateUserDeviceOperation, UpdateExistingDeviceCompleted, device.DeviceId);
        }

        /// <summary>
        /// Only a response with no error continues. Otherwise the busy indicator is hidden and
        /// nothing else happens.
        /// </summary>
        protected void UpdateExistingDeviceCompleted(System.Collections.Generic.Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            UIStateHelper.HideBusy();

            if (response != null && response.Error == null)
            {

                // Recovers the DeviceId passed as user state in UpdateExistingDevice.
                var existingDeviceId = Convert.ToInt64(response.UserState);

                // Switches the fix flow from the incorrect-model-number state to the
                // model-number-and-no-remote state.
                GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
                GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote", true);
                // Finds the cached account device with the updated id, so it can be replaced by a
                // reset entry.
                var existingDevice = System.Linq.Enumerable.FirstOrDefault(
                    GlobalState.Account.Devices, (d) => d.DeviceId.Equals(existingDeviceId));

                GlobalState.Account.Devices.Remove(existingDevice);

                // The thank-you page is shown only when the device was found in the account's
                // list. With no match the step stays where it is.
                if (existingDevice != null)
                {
                    existingDevice.State = (int)DeviceState.Hidden;
                    existingDevice.SetupState = (int)DeviceSetupState.Initial;
                    // Resets the healed setup state along with State and SetupState, so the cached
                    // copy matches the device just sent for update.
                    existingDevice.HealedSetupState = (int)Data.HarmonyPlatform.DeviceManager.UserDeviceSetupState.Unknown;

                    GlobalState.Account.Devices.Add(existingDevice);
                    Navigate("thankyounext");
                }

            }
        }

        /// <summary>
        /// Does nothing when no operation is stored under "/temp/addDeviceOperation".
        /// </summary>
        private static void SetDefaultLanguageForDevice()
        {
            var operation = GlobalState.GetValue<AddDeviceBySearchResultOperation>("/temp/addDeviceOperation");
            if (operation != null)
            {
                operation.Match.GlobalLanguageVersionId = null;//Set default language
            }
        }

        public void Previous()
        {
            RaiseOperationComplete(new EventArgs<string>("Back"));
        }

        public void Cancel()
        {
            RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        /// <summary>
        /// These three command-state properties always return the default value and ignore
        /// assignments.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get { return default(GuidedFlowCommandState); }
            set { }
        }

        public GuidedFlowCommandState PreviousButtonState
        {
            get { return default(GuidedFlowCommandState); }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get { return default(GuidedFlowCommandState); }
            set { }
        }

        /// <summary>
        /// Runs whenever the state list changes, reloading PrivateDevice from state before the
        /// title and help text are built from it.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();

            // Fills the device's name into the localized secondary-title format string.
            ViewSecondaryTitle = String.Format(Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl.SecondaryTitle, PrivateDevice.Name);

            if (PrivateDevice.IsMultiCode)
            {
                // Multi-code devices get their own explanation of why the question is asked.
                WhyAskingAnswer = Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl.WhyAskingAnswerForMultiCode;
            }
            else
            {
                WhyAskingAnswer = Tasks_Device_AddDevice_GuidedFlowRemoteHandyUserControl.WhyAskingAnswer;
            }
        }


        /// <summary>
        /// Starts an automatic global search for the non-multi-code "no" answer. Its result goes to
        /// DeviceSearchCompleted.
        /// </summary>
        private void SearchGlobalDevice()
        {
            try
            {
                UIStateHelper.ShowBusy();

                var searchDevice = new SearchGlobalDevice
                {
                    Device = PrivateDevice,
                    DeviceManager = DeviceManager,
                    States = State,
                    GlobalDeviceManager = GlobalDeviceManager,
                    GlobalDeviceSearchType = GlobalDeviceSearchType.Auto,
                    AddToAccountIfMultiCode = !IsAnswerPositive,
                };

                searchDevice.Search(DeviceSearchCompleted);
            }
            catch (Exception)
            {
                /* Re-enabling the UI as it was disabled right before the call. Only happens when an exception occurs in the searchDevice.Search method.
                 * Note that the DeviceSearchCompleted callback already re-enables the UI as such we don't have to worry about re-enabling the UI twice
                 */
                RaiseReleaseUI();
            }
        }

        /// <summary>
        /// Releases the UI first, then maps the search result to an outcome key. For example
        /// "Match" gives "Next", "DeviceAdded" gives "AllDevicesAdded", "PrivateMatch" gives
        /// "Alert" and "MultiCodeMatch" gives "YesForMultiCode".
        /// </summary>
        protected void DeviceSearchCompleted(EventArgs<string> e)
        {
            RaiseReleaseUI();
            if (e.Value.Equals("Match"))
            {
                var eventArgs = new EventArgs<string>("Next");
                RaiseOperationComplete(eventArgs);
            }
            else if (e.Value.Equals("DeviceAdded"))
            {
                var eventArgs = new EventArgs<string>("AllDevicesAdded");
                RaiseOperationComplete(eventArgs);
            }
            else if (e.Value.Equals("PrivateMatch"))
            {
                var eventArgs = new EventArgs<string>("Alert");
                RaiseOperationComplete(eventArgs);
            }
            else if (e.Value.Equals("MultiCodeMatch"))
            {
                var eventArgs = new EventArgs<string>("YesForMultiCode");
                RaiseOperationComplete(eventArgs);
            }
            else if (e.Value.Equals("LastChanceMatch"))
            {
                // A last-chance match switches the add flow to the Fix path before the next page
                // is chosen.
                State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.Fix);
                // Device types with inputs go on to the "LastChanceMatch" page. Types without
                // inputs are completed here.
                if (CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(PrivateDevice.DeviceType))
                {
                    var eventArgs = new EventArgs<string>("LastChanceMatch");
                    RaiseOperationComplete(eventArgs);
                }
                else
                {
                    // An already saved device (DeviceId above zero) finishes without a save. An
                    // unsaved one publishes a save whose callback is DeviceAdded.
                    if (PrivateDevice.DeviceId > 0)
                    {
                        DeviceAdded("true");
                    }
                    else
                    {
                        UIStateHelper.ShowBusy();
                        Messenger.Publish(new SaveDeviceRequestMessage { CallBack = DeviceAdded, State = State });
                    }
                }
            }
            else
            {
                // Any other result value is reported as a NotSupportedException through the global
                // event, and no outcome is raised.
                RaiseGlobalEvent(new NotSupportedException("Unexpected event"));
            }
            // Runs after every branch, hiding any busy indicator left from the search.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Ignores the save result and always reports "Thankyou".
        /// </summary>
        private void DeviceAdded(string result)
        {
            UIStateHelper.HideBusy();

            var args = new EventArgs<string>("Thankyou");
            RaiseOperationComplete(args);
        }

        /// <summary>
        /// Stores the match's language version, then asks for the device's input type in the
        /// account's country. The answer arrives in GetDeviceInputTypeCompleted.
        /// </summary>
        protected void SetDeviceInputType(PublicDeviceSearchMatch deviceMatch)
        {
            GlobalState.SetValue("temp/globalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
            var deviceId = new DeviceId { Value = deviceMatch.Id.Value, IsPersisted = deviceMatch.Id.IsPersisted };
            GlobalDeviceManager.GetDeviceInputTypeAsync(deviceId, GlobalState.Account.Properties.CountryType, GetDeviceInputTypeCompleted, null);
        }

        /// <summary>
        /// Creates InputFeature if the device has none, stores the input type, and writes the
        /// device back to "/temp/addDevice". Then it picks the outcome key from the answer.
        /// </summary>
        protected void GetDeviceInputTypeCompleted(Data.Web.InputType inputType, ResponseData responseData)
        {
            PrivateDevice.InputFeature = PrivateDevice.InputFeature ?? new InputFeature();
            PrivateDevice.InputFeature.InputType = inputType;
            State.Global.SetState("/temp/addDevice", PrivateDevice);
            UIStateHelper.HideBusy();

            if (IsAnswerPositive)
            {
                //User has chosen remote/handy but this might be incorrect because
                //the remote might be a part of a multicode appliance
                RaiseOperationComplete(new EventArgs<string>("YesForMultiCode"));
            }
            else
            {
                //There is only one option, so the solution found should be used
                RaiseOperationComplete(new EventArgs<string>("Next"));
            }
        }

        /// <summary>
        /// Releases the UI and reports "Yes", ignoring the save result.
        /// </summary>
        private void SaveCompleted(string result)
        {
            RaiseReleaseUI();
            RaiseOperationComplete(new EventArgs<string>("Yes"));
        }

        /// <summary>
        /// The null check avoids raising the event when nothing is subscribed.
        /// </summary>
        private void RaiseOperationComplete(EventArgs<string> e)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, e);
            }
        }

        /// <summary>
        /// Publishes a save request for the current state. DeviceSaveCompleted continues the flow
        /// once the save is done.
        /// </summary>
        private void AddDevice()
        {

            UIStateHelper.ShowBusy();
            Messenger.Publish(new SaveDeviceRequestMessage { CallBack = DeviceSaveCompleted, State = State });
            
        }

        /// <summary>
        /// Only an AddDeviceBySearchResultOperation goes on to the input-type lookup. For other
        /// operation kinds the UI is released and no outcome is raised.
        /// </summary>
        private void DeviceSaveCompleted(string result)
        {
            RaiseReleaseUI();
            if (m_AddDeviceOperation is AddDeviceBySearchResultOperation)
            {
                var operation = ((AddDeviceBySearchResultOperation)(m_AddDeviceOperation));
                var deviceMatch = operation.Match;
                GlobalState.SetValue("temp/globalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
                var deviceId = new DeviceId { Value = deviceMatch.Id.Value, IsPersisted = deviceMatch.Id.IsPersisted };
                GlobalDeviceManager.GetDeviceInputTypeAsync(deviceId, GlobalState.Account.Properties.CountryType, GetDeviceInputTypeCompleted, null);
            }
        }
    }
}
