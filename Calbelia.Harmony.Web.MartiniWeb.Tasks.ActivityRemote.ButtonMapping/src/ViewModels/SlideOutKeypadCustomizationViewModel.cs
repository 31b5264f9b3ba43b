using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Calbelia.Harmony.Web.Library.Models.Device;

    /// <summary>
    /// View model of SlideOutKeypadCustomizationView: the slide-out keypad's buttons of the device
    /// being customized, and the device's commands dropped on them.
    /// </summary>
    public class SlideOutKeypadCustomizationViewModel : ViewModel
    {
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        /// <summary>
        /// The device whose keypad is customized.
        /// </summary>
        protected Device DeviceInfo { get; set; }

        /// <summary>
        /// The activity whose keypad is customized (the customer-support start gives one), else null.
        /// </summary>
        protected Activity Activity { get; set; }

        /// <summary>
        /// Reads the device's button map and commands: the keypad buttons go to the keypad control
        /// and the commands to the command list.
        /// </summary>
        public void Initialize()
        {
            DeviceInfo = GlobalState.GetValue<Device>("temp/buttoncustomizationselecteditem");
            Activity = DeviceInfo == null ? GlobalState.GetValue<Activity>("temp/buttoncustomizationselecteditem") : null;
            UIStateHelper.ShowBusy();

            var deviceIds = new ObservableCollection<AbstractId>();
            var activityIds = new ObservableCollection<AbstractId>();
            if (Activity != null)
            {
                // the activity's map, with the commands of its first device
                activityIds.Add(Activity.Id);
                DeviceInfo = GlobalState.Account.Devices.First(d => d.Id.Equals(Activity.Roles.First().DeviceId));
            }
            else
            {
                deviceIds.Add(DeviceInfo.Id);
            }
            ButtonMappingStore.GetUserButtonMappings(deviceIds, activityIds, (buttonMaps, response) =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                    return;
                }
                if (response.Cancelled || buttonMaps == null || buttonMaps.Count == 0)
                {
                    return;
                }

                ButtonMappingStore.CurrentButtonMap = buttonMaps[0];
                var keypadButtons = new ObservableCollection<KeypadButton>();
                foreach (SlideOutKeypadButton button in buttonMaps[0].Buttons.OfType<SlideOutKeypadButton>())
                {
                    var action = button.ButtonAction as ButtonCommandAction;
                    keypadButtons.Add(new KeypadButton
                    {
                        ButtonMap = button,
                        PathKey = button.ButtonKey,
                        IsDroppable = true,
                        KeypadCommand = action != null ? action.CommandName : button.ButtonKey
                    });
                }
                Messenger.Publish(new KeypadButtonsPopulatedMessage { KeypadButtons = keypadButtons });
            });

            WebDeviceManager.GetCommandsAsync(new ObservableCollection<DeviceId> { DeviceInfo.Id }, (Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands, ResponseData response) =>
            {
                if (response.Error == null && !response.Cancelled && commands != null && commands.Count > 0)
                {
                    Messenger.Publish(new LanguageCommandsRetrievedMessage(commands.Values.First(), DeviceInfo));
                }
            }, null);
        }

        /// <summary>
        /// The command dropped on the keypad button becomes its action, and the device's button map
        /// is saved with it.
        /// </summary>
        public void ModifyKeypadButtonAssignment(KeypadButton button, LanguageCommand command)
        {
            if (button == null || command == null || button.ButtonMap == null)
            {
                return;
            }

            button.ButtonMap.ButtonAction = new ButtonCommandAction { CommandName = command.Name, DeviceId = command.DeviceId, FunctionId = command.FunctionId };
            button.CommandTransportType = command.TransportType;
            button.KeypadCommand = command.Name;

            UIStateHelper.ShowBusy();
            System.Action<ResponseData> saved = response =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                }
                else if (DeviceOperationHelper.IsFlaskIntegrationFlow())
                {
                    // the outside application's flow ends where the key is saved, as the other button pages end it
                    FlaskIntegrationHelper.TerminateOperation();
                }
            };
            if (Activity != null)
            {
                ButtonMappingStore.SaveButtonMapsAsync(Activity.Id, ButtonMappingStore.CurrentButtonMap.Buttons, saved);
            }
            else
            {
                ButtonMappingStore.SaveButtonMapsAsync(DeviceInfo.Id, ButtonMappingStore.CurrentButtonMap.Buttons, saved);
            }
        }
    }
}
