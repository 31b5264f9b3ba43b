/*
 * Wraps the SLDesktopService singleton behind IDesktopServiceClient, passing calls down to it and
 * passing its events back up. Initialize stores the instance and attaches one handler to each
 * service event, and each handler re-raises the matching public event of this class. The
 * forwarding methods return nothing, so any result the service reports arrives later through those
 * events. Initialize must run before any forwarding method, because the field stays null until
 * then and every forward would throw NullReferenceException. Unit and operation events are
 * re-raised with this client as sender, while completion and progress events keep the service's
 * sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Browser;

using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;

namespace Calbelia.Harmony.Web.Data.DesktopServices.Service
{
  /// <summary>
  /// This class manages the interaction with the DesktopService for the Services Layer.
  /// </summary>
  public class DesktopServiceClient : IDesktopServiceClient  
  {
    #region Property declaration
    /// <summary>
    /// An instance of the SilverLightDesktopService class.
    /// </summary>
    private SLDesktopService m_SLDesktopService;

    #endregion

    #region Constructors
    /// <summary>
    /// $Constructor.
    /// </summary>
    public DesktopServiceClient()
    {
    }

    #endregion

    #region Event Handlers
    /// <summary>
    /// Subscribes to the events of the desktop service.
    /// </summary>
    public void Initialize()
    {
      // The forwarding methods below use this same stored object, so calls go to the instance
      // whose events were just subscribed. Calling Initialize again adds another set of
      // subscriptions instead of replacing the first, so subscribers would get repeated
      // notifications.
      m_SLDesktopService = SLDesktopService.Instance;

      // These three handlers re-raise unit events with this client as sender, so subscribers never
      // see the service object as sender.
      m_SLDesktopService.UnitDetected += unitManager_UnitDetected;
      m_SLDesktopService.UnitDisconnected += unitManager_UnitDisconnected;
      m_SLDesktopService.UnitInitialized += unitManager_UnitInitialized;

      // The operation events follow the same pattern as the unit events: the sender is swapped for
      // this client and the event args pass through unchanged.
      m_SLDesktopService.OperationCompleted += operationManager_OperationCompletedEventHandler;
      m_SLDesktopService.OperationInProgress += operationManager_OperationInProgressEventHandler;
      m_SLDesktopService.OperationStarted += operationManager_OperationStartedEventHandler;

      // From here on, each service completion event maps to a handler that copies the public event
      // into a local and re-raises it with the original sender.
      m_SLDesktopService.GetAvailableWifiNetworksCompleted += HandleGetAvailableWifiNetworksCompleted;
      m_SLDesktopService.GetWifiStatusCompleted += HandleGetWifiStatusCompleted;
      m_SLDesktopService.SaveWifiNetworkSettingsCompleted += HandleWifiNetworkSettingSaveCompleted;
      // Mapping differs by name: the service's SetUnitPropertiesCompleted is re-raised as this
      // class's SaveUnitPropertiesCompleted, so listeners for the result of BeginSetUnitProperties
      // must subscribe to SaveUnitPropertiesCompleted.
      m_SLDesktopService.SetUnitPropertiesCompleted += HandleSaveUnitPropertiesCompleted;
      m_SLDesktopService.SaveProvisionSettingsCompleted += HandleSaveProvisionSettingsCompleted;
      // The service event is named GetProvisionSettingsStatusCompleted, but it surfaces through
      // GetProvisionSettingStatusCompleted, without the plural "Settings".
      m_SLDesktopService.GetProvisionSettingsStatusCompleted += HandleGetProvisionSettingsStatusCompleted;
      m_SLDesktopService.SyncRemoteCompleted += HandleSyncRemoteCompleted;
      m_SLDesktopService.GetDeviceInfoCompleted += HandleGetDeviceInfoCompleted;
      m_SLDesktopService.GetProvisionInfoCompleted += HandleGetProvisionInfoCompleted;
      m_SLDesktopService.SaveProvisionInfoCompleted += HandleSaveProvisionInfoCompleted;
      m_SLDesktopService.GetRequestCompleted += HandleGetRequestCompleted;
      m_SLDesktopService.PostResponseCompleted += HandlePostResponseCompleted;
      m_SLDesktopService.GetOnRemoteChangesCompleted += HandleGetOnRemoteChangesCompleted;
      m_SLDesktopService.SaveConfigChangedCompleted += HandleSaveConfigChangedCompleted;
      m_SLDesktopService.HubFirmwareUpgradeCompleted += HandleHubFirmwareUpgradeCompleted;
      // This subscription carries CommandProgressEventArgs rather than DesktopServiceEventArgs, so
      // its public counterpart has a different argument type from the completion events around it.
      m_SLDesktopService.ReportCurrentCommandProgress += HandleReportCurrentCommandProgress;
      m_SLDesktopService.SimplePostResponseCompleted += HandleSimplePostResponseCompleted;
      m_SLDesktopService.FactoryResetCompleted += HandleFactoryResetCompleted;
      m_SLDesktopService.FirmwarePatchCompleted += HandleFirmwarePatchCompleted;
    }

    /// <summary>
    /// Each unit handler does nothing when no one has subscribed to the public event, so service
    /// notifications are dropped rather than queued.
    /// </summary>
    private void unitManager_UnitDetected(object sender, UnitEventArgs e)
    {
      if (UnitDetected != null)
      {
        // Passing this instead of sender lets subscribers treat the client as the source; the
        // UnitEventArgs object is handed on as received.
        UnitDetected(this, e);
      }
    }

    private void unitManager_UnitDisconnected(object sender, UnitEventArgs e)
    {
      if (UnitDisconnected != null)
      {
        UnitDisconnected(this, e);
      }
    }

    private void unitManager_UnitInitialized(object sender, UnitEventArgs e)
    {
      if (UnitInitialized != null)
      {
        UnitInitialized(this, e);
      }
    }

    /// <summary>
    /// The operation handlers mirror the unit handlers: they null-check, then raise with this
    /// client as sender and the same OperationEventArgs.
    /// </summary>
    private void operationManager_OperationCompletedEventHandler(object sender, OperationEventArgs e)
    {
      if (OperationCompleted != null)
      {
        OperationCompleted(this, e);
      }
    }

    private void operationManager_OperationInProgressEventHandler(object sender, OperationEventArgs e)
    {
      if (OperationInProgress != null)
      {
        OperationInProgress(this, e);
      }
    }

    private void operationManager_OperationStartedEventHandler(object sender, OperationEventArgs e)
    {
      if (OperationStarted != null)
      {
        OperationStarted(this, e);
      }
    }

    /// <summary>
    /// Event handler for the GetAvailableWifiNetworksCompletedEventHandler event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void HandleGetAvailableWifiNetworksCompleted(object sender, GetAvailableWifiNetworksCompletedEventArgs e)
    {
      // The delegate is copied into a local before the null test, so the test and the call use the
      // same delegate even if a subscriber detaches in between.
      EventHandler<GetAvailableWifiNetworksCompletedEventArgs> handle = GetAvailableWifiNetworksCompleted;
      if (handle != null)
      {
        // The sender is whatever the service supplied, not this client, unlike the unit and
        // operation handlers above.
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of saving the Wifi network settings
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void HandleWifiNetworkSettingSaveCompleted(object sender, DesktopServiceEventArgs e)
    {
      // This handler and its two neighbours are virtual, and Initialize builds its delegates from
      // this, so a subclass override is the method that actually gets subscribed. An override that
      // skips the base call stops the public event from firing.
      EventHandler<DesktopServiceEventArgs> handler = SaveWifiNetworkSettingsCompleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of saving the unit properties
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void HandleSaveUnitPropertiesCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = SaveUnitPropertiesCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of the get status of the Wifi network
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
    {
      // From here down the handlers are not virtual, so subclasses can hide them with new but
      // cannot change what Initialize subscribes.
      EventHandler<GetWifiStatusCompletedEventArgs> handle = GetWifiStatusCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of saving the provision settings
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleSaveProvisionSettingsCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = SaveProvisionSettingsCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of the get status of the provision settings
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetProvisionSettingsStatusCompleted(object sender, DesktopServiceEventArgs e)
    {
      // This raises GetProvisionSettingStatusCompleted, the singular-"Setting" event, for the
      // service's GetProvisionSettingsStatusCompleted.
      EventHandler<DesktopServiceEventArgs> handle = GetProvisionSettingStatusCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of the SyncRemote 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleSyncRemoteCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = SyncRemoteCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of the GetDeviceInfo
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = GetDeviceInfoCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandlePostResponseCompleted(object sender, DesktopServiceEventArgs e)
    {
      // Completion of the service's PostResponse call, reached through BeginPostResponse, is
      // reported through this event.
      EventHandler<DesktopServiceEventArgs> handle = PostResponseCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetRequestCompleted(object sender, DesktopServiceEventArgs e)
    {
      // Completion of the service's GetRequest call, reached through BeginGetRequest, is reported
      // through this event.
      EventHandler<DesktopServiceEventArgs> handle = GetRequestCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleSaveProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
    {
      // Completion of the service's SaveProvisionInfo call, reached through
      // BeginSaveProvisionInfo, is reported through this event.
      EventHandler<DesktopServiceEventArgs> handle = SaveProvisionInfoCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }
    /// <summary>
    /// Handle a completion
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
    {
      // Completion of the service's GetProvisionInfo call, reached through BeginGetProvisionInfo,
      // is reported through this event.
      EventHandler<DesktopServiceEventArgs> handle = GetProvisionInfoCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion of the GetOnRemoteChanges
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleGetOnRemoteChangesCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = GetOnRemoteChangesCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void HandleSaveConfigChangedCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handle = SaveConfigChangedCompleted;
      if (handle != null)
      {
        handle(sender, e);
      }
    }

    /// <summary>
    /// Handle a completion
    /// </summary>
    private void HandleHubFirmwareUpgradeCompleted(object sender, DesktopServiceEventArgs e)
    {
      // Private from here on, so these handlers can be neither overridden nor called by
      // subclasses; they keep the same copy-then-check pattern.
      EventHandler<DesktopServiceEventArgs> handler = HubFirmwareUpgradeCompleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Handle a progress report of the current command
    /// </summary>
    private void HandleReportCurrentCommandProgress(object sender, CommandProgressEventArgs e)
    {
      // Progress reports go out through the same path as completions, with the service's sender
      // and CommandProgressEventArgs unchanged.
      EventHandler<CommandProgressEventArgs> handler = ReportCurrentCommandProgress;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Raises SimplePostResponseCompleted for the service event that follows
    /// BeginSimplePostResponse; it does nothing when there are no subscribers.
    /// </summary>
    private void HandleSimplePostResponseCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handler = SimplePostResponseCompleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Raises FactoryResetCompleted for the service event with the same name; BeginFactoryReset is
    /// the forwarding method paired with it.
    /// </summary>
    private void HandleFactoryResetCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handler = FactoryResetCompleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    /// <summary>
    /// Raises FirmwarePatchCompleted for the service's FirmwarePatchCompleted; the matching call is
    /// BeginFirmwareUpdatePatch, which forwards to FirmwareUpdatePatch.
    /// </summary>
    private void HandleFirmwarePatchCompleted(object sender, DesktopServiceEventArgs e)
    {
      EventHandler<DesktopServiceEventArgs> handler = FirmwarePatchCompleted;
      if (handler != null)
      {
        handler(sender, e);
      }
    }

    #endregion

    #region Events
    /// <summary>
    /// Every event starts as null until something subscribes, which is why each handler above tests
    /// for null before raising.
    /// </summary>
    public event EventHandler<UnitEventArgs> UnitDetected;
    public event EventHandler<UnitEventArgs> UnitDisconnected;
    public event EventHandler<UnitEventArgs> UnitInitialized;
    public event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted;
    public event EventHandler<DesktopServiceEventArgs> SaveUnitPropertiesCompleted;
    public event EventHandler<GetAvailableWifiNetworksCompletedEventArgs> GetAvailableWifiNetworksCompleted;
    public event EventHandler<GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted;
    public event EventHandler<DesktopServiceEventArgs> SaveProvisionSettingsCompleted;
    public event EventHandler<DesktopServiceEventArgs> GetProvisionSettingStatusCompleted;
    /// <summary>
    /// Subscribers to the three operation events receive this client as sender, whereas subscribers
    /// to the completion events receive the service's sender.
    /// </summary>
    public event EventHandler<OperationEventArgs> OperationCompleted;
    public event EventHandler<OperationEventArgs> OperationInProgress;
    public event EventHandler<OperationEventArgs> OperationStarted;
    public event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted;
    public event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted;
    public event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted;
    public event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted;
    public event EventHandler<DesktopServiceEventArgs> GetRequestCompleted;
    public event EventHandler<DesktopServiceEventArgs> PostResponseCompleted;
    public event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted;
    public event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted;
    public event EventHandler<DesktopServiceEventArgs> HubFirmwareUpgradeCompleted;
    /// <summary>
    /// This is the only public event using CommandProgressEventArgs; the others use UnitEventArgs,
    /// OperationEventArgs, DesktopServiceEventArgs or the two Wifi-specific argument types.
    /// </summary>
    public event EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress;
    public event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;
    public event EventHandler<DesktopServiceEventArgs> FactoryResetCompleted;
    public event EventHandler<DesktopServiceEventArgs> FirmwarePatchCompleted;
    #endregion

    #region Interface implementations

    #region Implementation of IDesktopServiceClient
    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.StartOperation"/>
    /// </summary>
    public void StartOperation(IUnit unit, string operationName)
    {
      // Nothing is returned. Any outcome has to come back from the service through the events
      // subscribed in Initialize, and this throws if Initialize has not run.
      this.m_SLDesktopService.StartOperation(unit, operationName);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.StartUnitMonitoring"/>
    /// </summary>
    public void StartUnitMonitoring()
    {
      // Only forwards; this client keeps no monitoring state of its own, so starting twice or
      // stopping first is left to the service.
      this.m_SLDesktopService.StartUnitMonitoring();
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.StopUnitMonitoring"/>
    /// </summary>
    public void StopUnitMonitoring()
    {
      this.m_SLDesktopService.StopUnitMonitoring();
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.CancelOperation"/>
    /// </summary>
    public void CancelOperation(IUnit unit, string operationName)
    {
      // The unit and operation name are passed straight through; this class does not check them
      // against any operation started earlier.
      this.m_SLDesktopService.CancelOperation(unit, operationName);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.SaveWifiNetworkSettings"/>
    /// </summary>
    public void SaveWifiNetworkSettings(IUnit unit)
    {
      this.m_SLDesktopService.SaveWifiNetworkSettings(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginSetUnitProperties"/>
    /// </summary>
    public void BeginSetUnitProperties(IUnit unit, Dictionary<UnitProperty, string> unitProperties)
    {
      // The dictionary is handed to the service as given; the service raises
      // SetUnitPropertiesCompleted, which subscribers see here as SaveUnitPropertiesCompleted.
      this.m_SLDesktopService.BeginSetUnitProperties(unit, unitProperties);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginFactoryReset"/>
    /// </summary>
    public void BeginFactoryReset(IUnit unit)
    {
      this.m_SLDesktopService.BeginFactoryReset(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginFirmwareUpdatePatch"/>
    /// </summary>
    public void BeginFirmwareUpdatePatch(IUnit unit)
    {
      // The interface method is named BeginFirmwareUpdatePatch, but the service method called is
      // FirmwareUpdatePatch, without a Begin prefix.
      this.m_SLDesktopService.FirmwareUpdatePatch(unit);
    }
    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetAvailableWifiNetworks"/>
    /// </summary>
    public void BeginGetAvailableWifiNetworks(IUnit unit)
    {
      this.m_SLDesktopService.BeginGetAvailableWifiNetworks(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetWifiNetworkStatus"/>
    /// </summary>
    public void BeginGetWifiNetworkStatus()
    {
      // This overload passes no unit, so which unit is queried is decided by the service; the
      // overload below names the unit explicitly.
      this.m_SLDesktopService.BeginGetWifiNetworkStatus();
    }
    
    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetWifiNetworkStatus"/>
    /// </summary>
    public void BeginGetWifiNetworkStatus(IUnit unit)
    {
      this.m_SLDesktopService.BeginGetWifiNetworkStatus(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.SaveProvisionSettings"/>
    /// </summary>
    public void SaveProvisionSettings(IUnit unit)
    {
      this.m_SLDesktopService.SaveProvisionSettings(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetProvisionSettingStatus"/>
    /// </summary>
    public void BeginGetProvisionSettingStatus(IUnit unit)
    {
      // The singular "Setting" in this method's name forwards to the service's plural
      // BeginGetProvisionSettingsStatus.
      this.m_SLDesktopService.BeginGetProvisionSettingsStatus(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginSyncRemote"/>
    /// </summary>
    public void BeginSyncRemote(IUnit unit)
    {
      this.m_SLDesktopService.BeginSyncRemote(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetDeviceInfo"/>
    /// </summary>
    public void BeginGetDeviceInfo(IUnit unit)
    {
      this.m_SLDesktopService.BeginGetDeviceInfo(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetProvisionInfo"/>
    /// </summary>
    public void BeginGetProvisionInfo(IUnit unit)
    {
      // The interface names this BeginGetProvisionInfo, while the service method called is
      // GetProvisionInfo; its result is reported through GetProvisionInfoCompleted.
      this.m_SLDesktopService.GetProvisionInfo(unit);
    }


    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginSaveProvisionInfo"/>
    /// </summary>
    public void BeginSaveProvisionInfo(IUnit unit)
    {
      // BeginSaveProvisionInfo forwards to the service's SaveProvisionInfo, and its result is
      // reported through SaveProvisionInfoCompleted.
      this.m_SLDesktopService.SaveProvisionInfo(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetRequest"/>
    /// </summary>
    public void BeginGetRequest(IUnit unit)
    {
      // BeginGetRequest forwards to GetRequest, and its completion arrives as GetRequestCompleted.
      this.m_SLDesktopService.GetRequest(unit);
    }


    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginPostResponse"/>
    /// </summary>
    public void BeginPostResponse(IUnit unit)
    {
      // BeginPostResponse forwards to PostResponse, and its completion arrives as
      // PostResponseCompleted.
      this.m_SLDesktopService.PostResponse(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginGetOnRemoteChanges"/>
    /// </summary>
    public void BeginGetOnRemoteChanges(IUnit unit)
    {
      this.m_SLDesktopService.BeginGetOnRemoteChanges(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginSaveConfigChanged"/>
    /// </summary>
    public void BeginSaveConfigChanged(IUnit unit)
    {
      this.m_SLDesktopService.BeginSaveConfigChanged(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginHubFirmwareUpgrade"/>
    /// </summary>
    public void BeginHubFirmwareUpgrade(IUnit unit)
    {
      // The completion of this call is reported through HubFirmwareUpgradeCompleted, and the
      // private handler subscribed in Initialize raises it.
      this.m_SLDesktopService.BeginHubFirmwareUpgrade(unit);
    }

    /// <summary>
    /// $Implements <see cref="IDesktopServiceClient.BeginSimplePostResponse"/>
    /// </summary>
    public void BeginSimplePostResponse(IUnit unit, string operationName)
    {
      // Unlike most forwards, this one also passes an operation name along with the unit, and its
      // completion arrives as SimplePostResponseCompleted.
      this.m_SLDesktopService.BeginSimplePostResponse(unit, operationName);
    }

    #endregion Implementation of IDesktopServiceClient
    #endregion Interface implementations
  }
}
