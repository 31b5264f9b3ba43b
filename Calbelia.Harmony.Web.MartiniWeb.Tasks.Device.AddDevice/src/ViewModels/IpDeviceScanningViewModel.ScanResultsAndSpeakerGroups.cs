/*
 * Turns network scan results and catalog search responses into the device list that the add-device
 * view shows. ProcessUnHandledMatchDevices logs scanned devices whose search responses were not
 * exact matches and queues service log entries for them. It also adds any Roku and Sonos devices
 * among them to m_scannedDevicesWithMatches. GetScannedResultFromHub filters the scanned devices
 * by the match chosen in GlobalState, or falls back to m_scannedDevicesWithMatches, then sets the
 * Next, Rescan, header and empty-list flags. It passes the list to GroupSpeakers, which collapses
 * Sonos and HEOS speakers into one synthetic entry per brand and resolves catalog devices through
 * GetDeviceSearchResponse, as GetGlobalDevice also does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Data.Access;
using System.Text;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using DeviceSearchResponse = Calbelia.Harmony.Web.Data.Web.DeviceSearchResponse;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    using DeviceType = Calbelia.Harmony.Web.Data.Web.DeviceType;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using DeviceCapabilityType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType;

    public partial class IpDeviceScanningViewModel : ViewModel
    {
        #region procedures
        
        /// <summary>
        /// Processing DeviceSearchResponse response 
        /// </summary>
        /// <param name="nonExactMatchedDevices"></param>
        private void ProcessUnHandledMatchDevices(ObservableCollection<DeviceSearchResponse> nonExactMatchedDevices) {
            // Returns before touching any log collection when there is nothing to process, so an
            // empty call leaves serviceLogData and NonExactMatchDevicesList unchanged and submits
            // nothing.
            if (nonExactMatchedDevices == null || nonExactMatchedDevices.Count() == 0) return;
            // serviceLogData is created lazily and is not cleared here, so entries from earlier
            // calls stay in it and are submitted again along with later ones.
            if (serviceLogData == null)
                serviceLogData = new ObservableCollection<ClientSideLogEntry>();
            foreach (var nonMatchedDevice in nonExactMatchedDevices) {
                if (ScannedDevicesForNetrics != null) {
                    // Pairs each response with the scanned device whose RequestId equals the
                    // response Id; a response with no such device is skipped without logging.
                    var scannedDevice = ScannedDevicesForNetrics.FirstOrDefault(device => device.RequestId == nonMatchedDevice.Id);
                    if (scannedDevice != null) {
                        // The comparison is exact and case-sensitive, unlike the lowercase checks
                        // in GroupSpeakers. Only these two manufacturers are promoted into
                        // m_scannedDevicesWithMatches, which GetScannedResultFromHub shows when no
                        // match is selected. The Contains check stops repeated calls from adding
                        // the same object twice.
                        if (scannedDevice.Manufacturer.Equals("Roku") || scannedDevice.Manufacturer.Equals("Sonos")) {
                            if (!m_scannedDevicesWithMatches.Contains(scannedDevice)) {
                                m_scannedDevicesWithMatches.Add(scannedDevice);
                            }
                        }
                        // Example: manufacturer Roku with model 3800 gives "Manufacturer - Roku,
                        // Model - 3800". That text feeds the immediate log,
                        // NonExactMatchDevicesList and the service log line.
                        var nonExactMatchDeviceData = String.Format("Manufacturer - {0}, Model - {1}",
                                                                                scannedDevice.Manufacturer, scannedDevice.ModelName);
                        ClientSideLogger.Log(
                                                 TargetOperation.NonExactMatchDeviceFromNetrics,
                                                 UserEventType.DataEntry,
                                                 TargetType.NonExactMatchDeviceFromNetrics,
                                                 SubType.MartiniWeb,
                                                 new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel - ProcessUnHandledMatch" },
                                                 new NameValuePair() { Name = "log", Value = "NonExactMatchDeviceFromNetrics : "+nonExactMatchDeviceData });
                        //Client side logging for Netrics non-match
                        NonExactMatchDevicesList.Add(nonExactMatchDeviceData);
                        // The service log line extends the same text with the friendly name and
                        // device class, so the submitted entry carries more detail than the
                        // immediate log.
                        StringBuilder serviceLog = new StringBuilder();
                        serviceLog.Append("NonExactMatchDeviceFromNetrics: ");
                        serviceLog.Append(nonExactMatchDeviceData);
                        serviceLog.Append(", FriendlyName - ");
                        serviceLog.Append(scannedDevice.FriendlyName);
                        serviceLog.Append(", DeviceClass - ");
                        serviceLog.Append(scannedDevice.DeviceClass);
                        Dictionary<string, string> miscellaneousParameters = new Dictionary<string, string>();
                        miscellaneousParameters.Add("Log", serviceLog.ToString());
                        // Operation and target type are left at their enum defaults, so the device
                        // detail travels only in the "Log" parameter.
                        ClientSideLogEntry logEntry = new ClientSideLogEntry()
                        {
                            Parameters = miscellaneousParameters,
                            UserEventType = UserEventType.DataEntry,
                            UserSubType = SubType.MartiniWeb,
                            UserTargetOperation = default(TargetOperation),
                            UserTargetType = default(TargetType)
                        };
                        serviceLogData.Add(logEntry);


                    }
                }
                else
                {
                    // Without a scan list no device data is available, so one bare entry is logged
                    // per response.
                    ClientSideLogger.Log(
                                             TargetOperation.NonExactMatchDeviceFromNetrics,
                                             UserEventType.DataEntry,
                                             TargetType.NonExactMatchDeviceFromNetrics,
                                             SubType.MartiniWeb,
                                             new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - ProcessUnHandledMatch" });
                }
            }
            // Submission depends on NonExactMatchDevicesList, which may already hold entries from
            // earlier calls, so it can run even when this call matched no scanned device. Any
            // exception from submission is discarded, so a logging failure does not interrupt the
            // scan flow.
            if (NonExactMatchDevicesList != null && NonExactMatchDevicesList.Count > 0) {
                try {
                    WebUserAccountDirector.CustomSubmitUserDataLogs(LogType.ServiceLogs, serviceLogData);
                }
                catch { }
            }
        }
        private void GetScannedResultFromHub()
        {
            // This key begins with a slash and the global-device key read below does not; both are
            // used exactly as written.
            var SelectedDeviceMatch = GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch");
            bool isGlobalDeviceIRCapable = false;
            // Starts empty, so a selected match with an empty manufacturer leaves the list empty
            // and the view ends with NoDevices set.
            ObservableCollection<UIScannedDevice> _filteredScannedDevice = new ObservableCollection<UIScannedDevice>();
            // When matched device is available, than filter the devices as per differed from global device
            if (SelectedDeviceMatch != null)//UserMatch
            {
                var manufacturerName = SelectedDeviceMatch.Manufacturer;
                var modelName = SelectedDeviceMatch.DeviceModel;
                // Manufacturer and model are joined without a separator and lowercased for the
                // speaker check. For example, "Denon" + "HEOS 7" becomes "denonheos 7", which
                // contains "heos", so the manufacturer-only filter is used.
                var deviceManufacture = manufacturerName + modelName;

                if (!string.IsNullOrEmpty(manufacturerName))
                {
                    if (deviceManufacture != null && (deviceManufacture.ToLower().Contains("Sonos".ToLower()) || deviceManufacture.ToLower().Contains("Roku".ToLower()) || deviceManufacture.ToLower().Contains("HEOS".ToLower())))
                    {
                        // Speaker brands match on manufacturer alone, so every scanned device of
                        // that make is kept regardless of model; the comparison is case-sensitive.
                        _filteredScannedDevice = ScannedDevicesForNetrics.Where((UIScannedDevice a) => a.Manufacturer.Equals(manufacturerName)).ToObservableCollection();
                    }
                    else
                    {
                        // All other devices need both manufacturer and model to equal the selected
                        // match exactly.
                        _filteredScannedDevice = ScannedDevicesForNetrics.Where((UIScannedDevice a) => a.Manufacturer.Equals(manufacturerName) && a.ModelName.Equals(modelName)).ToObservableCollection();
                    }

                    //if matched device is not available in user's network, then also send the info to hub.
                    var globalDeviceFromAPI = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice"); //to check global device - checking for its capabilities

                    // Nothing on the network matched, so an analytics event records the manual
                    // addition. It prefers the catalog's manufacturer and model, falling back to
                    // the selected match values when those are empty or the global device is
                    // missing.
                    if (_filteredScannedDevice.Count == 0)
                    {
                        JObject JData = new JObject();
                        var manu = globalDeviceFromAPI != null ? globalDeviceFromAPI.Manufacturer : string.Empty;
                        var model = globalDeviceFromAPI != null ? globalDeviceFromAPI.Model : string.Empty;
                        JData.Add(new JProperty("Manufacture :", string.IsNullOrEmpty(manu) ? manufacturerName : manu));
                        JData.Add(new JProperty("ModelNumber :", string.IsNullOrEmpty(model) ? modelName : model));

                        //[Analytics]
                        RestPlatformCommunicator.SubmitSetupEvent("IP device not found - manual addition", "device", JData);
                    }
                    //[IR]
                    if (globalDeviceFromAPI != null && globalDeviceFromAPI.DeviceCapabilitiesWithPriority != null && globalDeviceFromAPI.DeviceCapabilitiesWithPriority.Any(capability => capability.DeviceCapability == (DeviceCapabilityType)Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.IrCode) && _filteredScannedDevice != null && _filteredScannedDevice.Count() == 0)
                    {
                        // An IR-capable catalog device with no network match can still be set up,
                        // so Next is enabled here, and isGlobalDeviceIRCapable keeps it enabled in
                        // the Next rule below.
                        _isUserAddedDeviceIRCapable = true;
                        IsNextButtonEnabled = true;
                        isGlobalDeviceIRCapable = true;
                    }
                }
            }
            else
            { // when no matched device is available, then no need to filtered.
                // Shares the m_scannedDevicesWithMatches collection rather than copying it, so
                // GroupSpeakers later removes and adds items directly in that field's collection.
                _filteredScannedDevice = m_scannedDevicesWithMatches;
                // The header shows only when there are devices and no did-you-mean matches were
                // counted. The count is then reset so the next pass starts from zero.
                IsEnableHeader = _filteredScannedDevice != null && _filteredScannedDevice.Count > 0 && _didYouMeanMatchCount == 0;
                _didYouMeanMatchCount = 0;
            }

            //filter HarmonyConnect devices for separate list [Only for addition and removal pair list - not applicable in first time setup]
            if (GlobalState.HomeAutomationDevices != null && GlobalState.HomeAutomationDevices.Count > 0)
            {
                // HCPairingDeviceListInAccount is rebuilt only when the account has home
                // automation devices; otherwise it keeps its previous value, which the Next-button
                // rule below reads.
                HCPairingDeviceListInAccount = new ObservableCollection<Device>(GlobalState.HomeAutomationDevices.Where(d => GlobalState.IsHCPairingDevice(d)));
            }

            if (SelectedDeviceMatch == null)
            {
                // Recomputed only when no match is selected; with a selected match the flag keeps
                // its earlier value. All returns true for an empty list, so an empty fallback list
                // counts as HC-only. The lowercased names with DeviceType HarmonyConnect form a
                // probe device for the check.
                IsScannedDevicesListOnlyHasHCPairDevices = _filteredScannedDevice.All(item => GlobalState.IsHCPairingDevice(
                    new Device
                    {
                        Manufacturer = item.Manufacturer.ToLower(),
                        ModelNumber = item.ModelName.ToLower(),
                        DeviceType = DeviceType.HarmonyConnect
                    }));
            }

            this.HasScannedDevicesLoaded = true;
            this.IsRescanButtonEnabled = true;

            // Example: if every listed device is an HC pairing device and the account holds
            // exactly one, Next is enabled with nothing checked. An IR-capable catalog device also
            // enables it. Otherwise at least one item must be checked.
            this.IsNextButtonEnabled = (IsScannedDevicesListOnlyHasHCPairDevices && HCPairingDeviceListInAccount.Count == 1) || isGlobalDeviceIRCapable 
                            ? true 
                            : (_filteredScannedDevice != null && _filteredScannedDevice.Any(d => d.IsItemChecked));//If there are only HC pair devices in Harmony Cloud, can directly go to next view without selection

            if (_filteredScannedDevice != null && _filteredScannedDevice.Count == 0)
                this.NoDevices = true;
            else
                this.NoDevices = false;

            // GroupSpeakers changes _filteredScannedDevice in place, so ScannedDevices receives
            // the grouped list either way. The second assignment covers an empty list and the case
            // where no speaker group formed.
            bool isSpeakersGrouped = false;
            if (_filteredScannedDevice != null && _filteredScannedDevice.Count > 0)
            {
                isSpeakersGrouped = GroupSpeakers(_filteredScannedDevice);
                this.ScannedDevices = _filteredScannedDevice;
            }
            if (!isSpeakersGrouped)
                this.ScannedDevices = _filteredScannedDevice;
        }
        /// <summary>
        /// Rewrites the given list in place and returns true when at least one group was made.
        /// Qualifying Sonos and HEOS speakers are removed and replaced by one grouped entry per
        /// brand, appended at the end. Example: [Sonos A, Sonos B, TV], with catalog entries for
        /// both speakers, becomes [TV, Sonos group].
        /// </summary>
        private bool GroupSpeakers(ObservableCollection<UIScannedDevice> ScannedDevicesList)
        {
            //Keep track of Speaker Auth completion separately
            SpeakerAuthCompleted = new Dictionary<Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType, bool>();
            // Both dictionaries and both brand lists are replaced on each call, so groups and auth
            // state from an earlier scan do not carry over.
            PopupConfirmationCompleted = new Dictionary<Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType, bool>();
            bool IsSpeakersPresentFlag = false;
            ScannedDevices_Sonos = new ObservableCollection<UIScannedDevice>();
            ScannedDevices_Heos = new ObservableCollection<UIScannedDevice>();
            List<UIScannedDevice> SwitchesSpeakerInstantList = new List<UIScannedDevice>();
            foreach (var d in ScannedDevicesList)
            {
                // HC pairing and HC open-auth devices are never grouped and stay in the list as
                // scanned.
                if (GlobalState.IsHCPairingDevice(new Device()
                {
                    Manufacturer = d.Manufacturer.ToLower(),
                    ModelNumber = d.ModelName.ToLower(),
                    DeviceType = DeviceType.HarmonyConnect
                }))
                    continue;

                if (GlobalState.IsHCOpenAuthDevice(new Device() //we should not group HC-openAuth devices
                {
                    Manufacturer = d.Manufacturer.ToLower(),
                    ModelNumber = d.ModelName.ToLower(),
                    DeviceType = DeviceType.HarmonyConnect
                }))
                    continue;

                //identify sets grouped capability priority for sonos and heos.. 
                var deviceSearchResponseLocal = GetDeviceSearchResponse(d, matchedDevicesFromNetrics);
                GlobalDevice globalDevice = null;

                // The catalog device is resolved the same way GetGlobalDevice does it. The first
                // match of the exact-match response supplies an Id, which is parsed as a long and
                // looked up in globalDevicesFormatchedDevices. A device without a resolvable
                // catalog entry is not grouped.
                if (globalDevicesFormatchedDevices != null && deviceSearchResponseLocal != null && deviceSearchResponseLocal.GlobalDeviceSearchResult != null && deviceSearchResponseLocal.GlobalDeviceSearchResult.Matches != null)
                {
                    var sr = deviceSearchResponseLocal.GlobalDeviceSearchResult.Matches.FirstOrDefault();
                    if (sr != null && sr.Id != null && sr.Id.Value != null)
                    {
                        long globalDeviceId;
                        if (long.TryParse(sr.Id.Value.ToString(), out globalDeviceId))
                        {
                            globalDevice = globalDevicesFormatchedDevices.FirstOrDefault(dev => dev.Id == globalDeviceId);
                        }
                    }
                }

                if (globalDevice != null)
                {
                    // Sonos is checked first and case-insensitively, so a Sonos device does not
                    // join the HEOS group even when HEOS is also supported. Any other device needs
                    // the HEOS capability in its catalog entry.
                    if (GlobalState.ProductSupportsSonosGrouping && d.Manufacturer.ToLower().Equals("sonos"))
                    {
                        ScannedDevices_Sonos.Add(d);
                    }
                    else if (GlobalState.ProductSupportsHEOS)
                    {
                        // A device joins the HEOS group only if its catalog entry has the
                        // HEOS capability.
                        if (globalDevice.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == (DeviceCapabilityType)Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.HEOS))
                        {
                            ScannedDevices_Heos.Add(d);
                        }
                    }
                }
            }

            if (this.ScannedDevices_Sonos.Count > 0)
            {
                IsSpeakersPresentFlag = true;
                // The synthetic entry carries SetSpeakers as its capability and has IsGrouped set;
                // it stands for all the Sonos devices removed below.
                var Sonos = new UIScannedDevice
                {
                    Manufacturer = "Sonos",
                    ModelName = "Sonos",
                    ModelNumber = "Sonos",
                    DeviceCapability = (DeviceCapabilityType)Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.SetSpeakers,
                    IsGrouped = true
                };
                SwitchesSpeakerInstantList.Add(Sonos);

                // ToList supplies the List ForEach used for removal. The individual devices remain
                // in ScannedDevices_Sonos after they leave the shown list.
                this.ScannedDevices_Sonos.ToList().ForEach(x => ScannedDevicesList.Remove(x));
            }

            if (this.ScannedDevices_Heos.Count > 0)
            {
                IsSpeakersPresentFlag = true;
                var Denon = new UIScannedDevice()
                {
                    Manufacturer = "Denon",
                    ModelName = "HEOS",
                    ModelNumber = "HEOS",
                    DeviceCapability = (DeviceCapabilityType)Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.HEOS,

                    IsGrouped = true
                };
                SwitchesSpeakerInstantList.Add(Denon);

                this.ScannedDevices_Heos.ToList().ForEach(x => ScannedDevicesList.Remove(x));
                // Only the HEOS group gets auth and popup-confirmation entries, both starting
                // false; Sonos has no entry in these dictionaries.
                SpeakerAuthCompleted.Add(Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.HEOS, false);
                PopupConfirmationCompleted.Add(Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType.HEOS, false);
            }
            // Grouped entries are appended after the removals, so they appear after all ungrouped
            // devices, with Sonos before HEOS.
            SwitchesSpeakerInstantList.ForEach(x => ScannedDevicesList.Add(x));
            return IsSpeakersPresentFlag;
        }
        #region Add this device to Hubs that are matched

        /// <summary>
        /// Get global device if the device is a match when we're comparing scanned device with Netrics result
        /// </summary>
        /// <param name="uIScannedDevice">scanned device</param>
        /// <returns>Globadevice after comparing the network scan with netrics data</returns>
        private GlobalDevice GetGlobalDevice(UIScannedDevice uIScannedDevice)
        {
            // GetDeviceSearchResponse narrows the response's Matches to the exact match, so
            // FirstOrDefault below yields this device's own candidate. The result is null when
            // there is no exact match, no catalog list, or an Id that does not parse as a long.
            var deviceSearchResponseLocal = GetDeviceSearchResponse(uIScannedDevice, matchedDevicesFromNetrics);
            GlobalDevice globalDevice = null;

            if (globalDevicesFormatchedDevices != null && deviceSearchResponseLocal != null && deviceSearchResponseLocal.GlobalDeviceSearchResult != null && deviceSearchResponseLocal.GlobalDeviceSearchResult.Matches != null)
            {
                var sr = deviceSearchResponseLocal.GlobalDeviceSearchResult.Matches.FirstOrDefault();
                if (sr != null && sr.Id != null && sr.Id.Value != null)
                {
                    long globalDeviceId;
                    if (long.TryParse(sr.Id.Value.ToString(), out globalDeviceId))
                    {
                        globalDevice = globalDevicesFormatchedDevices.FirstOrDefault(dev => dev.Id == globalDeviceId);
                    }
                }
            }

            return globalDevice;
        }

        /// <summary>
        /// Get Netrics DeviceSearchResponse for matched device
        /// </summary>
        /// <param name="ScannedDevice">Device availble on the network</param>
        /// <returns>Match result from Nertics</returns>
        DeviceSearchResponse GetDeviceSearchResponse(UIScannedDevice ScannedDevice, ObservableCollection<DeviceSearchResponse> DevicesFromNetrics)
        {
            // A null scanned device or an empty response list gives null without searching.
            if (ScannedDevice == null || DevicesFromNetrics == null || DevicesFromNetrics.Count == 0)
            {
                return null;
            }

            // EXACT match
            PublicDeviceSearchMatch match = new PublicDeviceSearchMatch();
            // Responses are checked in order, and the first one holding an exact match wins.
            foreach (var dsr in DevicesFromNetrics)
            {
                if (dsr.GlobalDeviceSearchResult != null && dsr.GlobalDeviceSearchResult.Matches != null)
                {
                    // Manufacturer and model must both equal the scanned device's values,
                    // case-sensitively. The candidate is deep-copied before the list is rewritten.
                    match = CloneUtils.DeepCopy(dsr.GlobalDeviceSearchResult.Matches.FirstOrDefault(candidate => candidate.Manufacturer.Equals(ScannedDevice.Manufacturer) && candidate.DeviceModel.Equals(ScannedDevice.ModelName)));

                    if (match != null)
                    {
                        // The response's Matches is replaced by the single copied candidate, which
                        // changes the shared response object, so later lookups against it see only
                        // this entry.
                        dsr.GlobalDeviceSearchResult.Matches.Clear();
                        dsr.GlobalDeviceSearchResult.Matches.Add(match);
                        return dsr;
                    }
                }
            }

            // No response held an exact candidate.
            return null;
        }
        #endregion
        #endregion

    }
}
