/*
 * Loads the account's devices into the dashboard view model, builds the deduplicated FAQ list,
 * restores the device selection and routes rename, delete and refresh requests to navigation
 * flows. LoadDevices runs a fixed sequence: it resolves the selection, builds UI device wrappers,
 * lets subclasses hook in through OnLoadDevice, raises AccountDevices, and finally calls
 * RestoreDeviceSelection. That last step reads the previous selection from GlobalState under
 * "temp/DashboardSelectedDevice". FAQ building either goes through the home-automation path or
 * straight to UpdateDeviceFaqs_HEDevices, which the faqClient completion handler also calls once
 * it finishes. The members share state such as AccountDevices, SelectedDevice, FaqUris,
 * m_UIDevicesMap and the DeviceCollectionChangedUpdateSelectionNeeded flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.DataGrid;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Ninject;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using DeviceState = Calbelia.Harmony.Web.Data.Web.DeviceState;

    /// <summary>
    /// Abstract view model for the dashboard devices control.
    /// </summary>
    public abstract partial class DevicesControlViewModel : ViewModel
    {
        /// <summary>
        /// On faq urls changed
        /// </summary>
        private void OnFaqUrisChanged()
        {
            // Only the HasDevicesWithFaq notification is raised here; no other property is
            // re-announced.
            RaisePropertyChanged("HasDevicesWithFaq");
        }

        /// <summary>
        /// Recieves the completed FAQ Data for Home Control Devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // The handler detaches itself first, so each subscription handles exactly one
            // completed download.
            faqClient.DownloadStringCompleted -= Device_FaqClient_DownloadStringCompleted;

            // The FAQ text goes to the first home-automation device for which IsHCPairingDevice is
            // true. If no such device exists, the result is logged as an error even when the
            // download succeeded.
            Device faqDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev));

            // Success needs three things: a pairing device, no error, and a non-empty body.
            // e.Result is already a string, so the cast and ToString keep the same text.
            if (faqDevice != null && e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                faqDevice.FaqContent = (e.Result as string).ToString();
            }
            else
            {
                // With no error, the failure is an empty body or a missing pairing device, so the
                // logged text reports a 200 response with no content.
                string additionalInfo = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                // The log entry carries the manufacturer and model, which are empty when no
                // pairing device was found, plus the account's original product identifier.
                ClientSideLogger.Log(
                    TargetOperation.DEVICE,
                    UserEventType.ERROR,
                    TargetType.DEVICE_VIEW,
                    SubType.FILE,
                    new NameValuePair
                        {
                            Name = "Device",
                            Value = "Manufacturer : " + (faqDevice != null ? faqDevice.Manufacturer : string.Empty)
                                            + " Model : " + (faqDevice != null ? faqDevice.ModelNumber : string.Empty)
                                            + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier
                        },
                    new NameValuePair { Name = "comment", Value = "LoginController : Device_FaqClient_DownloadStringCompleted" + additionalInfo });
            }
            // The FAQ list is rebuilt whatever the outcome, so the downloaded text reaches FaqUris
            // only through this call.
            UpdateDeviceFaqs_HEDevices();
        }

        /// <summary>
        /// Called when the device tab selection changed.
        /// </summary>
        /// <param name="selectedIndex">Index of the selected.</param>
        public void TabSelectionChanged(int selectedIndex)
        {
            // On products with home automation, switching tabs clears the no-device title and the
            // selection, so a device from the other tab is not left selected.
            if (GlobalState.ProductSupportsHomeAutomation)
            {             
                NoDeviceTitle = string.Empty;
                SelectedDevice = null;
            }
            // The flag is true only when the new index equals the HomeAutomation tab index. Both
            // tab icon paths are then re-raised so bindings read them again.
            m_HomeControlDeviceSelected = selectedIndex == (int)DeviceTabIndex.HomeAutomation;
            RaisePropertyChanged("EntertainmentTabIconPath");
            RaisePropertyChanged("HATabIconPath");
        }

        /// <summary>
        /// Passes every account device whose state is neither valid nor pending removal to
        /// UpdateView. The collection itself is not filtered here.
        /// </summary>
        private void RemoveInvalidDevices()
        {
            foreach (var device in AccountDevices)
            {
                // Devices that are neither valid nor pending removal go to UpdateView here, as
                // in GetValidDevices.
                if (device.State != (int)DeviceState.DeviceStateValid && device.State != (int)DeviceState.DeviceStatePendingRemove)
                {
                    UpdateView(device);
                }
            }
        }

        private void GetValidDevices()
        {
            // AccountDevices is pointed at the account's own collection, not a copy.
            AccountDevices = GlobalState.Account.Devices;
            // Only the valid and pending-removal devices stay listed; the others leave the view.
            var invalidDevices = new ObservableCollection<Device>(GlobalState.Account.Devices.Where(d => d.State != (int)DeviceState.DeviceStateValid && d.State != (int)DeviceState.DeviceStatePendingRemove));
            if (invalidDevices.Count() > 0)
            {
                // The loop iterates the separately built list rather than the live account
                // collection, so a change to the account's devices during UpdateView does not
                // affect it.
                foreach (Device dev in invalidDevices)
                {
                    UpdateView(dev);
                }
            }
        }

        private void UpdateDeviceFAQs()
        {
            // The home-automation path is taken only when the HASetupSupport capability is present
            // and at least one HA device exists. Otherwise the list is built at once from the
            // FaqContent already on the devices.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HASetupSupport) && GlobalState.HomeAutomationDevices.Count > 0)
            {
                GetFaqContentForHomeAutomationDevice();
            }
            else
            {
                UpdateDeviceFaqs_HEDevices();
            }
        }

        private void UpdateDeviceFaqs_HEDevices()
        {
            // FaqUris is cleared first. When no FAQ text is found it stays null, while
            // FaqDeviceTitle keeps its previous value.
            FaqUris = null;


            if (AccountDevices != null || GlobalState.HomeAutomationDevices != null)
            {
                // Without ManufacturerCache nothing is built and FaqUris remains null.
                if (ManufacturerCache != null)
                {
                    List<string> items = new List<string>();

                    if (AccountDevices != null)
                    {
                        GetFAQContent(AccountDevices, items);
                    }

                    // HA devices contribute only on products that support home automation. Entries
                    // from both lists are appended to the same items list.
                    if (GlobalState.ProductSupportsHomeAutomation && GlobalState.HomeAutomationDevices != null)
                    {
                        GetFAQContent(GlobalState.HomeAutomationDevices, items);
                    }

                    
                    // items is never null at this point, so only the count matters; an empty list
                    // leaves FaqUris null.
                    if (items != null && items.Count > 0)
                    {
                        FaqUris = RemoveDuplicateUrls(items);
                        // The title is chosen after deduplication. For example, items
                        // ["b","a","b"] become ["a","b"], Count is 2, and the plural title is
                        // used.
                        FaqDeviceTitle = (FaqUris.Count == 1)
                                         ? Tasks_Dashboard_Main_DevicesControl.FaqDeviceTitleSingular
                                         : Tasks_Dashboard_Main_DevicesControl.FaqDeviceTitlePlural;

                        RaisePropertyChanged("HADevices");
                        RaisePropertyChanged("AccountDevices");                   
                    }

                }
            }
        }

        private void GetFAQContent(ObservableCollection<Device> devices, List<string> items)
        {
            // Devices are visited by parent manufacturer, then parent model. Every non-empty
            // FaqContent is added, duplicates included; this order is later replaced by the sort
            // in RemoveDuplicateUrls.
            foreach (Device dev in devices.OrderBy(d => d.ParentDeviceManufacturer).ThenBy(d => d.ParentDeviceModel))
            {
                if (!string.IsNullOrEmpty(dev.FaqContent))
                {
                    items.Add(dev.FaqContent);
                }
            }
        }

        private ObservableCollection<string> RemoveDuplicateUrls(List<string> faqUrls)
        {
            // Sorting with the default string order and then applying Distinct yields each URL
            // once, in sorted order. Equality is by exact string, so URLs that differ only in case
            // are both kept.
            var uniqueUrls = from item in faqUrls
                             orderby item
                             select item;

            return new ObservableCollection<string>(uniqueUrls.Distinct());
        }

        /// <summary>
        /// To update the dongle device object
        /// </summary>
        private void UpdateDongleAssociatedDevice()
        {
            // When AccountDevices is null or empty, the stored dongle entry is left unchanged
            // rather than cleared.
            if (AccountDevices != null && AccountDevices.Count > 0)
            {
                // The first device whose AdditionalControlType is HID is stored under
                // "temp/DashboardDongleDevice". If there is none, the key is set to null so an
                // earlier dongle does not linger.
                Device dongleDevice = AccountDevices.Where(dev => dev.AdditionalControlType == ControlType.HID).FirstOrDefault();
                if (dongleDevice != null)
                {
                    GlobalState.SetValue<Device>("temp/DashboardDongleDevice", dongleDevice);
                }
                else
                {
                    GlobalState.SetValue<Device>("temp/DashboardDongleDevice", null);
                }
            }
        }

        /// <summary>
        /// Loads the devices.
        /// </summary>
        protected void LoadDevices()
        {
            // The order matters. The selection is resolved before AccountDevices.Count is read, UI
            // devices are rebuilt before the subclass's OnLoadDevice runs, and the previous
            // selection is restored last against the final list. AccountDevices must not be null
            // here.
            ResolveIfDevicesPresentButNoneSelected();
            if (AccountDevices.Count == 0)
            {
                SelectedDevice = null;
            }
            LoadUIDevices();
            OnLoadDevice();
            RaisePropertyChanged("AccountDevices");
            RestoreDeviceSelection();
        }
        /// <summary>
        /// Check whether the last added device is a subzone.
        /// </summary>      
        private bool IsLastAddedDeviceASubZoneDevice(ObservableCollection<Device> accountDevices)
        {
            if (accountDevices == null)
            {
                return false;
            }

            // Only the last device in the collection is checked. It counts as a subzone when it is
            // multi-zone and has a ParentDeviceId above 0; a ParentDeviceId of null or 0 gives
            // false.
            Device deviceAdded = accountDevices.LastOrDefault();
            if (deviceAdded == null)
            {
                return false;
            }

            if (GlobalState.IsMultiZoneDevice(deviceAdded) && deviceAdded.ParentDeviceId != null && deviceAdded.ParentDeviceId > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restore previous device selection
        /// </summary>
        private void RestoreDeviceSelection()
        {
            // The previous selection comes from GlobalState and may be null.
            Device prevSelectedDevice = GlobalState.GetValue<Device>("temp/DashboardSelectedDevice");
           
            // While a collection change still needs a selection update and the previous device is
            // still present (or there was none), a device is picked from the list. The method then
            // returns and skips the later checks.
            if (DeviceCollectionChangedUpdateSelectionNeeded)
            {
                if (IsAccountDevicesContainPreviousSelectedDevice(prevSelectedDevice) || prevSelectedDevice == null)
                {
                    // If the newest device is a subzone, the previous selection is kept instead of
                    // moving to the new device.
                    if (!IsLastAddedDeviceASubZoneDevice(AccountDevices))
                    {
                        if (AccountDevices.Count > 0)
                        {
                            if (GlobalState.ProductSupportsHomeAutomation)
                            {
                                if (TabSelectedTabIndex == (int)DeviceTabIndex.HomeAutomation)
                                {
                                    // On the HA tab the last HA device is picked; on the other
                                    // tab, the last non-HA device. If nothing matches, the flag
                                    // stays set and the next call tries again.
                                    SelectedDevice = AccountDevices.LastOrDefault(dev => GlobalState.IsHomeAutomationDevice(dev));
                                }
                                else
                                {
                                    SelectedDevice = AccountDevices.LastOrDefault(dev => !GlobalState.IsHomeAutomationDevice(dev));
                                }

                                SetParentDeviceAsSelectedDevice();

                                DeviceCollectionChangedUpdateSelectionNeeded = SelectedDevice == null;
                            }
                            else
                            {
                                // Without home automation, the last device in the list is selected
                                // and the flag cleared. With three devices, for example, index 2
                                // is selected.
                                SelectedDevice = AccountDevices[AccountDevices.Count - 1];
                                DeviceCollectionChangedUpdateSelectionNeeded = false;
                            }
                        }
                    }
                    else
                    {
                        SelectedDevice = prevSelectedDevice;
                    }

                    return;
                }
            }

            // Outside that branch, a previous device that is still present but not currently
            // selected is selected again.
            if (IsAccountDevicesContainPreviousSelectedDevice(prevSelectedDevice) && SelectedDevice != prevSelectedDevice)
            {
                SelectedDevice = prevSelectedDevice;
                return;
            }
            if (prevSelectedDevice != null)
            {
                // A Sonos or HEOS group device is matched by UDN, ignoring case, among
                // GlobalState.HomeAutomationDevices. Without a UDN, it is kept only when the same
                // object is still in AccountDevices.
                if (prevSelectedDevice.DeviceType == DeviceType.SonosGroup
                    || prevSelectedDevice.DeviceType == DeviceType.HEOSGroup)
                {
                    if (SelectedDevice == prevSelectedDevice)
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(prevSelectedDevice.Udn))
                    {
                        SelectedDevice = GlobalState.HomeAutomationDevices.Where(d => !string.IsNullOrEmpty(d.Udn) && d.Udn.ToUpper() == prevSelectedDevice.Udn.ToUpper()).FirstOrDefault();
                    }
                    else
                    {
                        if (AccountDevices.Contains(prevSelectedDevice) == false)
                        {
                            SelectedDevice = null;
                        }
                        else
                        {
                            SelectedDevice = prevSelectedDevice;
                        }                            
                    }
                    return;
                }

            }
            // A previous device that is no longer present, even through its speaker family, clears
            // the selection.
            if (IsAccountDevicesContainPreviousSelectedDevice(prevSelectedDevice) == false)
            {
                SelectedDevice = null;
            }
        }

        private void SetParentDeviceAsSelectedDevice()
        {
            // A controllable Sonos speaker is replaced by the Sonos parent from
            // m_EntertainmentDevices when grouping is supported, and a HEOS device by the HEOS
            // parent when HEOS is supported. If no parent is found, the speaker stays selected.
            if (GlobalState.IsControllableSonos(SelectedDevice) && GlobalState.ProductSupportsSonosGrouping)
            {
                if (m_EntertainmentDevices != null)
                {
                    var sonosParentDevice = m_EntertainmentDevices.FirstOrDefault(d => GlobalState.IsSonosParentDevice(d));
                    if (sonosParentDevice != null)
                    {
                        SelectedDevice = sonosParentDevice;
                    }
                }
            }
            else if (GlobalState.IsHEOSDevice(SelectedDevice))
            {
                if (GlobalState.ProductSupportsHEOS)
                {
                    if (m_EntertainmentDevices != null)
                    {
                        var heosParentDevice = m_EntertainmentDevices.FirstOrDefault(d => GlobalState.IsHEOSParentDevice(d));
                        if (heosParentDevice != null)
                        {
                            SelectedDevice = heosParentDevice;
                        }
                    }
                }
            }
        }

        private bool IsAccountDevicesContainPreviousSelectedDevice(Device previousSelectedDevice)
        {
            // Object containment is tried first. A Sonos or HEOS parent device then counts as
            // present when any device of its family is in AccountDevices, so the parent survives
            // while one member remains.
            var isDevicePresent = AccountDevices.Contains(previousSelectedDevice);
            if (!isDevicePresent)
            {
                if (GlobalState.IsSonosParentDevice(previousSelectedDevice))
                {
                    isDevicePresent = AccountDevices.Any(d => GlobalState.IsSonosDevice(d));
                }
                else if (GlobalState.IsHEOSParentDevice(previousSelectedDevice))
                {
                    isDevicePresent = AccountDevices.Any(d => GlobalState.IsHEOSDevice(d));
                }
            } 

            return isDevicePresent;
        }

        /// <summary>
        /// Loads UI based devices.
        /// </summary>
        private void LoadUIDevices()
        {
            // The map and the list are rebuilt on every load. Group devices go into the list but
            // not the map. The map is keyed by the device Id cast to long, so every non-group
            // device needs an Id value.
            m_UIDevicesMap.Clear();
            m_UiDevices = new List<UIDevice>();
            if (AccountDevices.Count > 0)
            {
                foreach (Device dev in AccountDevices)
                {
                    UIDevice uiDevice = new UIDevice { Device = dev, ModeName = dev.ModeName };
                    m_UiDevices.Add(uiDevice);
                    
                    if (dev.DeviceType != DeviceType.SonosGroup && dev.DeviceType != DeviceType.HEOSGroup) //The sonos or HEOS group device cannot have favorites. So no need to add favortie button
                    {
                       m_UIDevicesMap.Add((long)uiDevice.Device.Id.Value, uiDevice); 
                    }                    
                }
            }
        }

        /// <summary>
        /// Called when [load device].
        /// </summary>
        protected virtual void OnLoadDevice()
        {
        }
       
        /// <summary>
        /// Resets the selector control for the selected device.
        /// </summary>
        public void ResetSelection()
        {
            // The popup item's IsSelected flag is cleared before the reference is dropped, so the
            // item does not stay highlighted.
            if (PopupSelectedDevice != null)
            {
                PopupSelectedDevice.IsSelected = false;
                PopupSelectedDevice = null;
            }
        }

        /// <summary>
        /// Occurs when [selected device changed].
        /// </summary>
        public event EventHandler<EventArgs<Device>> SelectedDeviceChanged;

        /// <summary>
        /// Raises the selected device changed event.
        /// </summary>
        /// <param name="d">The d.</param>
        protected void RaiseSelectedDeviceChanged(Device d)
        {
            // Subscribers receive the device that was passed in, but CreateCustomName uses
            // SelectedDevice's product name. The favorites link check runs in every case.
            if (SelectedDeviceChanged != null)
            {
                SelectedDeviceChanged(this, new EventArgs<Device>(d));
            }
            if (SelectedDevice != null)
            { 
                CreateCustomName = string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.CreateCustomNameText, SelectedDevice.ProductName);
            }
            
            CheckToDisplayFavoritesLink();
        }

        public void HandleMultiZoneDeviceDelete(DeleteMultiZoneDevice obj)
        {                        
            // The selected device is published both to GlobalState under "/temp/selectedDevice"
            // and to the shared DeviceStore. The store travels in the navigation state together
            // with the DeleteZone flow mode.
            DeviceStore store = ServiceLocator.GetInstance().Get<DeviceStore>();
            GlobalState.SetValue("/temp/selectedDevice", SelectedDevice);
            store.Device = SelectedDevice;
            var state = new StateBase();
            state.SetState<DeviceStore>("temp/deviceStore", store);
            state.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.DeleteZone);
            Navigate("deleteZoneDevice", state);
        }

        private bool IsControllableSpeakerRename(RenameDevice obj)
        {
            bool isControllableSpeakerRename=false;
            // This applies only when the request is flagged as Sonos. Then either a controllable
            // Sonos with grouping support or a HEOS device with HEOS support qualifies.
            if (obj.IsSonos)
            {   if (GlobalState.IsControllableSonos(SelectedDevice) && GlobalState.ProductSupportsSonosGrouping)
                {
                    isControllableSpeakerRename= true;
                }
                else if (GlobalState.IsHEOSDevice(SelectedDevice) && GlobalState.ProductSupportsHEOS)
                {
                    isControllableSpeakerRename = true;
                }
            }
            return isControllableSpeakerRename;
        }
        public void HandleRenameDevice(RenameDevice obj)
        { 
            DeviceStore store = ServiceLocator.GetInstance().Get<DeviceStore>();
            GlobalState.SetValue("/temp/selectedDevice", SelectedDevice);
            store.Device = SelectedDevice;
            var state = new StateBase();
            state.SetState<DeviceStore>("temp/deviceStore", store);
            // Routing order is controllable speakers first, then multi-zone devices on products
            // that support multi-zone, else the generic rename flow. A HEOS device also goes to
            // the Sonos rename page, with ControllableSpeaker set to HEOS.
            if (IsControllableSpeakerRename(obj))
            {
                ControllableSpeaker controllableSpeaker = ControllableSpeaker.Sonos;
                if (GlobalState.IsHEOSDevice(SelectedDevice))
                {
                    controllableSpeaker = ControllableSpeaker.HEOS;
                }
                state.SetState<SonosMode>("martiniWeb/SonosFlowMode", SonosMode.RenameControllableSpeaker);
                state.SetState<ControllableSpeaker>("martiniWeb/ControllableSpeaker", controllableSpeaker);
                Navigate("renameSonosDevice", state);
            }
            else if ((obj.IsMultiZone || GlobalState.IsMultiZoneDevice(SelectedDevice)) && GlobalState.IsProductSupportsMultiZone)
            {
                state.SetState<ZoneMode>("martiniWeb/ZonesFlowMode", ZoneMode.Rename);
                Navigate("renameZoneDevice", state); 
            }
            else
            {
                Navigate("renameDevice", state);
            }
        }
        
        public void HandleSonosRefreshNavigationRequest(SonosRefreshNavigationRequest request)
        {
            // The busy indicator is shown here and is not hidden anywhere in this method.
            UIStateHelper.ShowBusy();
            IPScanManager ipscan = TaskServiceLocator.Get<IPScanManager>();
            ipscan.FindAddNewDevices += FindAddNewDevices_Completed;
            ipscan.Navigate += Navigate_Completed;
            // The filter holds "Sonos" for a controllable Sonos, "Denon" for a HEOS device, and
            // stays empty for any other selection.
            List<string> filterTypes = new List<string>();
            if (GlobalState.IsControllableSonos(SelectedDevice))
            {
                filterTypes.Add("Sonos");
            }
            else if (GlobalState.IsHEOSDevice(SelectedDevice))
            {
                filterTypes.Add("Denon");

            }
            ipscan.StartFindAddNewDevices(filterTypes);  
            // Only HEOS refreshes submit a setup event, and only after the scan has been started.
            if (GlobalState.IsHEOSDevice(SelectedDevice))
            {
                LogDeviceRefresh();
            }
        }
   
        private void LogDeviceRefresh()
        {
            // Submits a "device refresh" setup event tagged "heos api" with no JSON payload.
            RestPlatformCommunicator.SubmitSetupEvent("device refresh", "heos api", (JObject)null);
        }  
    }
}
