/*
 * Decides how a command chosen for the selected hard button is applied, and fills in the
 * short-press and long-press texts for buttons that have a root-level mapping. FillHCMapping looks
 * up the button in RootButtons, sets selectedHCDevice and both display texts, and
 * HandleButtonCommandPressAction later reads those values. A rocker or HC button that already has
 * a root mapping and no AV command gets a confirmation step first. For these buttons the incoming
 * message is kept in buttonCommandPressActionMessage so the assignment is not lost while that step
 * runs. Every other case goes straight to ModifyHardButtonAssignment.
 */
using System;
using System.Globalization;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class CustomizeHardButtonsViewModel : ViewModel
    {
        /// <summary>
        /// Messages with a LanguageCommand go through the rocker and HC checks, and messages
        /// without one assign message.Sequence directly. All checks use the selected button, not a
        /// button carried in the message.
        /// </summary>
        public void HandleButtonCommandPressAction(ButtonCommandPressActionMessage message)
        {
            if (message.LanguageCommand != null)
            {
                // A rocker needs confirmation only when it has a root mapping, has no ButtonAction
                // on its own map, and has no AV command for the requested press type.
                if (IsRockerButton(selectedUIButton) && HasHCRootButtonMapping(selectedUIButton) && selectedUIButton.ButtonMap.ButtonAction == null && !HasAVCommandMapping(selectedUIButton,message.CommandPressAction))
                {
                    // If RockersHavingHEMapping returns any entry, the rocker changes are applied
                    // without the popup. Otherwise the popup opens, and the message stays stored
                    // for whatever closes it.
                    if (RockersHavingHEMapping().Count > 0)
                    {
                        buttonCommandPressActionMessage = message;
                        ProceedWithRockerButtonsChanges();
                    }
                    else
                    {
                        buttonCommandPressActionMessage = message;
                        IsRockersMappingPopupOpen = true;
                    }
                }
                else
                {
                    // selectedHCDevice comes from FillHCMapping, and checking it for null here
                    // keeps the Name lookups in the two alert formats below from failing.
                    if (selectedHCDevice != null && IsHCButton(selectedUIButton) && HasHCRootButtonMapping(selectedUIButton) && selectedUIButton.ButtonMap.ButtonAction == null && !HasAVCommandMapping(selectedUIButton,message.CommandPressAction))
                    {
                        buttonCommandPressActionMessage = message;
                        HCMappingAlertText1 = string.Format(HardButtonsView.HCMappingAlertText1, selectedHCDevice.Name);
                        HCMappingAlertText2 = string.Format(HardButtonsView.HCMappingAlertText2, selectedHCDevice.Name);
                        IsHCMappingPopupOpen = true;
                    }
                    else
                    {
                        ModifyHardButtonAssignment(selectedUIButton, message.LanguageCommand, message.CommandPressAction);
                    }
                }
            }
            else
            {
                // A sequence skips every rocker and HC check.
                ModifyHardButtonAssignment(selectedUIButton, message.Sequence, message.CommandPressAction);
            }
        }
        public void HandleButtonMapsUpdatedMessage(ButtonMapsUpdatedMessage message)
        {
            if (message != null && message.UpdatedButtonMaps != null && ButtonMappingStore != null)
            {
                // Only the first ActivityButtonMap in the update is passed on. If there is none,
                // FirstOrDefault passes null.
                ButtonMappingStore.UpdateCurrentButtonMap(message.UpdatedButtonMaps.FirstOrDefault(b => b is ActivityButtonMap));
            }
        }
        private bool IsYellowButtonWithHueConfiguration(UIButton uiButton)
        {
            // Both keys are lower-cased, so "Yellow" and "yellow" match, and
            // HueConfiguredForYellowButton must also be set.
            return uiButton != null && uiButton.PathKey != null && uiButton.PathKey.ToLower().Equals(YellowButtonKey.ToLower()) && HueConfiguredForYellowButton;
        }
        private void FillRootButtonMaps()
        {
            // The root button map is loaded only when the product reports the HandyButton
            // capability, so RootButtons may stay null otherwise.
            if (GlobalState.Product.HasCapability(SupportedCapability.HandyButton, false))
            {
                GetRootButtonMap();
            }
        }
        private bool IsHCButton(UIButton uiButton)
        {
            return uiButton != null && uiButton.PathKey != null && HomeControlButtonKeys.Contains(uiButton.PathKey);
        }
        private bool IsRockerButton(UIButton uiButton)
        {
            return uiButton != null && uiButton.PathKey != null && RockerButtonKeys.Contains(uiButton.PathKey);
        }
        private bool HasHCRootButtonMapping(UIButton uiButton)
        {
            if (RootButtons == null || uiButton == null)
            {
                return false;
            }
            // The match is case-insensitive between ButtonKey and PathKey, and only
            // HardRemoteButton entries are considered.
            return RootButtons.FirstOrDefault(mb => mb is HardRemoteButton && (mb as HardRemoteButton).ButtonKey.ToLower() == uiButton.PathKey.ToLower()) != null;
        }
        private bool HasAVCommandMapping(UIButton uiButton, ButtonCommandPressActionMessage.ButtonPressAction buttonPressAction)
        {
            if (uiButton == null)
            {
                return false;
            }
            // For short press or both, any action other than a home-control or program action
            // counts as an AV command. Long press also requires the two display texts to be equal,
            // and any other press value returns false.
            switch (buttonPressAction)
            {
                case ButtonCommandPressActionMessage.ButtonPressAction.CommandShortPress:
                case ButtonCommandPressActionMessage.ButtonPressAction.CommandBoth:
                    return uiButton.ButtonMap.ButtonAction != null && !(uiButton.ButtonMap.ButtonAction is ButtonHomeControlAction) && !(uiButton.ButtonMap.ButtonAction is ButtonProgramAction);
                case ButtonCommandPressActionMessage.ButtonPressAction.CommandLongPress:
                    return uiButton.ButtonMap.ButtonAction != null && !(uiButton.ButtonMap.ButtonAction is ButtonHomeControlAction) && !(uiButton.ButtonMap.ButtonAction is ButtonProgramAction) && ButtonLongPressDisplayText == ButtonShortPressDisplayText ;
            }
            return false;
        }
        private void FillHCMapping(UIButton uiButton)
        {
            if (RootButtons != null && uiButton != null)
            {
                // This uses the same lookup as HasHCRootButtonMapping, so the two agree on which
                // buttons have a root mapping.
                AbstractRemoteButton rootButtonMap = RootButtons.FirstOrDefault(mb => mb is HardRemoteButton && (mb as HardRemoteButton).ButtonKey.ToLower() == uiButton.PathKey.ToLower());
                if (rootButtonMap != null)
                {
                    string deviceName = null;
                    // The converter parameter chooses what is returned: "device" gives the device,
                    // and "shortpress" or "longpress" gives that text.
                    selectedHCDevice = new HCButtonConverter().Convert(rootButtonMap, null, "device", CultureInfo.CurrentCulture) as Device;
                    // The device name is added in parentheses, so a short text "Lights On" with
                    // device "Hall" becomes "Lights On (Hall)", and nothing is added when the name
                    // is empty.
                    deviceName = (selectedHCDevice != null && !string.IsNullOrEmpty(selectedHCDevice.Name)) ? " (" + selectedHCDevice.Name + ")" : string.Empty;             
                    ButtonShortPressDisplayText = Convert.ToString(new HCButtonConverter().Convert(rootButtonMap, null, "shortpress", CultureInfo.CurrentCulture)) + deviceName;
                    ButtonLongPressDisplayText = Convert.ToString(new HCButtonConverter().Convert(rootButtonMap, null, "longpress", CultureInfo.CurrentCulture)) + deviceName;
                    
                    IsAssignNoneButtonEnable = true;
                    return;
                }
                // If no root mapping is found, both texts show the no-command text and the
                // assign-none button is turned off.
                ButtonShortPressDisplayText = HardButtonsView.NoCommandText;
                ButtonLongPressDisplayText = HardButtonsView.NoCommandText;
                IsAssignNoneButtonEnable = false;
                return;
            }
            ButtonShortPressDisplayText = HardButtonsView.NoCommandText;
            ButtonLongPressDisplayText = HardButtonsView.NoCommandText;
            IsAssignNoneButtonEnable = false;
        }
    }
}
