/*
 * Builds the entries of the button-customization selection lists. Depending on the active remote,
 * activities in Setup and the account's devices are grouped under separator entries that are
 * disabled. Each separator's position is appended to both disabled-index lists;
 * ReloadActivitiesAndDevicesList clears those lists before a build and copies the result into the
 * remote-buttons list. The two select helpers clear the IsSelected flag on a list and mark the
 * entry that matches a given device or activity.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ButtonsControlViewModel : ViewModel
    {
        /// <summary>
        /// The remote types tested here get device entries only. All other remotes get activity
        /// entries first, then device entries unless the voice-mapping capability is present and
        /// the remote is not a Molson one. ReloadActivitiesAndDevicesList uses the same condition
        /// to choose its prompt.
        /// </summary>
        protected ObservableCollection<ButtonCustomizationSelectionItem> CreateButtonCustomizationSelectionItemList()
        {
            ObservableCollection<ButtonCustomizationSelectionItem> buttonCustomizationSelectionItemList =
                new ObservableCollection<ButtonCustomizationSelectionItem>();

            if ((GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200() || GlobalState.IsActiveRemoteHarmony350()) == true)
            {
                AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(
                    buttonCustomizationSelectionItemList,
                    true);
            }
            else
            {
                AddActivityRelatedItemsToButtonCustomizationSelectionItemList(
                    buttonCustomizationSelectionItemList);

                if (!GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.CanMapWithVoiceOfActivitiesDevices, false) || GlobalState.IsActiveRemoteMolson())
                {
                    AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(
                        buttonCustomizationSelectionItemList,
                        true);
                }
            }

            return buttonCustomizationSelectionItemList;
        }

        /// <summary>
        /// Clears IsSelected on every entry, including when selectedDevice is null, and remembers
        /// the last entry whose DeviceId matches. For entries [TV(7), Amp(9)] and device 9 it
        /// returns Amp with IsSelected true. A null device, or one not in the list, returns null.
        /// </summary>
        protected ButtonCustomizationSelectionItem SelectDeviceInTargetList(Device selectedDevice, 
                                                                     ObservableCollection<ButtonCustomizationSelectionItem> targetList)
        {
            ButtonCustomizationSelectionItem itemToSelect = null;

            foreach (ButtonCustomizationSelectionItem item in targetList)
            {
                if (item.IsSelected)
                {
                    item.IsSelected = false;
                }

                if (selectedDevice != null)
                {
                    if ((item.ItemObject is Device) && (item.ItemObject as Device).DeviceId == selectedDevice.DeviceId)
                    {
                        itemToSelect = item;
                    }
                }
            }

            if (selectedDevice != null)
            {
                if (itemToSelect != null)
                {
                    itemToSelect.IsSelected = true;
                }

                return itemToSelect;
            }

            return null;
        }

        /// <summary>
        /// Same clearing and matching as SelectDeviceInTargetList, comparing ActivityId on entries
        /// that hold an Activity.
        /// </summary>
        protected ButtonCustomizationSelectionItem SelectActivityInTargetList(Activity selectedActivity, ObservableCollection<ButtonCustomizationSelectionItem> targetList)
        {
            ButtonCustomizationSelectionItem itemToSelect = null;

            foreach (ButtonCustomizationSelectionItem item in targetList)
            {
                if (item.IsSelected)
                { 
                    item.IsSelected = false;
                }

                if (selectedActivity != null)
                {
                    if ((item.ItemObject is Activity) && (item.ItemObject as Activity).ActivityId == selectedActivity.ActivityId)
                    {
                        itemToSelect = item;
                    }
                }
            }

            if (selectedActivity != null)
            {
                if (itemToSelect != null)
                {
                    itemToSelect.IsSelected = true;
                }

                return itemToSelect;
            }

            return null;
        }

        /// <summary>
        /// The entry has no ItemObject; HandleSoftButtonCustomization recognises it by caption.
        /// Inserting at 0 moves every existing entry down one place, so each screen-options
        /// disabled index is raised by one to stay on its separator. Only the screen-options list
        /// receives it.
        /// </summary>
        private void AddActivityReorderSelectionItem()
        {
            ButtonCustomizationSelectionItem buttonCustomizationSelectionItem =
            new ButtonCustomizationSelectionItem()
            {
                Caption = Tasks_Dashboard_Main_ButtonsControl.OneTouchHomeScreenText,                
                IsEnabled = true,
            };
            ScreenOptionsChangeTargetList.Insert(0, buttonCustomizationSelectionItem);

            for (int i = 0; i < ScreenOptionsDisabledIndicesList.Count; i++)
            {
                ScreenOptionsDisabledIndicesList[i] = ScreenOptionsDisabledIndicesList[i] + 1;
            }
        }

        private void AddActivityRelatedItemsToButtonCustomizationSelectionItemList(
            ObservableCollection<ButtonCustomizationSelectionItem> buttonCustomizationSelectionItemList)
        {
            // AccountActivities must be non-null. Nothing is added unless some activity is in
            // Setup.
            if (AccountActivities.Count == 0 || AccountActivities.Where(activity => activity.State == ActivityState.Setup).Count() == 0)
            {
                return;
            }

            ButtonCustomizationSelectionItem activitiesSeparator =
                new ButtonCustomizationSelectionItem()
                    {
                        Caption = Tasks_Dashboard_Main_ButtonsControl.ActivitiesSeparatorText,
                        IsEnabled = false
                    };
            buttonCustomizationSelectionItemList.Add(activitiesSeparator);
            // After the Add, Count - 1 is the separator's own position. The same index goes into
            // both lists because the remote-buttons list is later filled with the same entries in
            // the same order.
            ButtonsDisabledIndicesList.Add(buttonCustomizationSelectionItemList.Count - 1);
            ScreenOptionsDisabledIndicesList.Add(buttonCustomizationSelectionItemList.Count - 1);

            // Lists only Setup activities that have at least one participating device. If every
            // Setup activity has none, the separator is left with no entries after it.
            foreach (Activity activity in AccountActivities.Where(activity => activity.State == ActivityState.Setup && activity.ParticipatingDeviceIds != null && activity.ParticipatingDeviceIds.Count > 0))
            {
                ButtonCustomizationSelectionItem menuItem =
                    new ButtonCustomizationSelectionItem()
                        {
                            Caption = activity.Name,
                            IsEnabled = true,
                            ItemObject = activity
                        };

                buttonCustomizationSelectionItemList.Add(menuItem);
            }
        }

        /// <summary>
        /// AccountDevices must be non-null, and an empty list adds nothing. Without home
        /// automation, one separator and all account devices are added. With home automation,
        /// entries come from EntertainmentDevices and HomeControlDevices, which must both be
        /// non-null; AccountDevices then only decides whether anything is added.
        /// </summary>
        private void AddDeviceRelatedItemsToButtonCustomizationSelectionItemList(
            ObservableCollection<ButtonCustomizationSelectionItem> buttonCustomizationSelectionItemList,
            bool addSeparator)
        {
            if (AccountDevices.Count == 0)
            {
                return;
            }

            if (addSeparator && !GlobalState.ProductSupportsHomeAutomation)
            {
                AddDevicesSeparator(buttonCustomizationSelectionItemList, Tasks_Dashboard_Main_ButtonsControl.DevicesSeparatorText);
            }

            if (!GlobalState.ProductSupportsHomeAutomation)
            {
                AddDevicesIntoItemList(buttonCustomizationSelectionItemList, AccountDevices);
            }
            else
            {
                if (EntertainmentDevices.Count > 0)
                {
                    if (addSeparator)
                    {
                        AddDevicesSeparator(buttonCustomizationSelectionItemList, Tasks_Dashboard_Main_ButtonsControl.EntertainmentDevicesSeparatorText);
                    }

                    // Devices that are not multi-zone come first, then each multi-zone group under
                    // its own separator. For example [TV, Receiver zone A, Receiver zone B] yields
                    // the entertainment separator, TV, a separator captioned with the group key's
                    // ParentDeviceManufacturer, then the two zones.
                    if (GlobalState.IsProductSupportsMultiZone)
                    {
                        var multiZoneDevices = GroupMultiZoneDevices(EntertainmentDevices.Where(device => GlobalState.IsMultiZoneDevice(device)));
                        var nonMultiZoneDevices = new ObservableCollection<Device>(EntertainmentDevices.Where(device => !GlobalState.IsMultiZoneDevice(device)));

                        AddDevicesIntoItemList(buttonCustomizationSelectionItemList, nonMultiZoneDevices);

                        foreach (var deviceGroup in multiZoneDevices)
                        {
                            if (addSeparator)
                            {
                                AddDevicesSeparator(buttonCustomizationSelectionItemList,
                                                    deviceGroup.Key.ParentDeviceManufacturer + " " +
                                                    Tasks_Dashboard_Main_ButtonsControl.MultiZoneDevicesSeparatorText);
                            }

                            AddDevicesIntoItemList(buttonCustomizationSelectionItemList,
                                                   new ObservableCollection<Device>(deviceGroup.Select(device => device)));
                        }
                    }
                    else
                    {
                        AddDevicesIntoItemList(buttonCustomizationSelectionItemList, EntertainmentDevices);
                    }
                }

                // Home-control devices are listed only when GlobalState allows home-automation
                // devices in these places.
                if (HomeControlDevices.Count > 0 && GlobalState.AllowHADevicesListingInUnusedPlaces)
                {
                    if (addSeparator)
                    {
                        AddDevicesSeparator(buttonCustomizationSelectionItemList, Tasks_Dashboard_Main_ButtonsControl.HomeControlDevicesSeparatorText);
                    }

                    AddDevicesIntoItemList(buttonCustomizationSelectionItemList, HomeControlDevices);
                }
            }
        }

        /// <summary>
        /// Groups with DeviceEqualityComparer. Each group's key is the first device placed in it,
        /// and its ParentDeviceManufacturer supplies the group's separator caption.
        /// </summary>
        private IEnumerable<IGrouping<Device, Device>> GroupMultiZoneDevices(IEnumerable<Device> devices)
        {
            return devices.GroupBy(device => device, new DeviceEqualityComparer());
        }

        /// <summary>
        /// Separators are disabled entries with no ItemObject. Their index is recorded right after
        /// they are added, so a list holding 3 entries records 3.
        /// </summary>
        private void AddDevicesSeparator(ObservableCollection<ButtonCustomizationSelectionItem> buttonCustomizationSelectionItemList, string SeparatorText)
        {           
            ButtonCustomizationSelectionItem devicesSeparator =
            new ButtonCustomizationSelectionItem()
            {
                Caption = SeparatorText,
                IsEnabled = false
            };

            buttonCustomizationSelectionItemList.Add(devicesSeparator);
            ButtonsDisabledIndicesList.Add(buttonCustomizationSelectionItemList.Count - 1);
            ScreenOptionsDisabledIndicesList.Add(buttonCustomizationSelectionItemList.Count - 1);
        }

        /// <summary>
        /// Each device becomes an enabled entry captioned with its Name, holding the device itself
        /// as ItemObject, in the order of the source list.
        /// </summary>
        private void AddDevicesIntoItemList(ObservableCollection<ButtonCustomizationSelectionItem> buttonCustomizationSelectionItemList, ObservableCollection<Device> deviceList)
        {
            foreach (Device device in deviceList)
            {
                ButtonCustomizationSelectionItem menuItem =
                    new ButtonCustomizationSelectionItem()
                    {
                        Caption = device.Name,
                        IsEnabled = true,
                        ItemObject = device
                    };

                buttonCustomizationSelectionItemList.Add(menuItem);
            }
        }
    }
}
