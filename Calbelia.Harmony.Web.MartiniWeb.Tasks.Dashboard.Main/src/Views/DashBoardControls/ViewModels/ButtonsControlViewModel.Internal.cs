/*
 * Backs the button customization dashboard panel. The constructor sets visibility flags, margins
 * and the yellow-button image from the current product's identifier and capabilities, and
 * subscribes to device-collection and activity-reorder messages. Each of those messages, and
 * closing the alert popup, runs ReloadActivitiesAndDevicesList, which rebuilds the screen-options
 * and remote-buttons selection lists from the account's activities and devices. The click handlers
 * store the chosen device or activity under the GlobalState key
 * "temp/buttoncustomizationselecteditem" and then publish a navigation request, so the target view
 * reads its subject from that shared key. The properties raise PropertyChanged so the bound view
 * follows these changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ButtonsControlViewModel : ViewModel
    {
        /// <summary>
        /// Set from GlobalState.Account.Activities on each reload. The list builders read its
        /// Count, so it must be non-null before ReloadActivitiesAndDevicesList builds the lists.
        /// </summary>
        private ObservableCollection<Activity> m_accountActivities;

        /// <summary>
        /// Set from GlobalState.Account.Devices on reload.
        /// AddDeviceRelatedItemsToButtonCustomizationSelectionItemList dereferences it, so it must
        /// be set before the lists are built.
        /// </summary>
        private ObservableCollection<Device> m_accountDevices;

        /// <summary>
        /// Created lazily by the ButtonsChangeTargetList getter, so the Clear call in
        /// ReloadActivitiesAndDevicesList never meets null.
        /// </summary>
        private ObservableCollection<ButtonCustomizationSelectionItem> m_buttonsChangeTargetList;

        /// <summary>
        /// Positions of separator entries in ButtonsChangeTargetList. The separator helpers append
        /// to it, and ReloadActivitiesAndDevicesList clears it first. It starts empty so that Clear
        /// and Add work before any reload.
        /// </summary>
        private ObservableCollection<int> m_buttonsDisabledIndicesList = new ObservableCollection<int>();

        private bool m_changeRemoteButtonsButtonEnabled;

        private bool m_changeScreenOptionsButtonEnabled;

        /// <summary>
        /// Replaced by a newly built collection on each reload, not cleared, so the binding sees a
        /// PropertyChanged on every rebuild.
        /// </summary>
        private ObservableCollection<ButtonCustomizationSelectionItem> m_screenOptionsChangeTargetList;

        /// <summary>
        /// Positions of separator entries in ScreenOptionsChangeTargetList.
        /// AddActivityReorderSelectionItem shifts every entry up by one when it inserts its item at
        /// index 0.
        /// </summary>
        private ObservableCollection<int> m_screenOptionsDisabledIndicesList = new ObservableCollection<int>();

        private ButtonCustomizationSelectionItem m_selectedButtonChangeItem;

        private ButtonCustomizationSelectionItem m_selectedScreenOptionsItem;

        private string m_selectionPrompt;

        /// <summary>
        /// Only refreshed when GlobalState.IsHCCapabilitySupported reports root button mapping;
        /// otherwise it keeps its earlier value, which may be null.
        /// </summary>
        private ObservableCollection<Device> m_EntertainmentDevices;

        private ObservableCollection<Device> m_HomeControlDevices;

        private bool m_HasActivities = false;

        /// <summary>
        /// Starts at -1 and is read and written only through the SelectedIndex property here.
        /// </summary>
        private int m_selectedIndex = -1;

        private string m_ActivityMappingDescription;

        public ButtonsControlViewModel()
        {
            // These defaults hold for products without RooDeviceActivityMapping. The block further
            // down overwrites them for products that have it.
            NoActvityErrorMsg = true;

            DisplayActivtyErrorMsg = false;

            IsYellowButtonOptionVisible = false;

            // Runs first because the margin depends only on product identifier and skin. It does
            // nothing when no current product is set.
            SetGLNotesMargin();

            // Without this capability both links keep their default false, so they stay hidden.
            if (GlobalState.ProductSupportsNewButtonMapping)
            {
                DeviceAssignmentLinkVisible = true;
                VolumeButtonAssignmentLinkVisible = true;
            }

            // The yellow-button image and margin are picked from the product identifier. This and
            // the following blocks dereference CurrentRemoteProduct without a null check, so it
            // must be set before construction. Identifiers matched by none of the three branches
            // leave YellowButtonImage and YellowButtonMappingMargin null.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsRootButtonMapping, false) && GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98")
            {
                YellowButtonImage = "/Web.MartiniWeb.Tasks.Dashboard.Main;component/Assets/Images/mh_yellow-button_smartcontrol.png";
                YellowButtonMappingMargin = "-40,25,0,10";
            }
            else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsRootButtonMapping, false) && (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.99" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.99"))
            {
                YellowButtonImage = "/Web.MartiniWeb.Tasks.Dashboard.Main;component/Assets/Images/mh_yellow-button_smartcontrol.png";
                YellowButtonMappingMargin = "-40,25,0,10";
            }
            else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsRootButtonMapping, false) && GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.100")
            {
                YellowButtonImage = "/Web.MartiniWeb.Tasks.Dashboard.Main;component/Assets/Images/mh_yellow-button_ultimate.png";
                YellowButtonMappingMargin = "0,25,0,10";
            }

            // This block and the next set the two note flags as a pair, so at most one is true.
            // Identifiers outside both sets leave both at their default false.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsRootButtonMapping, false))
            {
                if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97")
                {
                    DisplayNoteforSmartControlandUltimateHub = true;
                    DisplayNoteforJuniperandJRF = false;
                }
            }

            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsRootButtonMapping, false))
            {
                if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.100" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.99" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.99")
                {
                    DisplayNoteforJuniperandJRF = true;
                    DisplayNoteforSmartControlandUltimateHub = false;
                }
            }

            // Products with RooDeviceActivityMapping get their own description text and margin,
            // plus an error state that depends on whether any activity is still in Setup.
            if (GlobalState.CurrentRemoteProduct != null && GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
            {
                // Stays true only if no account activity is in ActivityState.Setup. For activities
                // [A: Setup, B: Incomplete] it ends false.
                bool allActivitiesInNonSetup = true;
                ActivityMappingDescription = Tasks_Dashboard_Main_ButtonsControl.ActivityMappingDescriptionForPimento;
                GlobalState.Account.Activities.ToList().ForEach(i =>
                {
                    if (i.State == ActivityState.Setup)
                    {
                        allActivitiesInNonSetup = false;
                    }
                });
                RemoteImageMargin = "20,-10,120,0";
                // Shows the activity error when there is an active remote and either no activities
                // exist or none is in Setup. The single | evaluates both operands. With [A: Setup,
                // B: Incomplete] the flag is false and Count is 2, so this branch is skipped.
                if (GlobalState.ActiveRemote != null && (GlobalState.Account.Activities.Count() <= 0 | allActivitiesInNonSetup) && GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
                {
                    NoActvityErrorMsg = false;

                    DisplayActivtyErrorMsg = true;
                }
                else if (!GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
                {
                    NoActvityErrorMsg = false;

                    NoPairingError = true;
                }
                else
                {
                    // Reached when there is no active remote or at least one activity is in Setup.
                    // The error text is hidden and the other flags are reset.
                    NoActvityErrorMsg = true;
                    DisplayActivtyErrorMsg = false;
                    NoPairingError = false;
                }
            }
            else
            {
                // Products without activity mapping get a wider right margin and a description
                // formatted with the product's DisplayName.
                RemoteImageMargin = "20,-10,40,0";
                ActivityMappingDescription = string.Format(Tasks_Dashboard_Main_ButtonsControl.ActivityMappingDescription, GlobalState.CurrentRemoteProduct.DisplayName);
            }


            // Activated and ReloadActivitiesAndDevicesList replace this subscription rather than add
            // another, and Deactivated removes it.
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);

            // Both message handlers end in ReloadActivitiesAndDevicesList.
            Messenger.Subscribe<ActivitiesReorderedListUpdatedMessage>(ActivitiesChanged);


            // Runs last, so for this remote type it overrides the RemoteImageMargin chosen above.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                RemoteImageMargin = "0,-30,0,0";
                IsRemoteButtonsHelpVisible = true;
            }
        }

        /// <summary>
        /// Picks the notes margin from the product identifier. For the identifier that has two
        /// layouts, GlobalRemoteSkinId decides, compared as its ToString text. A skin id other than
        /// the two tested falls through to the default "230, 335, 0, 0". With no current product,
        /// GLNotesMargin is left unchanged.
        /// </summary>
        public void SetGLNotesMargin()
        {
            if(GlobalState.CurrentRemoteProduct != null)
            {
                if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.101.102" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.101.102")
                {
                    GLNotesMargin = "205, 320, 0, 0";
                }
                else if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.100.101")
                {
                    GLNotesMargin = "230, 335, 0, 0";
                }
                else if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.100.101" && GlobalState.CurrentRemote.GlobalRemoteSkinId.ToString() == "98")
                {
                    GLNotesMargin = "230, 365, 0, 0";
                }
                else if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.100.101" && GlobalState.CurrentRemote.GlobalRemoteSkinId.ToString() == "100")
                {
                    GLNotesMargin = "230, 310, 0, 0";
                }
                else if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.99.101" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.99.101")
                {
                    GLNotesMargin = "185, 335, 0, 0";
                }
                else if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "97.98.101")
                {
                    GLNotesMargin = "190, 355, 0, 0";
                }
                else
                    GLNotesMargin = "230, 335, 0, 0";
            }
        }

        /// <summary>
        /// Sets the flag in GlobalState before navigating so the "paircontroller" view can read it
        /// on arrival.
        /// </summary>
        public void OnNoPairingLinkClicked(object sender, RoutedEventArgs e)
        {
            GlobalState.SetValue<bool>("martiniWeb/IsPairController", true);
            Navigate("paircontroller");
        }

        /// <summary>
        /// Acts only when the chosen screen option wraps a Device of type SmartControlDevice or
        /// HubControlDevice. The sender is cast to ComboBox, so it must be one.
        /// </summary>
        public void SelectedScreenOptionsItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedScreenOptionsItem != null &&
                SelectedScreenOptionsItem.ItemObject != null &&
                SelectedScreenOptionsItem.ItemObject is Device)
            {
                Device ComboItem = SelectedScreenOptionsItem.ItemObject as Device;

                if (ComboItem.DeviceType == DeviceType.SmartControlDevice || ComboItem.DeviceType == DeviceType.HubControlDevice)
                {
                    ((System.Windows.Controls.ComboBox)sender).IsDropDownOpen = false;

                    // The loop bound is inclusive, so ShowBusy is called 5001 times before the
                    // single HideBusy below.
                    for (int i = 0; i <= 5000; i++)
                    {
                        UIStateHelper.ShowBusy();
                    }

                    UIStateHelper.HideBusy();

                    if (((System.Windows.Controls.ComboBox)sender).IsDropDownOpen == false)
                    {
                        // IsNest runs first and || stops there when it matches, so the alert text
                        // is the one IsNest sets. Both helpers test the captions of both selected
                        // items, not only this list's selection.
                        if (IsNest() || IsPhilips())
                        {
                            // Raises the alert state that CloseHueAlertPopUp clears.
                            IsPhilipsHueAdded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the screen-options handler for the remote-buttons list, with the same
        /// device-type filter, busy calls and alert check.
        /// </summary>
        public void SelectedButtonChangeItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedButtonChangeItem != null &&
                SelectedButtonChangeItem.ItemObject != null &&
                SelectedButtonChangeItem.ItemObject is Device)
            {
                Device ComboItem = SelectedButtonChangeItem.ItemObject as Device;

                if (ComboItem.DeviceType == DeviceType.SmartControlDevice || ComboItem.DeviceType == DeviceType.HubControlDevice)
                {
                    ((System.Windows.Controls.ComboBox)sender).IsDropDownOpen = false;

                    for (int i = 0; i <= 5000; i++)
                    {
                        UIStateHelper.ShowBusy();
                    }

                    UIStateHelper.HideBusy();

                    if (((System.Windows.Controls.ComboBox)sender).IsDropDownOpen == false)
                    {
                        if (IsNest() || IsPhilips())
                        {
                            IsPhilipsHueAdded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SelectedButtonChangeItem must be non-null, since it is dereferenced at once. Entries
        /// without an ItemObject, such as separators, return here without navigating.
        /// </summary>
        public void HandleHardButtonCustomizationClick()
        {
            if (SelectedButtonChangeItem.ItemObject == null)
            {
                return;
            }

            StateBase args = new StateBase();

            // Save ItemObject in GlobalState
            if (SelectedButtonChangeItem.ItemObject is Device)
            {
                // Device and activity share one GlobalState key, so each click overwrites whatever
                // an earlier click stored.
                GlobalState.SetValue<Device>("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Device);
            }
            else if (SelectedButtonChangeItem.ItemObject is Activity)
            {
                GlobalState.SetValue<Activity>("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Activity);
            }

            // CanMapButtonGuide chooses between the two hard-button mapping views. In both cases
            // the busy indicator is queued on the dispatcher before the navigation message is
            // published.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapButtonGuide, false))
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                Messenger.Publish(new WFMNavigationRequest("mapCustomizeHardButtons", args));
            }
            else
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                Messenger.Publish(new WFMNavigationRequest("mapHardButtons", args));
            }
        }

        /// <summary>
        /// Clears the alert flag and rebuilds both selection lists from current account data.
        /// </summary>
        public void CloseHueAlertPopUp()
        {
            IsPhilipsHueAdded = false;

            ReloadActivitiesAndDevicesList();
        }

        /// <summary>
        /// Saves with the checkbox state that GetRootButtonMapForSurfaceCompleted set up.
        /// HandleYellowButtonMapping must have loaded ModeButtons first, because SaveRootButtonMap
        /// dereferences it.
        /// </summary>
        public void CloseYellowButtonCustomizePopup()
        {
            SaveRootButtonMap(YellowButtonDefaultSelected);            
        }

        /// <summary>
        /// SelectedScreenOptionsItem must be non-null. The activity-reorder entry is recognised by
        /// its caption, compared without regard to case.
        /// </summary>
        public void HandleSoftButtonCustomization()
        {
            // Special Case for Activity Re-Ordering Option
            if (SelectedScreenOptionsItem.Caption != null
                && SelectedScreenOptionsItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.OneTouchHomeScreenText, StringComparison.OrdinalIgnoreCase))
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                StateBase navigationState = new StateBase();
                Messenger.Publish(new WFMNavigationRequest("activityReordering", navigationState));
            }

            // The reorder entry has no ItemObject, so after its navigation the method returns
            // here. Separators also stop here.
            if (SelectedScreenOptionsItem.ItemObject == null)
            {
                return;
            }

            // Save ItemObject in GlobalState
            if (SelectedScreenOptionsItem.ItemObject is Device)
            {
                GlobalState.SetValue<Device>("temp/buttoncustomizationselecteditem", SelectedScreenOptionsItem.ItemObject as Device);
            }
            else if (SelectedScreenOptionsItem.ItemObject is Activity)
            {
                GlobalState.SetValue<Activity>("temp/buttoncustomizationselecteditem", SelectedScreenOptionsItem.ItemObject as Activity);
            }

            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapButtonGuide, false))
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                // Unlike the hard-button path, these requests carry no StateBase argument. The
                // target reads the item from the shared GlobalState key.
                Messenger.Publish(new WFMNavigationRequest("mapCustomizeSoftButtons"));
            }
            else
            {
                SmartDispatcher.BeginInvoke(() => UIStateHelper.ShowBusy());
                Messenger.Publish(new WFMNavigationRequest("inlinelcdbuttoncustomview"));
            }
        }

        public void GlobalDevicesChanged(DeviceCollectionChangedMessage message)
        {
            ReloadActivitiesAndDevicesList();
        }

        /// <summary>
        /// Sets layout margins, then marks the entry for the given device in both lists. For the
        /// SmartControl group of remotes, RemoteButtonsMargin is not touched and keeps its previous
        /// value.
        /// </summary>
        public void SelectDevice(Device device)
        {
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                MainStackMargin = "-20,0,0,0";
                RemoteButtonsMargin = "-5,0,0,10";
            }
            else if(GlobalState.IsActiveRemoteHarmonySmartControl() || GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl() || GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl())
            {
                MainStackMargin = "30,0,0,0";
            }
            else
            {
                MainStackMargin = "10,0,0,0";
                RemoteButtonsMargin = "-40, 0, 0, 10";
            }

            // Voice control is tested before RooDeviceActivityMapping, so a product with both gets
            // the "-150" margins. ReloadActivitiesAndDevicesList orders these differently and
            // gives the Roo margins to such a product.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsVoiceControl, false))
            {
                LeftMargin = "-150,0,0,10";
                PromptMargin = "-150,-5,0,10";
                ButtonsTabMargin = "150,0,0,0";
            }
            else if(GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
            {
                LeftMargin = "-35,15,0,10";
                PromptMargin = "-35,-5,0,10";
                ButtonsTabMargin = "0,0,0,0";
            }
            else
            {
                LeftMargin = "-5,0,0,10";
                PromptMargin = "0,-5,0,10";
                ButtonsTabMargin = "-40,0,0,0";
            }

            // The selection helpers clear IsSelected on every entry even when nothing matches. The
            // Selected properties are only replaced below when a match is found, so a null or
            // unknown device leaves the previous selection property in place.
            ButtonCustomizationSelectionItem selectedButtonChangeItem = SelectDeviceInTargetList(device, ButtonsChangeTargetList);

            ButtonCustomizationSelectionItem selectedScreenOptionsItem = SelectDeviceInTargetList(device, ScreenOptionsChangeTargetList);

            if (selectedButtonChangeItem != null)
            {
                SelectedButtonChangeItem = selectedButtonChangeItem;
            }

            if (selectedScreenOptionsItem != null)
            {
                SelectedScreenOptionsItem = selectedScreenOptionsItem;
            }
        }

        /// <summary>
        /// Same flow as SelectDevice, matching on ActivityId and without changing any margins.
        /// </summary>
        public void SelectActivity(Activity activity)
        {
            ButtonCustomizationSelectionItem selectedButtonChangeItem = SelectActivityInTargetList(activity, ButtonsChangeTargetList);

            ButtonCustomizationSelectionItem selectedScreenOptionsItem = SelectActivityInTargetList(activity, ScreenOptionsChangeTargetList);

            if (selectedButtonChangeItem != null)
            {
                SelectedButtonChangeItem = selectedButtonChangeItem;
            }

            if (selectedScreenOptionsItem != null)
            {
                SelectedScreenOptionsItem = selectedScreenOptionsItem;
            }
        }

        /// <summary>
        /// Rebuilds both selection lists. The disabled-index lists must be cleared before
        /// CreateButtonCustomizationSelectionItemList runs, because its separator helpers append to
        /// them.
        /// </summary>
        public void ReloadActivitiesAndDevicesList()
        {
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                MainStackMargin = "-20,0,0,0";
                RemoteButtonsMargin = "-5,0,0,10";
            }
            else if (GlobalState.IsActiveRemoteHarmonySmartControl() || GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl() || GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl())
            {
                MainStackMargin = "30,0,0,0";
            }
            else
            {
                MainStackMargin = "10,0,0,0";
                RemoteButtonsMargin = "-40, 0, 0, 10";
            }

            // Voice-control margins apply only when the product lacks RooDeviceActivityMapping.
            // Roo products are split again on ProductSupportsHCDevicesMapping.
            if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsVoiceControl, false) && !GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
            {
                LeftMargin = "-150,0,0,10";
                PromptMargin = "-150,-5,0,10";
                ButtonsTabMargin = "150,0,0,0";
            }
            else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
            {
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ProductSupportsHCDevicesMapping, false))
                {
                    LeftMargin = "-20,0,0,10";
                    PromptMargin = "-30,-5,0,10";
                    ButtonsTabMargin = "0,0,0,0";
                }
                else
                {
                    LeftMargin = "-30,15,0,10";
                    PromptMargin = "-30,-5,0,10";
                    ButtonsTabMargin = "0,0,0,0";
                }
            }
            else
            {
                LeftMargin = "-5,0,0,10";
                PromptMargin = "0,-5,0,10";
                ButtonsTabMargin = "-40,0,0,0";
            }

            // When no account is loaded, AccountActivities and AccountDevices keep their earlier
            // values, and the list builders below still read them.
            if (GlobalState.Account != null)
            {
                AccountActivities = GlobalState.Account.Activities;
                // HasActivities is true only when at least one activity is in the Setup state, not
                // whenever any activity exists.
                HasActivities = HasActivitiesInSetupState();

                AccountDevices = GlobalState.Account.Devices;
                if (GlobalState.IsHCCapabilitySupported(SupportedCapability.ProductSupportsRootButtonMapping, false))
                {
                    EntertainmentDevices = GlobalState.EntertainmentDevices;
                    HomeControlDevices = GlobalState.HomeAutomationDevices;
                }
            }

            // Unsubscribing first keeps exactly one DeviceCollectionChangedMessage handler,
            // however often the reload runs.
            Messenger.Unsubscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);

            ButtonsDisabledIndicesList.Clear();

            ScreenOptionsDisabledIndicesList.Clear();

            ButtonsChangeTargetList.Clear();

            // Uses the same condition that CreateButtonCustomizationSelectionItemList uses to
            // include devices, so the prompt matches the list contents.
            SelectionPrompt = !GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapWithVoiceOfActivitiesDevices, false) || GlobalState.IsActiveRemoteMolson() ?
                Tasks_Dashboard_Main_ButtonsControl.MakeSelectionPrompt :
                Tasks_Dashboard_Main_ButtonsControl.SelectActivityPrompt;

            // The remote-buttons list is refilled with the same item objects, so both lists share
            // entries. Setting IsSelected through one is visible in the other, and both
            // disabled-index lists hold the same positions at this point.
            ScreenOptionsChangeTargetList = CreateButtonCustomizationSelectionItemList();

            foreach (ButtonCustomizationSelectionItem buttonItem in ScreenOptionsChangeTargetList)
            {
                ButtonsChangeTargetList.Add(buttonItem);
            }

            // Add Activity-ReOrdering Option
            if ((GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanShowOneTouchHomeScreen, false))
                && AccountActivities.Count > 0
                && AccountActivities.Where(act => act.State != ActivityState.Incomplete).Count() > 0)
            {
                // Inserted only into the screen-options list, with its disabled indices shifted.
                // For [separator, A, separator, TV] both index lists hold {0, 2}; afterwards the
                // screen list holds {1, 3} and the buttons list keeps {0, 2}.
                AddActivityReorderSelectionItem();
            }

            // A list with exactly one entry is selected automatically. The setter then enables the
            // change button according to that entry's IsEnabled.
            if (ScreenOptionsChangeTargetList.Count == 1)
            {
                SelectedScreenOptionsItem = ScreenOptionsChangeTargetList[0];
            }

            if (ButtonsChangeTargetList.Count == 1)
            {
                SelectedButtonChangeItem = ButtonsChangeTargetList[0];
            }
        }

        public void ActivitiesChanged(ActivitiesReorderedListUpdatedMessage message)
        {
            ReloadActivitiesAndDevicesList();
        }

        public void HandleBackToButtonGuideClick()
        {
            // Publishes a message that switches the panel back to the buttons guide.
            Messenger.Publish(new SwitchButtonsControlMessage() { ButtonControlSwitchMode = ButtonControlSwitchMode.ButtonsGuide });
        }

        public void HandleActivitiesMapping()
        {
            // Remotes reported by IsActiveRemoteMolson open a separate activity-mapping view.
            if (GlobalState.IsActiveRemoteMolson())
            {
                Messenger.Publish(new WFMNavigationRequest("molsonActivityMapping"));
            }
            else
            {
                Messenger.Publish(new WFMNavigationRequest("activityMapping"));
            }
        }

        /// <summary>
        /// Starts the asynchronous root-map request and opens the popup at once.
        /// YellowButtonDefaultSelected is only updated when GetRootButtonMapForSurfaceCompleted
        /// runs.
        /// </summary>
        public void HandleYellowButtonMapping()
        {
            GetRootButtonMap();
            IsCustomizeYellowButtonPopupOpen = true;
        }

        /// <summary>
        /// Clears any pending volume confirmation before leaving for the device-mode map.
        /// </summary>
        public void HandleDeviceAssignmentClick()
        {
            IsAllDevicesWithMode = false;
            AllDevicesWithModeText = string.Empty;
                                
            Navigate("devicemodemap");
        }

        public void HandleCancelClick()
        {
            IsAllDevicesWithMode = false;
            AllDevicesWithModeText = string.Empty;
        }

        /// <summary>
        /// If some device is not yet mapped to a mode, the confirmation text and flag are shown and
        /// navigation stops. HandleDeviceAssignmentClick or HandleCancelClick clear them later.
        /// </summary>
        public void HandleVolumeButtonAssignmentClick()
        {
            if (!GlobalState.AllDevicesMappedToModeMap())
            {
                AllDevicesWithModeText = Tasks_Dashboard_Main_ButtonsControl.ModeMapVolumeConfirmationTitle;
                IsAllDevicesWithMode = true;
                return;
            }

            IsAllDevicesWithMode = false;
            AllDevicesWithModeText = string.Empty;
            Navigate("volumebuttonmap");
        }

        /// <summary>
        /// Returns false when AccountActivities is null.
        /// </summary>
        private bool HasActivitiesInSetupState()
        {
            if (AccountActivities != null)
            {
                return AccountActivities.Where(a => ActivityState.Setup == a.State).Count() > 0;
            }

            return false;

        }

        public void HandleHCButtonMapping()
        {
            Navigate("hcMapView");
        }

        #region Properties

        /// <summary>
        /// Raises PropertyChanged only when the text actually changes.
        /// </summary>
        public string SelectionPrompt
        {
            get
            {
                return m_selectionPrompt;
            }
            set
            {
                if (m_selectionPrompt != value)
                {
                    m_selectionPrompt = value;
                    RaisePropertyChanged("SelectionPrompt");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool ChangeScreenOptionsButtonEnabled
        {
            get
            {
                return m_changeScreenOptionsButtonEnabled;
            }
            set
            {
                m_changeScreenOptionsButtonEnabled = value;
                RaisePropertyChanged("ChangeScreenOptionsButtonEnabled");
            }
        }

        public bool ChangeRemoteButtonsButtonEnabled
        {
            get
            {
                return m_changeRemoteButtonsButtonEnabled;
            }
            set
            {
                m_changeRemoteButtonsButtonEnabled = value;
                RaisePropertyChanged("ChangeRemoteButtonsButtonEnabled");
            }
        }

        /// <summary>
        /// Reads HarmonyModelName before the null check below, so CurrentRemoteProduct must be set.
        /// Identifiers "80" and "81" switch to the name that includes the region.
        /// </summary>
        public string RemoteImagePath
        {
                get
                {
                    string remoteModel = GlobalState.CurrentRemoteProduct.HarmonyModelName;

                    if (GlobalState.CurrentRemoteProduct != null)
                    {
                        if (GlobalState.CurrentRemoteProduct.ProductIdentifier == "80" || GlobalState.CurrentRemoteProduct.ProductIdentifier == "81")
                        {
                            remoteModel = GlobalState.CurrentRemoteProduct.HarmonyModelNameWithRegion;
                        }
                    }

                    // Roo-mapping products use the second path format and always the plain model
                    // name, so the region override above does not reach them. Both formats take
                    // the asset path from "/martiniWeb/assetPath" and the model name joined with
                    // ProImageString for the active remote.
                    if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.RooDeviceActivityMapping, false))
                    {
                        string modelName = GlobalState.CurrentRemoteProduct.HarmonyModelName;
                        return string.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath2, GlobalState.GetValue<string>("/martiniWeb/assetPath"), modelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
                    }
                    
                    return string.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), remoteModel + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
                }           
        }
        
        public ObservableCollection<Device> AccountDevices
        {
            get
            {
                return m_accountDevices;
            }
            set
            {
                if (m_accountDevices != value)
                {
                    m_accountDevices = value;
                    RaisePropertyChanged("AccountDevices");
                }
            }
        }

        public ObservableCollection<Device> EntertainmentDevices
        {
            get
            {
                return m_EntertainmentDevices;
            }
            set
            {
                if (m_EntertainmentDevices != value)
                {
                    m_EntertainmentDevices = value;
                    RaisePropertyChanged("EntertainmentDevices");
                }
            }
        }

        public ObservableCollection<Device> HomeControlDevices
        {
            get
            {
                return m_HomeControlDevices;
            }
            set
            {
                if (m_HomeControlDevices != value)
                {
                    m_HomeControlDevices = value;
                    RaisePropertyChanged("HomeControlDevices");
                }
            }
        }

        public ObservableCollection<Activity> AccountActivities
        {
            get
            {
                return m_accountActivities;
            }
            set
            {
                if (m_accountActivities != value)
                {
                    m_accountActivities = value;
                    RaisePropertyChanged("AccountActivities");
                }
            }
        }

        /// <summary>
        /// Not created lazily. It stays null until the first reload assigns it.
        /// </summary>
        public ObservableCollection<ButtonCustomizationSelectionItem> ScreenOptionsChangeTargetList
        {
            get
            {
                return m_screenOptionsChangeTargetList;
            }
            set
            {
                if (m_screenOptionsChangeTargetList != value)
                {
                    m_screenOptionsChangeTargetList = value;
                    RaisePropertyChanged("ScreenOptionsChangeTargetList");
                }
            }
        }

        public ObservableCollection<int> ScreenOptionsDisabledIndicesList
        {
            get
            {
                return m_screenOptionsDisabledIndicesList;
            }
            set
            {
                if (m_screenOptionsDisabledIndicesList != value)
                {
                    m_screenOptionsDisabledIndicesList = value;
                    RaisePropertyChanged("ScreenOptionsDisabledIndicesList");
                }
            }
        }

        /// <summary>
        /// The getter creates the collection on first read, so callers never get null.
        /// </summary>
        public ObservableCollection<ButtonCustomizationSelectionItem> ButtonsChangeTargetList
        {
            get
            {
                return m_buttonsChangeTargetList ?? (m_buttonsChangeTargetList = new ObservableCollection<ButtonCustomizationSelectionItem>());
            }
            set
            {
                if (m_buttonsChangeTargetList != value)
                {
                    m_buttonsChangeTargetList = value;
                    RaisePropertyChanged("ButtonsChangeTargetList");
                }
            }
        }

        public ObservableCollection<int> ButtonsDisabledIndicesList
        {
            get
            {
                return m_buttonsDisabledIndicesList;
            }
            set
            {
                if (m_buttonsDisabledIndicesList != value)
                {
                    m_buttonsDisabledIndicesList = value;
                    RaisePropertyChanged("ButtonsDisabledIndicesList");
                }
            }
        }

        /// <summary>
        /// Selecting an entry enables the screen-options change button only if the entry's
        /// IsEnabled is true, so separators leave it disabled. Activated sets that button to true
        /// for any non-null selection.
        /// </summary>
        public ButtonCustomizationSelectionItem SelectedScreenOptionsItem
        {
            get
            {
                return m_selectedScreenOptionsItem;
            }
            set
            {
                if (m_selectedScreenOptionsItem != value)
                {
                    m_selectedScreenOptionsItem = value;

                    ChangeScreenOptionsButtonEnabled = (value != null) ? value.IsEnabled : false;

                    RaisePropertyChanged("SelectedScreenOptionsItem");
                }
            }
        }

        /// <summary>
        /// Keeps ChangeRemoteButtonsButtonEnabled in step with the chosen entry. It becomes false
        /// for null or for a disabled separator.
        /// </summary>
        public ButtonCustomizationSelectionItem SelectedButtonChangeItem
        {
            get
            {
                return m_selectedButtonChangeItem;
            }
            set
            {
                if (m_selectedButtonChangeItem != value)
                {
                    m_selectedButtonChangeItem = value;

                    if (value != null)
                    {
                        ChangeRemoteButtonsButtonEnabled = value.IsEnabled;
                    }
                    else
                    {
                        ChangeRemoteButtonsButtonEnabled = false;
                    }

                    RaisePropertyChanged("SelectedButtonChangeItem");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set. Its value is computed by HasActivitiesInSetupState.
        /// </summary>
        public bool HasActivities
        {
            get
            {
                return m_HasActivities;
            }

            set
            {
                m_HasActivities = value;
                RaisePropertyChanged("HasActivities");
            }
        }

        public string ActivityMappingDescription
        {
            get
            {
                return m_ActivityMappingDescription;
            }
            set
            {
                m_ActivityMappingDescription = value;
                RaisePropertyChanged("ActivityMappingDescription");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                m_selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        #endregion
    }
}
