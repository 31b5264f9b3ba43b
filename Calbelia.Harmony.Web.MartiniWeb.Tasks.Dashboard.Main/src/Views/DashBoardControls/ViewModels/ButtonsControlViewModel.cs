/*
 * Holds the layout and visibility properties the view binds to, the product-dependent properties
 * computed from GlobalState, and the view's activation lifecycle. Activated and Deactivated add
 * and remove the single DeviceCollectionChangedMessage subscription. The yellow-button flow runs
 * in order: GetRootButtonMap asks ButtonMappingStore for the root map,
 * GetRootButtonMapForSurfaceCompleted keeps its buttons in ModeButtons and sets
 * YellowButtonDefaultSelected, and SaveRootButtonMap adds, updates or removes the yellow hard
 * button before saving through the store. Failed responses are logged through ClientSideLogger and
 * then rethrown as an Exception.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.DataGrid;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ButtonsControlViewModel : ViewModel
    {
        #region setting variables for each element - from  designer css

        /// <summary>
        /// Margin strings in "left,top,right,bottom" form, bound through the properties below. Each
        /// setter raises PropertyChanged without an equality check.
        /// </summary>
        public string m_LeftMargin;
        public string m_GLNotesMargin;
        public string m_RemoteButtonsMargin;
        public string m_RemoteImageMargin;
        public string m_YellowButtonMappingMargin;
        public string m_YellowButtonImage;
        private bool m_IsPhilipsHueAdded;
        private bool m_IsRemoteButtonsHelpVisible;
        private bool m_DisplayNoteforJuniperandJRF;
        private bool m_DisplayNoteforSmartControlandUltimateHub;
        private bool m_IsCustomizeYellowButtonPopupOpen;
        private bool m_IsAllDevicesWithMode;
        private string m_AllDevicesWithModeText;
        public string m_PromptMargin;
        public string m_ButtonsTabMargin;
        public string m_MainStackMargin;
        private bool m_NoActvityErrorMsg;
        private bool m_IsYellowButtonOptionVisible;
        private bool m_DeviceAssignmentLinkVisible;
        private bool m_VolumeButtonAssignmentLinkVisible;
        private bool m_NoPairingError;
        private bool m_YellowButtonDefaultSelected;
        private bool m_DisplayActivtyErrorMsg;
        private string m_SelectingPhilipsHueAlert;

        /// <summary>
        /// Compared with each HardRemoteButton.ButtonKey after both sides are lowercased, so the
        /// case of the stored key does not matter.
        /// </summary>
        private string m_yellowButtonKey = "Yellow";

        /// <summary>
        /// Given as the long-press action name whenever SaveRootButtonMap assigns or adds the
        /// yellow button.
        /// </summary>
        private string m_actionNameForSceneToggle = "DefaultSceneToggle";

        #endregion setting variables for each element - from  designer css

        /// <summary>
        /// Filled by Ninject property injection. It must be set before GetRootButtonMap or
        /// SaveRootButtonMap runs.
        /// </summary>
        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// Set only by GetRootButtonMapForSurfaceCompleted and changed in place by
        /// SaveRootButtonMap. Being an auto-property, it raises no change notification.
        /// </summary>
        public ObservableCollection<AbstractRemoteButton> ModeButtons { get; set; }

        public string LeftMargin
        {
            get
            {
                return m_LeftMargin;
            }

            set
            {
                m_LeftMargin = value;
                RaisePropertyChanged("LeftMargin");
            }
        }

        public string GLNotesMargin
        {
            get
            {
                return m_GLNotesMargin;
            }

            set
            {
                m_GLNotesMargin = value;
                RaisePropertyChanged("GLNotesMargin");
            }
        }

        /// <summary>
        /// Read straight from GlobalState each time, with no change notification.
        /// </summary>
        public bool IsKeyboardUser
        {
            get
            {
                return Common.State.GlobalState.KeyboardUpgradedProduct;
            }
        }

        public string RemoteButtonsMargin
        {
            get
            {
                return m_RemoteButtonsMargin;
            }

            set
            {
                m_RemoteButtonsMargin = value;
                RaisePropertyChanged("RemoteButtonsMargin");
            }
        }

        public string RemoteImageMargin
        {
            get
            {
                return m_RemoteImageMargin;
            }

            set
            {
                m_RemoteImageMargin = value;
                RaisePropertyChanged("RemoteImageMargin");
            }
        }

        public string YellowButtonMappingMargin
        {
            get
            {
                return m_YellowButtonMappingMargin;
            }

            set
            {
                m_YellowButtonMappingMargin = value;
                RaisePropertyChanged("YellowButtonMappingMargin");
            }
        }

        public string YellowButtonImage
        {
            get
            {
                return m_YellowButtonImage;
            }

            set
            {
                m_YellowButtonImage = value;
                RaisePropertyChanged("YellowButtonImage");
            }
        }

        public bool IsPhilipsHueAdded
        {
            get
            {
                return m_IsPhilipsHueAdded;
            }

            set
            {
                m_IsPhilipsHueAdded = value;
                RaisePropertyChanged("IsPhilipsHueAdded");
            }
        }

        public bool IsRemoteButtonsHelpVisible
        {
            get
            {
                return m_IsRemoteButtonsHelpVisible;
            }
            
            set
            {
                m_IsRemoteButtonsHelpVisible = value;
                RaisePropertyChanged("IsRemoteButtonsHelpVisible");
            }
        }

        public bool DisplayNoteforJuniperandJRF
        {
            get
            {
                return m_DisplayNoteforJuniperandJRF;
            }

            set
            {
                m_DisplayNoteforJuniperandJRF = value;
                RaisePropertyChanged("DisplayNoteforJuniperandJRF");
            }
        }

        public bool DisplayNoteforSmartControlandUltimateHub
        {
            get
            {
                return m_DisplayNoteforSmartControlandUltimateHub;
            }

            set
            {
                m_DisplayNoteforSmartControlandUltimateHub = value;
                RaisePropertyChanged("DisplayNoteforSmartControlandUltimateHub");
            }
        }

        public bool IsCustomizeYellowButtonPopupOpen
        {
            get
            {
                return m_IsCustomizeYellowButtonPopupOpen;
            }

            set
            {
                m_IsCustomizeYellowButtonPopupOpen = value;
                RaisePropertyChanged("IsCustomizeYellowButtonPopupOpen");
            }
        }

        public bool IsAllDevicesWithMode
        {
            get
            {
                return m_IsAllDevicesWithMode;
            }

            set
            {
                m_IsAllDevicesWithMode = value;
                RaisePropertyChanged("IsAllDevicesWithMode");
            }
        }

        public string AllDevicesWithModeText
        {
            get
            {
                return m_AllDevicesWithModeText;
            }

            set
            {
                m_AllDevicesWithModeText = value;
                RaisePropertyChanged("AllDevicesWithModeText");
            }
        }

        public string PromptMargin
        {
            get
            {
                return m_PromptMargin;
            }

            set
            {
                m_PromptMargin = value;
                RaisePropertyChanged("PromptMargin");
            }
        }

        public string ButtonsTabMargin
        {
            get
            {
                return m_ButtonsTabMargin;
            }

            set
            {
                m_ButtonsTabMargin = value;
                RaisePropertyChanged("ButtonsTabMargin");
            }
        }

        /// <summary>
        /// Reads the product from the "/martiniWeb/currentRemoteProduct" key. A product whose
        /// DefaultMode is Controller gets "-5,10,0,10"; any other product, or none at all, gets
        /// "-150,10,0,10".
        /// </summary>
        public string HCMappingMargin 
        {
            get
            {
                if (GlobalState.GetValue<Product>("/martiniWeb/currentRemoteProduct") != null && GlobalState.GetValue<Product>("/martiniWeb/currentRemoteProduct").DefaultMode == (int)RemoteInfoConstants.ActiveRemoteMode.Controller)
                {
                    return "-5,10,0,10";
                }

                return "-150,10,0,10";
            }
        }

        /// <summary>
        /// Uses the same Controller test as HCMappingMargin to choose between two fixed outline
        /// offsets.
        /// </summary>
        public string HCMappingOutlineMargin
        {
            get
            {
                if (GlobalState.GetValue<Product>("/martiniWeb/currentRemoteProduct") != null && GlobalState.GetValue<Product>("/martiniWeb/currentRemoteProduct").DefaultMode == (int)RemoteInfoConstants.ActiveRemoteMode.Controller)
                {
                    return "-210, 287, 0, 0";
                }

                return "-200, 300, 0, 0";
            }
        }

        public string MainStackMargin
        {
            get
            {
                return m_MainStackMargin;
            }

            set
            {
                m_MainStackMargin = value;
                RaisePropertyChanged("MainStackMargin");
            }
        }

        public bool NoActvityErrorMsg
        {
            get
            {
                return m_NoActvityErrorMsg;
            }

            set
            {
                m_NoActvityErrorMsg = value;
                RaisePropertyChanged("NoActvityErrorMsg");
            }
        }

        public bool IsYellowButtonOptionVisible
        {
            get
            {
                return m_IsYellowButtonOptionVisible;
            }

            set
            {
                m_IsYellowButtonOptionVisible = value;
                RaisePropertyChanged("IsYellowButtonOptionVisible");
            }
        }

        public bool DeviceAssignmentLinkVisible
        {
            get
            {
                return m_DeviceAssignmentLinkVisible;
            }

            set
            {
                m_DeviceAssignmentLinkVisible = value;
                RaisePropertyChanged("DeviceAssignmentLinkVisible");
            }
        }

        public bool VolumeButtonAssignmentLinkVisible
        {
            get
            {
                return m_VolumeButtonAssignmentLinkVisible;
            }

            set
            {
                m_VolumeButtonAssignmentLinkVisible = value;
                RaisePropertyChanged("VolumeButtonAssignmentLinkVisible");
            }
        }

        public bool NoPairingError
        {
            get
            {
                return m_NoPairingError;
            }

            set
            {
                m_NoPairingError = value;
                RaisePropertyChanged("NoPairingError");
            }
        }

        public bool YellowButtonDefaultSelected
        { 
            get
            {
                return m_YellowButtonDefaultSelected;
            }

            set
            {
                m_YellowButtonDefaultSelected = value;
                RaisePropertyChanged("YellowButtonDefaultSelected");
            }
        }

        public bool DisplayActivtyErrorMsg
        {
            get
            {
                return m_DisplayActivtyErrorMsg;
            }

            set
            {
                m_DisplayActivtyErrorMsg = value;
                RaisePropertyChanged("DisplayActivtyErrorMsg");
            }
        }

        /// <summary>
        /// True when any capability has CapabilityId 17 and a Status other than "disabled",
        /// compared without regard to case. A null Status counts as enabled because of the ??
        /// fallback, and null capability entries are skipped.
        /// </summary>
        public bool ProductHasActivityMapping
        {
            get
            {
                if (GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.SupportedCapabilities != null)
                {
                    return GlobalState.CurrentRemoteProduct.SupportedCapabilities.Any(cap => cap != null && !(cap.Status ?? string.Empty).Equals("disabled", StringComparison.OrdinalIgnoreCase) && cap.CapabilityId == 17);
                }

                return false;
            }
        }

        /// <summary>
        /// True when the home-control device and group list is non-empty or any scene exists.
        /// GetHCDevicesAndGroups is called twice, once for the null check and once for Count.
        /// </summary>
        public bool IsHCDeviceExist
        {
            get
            {
                return (GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0) ||
                    GlobalState.GetScenes(string.Empty).Count() > 0;
            }
        }

        public bool IsProductSupportsHCMapping
        {
            get
            {
                // Requires both the capability and an active remote in Hub mode.
                // GlobalState.ActiveRemote must therefore be non-null.
                return GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapHEXawayControls, false) && GlobalState.ActiveRemote.Mode == (int)RemoteInfoConstants.ActiveRemoteMode.Hub;
            }
        }

        public string TitleButtons
        {
            get
            {
                if (!GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapHEXawayControls, false))
                {
                    return Tasks_Dashboard_Main_ButtonsControl.TitleButtons;
                }
                else
                {
                    return Tasks_Dashboard_Main_ButtonsControl.AVHopsButtonsTitle;
                }
            }
        }

        public bool ShowTroubleshootingLink
        {
            get
            {
                // Also dereferences GlobalState.ActiveRemote, so it needs an active remote to be
                // evaluated.
                return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == (int)RemoteInfoConstants.ActiveRemoteMode.Hub;
            }
        }

        public string SelectingPhilipsHueAlert
        {
            get
            {
                return m_SelectingPhilipsHueAlert;
            }

            set
            {
                m_SelectingPhilipsHueAlert = value;
                RaisePropertyChanged("SelectingPhilipsHueAlert");
            }
        }

        /// <summary>
        /// Tests the lowercased caption of either selected item for the substring in the condition.
        /// A match also sets SelectingPhilipsHueAlert, choosing the Roo-mapping text when the
        /// product has that capability. &amp;&amp; binds tighter than ||, so each selection is
        /// null-checked on its own, but a selected item must have a non-null Caption.
        /// </summary>
        private bool IsPhilips()
        {
            bool isPhilips = false;

            if (SelectedScreenOptionsItem != null && SelectedScreenOptionsItem.Caption.ToLower().Contains("philips") ||
                SelectedButtonChangeItem != null && SelectedButtonChangeItem.Caption.ToLower().Contains("philips"))
            {
                isPhilips = true;

                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
                {
                    SelectingPhilipsHueAlert = Tasks_Dashboard_Main_ButtonsControl.AlertTextForSmartControlPhilipsHueSelection;
                }
                else
                {
                    SelectingPhilipsHueAlert = Tasks_Dashboard_Main_ButtonsControl.AlertTextForPhilipsHueSelection;
                }
            }

            return isPhilips;
        }

        /// <summary>
        /// Same caption test as IsPhilips with its own substring. The alert text is formatted with
        /// the product's DisplayName.
        /// </summary>
        private bool IsNest()
        {
            bool isNest = false;

            if (SelectedScreenOptionsItem != null && SelectedScreenOptionsItem.Caption.ToLower().Contains("nest") ||
                SelectedButtonChangeItem != null && SelectedButtonChangeItem.Caption.ToLower().Contains("nest"))
            {
                isNest = true;
                SelectingPhilipsHueAlert = string.Format(Tasks_Dashboard_Main_ButtonsControl.AlertTextForNestSelection, GlobalState.CurrentRemoteProduct.DisplayName);
            }

            return isNest;
        }

        /// <summary>
        /// Casts each selected ItemObject to Device, so a selected activity entry would throw
        /// InvalidCastException here. A null ItemObject is passed through unchanged.
        /// </summary>
        private bool IsHomeAutomationDevice()
        {
            bool isHA = false;

            if ((SelectedScreenOptionsItem != null &&
                GlobalState.IsHomeAutomationDevice((Device)SelectedScreenOptionsItem.ItemObject)) ||
                (SelectedButtonChangeItem != null && GlobalState.IsHomeAutomationDevice((Device)SelectedButtonChangeItem.ItemObject)))
            {
                isHA = true;
            }

            return isHA;
        }

        public bool BackOptionAvailable
        {
            get
            {
                return GlobalState.IsProductSupportsMultiplePairing;
            }
        }

        /// <summary>
        /// Subscribes to device changes when the view is activated, once however often it is
        /// activated; Deactivated removes the subscription.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            // Any non-null screen selection enables the change button, including one whose
            // IsEnabled is false.
            if (SelectedScreenOptionsItem != null)
            {
                ChangeScreenOptionsButtonEnabled = true;
            }
            else
            {
                ChangeScreenOptionsButtonEnabled = false;
            }

            Messenger.Unsubscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
        }

        protected override void Deactivated()
        {
            // Any exception from Unsubscribe is swallowed so that base.Deactivated still runs.
            try
            {
                Messenger.Unsubscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
            }
            catch
            {
            }

            base.Deactivated();
        }

        /// <summary>
        /// Shows the busy indicator before the asynchronous request. The completion callback hides
        /// it. If starting the request throws, it is hidden here and the exception is
        /// rethrown.
        /// </summary>
        protected void GetRootButtonMap()
        {
            try
            {
                UIStateHelper.ShowBusy();
                ButtonMappingStore.GetRootButtonMapForSurface(GetRootButtonMapForSurfaceCompleted);
            }
            catch
            {
                UIStateHelper.HideBusy();
                throw;
            }
        }

        /// <summary>
        /// On a valid response, the map's buttons become ModeButtons and
        /// YellowButtonDefaultSelected reflects whether a yellow HardRemoteButton is present. If
        /// Buttons is null, the flag keeps its previous value. The busy indicator is hidden on both
        /// the success and the failure path.
        /// </summary>
        protected void GetRootButtonMapForSurfaceCompleted(RootButtonMap modeMap, ResponseData data)
        {
            if (IsValidResponseData(data))
            {
                ModeButtons = modeMap.Buttons;

                if (ModeButtons != null)
                {
                    if (ModeButtons.FirstOrDefault(mb => mb is HardRemoteButton && (mb as HardRemoteButton).ButtonKey.ToLower() == m_yellowButtonKey.ToLower()) != null)
                    {
                        YellowButtonDefaultSelected = true;
                    }
                    else
                    {
                        YellowButtonDefaultSelected = false;
                    }
               }

                UIStateHelper.HideBusy();
                return;
            }

            UIStateHelper.HideBusy();
            LogErrorAndThrowException(data);
        }

        /// <summary>
        /// ModeButtons must be non-null, since it is searched first. True assigns the scene-toggle
        /// long-press action and enables the button, adding a new one if none exists, then saves.
        /// False removes an existing yellow button and saves; if none exists, the popup simply
        /// closes with no save.
        /// </summary>
        private void SaveRootButtonMap(bool assignDefaultYellow)
        {
            AbstractRemoteButton yellowButton = ModeButtons.FirstOrDefault(mb => mb is HardRemoteButton && (mb as HardRemoteButton).ButtonKey.ToLower() == m_yellowButtonKey.ToLower());

            if (assignDefaultYellow)
            {
                if (yellowButton != null)
                {
                    yellowButton.ButtonLongPressAction = new ButtonClientAction() { ActionName = m_actionNameForSceneToggle };
                    yellowButton.ButtonState = ButtonState.Enabled;
                }
                else
                {
                    // A newly added button starts Enabled, as an existing one is switched to
                    // Enabled.
                    HardRemoteButton yellow =
                    new HardRemoteButton
                    {
                        ButtonKey = m_yellowButtonKey,
                        ButtonLongPressAction = new ButtonClientAction() { ActionName = m_actionNameForSceneToggle },
                        ButtonState = ButtonState.Enabled
                    };
                    ModeButtons.Add(yellow);
                }

                UIStateHelper.ShowBusy();
                ButtonMappingStore.SaveButtonMapsAsync(ModeButtons, OnSaveButtonMapsCompleted);
            }
            else
            {
                if (yellowButton != null)
                {
                    ModeButtons.Remove(yellowButton);

                    UIStateHelper.ShowBusy();
                    ButtonMappingStore.SaveButtonMapsAsync(ModeButtons, OnSaveButtonMapsCompleted);
                }
                else
                {
                    IsCustomizeYellowButtonPopupOpen = false;
                }
            }
        }

        private void OnSaveButtonMapsCompleted(ResponseData data)
        {
            // Closes the popup before checking the response, so it closes on failure as well as on
            // success.
            IsCustomizeYellowButtonPopupOpen = false;

            if (IsValidResponseData(data))
            {
                UIStateHelper.HideBusy();
                return;
            }

            UIStateHelper.HideBusy();
            LogErrorAndThrowException(data);
        }

        /// <summary>
        /// Valid means no Error and not Cancelled. data must be non-null.
        /// </summary>
        private bool IsValidResponseData(ResponseData data)
        {
            if (data.Error == null && !data.Cancelled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs Error.Message under two names together with the Cancelled flag, then throws an
        /// Exception carrying the same message.
        /// </summary>
        private void LogErrorAndThrowException(ResponseData responseData)
        {
            ClientSideLogger.Log(
            TargetOperation.OverlayLogFailure,
            UserEventType.Custom,
            TargetType.ButtonMapping,
            SubType.LogLevelError,
            new[]
                {
                    new NameValuePair { Name = "Error", Value = responseData.Error.Message },
                    new NameValuePair { Name = "data.Error", Value = responseData.Error.Message },
                    new NameValuePair { Name = "data.Cancelled", Value = responseData.Cancelled.ToString() }
                });

            throw new Exception(responseData.Error.Message);
        }
    }
}
