/*
 * Handles the Next click on the IP scan screen by turning the checked scan results into
 * SelectedScannedDevicesList and expanding a grouped Sonos or HEOS pick into every device of its
 * group. It then takes the first route that applies: HEOS speaker login, the IP map view for
 * account devices that the scan matches, IP pairing for the device being added, the HC pairing
 * path, or an asynchronous global device lookup. GetGlobalDevices gathers unique global device ids
 * from the selection and calls DeviceManager.GetGlobalDevicesAsync, and
 * GetGlobalDevicesAsync_Completed stores the result in globalDevicesFormatchedDevices before
 * calling HandleExactMatch. SelectedScannedDevicesList must be rebuilt first, because every later
 * step reads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Text;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Access;

using Calbelia.Harmony.Web.Library.Models;

using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using DeviceType = Calbelia.Harmony.Web.Data.Web.DeviceType;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    using DeviceSearchResponse = Calbelia.Harmony.Web.Data.Web.DeviceSearchResponse;
    using GlobalDevicesSearchResult = Calbelia.Harmony.Web.Data.Web.GlobalDevicesSearchResult;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using DeviceCapabilityType = Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType;

    public partial class IpDeviceScanningViewModel : ViewModel
    {
        #region utility 

        /// <summary>
        /// Each early return after a Navigate call ends the click, so only one route runs. The flag
        /// defaults to false and is passed as true when re-entering from the duplicate IR flow,
        /// which skips the IP map check below.
        /// </summary>
        private void HandleNextClickInternal(bool isFromFixingDuplicateIRDeviceFlow = false)
        {
            ClientSideLogger.Log(TargetOperation.IpDeviceScanningViewModel_HandleNextClicked, UserEventType.Info, TargetType.Device, SubType.Click,
                new NameValuePair[] { new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: - HandleNextClicked" } });
            // The stored IP list is reset to null on every Next click, whatever route follows.
            GlobalState.SetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList", null);

            // A null ScannedDevices gives an empty list rather than null, so later Count and All
            // calls need no null check.
            if (ScannedDevices != null)
                SelectedScannedDevicesList = ScannedDevices.Where(d =>
                {
                    return d.IsItemChecked;
                }).ToObservableCollection();
            else
                SelectedScannedDevicesList = new ObservableCollection<UIScannedDevice>();

            if (GlobalState.ProductSupportsSonosGrouping && ScannedDevices_Sonos != null && ScannedDevices_Sonos.Count > 0)
            {
                // The first selected device from Sonos that is grouped stands for the whole group.
                // The manufacturer is lowercased before comparing, so "Sonos" and "SONOS" both
                // match.
                UIScannedDevice scannedSonosDeviceToCompareTo = SelectedScannedDevicesList.Where(x => x.Manufacturer.ToLower().Equals("sonos") && x.IsGrouped).FirstOrDefault();
                if (scannedSonosDeviceToCompareTo != null)
                {
                    // Pour it back into a regular collection, then re-add those in the same group if they don't exist in there
                    SelectedScannedDevicesList.Remove(scannedSonosDeviceToCompareTo);
                    foreach (UIScannedDevice groupedDevice in ScannedDevices_Sonos)
                    {
                        groupedDevice.IsItemChecked = scannedSonosDeviceToCompareTo.IsItemChecked;
                        SelectedScannedDevicesList.Add(groupedDevice);
                    }
                }
            }

            if (GlobalState.ProductSupportsHEOS && ScannedDevices_Heos != null && ScannedDevices_Heos.Count > 0)
            {
                // The cast turns the Web enum value HEOS into the DeviceManager enum by its
                // underlying number, so that it can be compared with DeviceCapability.
                UIScannedDevice scannedHEOSDeviceToCompareTo = SelectedScannedDevicesList.Where(x => x.DeviceCapability == (Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType)DeviceCapabilityType.HEOS && x.IsGrouped).FirstOrDefault();
                if (scannedHEOSDeviceToCompareTo != null)
                {
                    // If HEOS login is still pending, the state for the login screen is built and
                    // the click ends there, and none of the routing below runs.
                    if (!SpeakerAuthCompleted[DeviceCapabilityType.HEOS])
                    {
                        // We need to login
                        IState iState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                        // Temporary Name
                        iState.SetState<string>("DefaultSpeakerName", "HEOS");
                        iState.SetState<string>("SpeakerUUID", GetAutoDetectedDeviceProperties(ScannedDevices_Heos[0]).Id);
                        iState.SetState<DeviceCapabilityType>("SpeakerDeviceCapability", DeviceCapabilityType.HEOS);
                        Navigate("loginToSpeaker", iState);
                        return;
                    }
                    else
                    {
                        // Pour it back into a regular collection, then re-add those in the same group if they don't exist in there
                        SelectedScannedDevicesList.Remove(scannedHEOSDeviceToCompareTo);
                        foreach (UIScannedDevice groupedDevice in ScannedDevices_Heos)
                        {
                            groupedDevice.IsItemChecked = scannedHEOSDeviceToCompareTo.IsItemChecked;
                            SelectedScannedDevicesList.Add(groupedDevice);
                        }
                    }
                }
            }

            
            // Devices which are already in account as IR are to be selected or auto-detected again
            if (!isFromFixingDuplicateIRDeviceFlow)
            {
                // Account devices with IP or TCP control that the scan matches again are sent to
                // the IP map view before any add or pairing step.
                List<Device> ipDevicesAddedInAccountAsIRAndNowFoundInIPScan = GetIPDevicesAddedInAccountAsIRAndNowFoundInIPScan();
                if (ipDevicesAddedInAccountAsIRAndNowFoundInIPScan != null && ipDevicesAddedInAccountAsIRAndNowFoundInIPScan.Count > 0)
                {
                    string deviceDetails = GetDeviceDetailsToLog(ipDevicesAddedInAccountAsIRAndNowFoundInIPScan);

                    IState iState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                    iState.SetState<List<Device>>("IPMapDeviceList", ipDevicesAddedInAccountAsIRAndNowFoundInIPScan);

                    ClientSideLogger.Log(TargetOperation.IpDeviceScanningViewModel_HandleNextClicked, UserEventType.Info, TargetType.None, SubType.None,
                        new NameValuePair[] { new NameValuePair { Name = "Comment", Value = "Fix Duplicate IR Device Flow. Devices are: " + deviceDetails } });

                    // The global flag is set before navigating, so that other code can tell the
                    // duplicate IR flow is active.
                    GlobalState.SetValue<bool>("martiniWeb/IsFixingDuplicateIRDeviceFlow", true);

                    Navigate("IPMapView", iState);
                    return;
                }
            }

            // The device being added is read from temporary global state and, when changed,
            // written back to the same key.
            Device addDevice = GlobalState.GetValue<Device>("/temp/addDevice");

            // Pairing is attempted only for a saved device (Id set) that has no auto-detected
            // device yet.
            if (ScannedDevices != null && addDevice != null && addDevice.Id != null && addDevice.AutoDetectedDevice == null)
            {
                if ((GlobalState.IsDishHopper(addDevice) || GlobalState.IsDishJoey(addDevice) || GlobalState.IsPairableIPDevice(addDevice) || GlobalState.IsYesOrNoPairableIPDevice(addDevice)))
                {
                    // This reads ScannedDevices, not the group-expanded selection, and takes the
                    // first checked entry. If nothing is checked, FirstOrDefault passes null.
                    addDevice.AutoDetectedDevice = GetAutoDetectedDeviceProperties(ScannedDevices.FirstOrDefault(d =>
                    {
                        return d.IsItemChecked;
                    }));
                    GlobalState.SetValue<Device>("/temp/addDevice", addDevice);
                    // _proceedCondition is set to "cancel" before the pairIPDevice navigation.
                    _proceedCondition = "cancel";
                    Navigate("pairIPDevice");
                    return;
                }

            }
            // All returns true on an empty sequence, so with no selection and a device that is not
            // IR capable this branch runs. Each device is tested with a lowercased manufacturer
            // and DeviceType IROnlyRemote.
            if (!_isUserAddedDeviceIRCapable && SelectedScannedDevicesList.All(ssd =>
            {
                return GlobalState.IsHCPairingDevice(new Device { Manufacturer = ssd.Manufacturer.ToLower(), ModelNumber = ssd.ModelName, DeviceType = DeviceType.IROnlyRemote }) ||
                       GlobalState.IsHCOpenAuthDevice(new Device { Manufacturer = ssd.Manufacturer.ToLower(), ModelNumber = ssd.ModelName, DeviceType = DeviceType.IROnlyRemote });
            }))
            {
                // "cancel" is used when a device match is selected and import is not done, or when
                // the flow is not guided. Otherwise "next" is used.
                if ((GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null && !GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan")) || (!GlobalState.GetValue<bool>("/martiniWeb/isGuided")))
                {
                    AddHCPairDevicesAndNavigateNext("cancel");
                }
                else
                {
                    AddHCPairDevicesAndNavigateNext("next");
                }
                return;
            }
            // Reached only when no branch above navigated.
            GetGlobalDevices();
        }

        /// <summary>
        /// Collects account devices that have IP or TCP control and either no auto-detected device
        /// or an IP map requirement, and that match a selected scan entry. An account device that
        /// matches two selected entries is added twice.
        /// </summary>
        private List<Device> GetIPDevicesAddedInAccountAsIRAndNowFoundInIPScan()
        {
            List<Device> ipDevicesAddedInAccountAsIRAndNowFoundInIPScan = new List<Device>();

            // With an empty selection the result is an empty list, never null.
            if (this.SelectedScannedDevicesList.Count > 0)
            {
                foreach (Device device in GlobalState.Account.Devices)
                {
                    if ((GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority)) && ((device.AutoDetectedDevice == null)|| (GlobalState.IsIPMapRequired(device))))
                    {
                        foreach (UIScannedDevice scannedDevice in SelectedScannedDevicesList)
                        {
                            if (IsScannedDeviceSameAsAccountDevice(scannedDevice, device))
                            {
                                ipDevicesAddedInAccountAsIRAndNowFoundInIPScan.Add(device);
                            }
                        }
                    }
                }
            }

            //Generic Dish Match: a generic dish has the same manufacturer and model name as the IR code. If this happens, we don't remove an existing IP dish from the IR list
            if (GlobalState.Product.HasCapability(SupportedCapability.GenericDish, false))
            {
                // Under GenericDish, Dish Hopper/Joey devices with a positive ParentDeviceId are
                // taken out of the result.
                List<Device> noMatchList = ipDevicesAddedInAccountAsIRAndNowFoundInIPScan.Where(d =>
                {
                    if (GlobalState.HasDeviceCapability(d, DeviceCapabilityType.DishHopperAndJoey))
                    {
                        return d.ParentDeviceId != null && d.ParentDeviceId > 0 && d.ParentDeviceId != null;
                    }
                    return false;
                }).ToList();
                noMatchList.ForEach(d =>
                {
                    // Remove takes out only the first occurrence of each device.
                    ipDevicesAddedInAccountAsIRAndNowFoundInIPScan.Remove(d);
                });
            }
            return ipDevicesAddedInAccountAsIRAndNowFoundInIPScan;
        }

        /// <summary>
        /// Builds one line per device. Manufacturer X with model Y appends "Manufacturer:
        /// X,ModelNumber: Y" and a newline after the fixed prefix. An empty list returns only the
        /// prefix.
        /// </summary>
        private string GetDeviceDetailsToLog(List<Device> ipDevicesAddedInAccountAsIRAndNowFoundInIPScan)
        {
            StringBuilder sb = new StringBuilder("IpDevicesAddedInAccountAsIRAndNowFoundInIPScan:");
            foreach (Device device in ipDevicesAddedInAccountAsIRAndNowFoundInIPScan)
            {
                sb.Append(String.Format("Manufacturer: {0}", device.Manufacturer));
                sb.Append(",");
                sb.Append(String.Format("ModelNumber: {0}", device.ModelNumber));
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both rules compare case-insensitively and need a non-empty account value. The dish rule
        /// applies only without GenericDish, for a DishHopperAndJoey account device and a scan
        /// typed SetTopBox, and then the manufacturer alone decides. So "dish" matching "DISH" is
        /// enough even when the models differ. Otherwise manufacturer and model must both match.
        /// </summary>
        private bool IsScannedDeviceSameAsAccountDevice(UIScannedDevice scannedDevice, Device accountDevice)
        {
            bool isSameDevice = false;
            if ((!GlobalState.Product.HasCapability(SupportedCapability.GenericDish, false)) && GlobalState.HasDeviceCapability(accountDevice, DeviceCapabilityType.DishHopperAndJoey)
                && String.Equals(scannedDevice.DeviceTypeFromNetrics, DeviceType.SetTopBox.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // Special case of dish - only manufacturer based match is enough to consider the control as same!
                if ((!String.IsNullOrEmpty(accountDevice.Manufacturer) && String.Equals(accountDevice.Manufacturer, scannedDevice.Manufacturer, StringComparison.OrdinalIgnoreCase)))
                {
                    isSameDevice = true;
                }
            }
            else if ((!String.IsNullOrEmpty(accountDevice.Manufacturer) && String.Equals(accountDevice.Manufacturer, scannedDevice.Manufacturer, StringComparison.OrdinalIgnoreCase)) && (!String.IsNullOrEmpty(accountDevice.ModelNumber) && String.Equals(accountDevice.ModelNumber, scannedDevice.ModelName, StringComparison.OrdinalIgnoreCase)))
            {
                isSameDevice = true;
            }

        return isSameDevice;
    }
        
    
     private void GetGlobalDevices()
        {
            // Nothing to look up, so the method returns before the busy indicator is shown.
            if (!_isUserAddedDeviceIRCapable && (SelectedScannedDevicesList == null || SelectedScannedDevicesList.Count <= 0))
            {
                return;
            }

            // The busy indicator is hidden here only on the failure path of the completion
            // handler.
            UIStateHelper.ShowBusy();

            ClientSideLogger.Log(TargetOperation.IpDeviceScanningViewModel_GetGlobalDevicesAsync, UserEventType.Info, TargetType.Device, SubType.Info,
                new NameValuePair[] { new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetGlobalDevicesAsync" } });
            ObservableCollection<long> ids = new ObservableCollection<long>();

            foreach (UIScannedDevice item in SelectedScannedDevicesList)
            {
                // HC pairing and open-auth devices are skipped. Unlike the check in
                // HandleNextClickInternal, the model is also lowercased here.
                if (!GlobalState.IsHCPairingDevice(new Device { Manufacturer = item.Manufacturer.ToLower(), ModelNumber = item.ModelName.ToLower() }) && !GlobalState.IsHCOpenAuthDevice(new Device { Manufacturer = item.Manufacturer.ToLower(), ModelNumber = item.ModelName.ToLower() }))
                {
                    DeviceSearchResponse deviceSearchResponse = GetDeviceSearchResponse(item, matchedDevicesFromNetrics);
                    if (deviceSearchResponse != null && deviceSearchResponse.GlobalDeviceSearchResult != null)
                    {
                        GlobalDevicesSearchResult globalDevicesSearchResult = deviceSearchResponse.GlobalDeviceSearchResult;
                        // Only the first search match counts, and 0 stands for no match. The next
                        // check drops 0, negative ids and ids already collected.
                        long deviceid = globalDevicesSearchResult.Matches != null && globalDevicesSearchResult.Matches.Count > 0 ? Convert.ToInt64(globalDevicesSearchResult.Matches[0].Id.Value) : 0;

                        if (!ids.Contains(deviceid) && deviceid > 0)
                        {
                            ids.Add(Convert.ToInt64(globalDevicesSearchResult.Matches[0].Id.Value));
                        }
                    }
                }
            }

            // For a device that is IR capable, the user's chosen global device is added too, with
            // the same positive and unique rules.
            if (_isUserAddedDeviceIRCapable)
            {
                GlobalDevice gd = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                if (gd != null && !ids.Contains(gd.Id) && gd.Id > 0)
                {
                    ids.Add(gd.Id);
                }
            }
            // Earlier results are cleared before the request, so a failed call leaves the
            // collection empty.
            globalDevicesFormatchedDevices.Clear();

            DeviceManager.GetGlobalDevicesAsync(ids, GetGlobalDevicesAsync_Completed, null);
        }

        /// <summary>
        /// Runs as the callback of GetGlobalDevicesAsync. On success the result replaces
        /// globalDevicesFormatchedDevices, and HandleExactMatch then reads it.
        /// </summary>
        private void GetGlobalDevicesAsync_Completed(ObservableCollection<GlobalDevice> searchResult, ResponseData responseData)
        {
            if (responseData.Error == null)
            {
                globalDevicesFormatchedDevices = searchResult;
                ClientSideLogger.Log(TargetOperation.IpDeviceScanningViewModel_GetGlobalDevicesAsync, UserEventType.Info, TargetType.Device, SubType.Success,
                    new NameValuePair[] { new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetGlobalDevicesAsync_Completed" } });
                HandleExactMatch();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.IpDeviceScanningViewModel_GetGlobalDevicesAsync, UserEventType.Info, TargetType.Device, SubType.Info,
                    new NameValuePair[] { new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetGlobalDevicesAsync_Completed Failed" } });
                UIStateHelper.HideBusy();
                // The error is thrown from inside the callback after the busy indicator is hidden.
                throw responseData.Error;
            }
        }


        #endregion
    }
        
}
