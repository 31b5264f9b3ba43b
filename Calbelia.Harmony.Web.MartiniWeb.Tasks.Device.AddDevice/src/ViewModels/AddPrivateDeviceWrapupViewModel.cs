/*
 * View model for the wrap-up page shown after a private device is added or fixed. It reads and
 * clears string-keyed GlobalState flags to decide what the page says and what Next does.
 * StateListChanged builds the header text and the displayed device, and in the no-remote fix flow
 * it pushes an update of the selected device. HandleNextClick then takes one of three paths:
 * publish a replace request, fetch the device and patch its state into the account list in
 * GetDeviceCompleted, or publish a save request whose callback navigates. ResetConfirmIRFlow must
 * run only after the teach-commands-skipped flag has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// Holds no flow state of its own beyond the two bound properties; every decision reads
    /// GlobalState at the moment it runs, so flags changed between calls change the outcome.
    /// </summary>
    public class AddPrivateDeviceWrapupViewModel : ViewModel
    {
        private string m_UsingDeviceText;

        private Web.Data.Web.DeviceEx m_PrivateDevice;

        /// <summary>
        /// Filled by Ninject property injection, so it is set after the constructor runs and must
        /// not be used there.
        /// </summary>
        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        #region Properties
        public string UsingDeviceText
        {
            get { return m_UsingDeviceText; }
            set
            {
                m_UsingDeviceText = value;
                RaisePropertyChanged("UsingDeviceText");
            }
        }

        public DeviceEx PrivateDevice
        {
            get { return m_PrivateDevice; }
            set
            {
                m_PrivateDevice = value;
                RaisePropertyChanged("PrivateDevice");
            }
        }

        /// <summary>
        /// The language fix flow gets the "fixed" title and every other flow gets the add-device
        /// title.
        /// </summary>
        public string HeaderTextTitle
        {
            get
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
                    return Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.FixedDeviceHeaderTitle;
                return Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.AddDeviceHeaderText;
            }
        }

        #endregion

        #region Event handlers
        public void HandleNextClick()
        {
            UIStateHelper.ShowBusy();
            // Captured before any branch because only the fetch branch uses it, and
            // StateListChanged may already have overwritten /temp/addDevice with the selected
            // device in the no-remote flow.
            var existingDeviceId = GlobalState.GetValue<Device>("/temp/addDevice").Id;

            GlobalState.GetValue<Device>("/temp/addDevice");
            // The no-remote flag outranks the model-number flag: with both set, control falls to
            // the fetch branch instead of the replace request.
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") && !GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote")) // user is correcting model number
            {
                RaiseOnDeviceReplaced();
            }
            else if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote") ||
                GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
            {
                // State goes along as the call's user state and the result arrives in
                // GetDeviceCompleted, which does the flag reset, hides the busy indicator and
                // navigates.
                WebDeviceManager.GetDeviceAsync(existingDeviceId,
                                                GetDeviceCompleted,
                                                State);
                // Returning here keeps the busy indicator up until GetDeviceCompleted runs.
                return;
            }
            else
            {
                // the device told its type and how it switches its inputs is saved, as this page tells
                Messenger.Publish(new Library.Common.GlobalMessages.SaveDeviceRequestMessage
                {
                    State = State,
                    CallBack = result =>
                    {
                        // The save result is not inspected; the callback always hides the busy
                        // indicator and moves to the "next" view.
                        UIStateHelper.HideBusy();
                        Navigate(NavigationController.ResolveNavigation(this, "next"));
                    }
                });
            }
            
            // The fetch branch returns early; GetDeviceCompleted runs this reset after it has read
            // the teach-commands-skipped flag.
            ResetConfirmIRFlow();
        }

        /// <summary>
        /// Acts only when confirmIRFlow is set; otherwise the teach-commands-skipped flag is left
        /// as it was.
        /// </summary>
        private void ResetConfirmIRFlow()
        {
            if (GlobalState.GetValue<bool>("/martiniWeb/confirmIRFlow"))
            {
                GlobalState.SetValue<bool>("/martiniWeb/confirmIRFlow", false);
                GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped", false);
            }
        }

        protected void GetDeviceCompleted(Device result, ResponseData responseData)
        {
            // On a null device or an error the page stays put: flags are reset and busy is hidden,
            // but nothing is navigated.
            if (result == null || (responseData != null && responseData.Error != null))
            {
                ResetConfirmIRFlow();
                UIStateHelper.HideBusy();
                return;
            }
            // Matches on Id, not DeviceId. When no account device matches, the fetched device is
            // not added to the account.
            var device = GlobalState.Account.Devices.ToList().FirstOrDefault(accountDevice => accountDevice.Id.Equals(result.Id));

            if (device != null)
            {
                // Chooses the state fields for the fetched copy. No-remote copies State and
                // SetupState from the account entry with HealedSetupState -1; language fix with
                // commands taught gives 2, 3, 1; language fix with commands skipped gives 2, 3,
                // -1; any other flow copies both values with HealedSetupState 1.
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote"))
                {
                    result.State = device.State;
                    result.SetupState = device.SetupState;
                    result.HealedSetupState = -1;
                }
                else if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage") &&
                    !GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped"))
                {
                    result.State = 2;
                    result.SetupState = 3;
                    result.HealedSetupState = 1;
                }
                else if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage") &&
                    GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped"))
                {
                    result.State = 2;
                    result.SetupState = 3;
                    result.HealedSetupState = -1;
                }
                else
                {
                    result.State = device.State;
                    result.SetupState = device.SetupState;
                    result.HealedSetupState = 1;
                }
                // Remove then Add swaps in the fetched object, which ends up at the end of the
                // list.
                GlobalState.Account.Devices.Remove(device);
                GlobalState.Account.Devices.Add(result);
            }
            // Runs after the skipped flag has been read by the branches above.
            ResetConfirmIRFlow();
            UIStateHelper.HideBusy();

            // Repeats the test from HandleNextClick, read again after the asynchronous fetch.
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") && !GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote")) // user is correcting model number
            {
                RaiseOnDeviceReplaced();
            }
            else
            {
                Navigate(NavigationController.ResolveNavigation(this, "next"));
            }
        }

        private void RaiseOnDeviceReplaced()
        {
            // The replace request carries ids taken from the stored info. Neither branch hides the
            // busy indicator or navigates.
            ReplaceDevicesInfo info = GlobalState.GetValue<ReplaceDevicesInfo>("/martiniWeb/replaceDeviceInfo");
            if (info != null)
            {
                Messenger.Publish(new ReplaceDeviceRequest() { ExistingDeviceId = info.ExistingDeviceId, ReplacementDeviceId = info.ReplacementDeviceId });
            }
            else
            {
                //report the error which show something wrong happend in the flow.
                ClientSideLogger.Log(TargetOperation.Update,
                                    UserEventType.Action,
                                    TargetType.Status,
                                    SubType.Error,
                                    new NameValuePair[] { 
                                        new NameValuePair
                                        {
                                            Name = "Message",
                                            Value = "UserAccountDirector: Error occured while healing the activity and button maps after adding the replacement device."
                                        }
                                    });
            }
        }

        private void UpdateExistingDevice()
        {
            UIStateHelper.ShowBusy();
            Device existingDevice = GlobalState.GetValue<Device>("/temp/selectedDevice");
            // Storing the selected device as /temp/addDevice makes HandleNextClick later fetch
            // this device by its Id.
            GlobalState.SetValue<Device>("/temp/addDevice", existingDevice);
            // Both values are set to 1 on the local object before it is sent, so the account list
            // sees them whether or not the update succeeds.
            existingDevice.SetupState = 1;
            existingDevice.State = 1;

            var updateUserDeviceOperation = new UpdateUserDeviceOperation()
            {
                Device = existingDevice,
                ParentAccount = GlobalState.Account.Id
            };

            // The device's DeviceId is passed as the user state; the completion reads it back from
            // response.UserState.
            WebDeviceManager.UpdateMyDataAsync(updateUserDeviceOperation, UpdateExistingDeviceCompleted, existingDevice.DeviceId);
        }

        protected void UpdateExistingDeviceCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            // On a null response or an error this only hides the busy indicator.
            if (response != null && response.Error == null)
            {
                //update the existing device HealedSetupState
                long existingDeviceId = Convert.ToInt64(response.UserState);
                // Matches on DeviceId, the value sent as user state. For example, a UserState of
                // 42 converts to 42L and selects the account device whose DeviceId is 42.
                Device existingDevice = GlobalState.Account.Devices.FirstOrDefault(d => d.DeviceId.Equals(existingDeviceId));
                GlobalState.Account.Devices.Remove(existingDevice);
                if (existingDevice != null)
                {
                    // HealedSetupState becomes -1, and the entry is moved to the end of the
                    // account list.
                    existingDevice.HealedSetupState = -1;
                    GlobalState.Account.Devices.Add(existingDevice);
                    UIStateHelper.HideBusy();
                }
            }
            UIStateHelper.HideBusy();
        }

        #endregion

        #region Event declarations

        // Event declaration for signalling all operations are complete and it's okay for the host presenter to move to the next view
        public event EventHandler<EventArgs<string>> OperationComplete;

        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null invocation.
            var handler = OperationComplete;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Constructors

        public AddPrivateDeviceWrapupViewModel()
        {
            // Removing the handler before adding it keeps this view model from being registered
            // twice for the same message.
            Messenger.Unsubscribe<CloseViewRequestMessage>(OnViewCloseRequest);
            Messenger.Subscribe<CloseViewRequestMessage>(
                OnViewCloseRequest);
        }
        #endregion

        #region Protected methods

        protected override void StateListChanged()
        {
            base.StateListChanged();

            #region Initialize state

            //clear guided flow flag if it's there
            State[StateType.GlobalState].SetState("/martiniWeb/isGuided", false);
            Device tempDevice = DeviceOperationHelper.GetTempDeviceFromState();
            
            // The no-remote flag is tested first and so takes precedence; the language flow then
            // picks the skipped or taught text. Each uses the selected device's name when one is
            // stored and plain text otherwise.
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote"))
            {
                Device selectedDevice = GlobalState.GetValue<Device>("temp/selectedDevice");
                if(selectedDevice != null)
                    UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.NoRemoteHeaderFriendlyText, selectedDevice.Name);
                else
                    UsingDeviceText = Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.NoRemoteHeaderText;
            }
            else if(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
            {
                Device selectedDevice = GlobalState.GetValue<Device>("temp/selectedDevice");
                if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped"))
                {
                    if (selectedDevice != null)
                        UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.RemoteCommandsSkippedFriendlyText, selectedDevice.Name);
                    else
                        UsingDeviceText = Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.RemoteCommandsSkippedText;
                }
                else
                {
                    if (selectedDevice != null)
                        UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.RemoteCommandsFriendlyText, selectedDevice.Name);
                    else
                        UsingDeviceText = Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.RemoteCommandsText;
                }
            }
            else if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") ||
                GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage"))
            {
                // Reached for the model-number flow alone, since the language flag was already
                // handled above.
                UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.FixedDeviceHeaderText, tempDevice.Name);
            }
            else
            {
                UsingDeviceText = String.Format(Tasks_Device_AddDevice_AddPrivateDeviceWrapupView.HeaderText1, 
                                                tempDevice.Name);
            }

            
            var imgPath = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            // The displayed device wraps the temp device read above, with image paths resolved
            // against the global asset path.
            PrivateDevice = new DeviceEx(tempDevice) { AssetsPath = imgPath };

            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote"))
            {
                // Runs after PrivateDevice is built, and again on every state-list change while
                // the no-remote flag is set, sending one update request each time.
                UpdateExistingDevice();
            }
            #endregion
        }

        #endregion

        public void OnViewCloseRequest(CloseViewRequestMessage message)
        {
            // Clearing the model-number flag keeps a later Next or fetch completion from taking
            // the replace-request path.
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
            UIStateHelper.HideBusy();
            Navigate(NavigationController.ResolveNavigation(this, "next"));
        }
    }
}
