/*
 * Turns a hub's IP scan into UI items, looks them up in a device search service, filters the
 * matches and then fetches global device records for them. GetGlobalExactMatchForModelName starts
 * the chain: CreateDeviceRequest tags each item with a request id, and the search result goes to
 * SearchIPScanDevices_Completed. That callback feeds CreateMatchedDevicesList, which fills
 * matchedDevicesFromNetrics, m_scannedDevicesWithMatches and MatchedDevicesFromNetrics.
 * GetGlobalDevicesForScanDevices then reads those fields to request global devices, whose callback
 * stores them in globalDevicesFormatchedDevices and calls GetScannedResultFromHub. ShowInfo and
 * HandleInfoOkClick open and close a details popup for one scanned device.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using IPScanDeviceSearchRequest = Calbelia.Harmony.Web.Data.Web.IPScanDeviceSearchRequest;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using GlobalDevicesSearchStatus = Calbelia.Harmony.Web.Data.Web.GlobalDevicesSearchStatus;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    using Data = Calbelia.Harmony.Web.Data;
    public partial class IpDeviceScanningViewModel : ViewModel
    {
        /// <summary>
        /// Builds a fresh collection from the key/value pairs of ScannedDevices. Each pair's key
        /// becomes DeviceKey and every item starts unchecked. A null ScannedDevices gives an empty
        /// collection, not null.
        /// </summary>
        private static ObservableCollection<UIScannedDevice> ConvertType(HubIPScannedResult scanResult)
        {
            var scannedDevice = new ObservableCollection<UIScannedDevice>();

            if (scanResult.ScannedDevices != null)
            {
                foreach (var item in scanResult.ScannedDevices)
                {
                    scannedDevice.Add(new UIScannedDevice
                    {
                        DeviceClass = item.Value.DeviceClass,
                        FriendlyName = item.Value.FriendlyName,
                        IpAddress = item.Value.IpAddress,
                        Manufacturer = item.Value.Manufacturer,
                        ModelName = item.Value.ModelName,
                        ModelNumber = item.Value.ModelNumber,
                        SerialNumber = item.Value.SerialNumber,
                        ServiceType = item.Value.ServiceType,
                        Usn = item.Value.Usn,
                        IsItemChecked = false,
                        DeviceKey = item.Key
                    });
                }
            }

            return scannedDevice;
        }

        #region Harmony Hub communication

        /// <summary>
        /// All four conditions must hold: an active unit exists, it is not the wrong remote, it is
        /// not busy operating, and nothing is subscribed live. Any one failing returns false.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null
                   && !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit)
                   && !RemoteCommunicator.Operating
                   && !RemoteCommunicator.HasLiveSubscribers();
        }

        /// <summary>
        /// Replaces both popup lists with a single entry for the chosen device, normalising its
        /// text fields in place on the passed object.
        /// </summary>
        public void ShowInfo(UIScannedDevice selectedInfo)
        {
            if (selectedInfo != null)
            {
                InfoList.Clear();
                ResourceList.Clear();

                // Every field trimmed here must be non-null, since Trim is called on each without
                // a check.
                selectedInfo.FriendlyName = selectedInfo.FriendlyName.Trim();
                selectedInfo.Manufacturer = selectedInfo.Manufacturer.Trim();
                selectedInfo.ModelName = selectedInfo.ModelName.Trim();
                selectedInfo.IpAddress = selectedInfo.IpAddress.Trim().Replace("http://", string.Empty).Replace("/", string.Empty);
                selectedInfo.SerialNumber = selectedInfo.SerialNumber.Trim();
                selectedInfo.ServiceType = selectedInfo.ServiceType.Trim();
                selectedInfo.Usn = selectedInfo.Usn.Trim();

                InfoList.Add(selectedInfo);
                InfoPopupModelName = selectedInfo.ModelName;
                // A model name of exactly "Streaming Stick" yields "StreamingStick", because the
                // Trim does nothing and the spaces are stripped. Otherwise DeviceTypeFromNetrics
                // wins when it is non-empty, and the scanned DeviceClass is used as the fallback.
                InfoPopupDeviceClass = selectedInfo.ModelName == "Streaming Stick" ? "Streaming Stick".Trim().Replace(" ", string.Empty) : string.IsNullOrEmpty(selectedInfo.DeviceTypeFromNetrics) ? selectedInfo.DeviceClass : selectedInfo.DeviceTypeFromNetrics;

                // Copies the view's label texts onto the shared displayList instance, which is
                // re-added after the clear above, so ResourceList ends with exactly one entry.
                displayList.ModelNumber = IpDeviceScanningView.ModelNumber;
                displayList.FriendlyNameInfo = IpDeviceScanningView.FriendlyNameInfo;
                displayList.SLNumberInfo = IpDeviceScanningView.SLNumberInfo;
                displayList.IPAddressInfo = IpDeviceScanningView.IPAddressInfo;
                displayList.ServiceTypeInfo = IpDeviceScanningView.ServiceTypeInfo;
                displayList.USNInfo = IpDeviceScanningView.USNInfo;
                ResourceList.Add(displayList);
            }

            // When selectedInfo is null, the lists are not cleared, so the popup still opens and
            // shows whatever they held before.
            InfoPopup = true;
        }

        public void HandleInfoOkClick()
        {
            InfoPopup = false;
        }

        /// <summary>
        /// A null or empty input returns without clearing anything or calling the service.
        /// </summary>
        private void GetGlobalExactMatchForModelName(ObservableCollection<UIScannedDevice> ipDevicesFromHub)
        {
            if (ipDevicesFromHub == null || ipDevicesFromHub.Count <= 0)
            {
                return;
            }

            // Cleared before the request so results from an earlier search cannot mix with this
            // one; the callback later replaces the reference anyway.
            matchedDevicesFromNetrics.Clear();
            DeviceManager.SearchIPScanDevicesAsync(this.CreateDeviceRequest(ipDevicesFromHub), this.SearchIPScanDevices_Completed, null);
        }

        /// <summary>
        /// Builds one search request per scanned device and writes the same fresh GUID to the
        /// request Id and to the item's RequestId. CreateMatchedDevicesList later uses that Id to
        /// find each response's UI item. The input items are changed as a side effect.
        /// </summary>
        private ObservableCollection<IPScanDeviceSearchRequest> CreateDeviceRequest(ObservableCollection<UIScannedDevice> ipDevicesFromHub)
        {
            var devices = new ObservableCollection<IPScanDeviceSearchRequest>();
            string requestGuid = null;

            foreach (var item in ipDevicesFromHub)
            {
                requestGuid = Guid.NewGuid().ToString();
                devices.Add(new IPScanDeviceSearchRequest
                {
                    Manufacturer = item.Manufacturer,
                    ModelNumber = item.ModelNumber,
                    ModelName = item.ModelName,
                    Usn = item.Usn,
                    DeviceClass = item.DeviceClass,
                    FriendlyName = item.FriendlyName,
                    IpAddress = item.IpAddress,
                    SerialNumber = item.SerialNumber,
                    ServiceType = item.ServiceType,
                    Id = requestGuid
                });
                item.RequestId = requestGuid;
            }

            return devices;
        }

        /// <summary>
        /// DidYouMean responses land in both subsets, so they are recorded as matches and also
        /// passed to ProcessUnHandledMatchDevices. CreateMatchedDevicesList has to run before
        /// GetGlobalDevicesForScanDevices, because it fills the fields that method reads.
        /// </summary>
        private void SearchIPScanDevices_Completed(ObservableCollection<Data.Web.DeviceSearchResponse> searchResult, ResponseData responseData)
        {
            if (responseData.Error == null && searchResult != null)
            {
                this.CreateMatchedDevicesList(
                    searchResult.Where(d => d.GlobalDeviceSearchResult != null && (d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.FoundMatch || d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.DidYouMean)).ToObservableCollection());

                this.ProcessUnHandledMatchDevices(searchResult.Where(d => d.GlobalDeviceSearchResult != null && (d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.DidYouMean || d.GlobalDeviceSearchResult.Status == GlobalDevicesSearchStatus.NoMatch)).ToObservableCollection());
                this.GetGlobalDevicesForScanDevices();
                // The busy indicator is hidden here, after the global device request has only been
                // started, not finished.
                UIStateHelper.HideBusy();
            }
            else
            {
                // On failure the busy indicator is hidden first so the UI is not left blocked when
                // the error is thrown from the callback.
                UIStateHelper.HideBusy();
                throw responseData.Error;
            }
        }

        /// <summary>
        /// Collects the distinct positive ids of each matched device's first search match and sends
        /// them for a single global device lookup. Pairing and open-auth devices are skipped, so
        /// they contribute no id.
        /// </summary>
        private void GetGlobalDevicesForScanDevices()
        {
            var ids = new ObservableCollection<long>();
            foreach (var item in this.m_scannedDevicesWithMatches)
            {
                // The check is built with ModelNumber taken from the lower-cased ModelName, not
                // from the item's ModelNumber. The same holds for the open-auth check below.
                if (GlobalState.IsHCPairingDevice(new Data.Web.Device { Manufacturer = item.Manufacturer.ToLower(), ModelNumber = item.ModelName.ToLower() }))
                {
                    continue;
                }

                if (GlobalState.IsHCOpenAuthDevice(new Data.Web.Device { Manufacturer = item.Manufacturer.ToLower(), ModelNumber = item.ModelName.ToLower() }))
                {
                    continue;
                }

                var deviceSearchResponse = this.GetDeviceSearchResponse(item, this.matchedDevicesFromNetrics);

                if (deviceSearchResponse != null && deviceSearchResponse.GlobalDeviceSearchResult != null)
                {
                    var globalDevicesSearchResult = deviceSearchResponse.GlobalDeviceSearchResult;
                    // A response with no matches gives 0, which the positive check below drops.
                    // For example, a first match with Id.Value 42 adds 42 once, and a second
                    // device whose first match is also 42 adds nothing.
                    var id = (globalDevicesSearchResult.Matches != null && globalDevicesSearchResult.Matches.Count > 0 ? Convert.ToInt64(globalDevicesSearchResult.Matches[0].Id.Value) : 0);

                    if (!ids.Contains(id) && id > 0)
                    {
                        ids.Add(Convert.ToInt64(globalDevicesSearchResult.Matches[0].Id.Value));
                    }
                }
            }

            // For an IR-capable user-added device, the match the user already chose is stored in
            // global state. Its id joins the lookup when it is positive and not yet listed.
            if (this._isUserAddedDeviceIRCapable)
            {
                var selectedMatchDevice = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                if (selectedMatchDevice != null && !ids.Contains(selectedMatchDevice.Id) && selectedMatchDevice.Id > 0)
                {
                    ids.Add(selectedMatchDevice.Id);
                }
            }

            // Cleared before the async call so stale records are gone while the request is
            // pending; the completion assigns a new collection.
            this.globalDevicesFormatchedDevices.Clear();
            DeviceManager.GetGlobalDevicesAsync(ids, GetGlobalDevicesForScanDevicesAsync_Completed, null);
        }

        /// <summary>
        /// On success the returned collection replaces the field before GetScannedResultFromHub
        /// runs, so that method sees the new records. On failure the error is logged as FAIL, the
        /// busy indicator is hidden and the error is thrown.
        /// </summary>
        private void GetGlobalDevicesForScanDevicesAsync_Completed(ObservableCollection<GlobalDevice> searchResult, ResponseData responseData)
        {
            if (responseData.Error == null)
            {
                this.globalDevicesFormatchedDevices = searchResult;
                this.GetScannedResultFromHub();

                ClientSideLogger.Log(TargetOperation.IRAddDeviceScanning, UserEventType.UI, TargetType.Page, SubType.NA, new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetGlobalDevicesForScanDevicesAsync_Completed" });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.IRAddDeviceScanning, UserEventType.UI, TargetType.Page, SubType.FAIL, new NameValuePair { Name = "comment", Value = "IpDeviceScanningViewModel: GetGlobalDevicesAsync_Completed Failed" });
                UIStateHelper.HideBusy();
                throw responseData.Error;
            }
        }

        /// <summary>
        /// Records the matching responses, counts multi-match results in _didYouMeanMatchCount and
        /// builds a map from model name to candidate matches. Home automation lights and hubs that
        /// are blocked, unsupported or of an already-present brand are removed from
        /// ScannedDevicesForNetrics along the way.
        /// </summary>
        private void CreateMatchedDevicesList(ObservableCollection<Data.Web.DeviceSearchResponse> matchedDevices)
        {
            this.matchedDevicesFromNetrics = matchedDevices;
            this._didYouMeanMatchCount = 0;
            var dic = new Dictionary<string, ObservableCollection<PublicDeviceSearchMatch>>();
            // A snapshot copy, so removals from ScannedDevicesForNetrics during the loop do not
            // disturb later lookups.
            var matchedItems = this.ScannedDevicesForNetrics.ToObservableCollection();
            foreach (var item in matchedDevices)
            {
                // Finds the UI item by the response Id, which is the RequestId GUID set in
                // CreateDeviceRequest.
                var device = this.GetUIScannedDevice(this.ScannedDevicesForNetrics, matchedItems, item.Id);

                // Any exception thrown while filtering is swallowed, and the device keeps whatever
                // value it had when the exception occurred.
                try
                {
                    // Uses the first match's DeviceType, or Unknown when there is no result or no
                    // match.
                    var x = item.GlobalDeviceSearchResult != null && item.GlobalDeviceSearchResult.Matches.Count > 0 ? item.GlobalDeviceSearchResult.Matches[0].DeviceType : Data.Web.DeviceType.Unknown;
                    if (GlobalState.IsHomeAutomationDevice(new Data.Web.Device { Manufacturer = device.Manufacturer.ToLower(), ModelNumber = device.ModelName.ToLower(), DeviceType = x }))
                    {
                        // Only Light and Hub match types go through the removal checks below;
                        // other home automation types pass through.
                        if (item.GlobalDeviceSearchResult.Matches[0].DeviceType == Data.Web.DeviceType.Light
                           || item.GlobalDeviceSearchResult.Matches[0].DeviceType == Data.Web.DeviceType.Hub)
                        {
                            if (device != null)
                            {
                                if (GlobalState.IsBlockedHomeControlDevice(new Data.Web.Device { Manufacturer = device.Manufacturer.ToLower(), ModelNumber = device.ModelName.ToLower(), DeviceType = x }, true) ||
                                    GlobalState.IsNonSupportedHomeAutomationDevice(new Data.Web.Device { Manufacturer = device.Manufacturer.ToLower(), ModelNumber = device.ModelName.ToLower(), DeviceType = x }))
                                {
                                    // Removed from the scan list and nulled so the adding step
                                    // after the try block skips it.
                                    this.ScannedDevicesForNetrics.Remove(device);
                                    device = null;
                                }
                                else if (GlobalState.IsHomeAutomationDevice(new Data.Web.Device{Manufacturer = device.Manufacturer.ToLower(), ModelNumber = device.ModelName.ToLower(), DeviceType = x}))
                                {
                                    var deviceCheck = new Data.Web.Device { Manufacturer = device.Manufacturer.ToLower(), ModelNumber = device.ModelName.ToLower(), DeviceType = x };
                                    // Drops the device when global state already holds a home
                                    // automation device of the same brand; for example, a scanned
                                    // Hue device is dropped if any Hue device is already there.
                                    if (GlobalState.IsHueDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsHueDevice(d)) ||
                                        GlobalState.IsLutronDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsLutronDevice(d)) ||
                                        GlobalState.IsLifxDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsLifxDevice(d)) ||
                                        GlobalState.IsQiviconDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsQiviconDevice(d)) ||
                                        GlobalState.IsHunterDouglasDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsHunterDouglasDevice(d)) ||
                                        (GlobalState.IsWeMoDevice(deviceCheck) && GlobalState.HomeAutomationDevices.Any(d => GlobalState.IsWeMoDevice(d))))
                                    {
                                        this.ScannedDevicesForNetrics.Remove(device);
                                        device = null;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                
                //// Add Devices to the list of ScannedDevices
                if (device != null && item.GlobalDeviceSearchResult != null && item.GlobalDeviceSearchResult.Matches.Count != 0)
                {
                    // With exactly one match, the item takes the search result's manufacturer and
                    // model, so later steps key on the service's naming; an AVReceiver type is
                    // also recorded for the info popup.
                    if (item.GlobalDeviceSearchResult.Matches.Count == 1)
                    {
                        // Send Netrics Manufacturer and ModelName: differences in the device Brand name / ID received from the device and the one that is obtained from Netrics creates issue in User choice mapping
                        device.Manufacturer = item.GlobalDeviceSearchResult.Matches[0].Manufacturer;
                        device.ModelName = item.GlobalDeviceSearchResult.Matches[0].DeviceModel;

                        if (item.GlobalDeviceSearchResult.Matches[0].DeviceType == Data.Web.DeviceType.AVReceiver)
                        {
                            device.DeviceTypeFromNetrics = Data.Web.DeviceType.AVReceiver.ToString();
                        }
                    }
                    
                    // More than one candidate counts as a "did you mean" result.
                    if (item.GlobalDeviceSearchResult.Matches.Count > 1)
                    {
                        this._didYouMeanMatchCount++;
                    }

                    // The Contains check keeps one entry per device object even when several
                    // responses resolve to it.
                    if (!this.m_scannedDevicesWithMatches.Contains(device))
                    {
                        this.m_scannedDevicesWithMatches.Add(device);
                    }

                    // Keyed by ModelName after any overwrite above. The first response for a model
                    // name wins, and later devices with the same name do not replace its matches.
                    if (!dic.ContainsKey(device.ModelName))
                    {
                        dic.Add(device.ModelName, item.GlobalDeviceSearchResult.Matches);
                    }
                }
            }
            // Assigns the finished map in one step rather than filling the property's dictionary
            // during the loop.
            MatchedDevicesFromNetrics = dic;
        }
        #endregion Harmony Hub communication
    }
}
