/*
 * Decides where the dashboard goes after the hub answers a Wi-Fi network status request. When the
 * hub's client network is connected, the account's IP- or TCP-controllable devices are filtered,
 * and the flow opens the IP map or the IP device scan. On products that upgrade the hub with the
 * remote, it first runs a firmware chain: CheckRemoteLatestFirmware, then
 * OnGetRemoteFirmwareVersionCompleted, then CheckHubFirmwareVersion, then the hub update handler,
 * which picks the upgrade view or the map/scan view. The fields objDeviceEx, remoteFirmwareStatus
 * and isNavigateToIpScanOnlyMode carry state between these steps. When Wi-Fi is not connected, it
 * routes to the remote-and-hub info view or the Wi-Fi network list.
 */
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Ninject;
using System;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        #region IOC

        /// <summary>
        ///     This method handles the completion of the Wi-Fi network status request
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void HBusCommunicator_OnGetWifiNetworkStatusCompleted(object sender,
                                                                      JsonPostResponseEventArgs
                                                                          <JsonNetworkStatus> e)
        {
            HBusCommunicator.IsRFHotMode = true;
            // The handler detaches itself as its first work, so each subscription handles exactly
            // one status response.
            HBusCommunicator.OnGetWifiNetworkStatusCompleted -=
                HBusCommunicator_OnGetWifiNetworkStatusCompleted;

            // True only for error code 200 with a client network whose status is exactly
            // "connected"; see IsWiFiConnected.
            var isWiFiConnected = IsWiFiConnected(e);
            ClientSideLogger.Log(TargetOperation.ReceivedBusCommandResponse, UserEventType.BusFlow, TargetType.Remote, SubType.Stop,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel: " + "HBusCommunicator_OnGetWifiNetworkStatusCompleted" },
                new NameValuePair { Name = "Comment", Value = "IsWiFiConnected(e) = " + isWiFiConnected }
                );

            if (isWiFiConnected)
            {
                CheckForIpMapOrIpScanNavigation();
            }
            else
            {
                // Only hub-unreachable, HBus-timeout and HBus-error codes on RFOTA-capable
                // products lead to the remote-and-hub info view. Every other failure goes to the
                // Wi-Fi network list, including a 200 response whose status is not "connected".
                if ((e.ErrorCode == HBusErrorCodes.UNREACHABLE_HUB ||
                     e.ErrorCode == HBusErrorCodes.HBUS_TIMEOUT ||
                     e.ErrorCode == HBusErrorCodes.HBUS_ERROR)
                    && GlobalState.Product.HasCapability(SupportedCapability.RFOTA))
                {
                    ClientSideLogger.Log(TargetOperation.ReceivedBusCommandResponse, UserEventType.BusFlow, TargetType.Remote, SubType.Stop,
                        new NameValuePair { Name = "Comment",
                             Value = "DevicesControlViewModel: " + "UNREACHABLE_HUB - Navigating to ConnectRemoteAsndHubInfoView" },
                        new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWiFiConnected });

                    NavigateToConnectRemoteAndHubInfoView();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.ReceivedBusCommandResponse, UserEventType.BusFlow, TargetType.Remote, SubType.Stop,
                        new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel: " + "Navigating to WifiNetworksListView" },
                        new NameValuePair { Name = "Log", Value = "IsWiFiConnected(e) = " + isWiFiConnected }
                        );


                    NavigateToWifiNetworksListView();
                }
               
            }
        }

        /// <summary>
        /// The three navigation helpers share one teardown: hide the busy indicator, close the scan
        /// popup, cancel deferred actions and drop the IpScanNavigationRequest subscription. They
        /// then pass isNavigateToIpScanOnlyMode on through global state. This one sets only the
        /// Wi-Fi-list flag.
        /// </summary>
        private void NavigateToWifiNetworksListView()
        {
            ClientSideLogger.Log(TargetOperation.IpScanToIpMapView, UserEventType.BusFlow, TargetType.Remote, SubType.Continue,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel: " + "NavigateToWifiNetworksListView" });
            UIStateHelper.HideBusy();
            IsIPScanPopupOpen = false;
            // Cancelling here keeps a queued deferred action from running after the view has been
            // left.
            DeferredExecutionManager.CancelAllDeferredActions();
            GlobalState.SetValue("martiniWeb/IsWifiListToIpMapOrIpScanView", true);
            // Unsubscribing before Navigate stops a late IpScanNavigationRequest from starting a
            // second navigation.
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            IState state = StateFactory.GetStateInstance(StateType.GlobalState);
            state.SetState("isNavigateToIpScanOnlyMode", isNavigateToIpScanOnlyMode);
            Navigate("wifiNetworksListView", state);
        }

        /// <summary>
        /// Sets both the Wi-Fi-list flag and the scan-now-popup flag before navigating.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            ClientSideLogger.Log(TargetOperation.ReceivedBusCommandResponse, UserEventType.BusFlow, TargetType.Remote, SubType.Stop,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel: " + "NavigateToConnectRemoteAndHubInfoView" });
            UIStateHelper.HideBusy();
            IsIPScanPopupOpen = false;
            DeferredExecutionManager.CancelAllDeferredActions();
            GlobalState.SetValue("martiniWeb/IsWifiListToIpMapOrIpScanView", true);
            GlobalState.SetValue("martiniWeb/IsIpDeviceScanFlowFromScanNowPopup", true);
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);

            IState state = StateFactory.GetStateInstance(StateType.GlobalState);
            state.SetState("isNavigateToIpScanOnlyMode", isNavigateToIpScanOnlyMode);
            Navigate("connectRemoteAndHubInfoView", state);
        }
        /// <summary>
        /// Sets only the scan-now-popup flag, not the Wi-Fi-list flag.
        /// </summary>
        private void NavigateToHubResetView()
        {
            ClientSideLogger.Log(TargetOperation.ReceivedBusCommandResponse, UserEventType.BusFlow, TargetType.Remote, SubType.Stop,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel: " + "NavigateToHubResetView" });
            UIStateHelper.HideBusy();
            IsIPScanPopupOpen = false;
            DeferredExecutionManager.CancelAllDeferredActions();
            GlobalState.SetValue("martiniWeb/IsIpDeviceScanFlowFromScanNowPopup", true);
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);

            IState state = StateFactory.GetStateInstance(StateType.GlobalState);
            state.SetState("isNavigateToIpScanOnlyMode", isNavigateToIpScanOnlyMode);
            Navigate("hubResetView", state);
        }

        /// <summary>
        /// Each null check guards the next member access. For example, code 200 with a null
        /// ClientNetwork returns false instead of throwing. The status comparison is exact and
        /// case-sensitive.
        /// </summary>
        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            return e.ErrorCode == 200 &&
                 e.Data != null &&
                 e.Data.ClientNetwork != null &&
                 e.Data.ClientNetwork.Status ==
                 "connected";
        }

        /// <summary>
        /// Check whether the IP Map is required or IP Devices Scanning is required
        /// </summary>
        public void CheckForIpMapOrIpScanNavigation()
        {
            ClientSideLogger.Log(TargetOperation.IpScanToIpMapView, UserEventType.BusFlow, TargetType.None, SubType.Continue,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel:" + "CheckForIpMapOrIpScanNavigation" });

            // objDeviceEx is a field because HBusCommunicator_OnInitateHubFirmwareUpdateCompleted
            // reads it again after the asynchronous firmware checks.
            objDeviceEx = new List<Device>();

            var devicelstDeviceExs = new List<Device>();

            GlobalState.IsRokuDeviceAddedByScanNow = true;
            // Keeps devices with IP or TCP control capability that either have no auto-detected
            // record or still need mapping per GlobalState.IsIPMapRequired. An IP device with an
            // auto-detected record that needs no mapping is left out.
            objDeviceEx = (from device in GlobalState.Account.Devices
                           where (GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) ||
                                 GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority)) &&
                                (device.AutoDetectedDevice == null ||
                                GlobalState.IsIPMapRequired(device))
                           select device).ToList();

            if (GlobalState.Product.HasCapability(SupportedCapability.CrestronZBrokeredDevice))
            {

                // Removes CrestronZ devices with a positive parent device id. The query is copied
                // with ToList first, so removing from objDeviceEx does not alter the sequence
                // being enumerated.
                foreach (var device in (from d in objDeviceEx
                                        where GlobalState.HasDeviceCapability(d, DeviceCapabilityType.CrestronZ) && d.ParentDeviceId > 0 && d.ParentDeviceId != null
                                        select d).ToList())
                {
                    objDeviceEx.Remove(device);
                }
            }

            // The map branch needs at least one device left after filtering and must not be in
            // scan-only mode. Otherwise the scan conditions below are checked.
            if (objDeviceEx.Count > 0 && !isNavigateToIpScanOnlyMode)
            {
                IState state = StateFactory.GetStateInstance(StateType.GlobalState);

                // The list is stored in state before either path, so IPMapView receives it
                // directly or after the firmware check.
                state.SetState("IPMapDeviceList", objDeviceEx);

                SetIPScanPopupOpen(false);
                UIStateHelper.HideBusy();
                IsIPScanPopupOpen = false;
                // On this path the remote firmware check is skipped and the hub check runs at
                // once. remoteFirmwareStatus is not updated here, so the hub handler sees whatever
                // value the field already holds.
                if (GlobalState.IsHarmonyTouchPlus() && GlobalState.Product.HasCapability(SupportedCapability.UpgradeHubWithRemote))
                {
                    // This top-most busy indicator stays up until
                    // HBusCommunicator_OnInitateHubFirmwareUpdateCompleted hides it.
                    UIStateHelper.ShowTopMostBusy();
                    SmartDispatcher.BeginInvoke(() => CheckHubFirmwareVersion());
                }
                else
                {
                    Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
                    Navigate("IPMapView", state);
                }
            }
            else
            {
                 // Counts IP/TCP devices that have no auto-detected record at all, a subset of the
                 // devices kept in objDeviceEx before the CrestronZ removal.
                 devicelstDeviceExs = (from device in GlobalState.Account.Devices
                                      where (GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) ||
                                             GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority)) &&
                                            device.AutoDetectedDevice == null
                                      select device).ToList();

                // Scan is chosen when no IP/TCP device exists, none lacks an auto-detected record,
                // or scan-only mode is set. If none of these holds, for example when every
                // unmapped device was a removed CrestronZ child, the method returns without
                // navigating or closing the popup.
                if ((from dev in GlobalState.Account.Devices where GlobalState.HasIPControlCapability(dev.DeviceCapabilitiesWithPriority) || GlobalState.HasTCPControlCapability(dev.DeviceCapabilitiesWithPriority) select dev).ToList().Count == 0   || devicelstDeviceExs.Count == 0 || isNavigateToIpScanOnlyMode)
                    {
                        SetIPScanPopupOpen(false);
                        UIStateHelper.HideBusy();
                        IsIPScanPopupOpen = false;
                        if (GlobalState.IsHarmonyTouchPlus() &&
                            GlobalState.Product.HasCapability(SupportedCapability.UpgradeHubWithRemote))
                        {
                            UIStateHelper.ShowTopMostBusy();
                            // Unlike the map path, this path checks the remote's firmware before
                            // the hub's.
                            SmartDispatcher.BeginInvoke(() => CheckRemoteLatestFirmware());
                        }
                        else
                        {
                            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);

                            Navigate("IPDeviceScanningView");
                        }
                    }

               

            }
        }
        /// <summary>
        /// Builds the firmware request URI from the active unit's firmware version, skin and guid
        /// for the Application image. Any result goes to OnGetRemoteFirmwareVersionCompleted, which
        /// continues the chain.
        /// </summary>
        private void CheckRemoteLatestFirmware()
        {
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        ClientSideLogger.Log(TargetOperation.FWStartCheckRemoteFirmwareUpdates, UserEventType.BusFlow,
                            TargetType.Remote, SubType.Stop, new NameValuePair
                            {
                                Name = "Comment",
                                Value = "DevicesControlViewModel: " + "GetLatestFirmwareImageUpdate"
                            });

                        // Without an active unit no request is sent, and the hub check runs
                        // directly with no pending remote update.
                        if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
                        {
                            var url = RemoteUpdateManager.GetSUSFirmwareRequestURI(RemoteCommunicator.ActiveUnit.FirmwareVersion,
                                                                           FirmwareImageType.Application,
                                                                           RemoteCommunicator.ActiveUnit.Skin,
                                                                           RemoteCommunicator.ActiveUnit.Guid);
                            RemoteUpdateManager.GetLatestFirmwareImageUpdate(url, OnGetRemoteFirmwareVersionCompleted);
                        }
                        else
                        {
                            remoteFirmwareStatus = null;
                            CheckHubFirmwareVersion();
                        }
                    });
        }
        /// <summary>
        /// A non-null remoteFirmware means a remote update is available, as the logged
        /// IsRemoteFirmwareUpdateRequired value shows. It is kept in remoteFirmwareStatus for the
        /// hub handler's decision.
        /// </summary>
        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
           SmartDispatcher.BeginInvoke(() =>
                {
                    ClientSideLogger.Log(TargetOperation.RemoteFWUpdate, UserEventType.BusFlow, TargetType.Remote, SubType.Stop, new NameValuePair
                    {
                        Name = "Comment",
                        Value = "DevicesControlViewModel: " + "OnGetRemoteFirmwareVersionCompleted"
                    }, new NameValuePair
                    {
                        Name = "IsRemoteFirmwareUpdateRequired",
                        Value = (remoteFirmware != null).ToString()
                    });

                    remoteFirmwareStatus = remoteFirmware;
                    CheckHubFirmwareVersion();
                });
        }

        private void CheckHubFirmwareVersion()
        {
            ClientSideLogger.Log(TargetOperation.InitiateHubFirmwareUpdate, UserEventType.BusFlow,
                TargetType.Remote, SubType.Start,
                new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel:" + "InitiateHubFirmwareUpdate" });

            // The handler is attached before the request is started, so a completion raised during
            // InitiateHubFirmwareUpdate is still received.
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.InitiateHubFirmwareUpdate(false);
        }

        private void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            // Hides the top-most busy indicator shown before the firmware chain began.
            UIStateHelper.HideTopMostBusy();
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -=
                HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;

            ClientSideLogger.Log(TargetOperation.InitiateHubFirmwareUpdate, UserEventType.BusFlow,
               TargetType.Remote, SubType.Stop,
               new NameValuePair { Name = "Comment", Value = "DevicesControlViewModel:" + "OnInitateHubFirmwareUpdateCompleted" });

            IState state = StateFactory.GetStateInstance(StateType.GlobalState);
            // The device list is published both to the state object passed to IPMapView and under
            // the "/temp/ipMapDeviceLists" global key.
            state.SetState("IPMapDeviceList", objDeviceEx);
            GlobalState.SetValue("/temp/ipMapDeviceLists", objDeviceEx);
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            // When the response carries no data, no navigation happens, but the busy indicator is
            // already hidden and the scan subscription dropped.
            if (e.Data != null)
            {
                // A hub status of 2 or a pending remote update opens the firmware upgrade view.
                // For example, status 0 with no remote update, three mapped devices and scan-only
                // mode off leads to IPMapView.
                if (e.Data.Status == 2 || remoteFirmwareStatus != null)
                {
                    Navigate("firmwareUpgrade");
                }
                else
                {
                    // Repeats the map-or-scan test from CheckForIpMapOrIpScanNavigation on the
                    // saved objDeviceEx.
                    if (objDeviceEx.Count > 0 && !isNavigateToIpScanOnlyMode)
                    {
                        Navigate("IPMapView", state);
                    }
                    else
                    {
                        Navigate("IPDeviceScanningView");
                    }
                }
            }
        }

        /// <summary>
        /// Ninject property injection sets these managers after construction, so they are null
        /// until the kernel has injected the instance.
        /// </summary>
        [Ninject.Core.InjectAttribute]
        public IWebDeviceManager WebDeviceManager { get; set; }
        [Ninject.Core.InjectAttribute]
        public IWebUserFeatureManager WebUserFeatureManager { get; set; }
        [Ninject.Core.InjectAttribute]
        public IWebDeletionManager WebDeletionManager { get; set; }

        [Ninject.Core.InjectAttribute]
        public IWebActivityManager ActivityManager { get; set; }

        /// <summary>
        /// Set the Bool value to show or hide IPScanPopupOpen
        /// </summary>
        /// <param name="visible">visible to set the IPScanPopupVisibility</param>
        public void SetIPScanPopupOpen(bool visible)
        {
            IsIPScanPopupOpen = visible;
        }
        #endregion
    }
}
