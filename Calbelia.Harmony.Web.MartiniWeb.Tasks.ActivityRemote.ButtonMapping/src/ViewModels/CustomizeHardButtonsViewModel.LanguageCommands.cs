using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// Mode, service calls and mapping counts of the hard button customization.
    /// </summary>
    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        /// <summary>
        /// The item chosen for customization (a Device or an Activity) sets the mode, the devices
        /// whose commands are offered and the title.
        /// </summary>
        protected void InitializeModeAndTitle()
        {
            Device device = GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem");
            ObservableCollection<Device> devices = new ObservableCollection<Device>();

            if (device != null)
            {
                m_CurrentMode = ButtonCustomizationMode.Device;
                m_Activity = null;
                IsActivityCustomization = false;
                devices.Add(device);
                HeaderText = device.Name;
            }
            else
            {
                m_Activity = GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem");
                if (m_Activity == null)
                {
                    throw new NullReferenceException("Selected Item can't be null.");
                }

                m_CurrentMode = ButtonCustomizationMode.Activity;
                IsActivityCustomization = true;
                if (m_Activity.ParticipatingDeviceIds != null)
                {
                    foreach (long deviceId in m_Activity.ParticipatingDeviceIds)
                    {
                        Device participatingDevice = GlobalState.Account.GetDeviceById(deviceId);
                        if (participatingDevice != null && !devices.Contains(participatingDevice))
                        {
                            devices.Add(participatingDevice);
                        }
                    }
                }
                HeaderText = m_Activity.Name;
            }

            Devices = devices;
            DeviceGroupItems = new ObservableCollection<DeviceGroupItem>(devices.Select(d => new DeviceGroupItem { ItemObject = d }));
            if (m_CurrentMode.Equals(ButtonCustomizationMode.Device))
            {
                // the device chosen for customization is the one whose commands are offered
                SelectedDeviceGroupItem = DeviceGroupItems[0];
            }
        }

        /// <summary>
        /// Leaves the buttons as they were saved, back to where the task was opened from.
        /// </summary>
        public void HandleCancelClick()
        {
            GlobalState.RemoveValue("temp/buttoncustomizationselecteditem");
            Navigate("cancel");
        }

        /// <summary>
        /// Loads the commands of every listed device that has an id into the command store.
        /// </summary>
        protected void GetLanguageCommands(Action<ResponseData> callback)
        {
            ObservableCollection<DeviceId> deviceIds = new ObservableCollection<DeviceId>();
            if (m_Devices != null)
            {
                foreach (Device device in m_Devices.Where(d => d.Id != null))
                {
                    deviceIds.Add(device.Id);
                }
            }

            CommandStore.LoadStore(deviceIds, callback);
        }

        /// <summary>
        /// Each device gets its commands from the store, sorted as the command list shows them.
        /// </summary>
        protected void OnGetLanguageCommandsCompleted(ResponseData data)
        {
            if (IsValidResponseData(data))
            {
                if (m_Devices != null)
                {
                    foreach (Device device in m_Devices.Where(d => d.Id != null))
                    {
                        device.LanguageCommands = SortLanguageCommands(CommandStore.GetCommands(device.Id));
                    }
                }
            }
            else
            {
                LogErrorAndThrowException(data);
            }
        }

        /// <summary>
        /// Commands in name order; a missing list gives an empty one.
        /// </summary>
        protected ObservableCollection<LanguageCommand> SortLanguageCommands(ObservableCollection<LanguageCommand> commands)
        {
            if (commands == null)
            {
                return new ObservableCollection<LanguageCommand>();
            }

            return new ObservableCollection<LanguageCommand>(commands.OrderBy(c => c.Name, StringComparer.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// The root button map of the active surface holds the home-control mappings of the hard
        /// buttons.
        /// </summary>
        protected void GetRootButtonMap()
        {
            ButtonMappingStore.GetRootButtonMapForSurface((RootButtonMap rootButtonMap, ResponseData data) =>
            {
                if (IsValidResponseData(data))
                {
                    RootButtons = rootButtonMap != null ? rootButtonMap.Buttons : null;
                    DetermaineHCButtonMaps();
                }
                else
                {
                    LogErrorAndThrowException(data);
                }
            });
        }

        /// <summary>
        /// Assigns the pending command or sequence to the selected rocker after the user agreed,
        /// or when a rocker already holds a non home-control mapping; the other home-control
        /// buttons then lose their home-control mapping.
        /// </summary>
        protected void ProceedWithRockerButtonsChanges()
        {
            IsRockersMappingPopupOpen = false;
            ButtonCommandPressActionMessage message = buttonCommandPressActionMessage;
            buttonCommandPressActionMessage = null;

            if (message == null)
            {
                return;
            }

            if (message.LanguageCommand != null)
            {
                ModifyHardButtonAssignment(selectedUIButton, message.LanguageCommand, message.CommandPressAction);
            }
            else
            {
                ModifyHardButtonAssignment(selectedUIButton, message.Sequence, message.CommandPressAction);
            }

            UnmapHCButtonMapsWithHCMapping();
        }

        protected bool IsValidResponseData(ResponseData data)
        {
            if (data.Error == null && !data.Cancelled)
            {
                return true;
            }

            return false;
        }

        private void LogErrorAndThrowException(ResponseData responseData)
        {
            UIStateHelper.HideBusy();
            string message = responseData.Error != null ? responseData.Error.Message : "Cancelled";
            ClientSideLogger.Log(TargetOperation.GetActivityButtonMapping, UserEventType.Exception, TargetType.RestService,
                SubType.Customize, new NameValuePair { Name = "Error", Value = message },
                new NameValuePair { Name = "data.Cancelled", Value = responseData.Cancelled.ToString() });

            throw new Exception(message);
        }

        /// <summary>
        /// How many hard buttons of the remote picture run the command (by name and device) or
        /// the sequence (by id), on short and long press.
        /// </summary>
        private int GetActionMappingCount(string commandName, object deviceId, long sequenceId)
        {
            int count = 0;
            if (UIButtons == null)
            {
                return count;
            }

            foreach (UIButton uiButton in UIButtons.Where(b => b.ButtonMap != null))
            {
                if (IsActionMatching(uiButton.ButtonMap.ButtonAction, commandName, deviceId, sequenceId))
                {
                    count++;
                }

                if (IsActionMatching(uiButton.ButtonMap.ButtonLongPressAction, commandName, deviceId, sequenceId))
                {
                    count++;
                }
            }

            return count;
        }

        private static bool IsActionMatching(AbstractButtonAction action, string commandName, object deviceId, long sequenceId)
        {
            ButtonCommandAction commandAction = action as ButtonCommandAction;
            if (commandAction != null)
            {
                return !string.IsNullOrEmpty(commandName) && commandName.Equals(commandAction.CommandName)
                    && object.Equals(commandAction.DeviceId, deviceId);
            }

            ButtonSequenceAction sequenceAction = action as ButtonSequenceAction;
            return sequenceAction != null && sequenceId != 0L && sequenceAction.SequenceId == sequenceId;
        }

        /// <summary>
        /// Whether the button runs the command of that name on short or long press.
        /// </summary>
        private bool IsCommandMappedToUIButton(string commandName, UIButton uiButton)
        {
            if (uiButton == null || uiButton.ButtonMap == null)
            {
                return false;
            }

            ButtonCommandAction shortPress = uiButton.ButtonMap.ButtonAction as ButtonCommandAction;
            ButtonCommandAction longPress = uiButton.ButtonMap.ButtonLongPressAction as ButtonCommandAction;

            return (shortPress != null && shortPress.CommandName == commandName)
                || (longPress != null && longPress.CommandName == commandName);
        }

        /// <summary>
        /// Buttons whose mapping of the deleted command is already saved in the shown button map
        /// must have it removed on the server; unsaved ones are only cleared here.
        /// </summary>
        private bool IsRemoveCommandsButtonList(List<UIButton> buttons, string commandName)
        {
            return CurrentButtonMap != null && CurrentButtonMap.ButtonMapId != null && CurrentButtonMap.Buttons != null
                && buttons.Any(b => CurrentButtonMap.Buttons.Contains(b.ButtonMap) && IsCommandMappedToUIButton(commandName, b));
        }

        /// <summary>
        /// Removes the saved mappings of the deleted command on the server, then reads the maps
        /// again; OnUserButtonMappingsRefreshCompleted gives the kept buttons their actions back.
        /// </summary>
        private void StoreRemovedCommandsButtonList(List<UIButton> buttons, string commandName)
        {
            UIStateHelper.ShowBusy();
            ButtonMappingStore.DeleteTaughtCommandButtonMaps(new ObservableCollection<string> { commandName }, (ResponseData data) =>
            {
                if (!IsValidResponseData(data))
                {
                    LogErrorAndThrowException(data);
                }

                buttons.ForEach(b => { b.ButtonMap = null; });

                var deviceIds = new ObservableCollection<AbstractId>();
                var activityIds = new ObservableCollection<AbstractId>();
                PopulateDeviceAndActivityIds(ref deviceIds, ref activityIds);
                ButtonMappingStore.GetUserButtonMappings(deviceIds, activityIds, OnUserButtonMappingsRefreshCompleted);
            });
        }
    }
}
