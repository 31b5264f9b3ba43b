/*
 * Builds and tracks the selection lists for a button-customization screen, where a top-level
 * choice among Screen options, Front buttons and Slide-out keyboard decides which list of
 * activities and devices is shown. Each list is built from the account's activities and devices
 * and contains disabled separator rows. The positions of those rows are recorded in shared index
 * lists, which the view uses to grey them out. Changing the top-level selection swaps
 * ButtonsChangeTargetList and ButtonsDisabledIndicesList to the matching pair, and the selected
 * row's IsEnabled drives ChangeRemoteButtonsButtonEnabled. The customize action stores the chosen
 * device or activity under a temp GlobalState key and publishes a navigation request picked from
 * the two selected captions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// Property setters raise PropertyChanged with the property's name as a literal string, so
    /// renaming a property means renaming that string too or bindings stop updating.
    /// </summary>
    public class RavenswoodButtonsControlViewModel : ViewModel
    {
        private bool m_ChangeScreenOptionsButtonEnabled;
        private bool m_ChangeRemoteButtonsButtonEnabled;
        bool isScreenOptionsModeSelected;
        /// <summary>
        /// These are cached references to the GlobalState.Account collections, refreshed by
        /// ReloadActivitiesAndDevicesList and the reorder handler. The Add helpers filter these
        /// rather than reading GlobalState directly.
        /// </summary>
        private ObservableCollection<Device> m_AccountDevices;
        private ObservableCollection<Activity> m_AccountActivities;
        /// <summary>
        /// This holds the top-level options list. The three row lists below hold the
        /// screen-options, front and slide-out rows, and ButtonsChangeTargetList refers to one of
        /// those three.
        /// </summary>
        private ObservableCollection<ButtonCustomizationSelectionItem> m_ScreenOptionsChangeTargetList;
        ObservableCollection<ButtonCustomizationSelectionItem> m_ButtonsChangeTargetList;
        private ObservableCollection<ButtonCustomizationSelectionItem> screenOptionsButtonsChangeTargetList;
        private ObservableCollection<ButtonCustomizationSelectionItem> frontOptionsButtonsChangeTargetList;
        /// <summary>
        /// Starts as its own empty list but is later pointed at the front or screen-options index
        /// list, or at null. Assigning it shares that instance rather than copying it.
        /// </summary>
        ObservableCollection<int> m_ButtonsDisabledIndicesList = new ObservableCollection<int>();
        /// <summary>
        /// Collects separator row positions for the activity-then-device layout. The Add helpers
        /// append to it, and only the screen-options builder clears it.
        /// </summary>
        private ObservableCollection<int> frontButtonsDisabledIndicesList = new ObservableCollection<int>();
        /// <summary>
        /// Holds the front positions, each shifted by the number of option rows inserted at the top
        /// of the screen-options list.
        /// </summary>
        private ObservableCollection<int> screenOptionsButtonsDisabledIndicesList = new ObservableCollection<int>();
        /// <summary>
        /// Receives the activities separator position when the activity helper runs in slide-out
        /// keypad mode.
        /// </summary>
        private ObservableCollection<int> slideoutKeypadButtonsDisabledIndicesList = new ObservableCollection<int>();
        ButtonCustomizationSelectionItem m_SelectedScreenOptionsItem;
        ButtonCustomizationSelectionItem m_SelectedButtonChangeItem;
        private ObservableCollection<ButtonCustomizationSelectionItem> slideoutKeypadButtonsChangeTargetList;
        private int m_SelectedIndex = -1;

        public RavenswoodButtonsControlViewModel()
            : base()
        {
            // Reordering results arrive as a message. The handler rebuilds the screen-options and
            // slide-out lists when the save reports success.
            Messenger.Subscribe<ActivitiesReorderedListUpdatedMessage>(ActivitiesReorderedListSaved);
        }

        public void ActivitiesReorderedListSaved(ActivitiesReorderedListUpdatedMessage message)
        {
            // Null messages and empty status strings are ignored. Only the exact, case-sensitive
            // "Success" triggers a rebuild; any other status leaves the current lists untouched.
            if (message != null && !string.IsNullOrEmpty(message.ActivitiesReorderingSave))
            {
                if (message.ActivitiesReorderingSave.Equals("Success"))
                {
                    // Activities are re-read first because the builders below filter
                    // AccountActivities, so the reordered collection must be in place before they
                    // run.
                    AccountActivities = GlobalState.Account.Activities;
                    //Now load the latest customization options
                    ScreenOptionsButtonsChangeTargetList = CreateScreenOptionsButtonCustomizationSelectionItemList();
                    // The screen-options list becomes the visible list whichever top-level option
                    // is currently selected.
                    ButtonsChangeTargetList = ScreenOptionsButtonsChangeTargetList;
                    SlideoutKeypadButtonsChangeTargetList = CreateSlideOutKeypadButtonCustomizationSelectionItemList();
                    // Indexing 0 needs the rebuilt list to hold at least one row. Assigning it
                    // also recomputes ChangeRemoteButtonsButtonEnabled from that row's IsEnabled.
                    SelectedButtonChangeItem = ButtonsChangeTargetList[0];
                }
            }
        }

        protected override void StateListChanged()
        {
            // Device collection changes are routed to GlobalDevicesChanged, which rebuilds all
            // four lists from GlobalState; the base implementation runs afterwards.
            Messenger.Subscribe<DeviceCollectionChangedMessage>(GlobalDevicesChanged);

            base.StateListChanged();
        }

        public void SelectButtonsMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {           
        }

        /// <summary>
        /// Runs when the top-level option changes. The caption of SelectedScreenOptionsItem,
        /// compared against resource strings, picks which target list and disabled-index list the
        /// view shows.
        /// </summary>
        public void SelectScreenOptionsMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedScreenOptionsItem != null && !string.IsNullOrEmpty(SelectedScreenOptionsItem.Caption))
            {
                // The action is switched off up front so it stays off until a row is selected in
                // the new list. Only the slide-out branch turns it back on here.
                ChangeRemoteButtonsButtonEnabled = false;

                if (SelectedScreenOptionsItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.ScreenOptionsText))
                {
                    // Rebuilt on each switch so the rows and their shifted disabled indices
                    // reflect the current activities and devices.
                    ScreenOptionsButtonsChangeTargetList = CreateScreenOptionsButtonCustomizationSelectionItemList();
                    ButtonsChangeTargetList = ScreenOptionsButtonsChangeTargetList;
                    ButtonsDisabledIndicesList = ScreenOptionsButtonsDisabledIndicesList;
                }
                else if (SelectedScreenOptionsItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.SlideOutKeyBoardText))
                {
                    // The slide-out list is not rebuilt here; it shows whatever the last reload or
                    // reorder built. The dongle device read from GlobalState decides whether that
                    // list can be used.
                    Device dongleDevice = GlobalState.GetValue<Device>("temp/DashboardDongleDevice");

                    ButtonsChangeTargetList = SlideoutKeypadButtonsChangeTargetList;

                    // Null means no rows are marked disabled for this list, which holds only the
                    // dongle row.
                    ButtonsDisabledIndicesList = null;

                    // Row 0 is the dongle entry. It is auto-selected and the action enabled only
                    // when that row exists and the dongle has an Id; otherwise the mode flag and
                    // the action are both switched off.
                    if (ButtonsChangeTargetList.Count > 0 && dongleDevice.Id != null)
                    {
                        SelectedButtonChangeItem = ButtonsChangeTargetList[0];
                        IsScreenOptionsModeSelected = true;
                        ChangeRemoteButtonsButtonEnabled = true;
                    }
                    else
                    {
                        IsScreenOptionsModeSelected = false;
                        ChangeRemoteButtonsButtonEnabled = false;
                    }
                }
                else
                {
                    // Any caption other than the two above, including Front buttons, falls through
                    // to a freshly built remote list paired with the front separator indices.
                    FrontOptionsButtonsChangeTargetList = CreateRemoteButtonCustomizationSelectionItemList();
                    ButtonsChangeTargetList = FrontOptionsButtonsChangeTargetList;
                    ButtonsDisabledIndicesList = FrontButtonsDisabledIndicesList;
                }
            }
        }

        #region Navigation

        /// <summary>
        /// Handles the customize action. Separator rows carry no ItemObject, so selecting one and
        /// clicking does nothing.
        /// </summary>
        public void HandleHardButtonCustomizationClick()
        {
            if (SelectedButtonChangeItem.ItemObject == null)
            {
                return;
            }

            // Only Device and Activity payloads are stored for the next view to read. String
            // payloads, such as the one-touch home screen row, store nothing and are routed by
            // caption below.
            if (SelectedButtonChangeItem.ItemObject is Device)
            {
                GlobalState.SetValue("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Device);
            }
            else if (SelectedButtonChangeItem.ItemObject is Activity)
            {
                GlobalState.SetValue("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Activity);
            }

            // A fresh empty state goes with each navigation request; the target view reads its
            // input from the temp GlobalState key set above.
            StateBase newState = new StateBase();
            
            // Routing compares the top-level caption first, then the selected row's caption.
            // Equals is called on both, so neither may be null here.
            if (SelectedScreenOptionsItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.ScreenOptionsText))
            {
                if (SelectedButtonChangeItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.OneTouchHomeScreenText))
                {
                    // Screen options with the one-touch home screen row opens activity reordering,
                    // whose save result comes back through ActivitiesReorderedListSaved.
                    Messenger.Publish(new WFMNavigationRequest("activityReordering", newState));
                }
                else if (SelectedButtonChangeItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.ExtraTypingCharactersText))
                {
                    Messenger.Publish(new WFMNavigationRequest("extraCharset", newState));
                }
                else
                {
                    // Any device or activity row under Screen options opens the inline LCD button
                    // view.
                    Messenger.Publish(new WFMNavigationRequest("inlinelcdbuttoncustomview", newState));
                }
            }
            else if (SelectedScreenOptionsItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.SlideOutKeyBoardText))
            {
                // Under the slide-out keyboard, the extra typing characters caption leads to the
                // same charset view as under Screen options, and every other row opens the HID
                // button view.
                if (SelectedButtonChangeItem.Caption.Equals(Tasks_Dashboard_Main_ButtonsControl.ExtraTypingCharactersText))
                {
                    Messenger.Publish(new WFMNavigationRequest("extraCharset", newState));
                }
                else
                {
                    if (SelectedButtonChangeItem.ItemObject is Device)
                    {
                        GlobalState.SetValue("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Device);
                    }
                    else if (SelectedButtonChangeItem.ItemObject is Activity)
                    {
                        GlobalState.SetValue("temp/buttoncustomizationselecteditem", SelectedButtonChangeItem.ItemObject as Activity);
                    }

                    Messenger.Publish(new WFMNavigationRequest("hidbuttoncustomview", newState));
                }
            }
            else
            {
                // Front buttons, and any unrecognised top-level caption, open hard-button mapping.
                Messenger.Publish(new WFMNavigationRequest("mapHardButtons", newState));
            }
        }

        #endregion

        #region Methods

        #region Selection change related methods

        /// <summary>
        /// Creates a list of customizable device/activities for the screen options along with relevant indices to be disabled
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<ButtonCustomizationSelectionItem> CreateScreenOptionsButtonCustomizationSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList = new ObservableCollection<ButtonCustomizationSelectionItem>();
            // Both index lists are reset before building because the two Add helpers below append
            // separator positions to FrontButtonsDisabledIndicesList instead of replacing it.
            FrontButtonsDisabledIndicesList.Clear();
            ScreenOptionsButtonsDisabledIndicesList.Clear();

            // Activities come first, then devices, so the recorded positions follow that layout.
            // Passing false makes the activity helper record its separator in the front list.
            this.AddActivityRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, false);
            this.AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, true);

            List<String> customizableOptions = new List<string>();
            int count = 0;

            // The one-touch row needs at least one activity in GlobalState.Account and at least
            // one in AccountActivities whose state is not None. It is inserted at the top, ahead
            // of both separators.
            if (GlobalState.Account.Activities.Count > 0)
            {
                if (AccountActivities.Where(act => act.State != ActivityState.None).Count() > 0)
                {
                    customizableOptions.Add(Tasks_Dashboard_Main_ButtonsControl.OneTouchHomeScreenText);
                    customizableOptions.ForEach(customizableOption =>
                    {
                        ButtonCustomizationSelectionItem item = new ButtonCustomizationSelectionItem()
                        {
                            Caption = customizableOption,
                            IsEnabled = true,
                            ItemObject = customizableOption
                        };
                        // Inserting at count keeps the options in their listed order at the top
                        // and pushes every built row down by one per option.
                        ButtonCustomizationSelectionItemList.Insert(count, item);
                        count++;
                    });

                    if (GlobalState.Account.Activities.Count == 0)
                    {
                        ButtonCustomizationSelectionItemList[0].IsEnabled = false;
                    }
                }
            }

            // Example: two active activities and one device build [activities separator, A1, A2,
            // devices separator, D1] with front indices {0, 3}. Inserting the one-touch row moves
            // the separators to 1 and 4, so {1, 4} is added. Without that row, customizableOptions
            // is empty and the positions copy unchanged.
            FrontButtonsDisabledIndicesList.ToList().ForEach(disableIndice =>
            {
                ScreenOptionsButtonsDisabledIndicesList.Add(disableIndice + customizableOptions.Count);
            });

            return ButtonCustomizationSelectionItemList;
        }

        /// <summary>
        /// Creates a list of customizable device/activities for the remotes
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<ButtonCustomizationSelectionItem> CreateRemoteButtonCustomizationSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList = new ObservableCollection<ButtonCustomizationSelectionItem>();

            // Uses the same activity-then-device layout as the screen-options list but inserts no
            // rows at the top, so separator positions for that layout need no shift here.
            this.AddActivityRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, false);
            this.AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, true);

            List<String> customizableOptions = new List<string>();
            int count = 0;

            customizableOptions.ForEach(customizableOption =>
            {
                ButtonCustomizationSelectionItem item = new ButtonCustomizationSelectionItem()
                {
                    Caption = customizableOption,
                    IsEnabled = true,
                    ItemObject = customizableOption
                };
                ButtonCustomizationSelectionItemList.Insert(count, item);
                count++;
            });

            // With no activities in GlobalState the first row is disabled. Indexing 0 needs at
            // least one row, which the device section supplies when the account has devices.
            if (GlobalState.Account.Activities.Count == 0)
            {
                ButtonCustomizationSelectionItemList[0].IsEnabled = false;
            }

            return ButtonCustomizationSelectionItemList;
        }

        /// <summary>
        /// Creates a list of customizable options - Screen options, Front buttons, Slide-out keyboard
        /// </summary>
        /// <returns></returns>
        protected ObservableCollection<ButtonCustomizationSelectionItem> CreateCustomizationOptionSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList = new ObservableCollection<ButtonCustomizationSelectionItem>();

            // Yields the three top-level options in fixed order, or an empty list when the account
            // has no devices.
            this.AddCustomizableOptionsRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList);

            return ButtonCustomizationSelectionItemList;
        }
        #endregion

        #endregion

        #region Messages

        public void GlobalDevicesChanged(DeviceCollectionChangedMessage message)
        {
            // The message content is not used; any device change triggers a full rebuild from
            // GlobalState.
            this.ReloadActivitiesAndDevicesList();
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Selects the specified device in the target list and sets relevant state
        /// </summary>
        /// <param name="device"></param>
        public void SelectDevice(Device device)
        {
            // Searches the list currently shown. If the device is absent, SelectedButtonChangeItem
            // keeps its old object, but the search has already cleared that row's IsSelected flag.
            ButtonCustomizationSelectionItem itemToSelect = this.SelectDeviceInTargetList(device, this.ButtonsChangeTargetList);
            if (itemToSelect != null)
            {
                SelectedButtonChangeItem = itemToSelect;
            }
        }

        /// <summary>
        /// Selects the specified Activity in the target list and sets relevant state
        /// </summary>
        /// <param name="activity"></param>
        public void SelectActivity(Activity activity)
        {
            // Follows the same flow as SelectDevice, matching on ActivityId instead of DeviceId.
            ButtonCustomizationSelectionItem itemToSelect = this.SelectActivityInTargetList(activity, this.ButtonsChangeTargetList);
            if (itemToSelect != null)
            {
                SelectedButtonChangeItem = itemToSelect;
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Reloads the list of activities and devices on the account from the global state
        /// </summary>
        public void ReloadActivitiesAndDevicesList()
        {
            // Account collections are read first because every builder below reads
            // AccountActivities and AccountDevices.
            AccountActivities = GlobalState.Account.Activities;
            AccountDevices = GlobalState.Account.Devices;

            this.ScreenOptionsChangeTargetList = this.CreateCustomizationOptionSelectionItemList();
            // The front list is built before the screen-options list, and the latter clears and
            // refills FrontButtonsDisabledIndicesList. That leaves one set of separator positions,
            // which matches the front list because both use the same activity-then-device layout.
            this.FrontOptionsButtonsChangeTargetList = this.CreateButtonCustomizationSelectionItemList();
            this.ScreenOptionsButtonsChangeTargetList = this.CreateScreenOptionsButtonCustomizationSelectionItemList();
            // ButtonsChangeTargetList is not reassigned here, so the visible list changes only on
            // the next top-level selection or reorder.
            this.SlideoutKeypadButtonsChangeTargetList = this.CreateSlideOutKeypadButtonCustomizationSelectionItemList();
        }

        /// <summary>
        /// Creates the list of button customization items as shown on the device layout
        /// </summary>
        /// <returns></returns>
        protected ObservableCollection<ButtonCustomizationSelectionItem> CreateButtonCustomizationSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList = new ObservableCollection<ButtonCustomizationSelectionItem>();

            // Used for the front list during reload. As a side effect it appends separator
            // positions to FrontButtonsDisabledIndicesList.
            this.AddActivityRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, false);
            this.AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(ButtonCustomizationSelectionItemList, true);

            return ButtonCustomizationSelectionItemList;
        }

        /// <summary>
        /// Creates the list of button customization items for Slide-Out Keypad segment as shown on the device layout
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<ButtonCustomizationSelectionItem> CreateSlideOutKeypadButtonCustomizationSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> targetList = new ObservableCollection<ButtonCustomizationSelectionItem>();

            // The list holds at most one row, the dongle device from GlobalState captioned with
            // its Name, and is empty when no dongle is stored. No activity rows are added here.
            Device dongleDevice = GlobalState.GetValue<Device>("temp/DashboardDongleDevice");
            if (dongleDevice != null)
            {
                ButtonCustomizationSelectionItem item = new ButtonCustomizationSelectionItem()
                {
                    Caption = dongleDevice.Name,
                    IsEnabled = true,
                    ItemObject = dongleDevice

                };
                targetList.Add(item);
            }

            return targetList;
        }

        /// <summary>
        /// Selects the device in the target list
        /// </summary>
        /// <param name="selectedDevice"></param>
        /// <param name="targetList"></param>
        /// <returns></returns>
        protected ButtonCustomizationSelectionItem SelectDeviceInTargetList(Device selectedDevice, ObservableCollection<ButtonCustomizationSelectionItem> targetList)
        {
            ButtonCustomizationSelectionItem itemSelected = null;

            // Every row's IsSelected is cleared, even when selectedDevice is null, so a null
            // argument deselects the whole list and returns null.
            foreach (ButtonCustomizationSelectionItem item in targetList)
            {
                if (item.IsSelected)
                {
                    item.IsSelected = false;
                }
                if (selectedDevice != null)
                {
                    // Matching is by DeviceId rather than by reference. If several rows share an
                    // id, the last match wins because the loop keeps overwriting itemSelected.
                    if (item.ItemObject is Device && (item.ItemObject as Device).DeviceId == selectedDevice.DeviceId)
                    {
                        itemSelected = item;
                    }
                }
            }

            // Only the found row is flagged; a device absent from the list returns null with
            // nothing selected.
            if (selectedDevice != null)
            {
                if (itemSelected != null)
                {
                    itemSelected.IsSelected = true;
                }
                return itemSelected;
            }

            return null;
        }

        /// <summary>
        /// Selects the Activity in the target list
        /// </summary>
        /// <param name="selectedActivity"></param>
        /// <param name="targetList"></param>
        /// <returns></returns>
        protected ButtonCustomizationSelectionItem SelectActivityInTargetList(Activity selectedActivity, ObservableCollection<ButtonCustomizationSelectionItem> targetList)
        {
            ButtonCustomizationSelectionItem itemSelected = null;

            foreach (ButtonCustomizationSelectionItem item in targetList)
            {
                if (item.IsSelected)
                {
                    item.IsSelected = false;
                }
                if (selectedActivity != null)
                {
                    // Mirrors the device search, keyed on ActivityId. Rows holding devices or
                    // strings never match.
                    if (item.ItemObject is Activity && (item.ItemObject as Activity).ActivityId == selectedActivity.ActivityId)
                    {
                        itemSelected = item;
                    }
                }
            }

            if (selectedActivity != null)
            {
                if (itemSelected != null)
                {
                    itemSelected.IsSelected = true;
                }
                return itemSelected;
            }

            return null;
        }

        /// <summary>
        /// Adds the account's Activity data models to the provided Button Customization Selection Item List
        /// </summary>
        /// <param name="ButtonCustomizationSelectionItemList"></param>
        private void AddActivityRelatedItemsToButtonCustomizationSelectionItemList(ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList, bool isSlideoutKepypadList)
        {
            // No separator is added unless at least one activity is Active. An account with only
            // inactive activities therefore contributes no activity section and no disabled index.
            if (AccountActivities.Count == 0 || AccountActivities.Where(activity => activity.State == ActivityState.Active).Count() == 0)
            {
                return;
            }


            // The separator is appended before its index is recorded, so Count - 1 is its
            // position; in an empty list it lands at 0.
            AddActivitiesSeperator(ButtonCustomizationSelectionItemList);

            if (isSlideoutKepypadList)
            {
                // In slide-out mode the position goes to the slide-out index list, and only Active
                // activities whose ParticipatingDeviceIds contain the dongle's DeviceId are added.
                // With no dongle stored, the separator stands alone.
                this.SlideoutKeypadButtonsDisabledIndicesList.Add(ButtonCustomizationSelectionItemList.Count - 1);
                Device dongleDevice = GlobalState.GetValue<Device>("temp/DashboardDongleDevice");
                if (dongleDevice != null)
                {
                    foreach (Activity activity in AccountActivities.Where(activity => activity.State == ActivityState.Active && activity.ParticipatingDeviceIds.Contains(dongleDevice.DeviceId)))
                    {
                        ButtonCustomizationSelectionItem activityItem = new ButtonCustomizationSelectionItem()
                        {
                            Caption = activity.Name,
                            IsEnabled = true,
                            ItemObject = activity
                        };
                        ButtonCustomizationSelectionItemList.Add(activityItem);
                    }
                }
            }
            else
            {
                // Otherwise the position goes to the front list, and every Active activity is
                // added in AccountActivities order.
                this.FrontButtonsDisabledIndicesList.Add(ButtonCustomizationSelectionItemList.Count - 1);
                foreach (Activity activity in AccountActivities.Where(activity => activity.State == ActivityState.Active))
                {
                    ButtonCustomizationSelectionItem activityItem = new ButtonCustomizationSelectionItem()
                    {
                        Caption = activity.Name,
                        IsEnabled = true,
                        ItemObject = activity
                    };
                    ButtonCustomizationSelectionItemList.Add(activityItem);
                }
            }
        }

        /// <summary>
        /// Adds the activity's separator
        /// </summary>
        /// <param name="ButtonCustomizationSelectionItemList"></param>
        private static void AddActivitiesSeperator(ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList)
        {
            //Activities separator
            ButtonCustomizationSelectionItem activitiesSeparatorItem = new ButtonCustomizationSelectionItem()
            {
                Caption = Tasks_Dashboard_Main_ButtonsControl.ActivitiesSeparatorText,
                IsEnabled = false
            };
            ButtonCustomizationSelectionItemList.Add(activitiesSeparatorItem);
        }

        /// <summary>
        /// Adds the account's Device data models to the provided Button Customization Selection Item List
        /// </summary>
        /// <param name="ButtonCustomizationSelectionItemList"></param>
        private void AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList, bool addSeparator)
        {
            // No devices means no separator and no rows, so no device index is recorded.
            if (AccountDevices.Count == 0)
            {
                return;
            }

            if (addSeparator)
            {
                // The device separator's index goes to the front list whichever list is being
                // built.
                AddDeviceSeperator(ButtonCustomizationSelectionItemList);
                this.FrontButtonsDisabledIndicesList.Add(ButtonCustomizationSelectionItemList.Count - 1);
            }

            // Devices are added without any state filter, unlike activities.
            foreach (Device device in AccountDevices)
            {
                ButtonCustomizationSelectionItem deviceItem = new ButtonCustomizationSelectionItem()
                {
                    Caption = device.Name,
                    IsEnabled = true,
                    ItemObject = device
                };
                ButtonCustomizationSelectionItemList.Add(deviceItem);
            }
        }

        /// <summary>
        /// Adds the devices separator
        /// </summary>
        /// <param name="ButtonCustomizationSelectionItemList"></param>
        private static void AddDeviceSeperator(ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList)
        {
            ButtonCustomizationSelectionItem devicesSeparatorItem = new ButtonCustomizationSelectionItem()
            {
                Caption = Tasks_Dashboard_Main_ButtonsControl.DevicesSeparatorText,
                IsEnabled = false
            };
            ButtonCustomizationSelectionItemList.Add(devicesSeparatorItem);
        }

        /// <summary>
        /// Adds the customizable options (Screen options, Front buttons, Slide-out keyboard)
        /// to the provided Button Customization Selection Item List
        /// </summary>
        /// <param name="ButtonCustomizationSelectionItemList"></param>
        private void AddCustomizableOptionsRelatedItemsToButtonCustomizationSelectionItemList(ObservableCollection<ButtonCustomizationSelectionItem> ButtonCustomizationSelectionItemList)
        {
            // Without any device the options list stays empty, leaving nothing to pick at the top
            // level.
            if (AccountDevices.Count == 0)
            {
                return;
            }

            ObservableCollection<String> customizableOptions = new ObservableCollection<string>();
            // These captions are the same resource strings that
            // SelectScreenOptionsMode_SelectionChanged and HandleHardButtonCustomizationClick
            // compare against. Changing one side alone breaks the routing.
            customizableOptions.Add(Tasks_Dashboard_Main_ButtonsControl.ScreenOptionsText);
            customizableOptions.Add(Tasks_Dashboard_Main_ButtonsControl.FrontButtonsText);
            customizableOptions.Add(Tasks_Dashboard_Main_ButtonsControl.SlideOutKeyBoardText);

            customizableOptions.ToList().ForEach(customizableOption =>
            {
                ButtonCustomizationSelectionItem item = new ButtonCustomizationSelectionItem()
                {
                    Caption = customizableOption,
                    IsEnabled = true,
                    ItemObject = customizableOption
                };
                ButtonCustomizationSelectionItemList.Add(item);
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// The three bool properties raise PropertyChanged on every set, even when the value is
        /// unchanged.
        /// </summary>
        public bool ChangeScreenOptionsButtonEnabled
        {
            get { return m_ChangeScreenOptionsButtonEnabled; }
            set
            {
                m_ChangeScreenOptionsButtonEnabled = value;
                RaisePropertyChanged("ChangeScreenOptionsButtonEnabled");
            }
        }

        public bool ChangeRemoteButtonsButtonEnabled
        {
            get { return m_ChangeRemoteButtonsButtonEnabled; }
            set
            {
                m_ChangeRemoteButtonsButtonEnabled = value;
                RaisePropertyChanged("ChangeRemoteButtonsButtonEnabled");
            }
        }

        public bool IsScreenOptionsModeSelected
        {
            get { return isScreenOptionsModeSelected; }
            set
            {
                isScreenOptionsModeSelected = value;
                RaisePropertyChanged("IsScreenOptionsModeSelected");
            }
        }

        public string RemoteImagePath
        {
            get
            {
                string harmonyModelName = GlobalState.Product.HarmonyModelName;
                // For product identifiers "80" and "81", the regional model name replaces the
                // plain one.
                if (GlobalState.Product.ProductIdentifier == "80" || GlobalState.Product.ProductIdentifier == "81") {
                    harmonyModelName = GlobalState.Product.HarmonyModelNameWithRegion;
                }
                // Formats the resource pattern with the asset path from GlobalState and with the
                // model name followed by the string ProImageString returns for the active remote.
                return string.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath,
                    GlobalState.GetValue<string>("/martiniWeb/assetPath"),
                    harmonyModelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }
        }

        public string RavenswoodKeyboardRemoteImagePath
        {
            get 
            {
                // Returns a path only when GlobalState.IsActiveRemoteHarmony800() is true;
                // otherwise it returns null, so bindings get no image.
                if (GlobalState.IsActiveRemoteHarmony800())
                {
                    return Tasks_Dashboard_Main_ButtonsControl.RavenswoodKeyboardImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                }
                else
                {
                    return null;
                }
            }
        }

        public ObservableCollection<Device> AccountDevices
        {
            get { return m_AccountDevices; }
            set
            {
                // The collection setters compare by reference, so reassigning the same instance
                // raises nothing. Changes inside a collection are reported by its own
                // CollectionChanged event.
                if (m_AccountDevices != value)
                {
                    m_AccountDevices = value;
                    RaisePropertyChanged("AccountDevices");
                }
            }
        }

        public ObservableCollection<Activity> AccountActivities
        {
            get { return m_AccountActivities; }
            set
            {
                if (m_AccountActivities != value)
                {
                    m_AccountActivities = value;
                    RaisePropertyChanged("AccountActivities");
                }
            }
        }

        public ObservableCollection<ButtonCustomizationSelectionItem> ScreenOptionsChangeTargetList
        {
            get { return m_ScreenOptionsChangeTargetList; }
            set
            {
                if (m_ScreenOptionsChangeTargetList != value)
                {
                    m_ScreenOptionsChangeTargetList = value;
                    RaisePropertyChanged("ScreenOptionsChangeTargetList");
                }
            }
        }

        public ObservableCollection<ButtonCustomizationSelectionItem> ButtonsChangeTargetList
        {
            get { return m_ButtonsChangeTargetList; }
            set
            {
                if (m_ButtonsChangeTargetList != value)
                {
                    m_ButtonsChangeTargetList = value;
                    RaisePropertyChanged("ButtonsChangeTargetList");
                }
            }
        }
        public ObservableCollection<ButtonCustomizationSelectionItem> ScreenOptionsButtonsChangeTargetList
        {
            get { return screenOptionsButtonsChangeTargetList; }
            set
            {
                if (screenOptionsButtonsChangeTargetList != value)
                {
                    screenOptionsButtonsChangeTargetList = value;
                    RaisePropertyChanged("ScreenOptionsButtonsChangeTargetList");
                }
            }
        }
        public ObservableCollection<ButtonCustomizationSelectionItem> FrontOptionsButtonsChangeTargetList
        {
            get { return frontOptionsButtonsChangeTargetList; }
            set
            {
                if (frontOptionsButtonsChangeTargetList != value)
                {
                    frontOptionsButtonsChangeTargetList = value;
                    RaisePropertyChanged("FrontOptionsButtonsChangeTargetList");
                }
            }
        }

        public ObservableCollection<int> ButtonsDisabledIndicesList
        {
            get { return m_ButtonsDisabledIndicesList; }
            set
            {
                // Points at one of the index lists or at null. It is switched together with
                // ButtonsChangeTargetList in SelectScreenOptionsMode_SelectionChanged, so that the
                // indices describe the visible rows.
                if (m_ButtonsDisabledIndicesList != value)
                {
                    m_ButtonsDisabledIndicesList = value;
                    RaisePropertyChanged("ButtonsDisabledIndicesList");
                }
            }
        }
        public ObservableCollection<int> FrontButtonsDisabledIndicesList
        {
            get { return frontButtonsDisabledIndicesList; }
            set
            {
                if (frontButtonsDisabledIndicesList != value)
                {
                    frontButtonsDisabledIndicesList = value;
                    RaisePropertyChanged("FrontButtonsDisabledIndicesList");
                }
            }
        }
        public ObservableCollection<int> ScreenOptionsButtonsDisabledIndicesList
        {
            get { return screenOptionsButtonsDisabledIndicesList; }
            set
            {
                if (screenOptionsButtonsDisabledIndicesList != value)
                {
                    screenOptionsButtonsDisabledIndicesList = value;
                    RaisePropertyChanged("ScreenOptionsButtonsDisabledIndicesList");
                }
            }
        }

        public ButtonCustomizationSelectionItem SelectedScreenOptionsItem
        {
            get { return m_SelectedScreenOptionsItem; }
            set
            {
                if (m_SelectedScreenOptionsItem != value)
                {
                    m_SelectedScreenOptionsItem = value;
                    if (value != null)
                    {
                        // Selecting a top-level row copies its IsEnabled into
                        // IsScreenOptionsModeSelected, and null clears it. This happens only when
                        // the reference changes.
                        IsScreenOptionsModeSelected = value.IsEnabled;
                    }
                    else
                    {
                        IsScreenOptionsModeSelected = false;
                    }
                    RaisePropertyChanged("SelectedScreenOptionsItem");
                }
            }
        }

        public ButtonCustomizationSelectionItem SelectedButtonChangeItem
        {
            get { return m_SelectedButtonChangeItem; }
            set
            {
                if (m_SelectedButtonChangeItem != value)
                {
                    m_SelectedButtonChangeItem = value;
                    if (value != null)
                    {
                        // The action's enabled state follows the selected row, so separators and
                        // null leave it off. Reselecting the same row does not recompute it, which
                        // is why the slide-out branch sets it explicitly afterwards.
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

        public ObservableCollection<ButtonCustomizationSelectionItem> SlideoutKeypadButtonsChangeTargetList
        {
            get { return slideoutKeypadButtonsChangeTargetList; }
            set
            {
                if (slideoutKeypadButtonsChangeTargetList != value)
                {
                    slideoutKeypadButtonsChangeTargetList = value;
                    RaisePropertyChanged("SlideoutKeypadButtonsChangeTargetList");
                }
            }
        }

        public ObservableCollection<int> SlideoutKeypadButtonsDisabledIndicesList
        {
            get { return slideoutKeypadButtonsDisabledIndicesList; }
            set
            {
                if (slideoutKeypadButtonsDisabledIndicesList != value)
                {
                    slideoutKeypadButtonsDisabledIndicesList = value;
                    RaisePropertyChanged("SlideoutKeypadButtonsDisabledIndicesList");
                }
            }
        }

        #endregion
        /// <summary>
        /// Starts at -1, meaning no row is selected. The setter raises PropertyChanged on every
        /// assignment.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                m_SelectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }
    }
}
