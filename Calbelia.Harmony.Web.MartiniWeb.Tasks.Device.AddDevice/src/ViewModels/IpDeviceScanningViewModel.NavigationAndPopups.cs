/*
 * Decides where the IP device scan screen goes next and handles its popups and remote events. The
 * chosen scanned devices are sorted into pairing lists, which are kept in GlobalState under keys
 * read by the later screens. The first device to add is stored under "/temp/addDevice".
 * NavigateNext looks up a per-account session flag and then, on the dispatcher, calls
 * AddHCPairDevicesAndNavigateNext with "cancel" or "next". The popup handlers either rescan, move
 * on, or reset the screen flags. Remote plug events either show hub alerts or start a firmware
 * update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using DeviceType = Calbelia.Harmony.Web.Data.Web.DeviceType;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    public partial class IpDeviceScanningViewModel : ViewModel
    {
        #region Methods

        /// <summary>
        ///     Add Selected devices
        /// </summary>
        private void AddHCPairDevicesAndNavigateNext(string condition)
        {
            // Both lists are cleared first, so a later screen never reads devices left over from
            // an earlier pass. Each is set again below only when matching devices are chosen.
            GlobalState.SetValue("martiniweb/scannedHCPairDevices", (List<Device>)null);
            GlobalState.SetValue("martiniweb/scannedHCOAuthDevices", (List<Device>)null);

            List<Device> HCPairDevices = new List<Device>();

            // Each check builds a throwaway Device with the manufacturer and model lowercased and
            // the type set to Light, and uses it only as a probe. The Devices that are stored keep
            // the original casing.
            if (SelectedScannedDevicesList != null && SelectedScannedDevicesList.FirstOrDefault(item => GlobalState.IsHCOpenAuthDevice(new Device
            {
                Manufacturer = item.Manufacturer.ToLower(),
                ModelNumber = item.ModelName.ToLower(),
                DeviceType = DeviceType.Light
            })) != null)
            {
                // This fills "martiniweb/scannedHCOAuthDevices" before the multi-zone check below.
                // The OAuth list is therefore in place even when that check navigates away and
                // returns.
                AddOAuthHCDevices();
            }

            if (SelectedScannedDevicesList != null && SelectedScannedDevicesList.FirstOrDefault(item => GlobalState.IsHCPairingDevice(new Device
            {
                Manufacturer = item.Manufacturer.ToLower(),
                ModelNumber = item.ModelName.ToLower(),
                DeviceType = DeviceType.Light
            })) != null)
            {
                string deviceId = string.Empty;

                // The filter is the same as the condition just above, so every match is copied and
                // the list holds at least one device.
                foreach (UIScannedDevice item in SelectedScannedDevicesList.Where(item =>
                         GlobalState.IsHCPairingDevice(new Device
                         {
                             Manufacturer = item.Manufacturer.ToLower(),
                             ModelNumber = item.ModelName.ToLower(),
                             DeviceType = DeviceType.Light
                         })))
                {
                    if (!string.IsNullOrEmpty(item.Usn) &&
                        item.Usn.Contains("uuid:")) deviceId = item.Usn.Replace("uuid:", "");

                    HCPairDevices.Add(new Device
                    {
                        Manufacturer = item.Manufacturer,
                        ModelNumber = item.ModelName,
                        DeviceType = DeviceType.Light
                    });
                }

                // The list is stored only when some chosen device needs pairing. Otherwise the key
                // keeps the null set at the top of the method.
                GlobalState.SetValue("martiniweb/scannedHCPairDevices", HCPairDevices);
            }

            // Multi-zone devices take priority over every other route. The condition is kept in
            // _proceedCondition and the zone data is passed in the navigation state. The early
            // return skips all the pairing routes below.
            if (m_MultiZoneDevices != null && m_MultiZoneDevices.Count > 0)
            {
                _proceedCondition = condition;
                var stateBase = new StateBase();
                stateBase.SetState("martiniWeb/ZonesFlowMode", ZoneMode.AddZone);
                stateBase.SetState("martiniWeb/ZonezForAddition", m_MultiZoneDevices);
                stateBase.SetState("martiniWeb/ZonesForAddition_ScannedDevices", m_MultiZoneScannedDevices);
                Navigate("MultiZoneAdd", stateBase);
                return;
            }

            // The routes are tried in order: HC pairing, then guided Z-Wave scan, then OAuth, then
            // HE/IP pairing, and finally the plain condition. For example, a non-guided session
            // with only an OAuth device chosen fails the first test, skips the guided test, and
            // ends at "addNest" or "pairIPDevice".
            if (SelectedScannedDevicesList != null && SelectedScannedDevicesList.FirstOrDefault(item =>
                    GlobalState.IsHCPairingDevice(new Device
                    {
                        Manufacturer = item.Manufacturer.ToLower(),
                        ModelNumber = item.ModelName.ToLower(),
                        DeviceType = DeviceType.Light
                    })) != null)
            {
                _proceedCondition = condition;

                // When the product supports this and HE pair devices exist, the first HE device
                // goes to the pairing screen ahead of the HC pairing screen.
                if (GlobalState.ProductSupportsDishHopper &&
                    GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices") != null
                    && GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").Count > 0)
                {
                    GlobalState.SetValue("/temp/addDevice",
                        GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").FirstOrDefault());
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
                    Navigate("pairIPDevice");
                }
                else
                {
                    // HCPairDevices is non-empty here because this branch uses the same test as
                    // the one that filled it, so the stored device is not null.
                    GlobalState.SetValue("/temp/addDevice", HCPairDevices.FirstOrDefault());
                    Navigate("addHue");
                }
            }
            else if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") &&
                     GlobalState.IsProductSupportsMooseHead
                     && GlobalState.Product.HasCapability(SupportedCapability.Scanning_ZWave, false) &&
                     !GlobalState.GetValue<bool>("martiniWeb/IsIpDeviceScanFlowPopupInGuided"))
            {
                // This branch is taken only in guided mode, on a product with Z-Wave scanning,
                // when the guided IP scan popup flag is not set. The flag marks that Z-Wave
                // addition follows this IP scan.
                SetStateValue(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", true);

                Navigate("ZScanView");
            }
            else if (SelectedScannedDevicesList != null && SelectedScannedDevicesList.FirstOrDefault(item =>
                         GlobalState.IsHCOpenAuthDevice(new Device
                         {
                             Manufacturer = item.Manufacturer.ToLower(),
                             ModelNumber = item.ModelName.ToLower(),
                             DeviceType = DeviceType.Light
                         })) !=
                     null)
            {
                // The OAuth list and "/temp/addDevice" are rebuilt from the current selection, and
                // the first OAuth device becomes the device to add.
                AddOAuthHCDevices();
                _proceedCondition = condition;
                if (GlobalState.ProductSupportsDishHopper &&
                    GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices") != null
                    && GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").Count > 0)
                {
                    GlobalState.SetValue("/temp/addDevice",
                        GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").FirstOrDefault());
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
                    Navigate("pairIPDevice");
                }
                else
                {
                    Navigate("addNest");
                }
            }
            else if (GlobalState.ProductSupportsDishHopper || IsIPPairingApplicable())
            {
                if (GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices") != null
                    && GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").Count > 0)
                {
                    _proceedCondition = condition;
                    GlobalState.SetValue("/temp/addDevice",
                        GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices").FirstOrDefault());
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
                    Navigate("pairIPDevice");
                }
                else
                {
                    Navigate(condition);
                }
            }
            else
            {
                Navigate(condition);
            }
        }

        /// <summary>
        /// Only the first stored HE pair device is checked. The result is false for a null or empty
        /// list and true when that device is pairable or yes/no pairable.
        /// </summary>
        private bool IsIPPairingApplicable()
        {
            bool result = false;

            List<Device> scannedHEPairDevices = GlobalState.GetValue<List<Device>>("martiniweb/scannedHEPairDevices");
            if (scannedHEPairDevices == null || scannedHEPairDevices.Count == 0)
            {
                return result;
            }

            Device device = scannedHEPairDevices.FirstOrDefault();
            if (GlobalState.IsPairableIPDevice(device) ||
                GlobalState.IsYesOrNoPairableIPDevice(device))
                result = true;

            return result;
        }

        /// <summary>
        /// This needs SelectedScannedDevicesList to be non-null, and both callers check that first.
        /// The OAuth devices are stored as a list, and the first one, or null if there is none,
        /// becomes "/temp/addDevice".
        /// </summary>
        private void AddOAuthHCDevices()
        {
            List<Device> HCOAuthDevices = new List<Device>();

            string deviceId = string.Empty;

            foreach (UIScannedDevice item in SelectedScannedDevicesList.Where(item =>
                         GlobalState.IsHCOpenAuthDevice(new Device
                         {
                             Manufacturer = item.Manufacturer.ToLower(),
                             ModelNumber = item.ModelName.ToLower(),
                             DeviceType = DeviceType.Light
                         })))
            {
                if (!string.IsNullOrEmpty(item.Usn) &&
                    item.Usn.Contains("uuid:")) deviceId = item.Usn.Replace("uuid:", "");

                // The scanned serial number is carried in DecodedEdid, which this method sets but
                // the HC pairing list does not.
                HCOAuthDevices.Add(new Device
                {
                    Manufacturer = item.Manufacturer,
                    ModelNumber = item.ModelName,
                    DecodedEdid = item.SerialNumber,
                    DeviceType = DeviceType.Light
                });
            }

            GlobalState.SetValue("martiniweb/scannedHCOAuthDevices", HCOAuthDevices);
            GlobalState.SetValue("/temp/addDevice", HCOAuthDevices.FirstOrDefault());
        }

        private void NavigateNext()
        {
            // The proceed condition is cleared before any route is picked.
            // AddHCPairDevicesAndNavigateNext sets it again only on the routes that need it.
            _proceedCondition = string.Empty;

            bool isAlreadyEnabledIPScanInSession = false;

            // The session check is keyed by the account id as a string. Without a signed-in
            // account id, the check is skipped and the else branch runs.
            if (GlobalState.Account != null && GlobalState.Account.Id != null)
            {
                string accountId = GlobalState.Account.Id.Value.ToString();
                Dictionary<string, bool> IPScanInSessionDictionary =
                    GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession");

                if (IPScanInSessionDictionary != null && IPScanInSessionDictionary.Count > 0)
                {
                    if (IPScanInSessionDictionary.ContainsKey(accountId))
                    {
                        bool IPscanEnabled;
                        IPscanEnabled = IPScanInSessionDictionary.TryGetValue(accountId, out IPscanEnabled);
                        if (IPscanEnabled)
                        {
                            isAlreadyEnabledIPScanInSession =
                                                                             true;
                        }
                    }
                }
            }

            if (isAlreadyEnabledIPScanInSession)
            {
                // Hiding the busy indicator and navigating are queued through SmartDispatcher
                // rather than run inline. When the IP scan was already enabled this session, the
                // flow always proceeds with "cancel".
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();

                    AddHCPairDevicesAndNavigateNext("cancel");
                });
            }
            else
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    // && binds tighter than ||, so the test reads: (a match is selected and no
                    // import/back was done) or not guided. For example, a guided session with no
                    // selected match gives false || false, so "next" is used.
                    if (GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null
                        && !GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan") ||
                        !GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                    {
                        // Both branches clear the selected match and its global device before
                        // navigating, so later screens start without one.
                        GlobalState.SetValue("/martiniWeb/SelectedDeviceMatch", (PublicDeviceSearchMatch)null);
                        GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice",
                            (GlobalDevice)null);
                        AddHCPairDevicesAndNavigateNext("cancel");
                    }
                    else
                    {
                        GlobalState.SetValue("/martiniWeb/SelectedDeviceMatch", (PublicDeviceSearchMatch)null);
                        GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice",
                            (GlobalDevice)null);
                        AddHCPairDevicesAndNavigateNext("next");
                    }
                });
            }
        }

        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.Next, UserEventType.Press, TargetType.Button,
                    SubType.Create, new NameValuePair
                    {
                        Name = "comment",
                        Value = "IpDeviceScanningViewModel: NavigateToConnectRemoteAndHubInfoView()"
                    });

                // The current remote operation is cancelled and the busy indicator hidden first.
                // The IP scan flow flag is set before navigating so the connect screen can tell
                // where it came from.
                RemoteCommunicator.CancelCurrentOperation();
                UIStateHelper.HideBusy();
                GlobalState.SetValue("martiniWeb/IsIpDevicesScanFlow", true);
                Navigate("connectRemoteAndHubInfoView");
            });

        }

        public void HandleIPScanIssueAlertPopupRetryClicked()
        {
            ClientSideLogger.Log(TargetOperation.Next, UserEventType.Press, TargetType.Listdatatemplate, SubType.Create,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "IpDeviceScanningViewModel: - HandleIPScanIssueAlertPopupRetryClicked"
                });
            // HasScannedDevicesLoaded is cleared and the lists and flags are reset before the new
            // hub scan starts, so results from the failed scan do not remain.
            IsIPScanIssueAlertPopupOpen = false;
            HasScannedDevicesLoaded = false;
            ResetDevicesListAndFlags();
            InitiateHubIPScan();
        }

        public void HandleIPScanIssueAlertPopupCancelClicked()
        {
            ClientSideLogger.Log(TargetOperation.Next, UserEventType.Press, TargetType.Listdatatemplate, SubType.Create,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "IpDeviceScanningViewModel: - HandleIPScanIssueAlertPopupCancelClicked"
                });
            IsIPScanIssueAlertPopupOpen = false;
            // Moving on is passed to DeferredExecutionManager instead of being called directly.
            // UnHookRemoteEvents cancels such deferred actions if the view is torn down first.
            DeferredExecutionManager.Execute(SetNoDeviceAddedStateAndNavigateNext, 1);
        }

        public void HandleFailedDeviceListAlertPopupOkClicked()
        {
            ClientSideLogger.Log(TargetOperation.Next, UserEventType.Press, TargetType.Listdatatemplate, SubType.Create,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "IpDeviceScanningViewModel: - HandleIPScanIssueAlertPopupCancelClicked"
                });
            IsFailedDeviceListAlertPopupOpen = false;
            // This follows the same deferred path as cancelling the scan issue popup.
            DeferredExecutionManager.Execute(SetNoDeviceAddedStateAndNavigateNext, 1);
        }

        public void HandleSonosGroupAdditionConfirmationPopupOkClicked()
        {
            IsSonosGroupAdditionConfirmationPopupOpen = false;
            // The Sonos list is replaced with an empty collection before the busy indicator and
            // the speaker confirmation step.
            ScannedDevices_Sonos = new ObservableCollection<UIScannedDevice>();
            UIStateHelper.ShowBusy();
            ShowConfirmationPopupForSpeakerAddition();
        }

        public void HandleSpeakerGroupAdditionConfirmationPopupOkClicked()
        {
            IsSpeakerGroupAdditionConfirmationPopupOpen = false;
            // The speaker group name list is emptied the same way before the speaker confirmation
            // step.
            SpeakerGroupAdditionDevicesList = new ObservableCollection<string>();
            UIStateHelper.ShowBusy();
            ShowConfirmationPopupForSpeakerAddition();
        }

        public void HandleFavoritesAdditionFailedAlertPopupOkClicked()
        {
            ClientSideLogger.Log(TargetOperation.Next, UserEventType.Press, TargetType.Listdatatemplate, SubType.Create,
                new NameValuePair
                {
                    Name = "comment",
                    Value = "IpDeviceScanningViewModel: - HandleFavoritesAdditionFailedAlertPopupOkClicked"
                });
            IsFavoritesAdditionFailedAlertPopupOpen = false;
            // A failed favorites addition does not stop the flow. After the popup closes,
            // navigation proceeds as usual.
            NavigateNext();
        }

        public void HandleWrongHubConnectedAlertPopupOkClicked()
        {
            IsWrongHubConnectedAlertPopupOpen = false;
            // The screen is left as a finished scan with no devices. Rescan is enabled and Next is
            // disabled, so the user can only scan again.
            HasScannedDevicesLoaded = true;
            IsRescanButtonEnabled = true;
            IsNextButtonEnabled = false;
            NoDevices = true;
        }

        #endregion Methods

        #region Private methods

        /// <summary>
        /// Hooks remote events
        /// </summary>
        private void HookRemoteEvents()
        {
            // Every handler attached here is detached in UnHookRemoteEvents.
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// Unhooks remote events.
        /// </summary>
        private void UnHookRemoteEvents()
        {
            // Pending deferred actions are cancelled first, so a queued navigation cannot run
            // after teardown. The hub IP scan results handler is also detached here, though it is
            // not attached in HookRemoteEvents. Removing a handler that was never attached does
            // nothing.
            DeferredExecutionManager.CancelAllDeferredActions();
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            HBusCommunicator.OnGetHubIPScanResultsCompleted -= HBusCommunicator_OnGetHubIPScanResultsCompleted;
        }

        /// <summary>
        /// Handles the UnitUnPlugged event of the RemoteCommunicator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // The scan issue popup is closed so it does not stay open over the hub alert or the
            // navigation that follows.
            IsIPScanIssueAlertPopupOpen = false;
            NoRemoteConnectedAction();
        }

        /// <summary>
        /// Reacts to no remote being connected.
        /// </summary>
        private void NoRemoteConnectedAction()
        {
            // When the previous download state equals 2, an unplug is ignored and no alert or
            // navigation happens.
            if (m_PreviousDownloadState == 2)
                return;

            // Products that can scan through a hub show the disconnected alert in place of the
            // wrong-hub alert. Other products go to the connect screen.
            if (GlobalState.Product.HasCapability(SupportedCapability.Scanning_Hub))
            {
                IsWrongHubConnectedAlertPopupOpen = false;
                IsHubDisconnectedAlertPopupOpen = true;
            }
            else
                NavigateToConnectRemoteAndHubInfoView();
        }

        /// <summary>
        /// Initialize the unit.
        /// </summary>
        /// <param name="e">Contains event data.</param>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // A wrong remote shows the wrong-hub alert on hub products and is treated as no remote
            // on Z-Wave products. When the product has neither capability, nothing happens.
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.Scanning_Hub))
                {
                    IsHubDisconnectedAlertPopupOpen = false;
                    IsWrongHubConnectedAlertPopupOpen = true;
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.Scanning_ZWave))
                {
                    NoRemoteConnectedAction();
                }
            }
            else
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.Scanning_Hub))
                    IsHubDisconnectedAlertPopupOpen = false;

                // A correct unit closes the disconnected alert on hub products, clears the loaded
                // flag and starts the hub firmware update.
                HasScannedDevicesLoaded = false;
                InitiateHubFirmwareUpdate();
            }
        }
        #endregion Private methods
    }
}
