/*
 * Describes the remote link the tasks use: properties for the connected unit and any running
 * operation, methods that start desktop service work, and one completion event per operation. The
 * Begin methods return nothing, so their results come back only through the events paired with
 * them by name, such as GetDeviceInfoCompleted for BeginGetDeviceInfo.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Driver.Utility.WiFi;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The remote as the tasks see it: the connected unit, its state, the desktop service
    /// operations and their completion events.
    /// </summary>
    public interface IRemoteCommunicator
    {
        IUnit ActiveUnit { get; }

        bool Operating { get; }

        string CurrentOperation { get; }

        /// <summary>
        /// Together with GetRemoteError, this lets a caller turn a failed operation's exception
        /// into a DsErrorDescription.
        /// </summary>
        Exception Exception { get; }

        bool IsRemoteLocked { get; }

        bool IsRemoteBanished { get; }

        event RemoteCommunicator.RemoteUnitPluggedEventHandler UnitPlugged;

        event EventHandler UnitUnPlugged;

        event EventHandler<RemotePluggedEventArgs> UnitInitialized;

        event EventHandler UnitBlocked;

        event RemoteCommunicator.RemoteOperationCompleteEventHandler RemoteOperationComplete;

        event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted;

        event EventHandler<GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted;

        event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted;

        event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted;

        event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted;

        event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted;

        event EventHandler<DesktopServiceEventArgs> GetRequestCompleted;

        event EventHandler<DesktopServiceEventArgs> PostResponseCompleted;

        event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted;

        event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted;

        event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;

        void CancelCurrentOperation();

        DsErrorDescription GetRemoteError(Exception dsException);

        bool HasLiveSubscribers();

        void BeginGetDeviceInfo();

        void BeginGetWifiNetworkStatus();

        void BeginSyncRemote();

        /// <summary>
        /// It lacks the Begin prefix, yet its outcome is reported through
        /// SaveWifiNetworkSettingsCompleted like the others.
        /// </summary>
        void SaveWifiNetworkSettings(WifiNetwork wifiNetwork);

        void BeginGetProvisionInfo(IUnit unit);

        void BeginSaveProvisionInfo(IUnit unit);

        void BeginGetRequest(IUnit unit);

        void BeginPostResponse(IUnit unit);

        void BeginGetOnRemoteChanges(IUnit unit);

        void BeginSaveConfigChanged(IUnit unit);

        /// <summary>
        /// The request is named by an HBusOperationType, and its outcome is reported through
        /// SimplePostResponseCompleted.
        /// </summary>
        void BeginSimplePostResponse(HBusOperationType operationName);

        /// <summary>
        /// Named by a RemoteOperationType, which is a separate set from the HBusOperationType that
        /// BeginSimplePostResponse takes.
        /// </summary>
        void StartOperation(RemoteOperationType operationName);
    }
}
