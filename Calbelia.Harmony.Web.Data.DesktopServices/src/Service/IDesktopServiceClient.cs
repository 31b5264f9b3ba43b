using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;


namespace Calbelia.Harmony.Web.Data.DesktopServices.Service
{
    /// <summary>
    /// Work is started by Start and Begin methods that return void; results arrive later through
    /// the matching events, so subscribe to an event before calling the method that raises it.
    /// BeginGetWifiNetworkStatus has a form with no unit and a form with one, and both report
    /// through GetWifiStatusCompleted. Per-unit requests take an IUnit that names the target hub or
    /// remote; operation methods also take an operation name, which CancelOperation uses with the
    /// unit to identify the operation to stop. Device discovery raises UnitDetected when an address
    /// is found, UnitInitialized once the unit answers and its type is known, and UnitDisconnected
    /// after it stays unreachable for a configured time. Operations report through
    /// OperationStarted, OperationInProgress and OperationCompleted. Most completion events carry
    /// DesktopServiceEventArgs, while Wifi network lists, Wifi status and command progress have
    /// their own argument types. Initialize is meant to run after data has been loaded from the
    /// orchestrator.
    /// </summary>
    public interface IDesktopServiceClient
    {
        //*****************************************************************
        /// <summary>
        /// Initialize service client state after data is loaded from orchestrator
        /// </summary>
        void Initialize();

        //*****************************************************************

        /// <summary>
        /// Starts processing of an operation that was requested
        /// </summary>
        void StartOperation(IUnit unit, string operationName);

        //*****************************************************************
        /// <summary>
        /// Start Process to detect connected devices and 
        /// publish change notifications
        /// </summary>
        void StartUnitMonitoring();

        //*****************************************************************
        /// <summary>
        /// Stop process to detect connected devices and
        /// publish change notifications
        /// </summary>
        void StopUnitMonitoring();

        //*****************************************************************
        /// <summary>
        /// Request the desktop client to cancel an ongoing operation
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="operationName"></param>
        void CancelOperation(IUnit unit, string operationName);

        //*****************************************************************
        /// <summary>
        /// Occurs when a unit's IP address has been detected
        /// </summary>
        event EventHandler<UnitEventArgs> UnitDetected;

        /// <summary>
        /// Occurs when a unit is responding to http calls and it's type(hub or remote) has been initialized 
        /// </summary>
        event EventHandler<UnitEventArgs> UnitInitialized;

        /// <summary>
        /// Occurs when a detected unit is no longer available on the network
        /// This means it couldn't be communicated to for a pre configured amount of time
        /// </summary>
        event EventHandler<UnitEventArgs> UnitDisconnected;

        //*****************************************************************
        /// <summary>
        /// Occurs when an operation has been started
        /// </summary>
        event EventHandler<OperationEventArgs> OperationStarted;

        /// <summary>
        /// Occurs when an operation is still in progress
        /// </summary>
        event EventHandler<OperationEventArgs> OperationInProgress;

        /// <summary>
        /// Occurs when an operation has completed
        /// </summary>
        event EventHandler<OperationEventArgs> OperationCompleted;

        //*****************************************************************
        // Unit property related methods
        //*****************************************************************
        /// <summary>
        ///Save Wifi network settings like SSID, encryption, DHCP and passphrase for the unit 
        /// </summary>
        /// <param name="unit">Unit to save network setting(hub or remote)</param>
        void SaveWifiNetworkSettings(IUnit unit);

        /// <summary>
        /// Saves device related Unit properties like friendly name and time zone Info
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="unitProperties"></param>
        void BeginSetUnitProperties(IUnit unit, Dictionary<UnitProperty,string> unitProperties);

        /// <summary>
        /// Requests the list of available Wifi networks for the specified Unit
        /// </summary>
        /// <param name="unit">Unit within which to look for wifi network</param>
        void BeginGetAvailableWifiNetworks(IUnit unit);

        /// <summary>
        /// Request current Wifi network Adapter status
        /// </summary>
        void BeginGetWifiNetworkStatus();

        /// <summary>
        /// Request current Wifi network Adapter status
        /// </summary>
        /// <param name="unit">Unit against which Wifi network Adapter status is requested</param>
        void BeginGetWifiNetworkStatus(IUnit unit);

        /// <summary>
        /// Save provision settings like SSID, channel number and encryption for the Hub unit
        /// </summary>
        /// <param name="unit">Hub unit to save provision settings</param>
        void SaveProvisionSettings(IUnit unit);

        /// <summary>
        /// Requests Status of the provision settings
        /// </summary>
        /// <param name="unit">unit within which to look for provision settings</param>
        void BeginGetProvisionSettingStatus(IUnit unit);

        /// <summary>
        /// Requests Syncing of Remote
        /// </summary>
        /// <param name="unit">unit to sync</param>
        void BeginSyncRemote(IUnit unit);

        /// <summary>
        /// Requests unit related info like version, time zone and HW version
        /// </summary>
        /// <param name="unit">unit within which to look for provision info</param>
        void BeginGetDeviceInfo(IUnit unit);

        /// <summary>
        /// Requests provision related info like channel, encryption and ssid
        /// </summary>
        /// <param name="unit">unit within which to look for provision info</param>
        void BeginGetProvisionInfo(IUnit unit);

        /// <summary>
        /// Requests to set ssid, channel and encryption
        /// </summary>
        /// <param name="unit">HubUnit within which to set provision info</param>
        void BeginSaveProvisionInfo(IUnit unit);

        /// <summary>
        /// Get remote code
        /// </summary>
        /// <param name="unit"></param>
        void BeginGetRequest(IUnit unit);

        /// <summary>
        /// Post remote code response
        /// </summary>
        /// <param name="unit"></param>
        void BeginPostResponse(IUnit unit);

        /// <summary>
        /// Gets on remote changes for this debug device
        /// </summary>
        /// <param name="unit"></param>
        void BeginGetOnRemoteChanges(IUnit unit);

        /// <summary>
        /// SaveConfig changed for this debug device
        /// </summary>
        /// <param name="unit"></param>
        void BeginSaveConfigChanged(IUnit unit);

        /// <summary>
        /// Requests a firmware upgrade of the hub
        /// </summary>
        /// <param name="unit"></param>
        void BeginHubFirmwareUpgrade(IUnit unit);

        /// <summary>
        /// Send Only Post response to Hub
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="operationName"></param>
        void BeginSimplePostResponse(IUnit unit, string operationName);

        /// <summary>
        /// Factory Reset initiated when user clicks revert back to factory image
        /// </summary>
        /// <param name="unit"></param>
        void BeginFactoryReset(IUnit unit);

        /// <summary>
        /// Requests a firmware update patch for the unit
        /// </summary>
        /// <param name="unit"></param>
        void BeginFirmwareUpdatePatch(IUnit unit);

        #region Unit Properties Completed Events
        /// <summary>
        /// Occurs when a settings are saved for a wifi network in the network adapter
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted;

        /// <summary>
        /// Occurs when Device related unit properties are saved
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SaveUnitPropertiesCompleted;

        /// <summary>
        ///Occurs when the list of available Wifi networks is retrieved from the specified "Unit"
        /// </summary>
        event EventHandler<GetAvailableWifiNetworksCompletedEventArgs> GetAvailableWifiNetworksCompleted;

        /// <summary>
        ///Occurs when the Wifi network Adapter status is retrieved
        /// </summary>
        event EventHandler<GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted;

        /// <summary>
        /// Occurs when major provision settings are saved for a hub
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SaveProvisionSettingsCompleted;

        /// <summary>
        /// Occurs when status of provision setting is requested
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> GetProvisionSettingStatusCompleted;

        /// <summary>
        /// Occurs when sync remote is complete
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted;

        /// <summary>
        /// Occurs when unit properties are fetched
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted;

        /// <summary>
        /// Occurs when provision info is fetched
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted;

        /// <summary>
        /// Occurs when all provision related info is set on Hub
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted;

        /// <summary>
        /// Occurs when GetRequest is completed
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> GetRequestCompleted;

        /// <summary>
        /// Occurs when PostResponse is complete
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> PostResponseCompleted;

        /// <summary>
        /// Occurs when OnRemoteChanges is complete
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted;

        /// <summary>
        /// Occurs when SaveConfigChanged is complete
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted;

        /// <summary>
        ///Occurs when HubFirmware upgrade is complete
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> HubFirmwareUpgradeCompleted;

        /// <summary>
        ///Occurs when any command is sent to IR
        /// </summary>
        event EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress;
        
        /// <summary>
        ///Occurs when Post response is completed
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;

        /// <summary>
        ///Occurs when Factory Reset is completed
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> FactoryResetCompleted;

        /// <summary>
        ///Occurs when Firmware Patch is completed
        /// </summary>
        event EventHandler<DesktopServiceEventArgs> FirmwarePatchCompleted;

        #endregion
    }
}
