using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Driver.Utility;
using Calbelia.Harmony.Web.Driver.Utility.WiFi;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Download;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.UnitProperties.Helper;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Driver
{
    /// <summary>
    /// This is the method wrapper (proxy) class that the Silverlight host(web page) would use
    /// to interact with the WH640 device.
    /// Transcend into the static initializer of this class, the JavaScript plug-in and its
    /// connector are initialized.
    /// The underlying JavaScript plug-in is the ActiveX/COM based plug-in for IE and firefox
    /// or is the Java based plug-in for Java capable browsers.
    /// The configuration for Web.Driver is extracted from appcatalog.xml
    /// 
    /// A typical host would hook into UnitDetected and UnitDisconnected event to be informed of WH640s
    /// being connected and disconnected in real time.
    /// Invoking BeginSaveProvisionSettings signaled the driver to sync the WH640 account information with the
    /// Harmony tablet
    /// 
    /// </summary>
    /// 
    public class SLDesktopService
    {

        /// <summary>
        /// the name of the JavaScript resource file
        /// </summary>
        private const string ConstantJScriptFileName = "DesktopService.js";
        public event EventHandler<Unit.UnitEventArgs> UnitDetected;
        public event EventHandler<Unit.UnitEventArgs> UnitInitialized;
        public event EventHandler<Unit.UnitEventArgs> UnitDisconnected;
        public event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted;
        public event EventHandler<UnitProperties.GetAvailableWifiNetworksCompletedEventArgs> GetAvailableWifiNetworksCompleted;
        public event EventHandler<UnitProperties.GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveProvisionSettingsCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetProvisionSettingsStatusCompleted;
        public event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetRequestCompleted;
        public event EventHandler<DesktopServiceEventArgs> PostResponseCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted;
        public event EventHandler<DesktopServiceEventArgs> HubFirmwareUpgradeCompleted;
        public event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;
        public event EventHandler<DesktopServiceEventArgs> FactoryResetCompleted;
        public event EventHandler<DesktopServiceEventArgs> EnableDebugModeCompleted;
        public event EventHandler<DesktopServiceEventArgs> FirmwarePatchCompleted;
        public event EventHandler<DesktopServiceEventArgs> EraseRFFirmwareCompleted;
        /// <summary>
        /// MUT event to indicate the debug mode was turned on/off (flipped).
        /// </summary>
        public event EventHandler<DesktopServiceEventArgs> ToggleDebugModeCompleted;

        public event EventHandler<UnitProperties.UnitPropertiesEventArgs> GetUnitPropertiesCompleted;
        public event EventHandler<DesktopServiceEventArgs> SetUnitPropertiesCompleted;

        /// <summary>
        /// Set only inside the lock in Instance. It stays null if construction throws.
        /// </summary>
        private static volatile SLDesktopService Singleton;
        private static Object SynchronizationObject = new Object();

        public event EventHandler<OperationEventArgs> OperationStarted;
        public event EventHandler<OperationEventArgs> OperationInProgress;
        public event EventHandler<OperationEventArgs> OperationCompleted;

        public event EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress;

        private DesktopServiceConfiguration m_Configuration;
        private UnitManager m_UnitManager;
        private IOperationManager m_OperationManager;
        private IRomTemplateManager m_RomTemplateManager;
        /// <summary>
        /// Holds the last unit passed to BeginGetAvailableWifiNetworks, for use by the
        /// parameterless status query.
        /// </summary>
        private IUnit unit;

        /// <summary>
        /// Exposes the unit manager to code in the same assembly without widening the public
        /// surface.
        /// </summary>
        internal UnitManager InternalUnitManager
        {
            get { return m_UnitManager; }
        }

        /// <summary>
        /// Private constructor of this class.
        /// Upon construction this class experiences a chain reaction of initializations. The first event is
        /// the load of the JavaScript plug-in, then this class fetches the configuration of this driver instance.
        /// From appcatalog.xml, the ROM resource, service URLs are extracted and made part of the configuration.
        /// Once the configuration is loaded, the downloading of the ROM template from CDN begins. When the ROM 
        /// downloading is complete, the UnitManager is constructed.(the device monitoring mechanism is employed).
        /// when all these are done, the singleton of DesktopService instance is ready to be acquired through the static property 
        /// Singleton. Now the host can invoke operations on this instance.
        /// </summary>
        private SLDesktopService()
        {

            //loads javascript resources
            String jScript = ResourceUtility.LoadTextResourceByFileName(ConstantJScriptFileName);
            //execute the javascript. After this step, the element, ieObj should be reachable.
            HtmlPage.Window.Eval(jScript);

            //concatenate the location URI of the configuration file
            Uri appSourceUri = Application.Current.Host.Source;
            //retrieve the configuration
            m_Configuration = new DesktopServiceConfiguration(appSourceUri);
            // Subscribed before Refresh is called at the end of the constructor, so the
            // initialized notification cannot be missed.
            m_Configuration.ConfigInitialized += OnConfigurationInitialized;


            // The user agent is checked against the supported browser list from the configuration
            // before the plug-in is probed.
            BrowserInformation browserInfo = HtmlPage.BrowserInformation;
            //check if framework supports the current browser
            m_Configuration.CheckPlugInSupport(browserInfo.UserAgent);



            #region initialationchain
            // The JavaScript evaluated above must already have run, because the connector talks to
            // the plug-in element that the script creates.
            ISimpleDummyEngineConnector connector = JavaScriptConnector.Instance;
            //test whether the plugIn is installed
            bool plugInInstalled = connector.InitPlugIn();
            // Construction aborts here, so Instance throws and Singleton stays null. The next
            // access to Instance retries the whole chain, including re-evaluating the script.
            if (!plugInInstalled)
            {
                //I will let silverlight host does a exception wrapper on this level
                //if host want to handle this type of exception gracefully. He fits the 
                //exception into DesktopServiceException or DesktopServiceRuntimeExceptions
                throw new PlugInNotInstalledException();
            }

            //test the version of plug-in, which is a software based fingerprint
            string plugInVerStr = connector.VersionOfPlugIn();
            // A plug-in that is installed but outdated is rejected the same way. The version
            // string comes from the plug-in itself.
            if (m_Configuration.PlugInNeedUpdate(plugInVerStr))
            {
                throw new PlugInNotMatchingVersionException();
            }

            //requesting the ROM template from service.
            m_RomTemplateManager = new RomTemplateManager(m_Configuration.RomTemplateServiceUri);
            //initialize those ROM templates
            m_RomTemplateManager.Initialize(m_Configuration.UnitRomTemplates);
            //construct and start monitoring WH640s
            m_UnitManager = new UnitManager();
            //UnitManager upon device detection and connection, downloads the ROM
            //or provisioning templates, and uploads the installationfile to the physical WH640 to install
            //ROMs.

            m_UnitManager.Connector = connector;
            // Both the model list and the templates are set here from the configuration as it
            // stands at construction. They are set again in OnConfigurationInitialized once
            // Refresh delivers new data.
            m_UnitManager.SetSupportedUnitModels(m_Configuration.SupportedUnitModels);
            m_UnitManager.RomTemplateManager = m_RomTemplateManager;
            //subscribe to the event of UnitManager declaring the Keeper class detects a new WH640
            m_UnitManager.UnitDetected += OnUnitManagerUnitDetected;
            //for the handshake of newly detected WH640s
            m_UnitManager.UnitDisconnected += OnUnitManagerUnitDisconnected;
            m_UnitManager.UnitInitialized += OnUnitManagerUnitInitialized;
            m_UnitManager.ReportCurrentCommandProgress += OnUnitManagerReportCurrentCommandProgress;

            // The operation manager and the unit manager reference each other. The unit manager
            // must exist first, and OperationManager must be assigned back before monitoring
            // starts.
            OperationManager operationManager = new OperationManager(m_UnitManager);
            m_UnitManager.OperationManager = operationManager;
            operationManager.OperationStartedEventHandler += OnOperationManagerOperationStartedEventHandler;
            operationManager.OperationInProgressEventHandler += OnOperationManagerOperationInProgressEventHandler;
            operationManager.OperationCompletedEventHandler += OnOperationManagerOperationCompletedEventHandler;
            m_OperationManager = operationManager;
            #endregion


            // Refresh comes last, so that ConfigInitialized finds m_RomTemplateManager and
            // m_UnitManager already built. Moving it earlier lets OnConfigurationInitialized
            // dereference null fields.
            m_Configuration.Refresh();
        }


        /// <summary>
        /// Each On...Completed method copies the delegate to a local before testing it. An
        /// unsubscribe between the test and the call therefore cannot leave a null delegate.
        /// </summary>
        protected virtual void OnSaveWifiNetworkSettingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SaveWifiNetworkSettingsCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnSaveProvisionSettingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SaveProvisionSettingsCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnGetProvisionSettingsStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = GetProvisionSettingsStatusCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnSyncRemoteCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SyncRemoteCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        protected virtual void OnPostResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = PostResponseCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        protected virtual void OnGetRequestCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = GetRequestCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        protected virtual void OnGetOnRemoteChangesCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = GetOnRemoteChangesCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnSaveConfigChangedCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SaveConfigChangedCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnHubFirmwareUpgradeCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = HubFirmwareUpgradeCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        /// <summary>
        /// raises an event to notify the host that the provision initialization has been completed
        /// the host should at this point inform the user to go on to opeate the WH640. The WH640 is now
        /// connected to the internet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnSaveProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SaveProvisionInfoCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnGetProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = GetProvisionInfoCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnGetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = GetDeviceInfoCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises an event to notify the host that the WH640 available wireless networks has been queried.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnGetAvailableWifiNetworksCompleted(object sender, UnitProperties.GetAvailableWifiNetworksCompletedEventArgs e)
        {
            EventHandler<UnitProperties.GetAvailableWifiNetworksCompletedEventArgs> handler = GetAvailableWifiNetworksCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises an event to inform the host of the connected/disconnected state of the WH640 wireless network.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="wifiStatusCompletedEventArgs"></param>
        protected virtual void OnWifiNetworkStatusCompleted(object sender, UnitProperties.GetWifiStatusCompletedEventArgs wifiStatusCompletedEventArgs)
        {
            EventHandler<UnitProperties.GetWifiStatusCompletedEventArgs> handler = GetWifiStatusCompleted;
            if (handler != null)
            {
                handler(sender, wifiStatusCompletedEventArgs);
            }
        }

        protected virtual void OnSimplePostResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = SimplePostResponseCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnFactoryResetCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = FactoryResetCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnEnableDebugModeCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = EnableDebugModeCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnFirmwareUpdatePatchCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = FirmwarePatchCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnEraseRFFirmwareCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = EraseRFFirmwareCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void OnToggleDebugModeCompleted(object sender, DesktopServiceEventArgs e)
        {
            EventHandler<DesktopServiceEventArgs> handler = ToggleDebugModeCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Retrieves template ROM update.
        /// ROM update is downloaded from the CDN at this point/
        /// </summary> 
        private void OnConfigurationInitialized(object sender, EventArgs e)
        {
            // An empty or missing model list from a refresh is ignored. The managers keep the
            // values set in the constructor rather than being cleared.
            if (m_Configuration.SupportedUnitModels != null &&
                m_Configuration.SupportedUnitModels.Count > 0)
            {
                m_RomTemplateManager.Initialize(m_Configuration.UnitRomTemplates);
                m_UnitManager.SetSupportedUnitModels(m_Configuration.SupportedUnitModels);
            }
        }


        /// <summary>
        /// Completion fan-out. The specific per-operation events are raised whether or not a
        /// handler is attached to the general OperationCompleted. OperationCompleted is always
        /// raised last, after the specific event.
        /// </summary>
        private void OnOperationManagerOperationCompletedEventHandler(object sender, OperationEventArgs e)
        {
            {
                Exception error = e.Error;
                switch (e.Name)
                {
                    case "getavailablewifinetworks":
                        // A parse failure is wrapped by ParseResult as a
                        // DesktopServiceRuntimeException. It is caught here so that the host still
                        // gets GetAvailableWifiNetworksCompleted, carrying the exception instead
                        // of a list.
                        try
                        {
                            ObservableCollection<WifiNetwork> wifiNetworks = ParseResult(e);
                            OnGetAvailableWifiNetworksCompleted(this, new GetAvailableWifiNetworksCompletedEventArgs(wifiNetworks));
                        }
                        catch (DesktopServiceRuntimeException ex)
                        {
                            OnGetAvailableWifiNetworksCompleted(this, new GetAvailableWifiNetworksCompletedEventArgs(ex));
                        }
                        break;
                    case "getwifinetworkstatus":
                        // Wi-Fi status args are built from the raw operation args, so status
                        // parsing happens in GetWifiStatusCompletedEventArgs.
                        OnWifiNetworkStatusCompleted(this, new GetWifiStatusCompletedEventArgs(e));
                        break;
                    case "savewifinetwork":
                        OnSaveWifiNetworkSettingsCompleted(this, e);
                        break;
                    case "saveprovisionsettings":
                        OnSaveProvisionSettingsCompleted(this, e);
                        break;
                    case "syncremote":
                        OnSyncRemoteCompleted(this, e);
                        break;
                    case "getdeviceinfo":
                        OnGetDeviceInfoCompleted(this, e);
                        break;
                    case "getprovisionsettingsstatus":
                        OnGetProvisionSettingsStatusCompleted(this, e);
                        break;
                    case "getprovisioninfo":
                        OnGetProvisionInfoCompleted(this, e);
                        break;
                    case "saveprovisioninfo":
                        OnSaveProvisionInfoCompleted(this, e);
                        break;
                    case "getrequest":
                        OnGetRequestCompleted(this, e);
                        break;
                    case "postresponse":
                        OnPostResponseCompleted(this, e);
                        break;
                    case "getonremotechanges":
                        OnGetOnRemoteChangesCompleted(this, e);
                        break;
                    case "saveconfigchanged":
                        OnSaveConfigChangedCompleted(this, e);
                        break;
                    case "hubfirmwareupgrade":
                        OnHubFirmwareUpgradeCompleted(this, e);
                        break;
                    case "simplepostresponse":
                        OnSimplePostResponseCompleted(this, e);
                        break;
                    case "factoryreset":
                        OnFactoryResetCompleted(this, e);
                        break;
                    case "enabledebugmode":
                        OnEnableDebugModeCompleted(this, e);
                        break;
                    case "fwupdatepatch":
                        OnFirmwareUpdatePatchCompleted(this, e);
                        break;
                    case "eraserffirmware":
                        OnEraseRFFirmwareCompleted(this, e);
                        break;
                    case "toggledebugmode":
                        OnToggleDebugModeCompleted(this, e);
                        break;
                }

                // getproperties and setproperties are handled outside the switch, so they get
                // their own events and also reach OperationCompleted. Names that match neither the
                // switch nor these two still reach OperationCompleted.
                if (e.Name == "getproperties")
                {
                    if (GetUnitPropertiesCompleted != null)
                    {
                        Dictionary<UnitProperty, string> properties = new Dictionary<UnitProperty, string>();
                        foreach (String key in e.Unit.Properties.Keys)
                        {
                            // Keys arrive as strings from the unit and are mapped back to
                            // UnitProperty. If two string keys convert to the same UnitProperty,
                            // Dictionary.Add throws a duplicate-key exception.
                            properties.Add(UnitPropertyToStringConverter.Convert(key), e.Unit.Properties[key]);
                        }
                        // Here the original sender is passed on, not this. Every other event
                        // raised by this class passes this.
                        GetUnitPropertiesCompleted(sender, new UnitPropertiesEventArgs(properties));
                    }
                }
                else if (e.Name == "setproperties")
                {
                    if (SetUnitPropertiesCompleted != null)
                    {
                        SetUnitPropertiesCompleted(sender, new DesktopServiceEventArgs());
                    }
                }
                EventHandler<OperationEventArgs> completedHandler = OperationCompleted;
                if (completedHandler != null)
                {
                    completedHandler(this, e);
                }
            }
        }

        private ObservableCollection<WifiNetwork> ParseResult(OperationEventArgs e)
        {
            try
            {
                // The scan result lives in Unit.ListOfProperties, one dictionary per network, not
                // in Unit.Properties.
                List<IDictionary<string, string>> wifiNetworkDictionaries = e.Unit.ListOfProperties;
                return WiFiNetworkResultParser.ParseNetworks(wifiNetworkDictionaries);
            }
            catch (System.Exception ex)
            {
                // Any parse error, including a null unit or list, is reported as a disconnection
                // during the operation. This keeps the catch in the completion handler narrow.
                throw new DisconnectionDuringOperationException("ParseNetworks", ex);
            }
        }

        private void OnUnitManagerReportCurrentCommandProgress(object sender, CommandProgressEventArgs e)
        {
            if (ReportCurrentCommandProgress != null)
            {
                ReportCurrentCommandProgress(this, e);
            }
        }

        private void OnOperationManagerOperationInProgressEventHandler(object sender, OperationEventArgs e)
        {
            if (OperationInProgress != null)
            {
                OperationInProgress(this, e);
            }
        }

        private void OnOperationManagerOperationStartedEventHandler(object sender, OperationEventArgs e)
        {
            if (OperationStarted != null)
            {
                OperationStarted(this, e);
            }
        }

        /// <summary>
        /// Handles the unit initialized event. The host should observe a message saying the unit with this ip was connected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitManagerUnitInitialized(object sender, Unit.UnitEventArgs e)
        {
            if (UnitInitialized != null)
            {
                UnitInitialized(this, e);
            }
        }

        /// <summary>
        /// Handles the unit disconnected event. The host should observe a message saying the unit with this ip is disconnected.
        /// The unit is out of communication range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitManagerUnitDisconnected(object sender, Unit.UnitEventArgs e)
        {
            if (UnitDisconnected != null)
            {
                UnitDisconnected(this, e);
            }
        }

        /// <summary>
        /// Handles the unit detected event.
        /// Since this method is the entry door to the whole framework. The host should be prepared
        /// for a collection of exceptions it will have to encounter right after this method is called back.
        /// Event should it not encounter any exception, there are still exceptions that will be thrown
        /// at some event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitManagerUnitDetected(object sender, Unit.UnitEventArgs e)
        {
            if (UnitDetected != null)
            {
                UnitDetected(this, e);
            }
        }

        #region public methods

        /// <summary>
        /// The only way of acquiring the singleton DesktopService instance.
        /// </summary>
        public static SLDesktopService Instance
        {
            get
            {
                // Double-checked locking. The volatile field makes the second thread see a fully
                // constructed instance, and the inner check stops two constructions when threads
                // race past the outer check.
                if (Singleton == null)
                {
                    lock (SynchronizationObject)
                    {
                        if (Singleton == null)
                        {
                            Singleton = new SLDesktopService();
                        }
                    }
                }
                return Singleton;
            }
        }

        /// <summary>
        /// Starts detection. UnitDetected and related events are raised only after this call, and
        /// the handlers should be attached first.
        /// </summary>
        public void StartUnitMonitoring()
        {
            m_UnitManager.Start();
        }

        /// <summary>
        /// Stops detection. Operations already started are not cancelled here.
        /// </summary>
        public void StopUnitMonitoring()
        {
            m_UnitManager.Stop();
        }

        /// <summary>
        /// The cast yields null for any IUnit that is not a UnitImplementation. That null is passed
        /// straight to the operation manager.
        /// </summary>
        public void StartOperation(IUnit unit, String operationName)
        {
            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, operationName);
        }

        /// <summary>
        /// The pair of unit and operation name identifies the operation to cancel. Same cast rule
        /// as StartOperation.
        /// </summary>
        public void CancelOperation(IUnit unit, String operationName)
        {
            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.CancelOperation(unitImpl, operationName);
        }

        public void SaveWifiNetworkSettings(IUnit unit)
        {
            StartOperation(unit, "savewifinetwork");
        }

        public void SaveProvisionSettings(IUnit unit)
        {
            StartOperation(unit, "saveprovisionsettings");
        }

        public void SyncRemote(IUnit unit)
        {
            StartOperation(unit, "syncremote");
        }

        public void SaveHubFirmware(IUnit unit)
        {
            StartOperation(unit, "hubfirmwareupgrade");
        }

        public void BeginGetProvisionSettingsStatus(IUnit unit)
        {
            // The request URI is carried to the unit as a property value under the key auth_token.
            // Any properties set earlier on the unit are replaced, not merged.
            string getProvisionSettingsUri = "vnd.calbelia.setup/vnd.calbelia.account?isProvisioned";

            unit.Properties = new Dictionary<string, string>()
            {
                { "auth_token", getProvisionSettingsUri }
            };

            StartOperation(unit, "getprovisionsettingsstatus");
        }

        public void BeginSyncRemote(IUnit unit)
        {
            string syncRemoteUri = "vnd.calbelia.setup/vnd.calbelia.sync";

            // This replaces the unit's property set with the sync flags. SyncRemote, by contrast,
            // starts the same syncremote operation with whatever properties the unit already
            // holds.
            unit.Properties = new Dictionary<string, string>()
            {
                {"systime", "true"},
                {"syncremote", syncRemoteUri }
            };

            StartOperation(unit, "syncremote");
        }

        public void SaveProvisionInfo(IUnit unit)
        {
            StartOperation(unit, "saveprovisioninfo");
        }

        public void FirmwareUpdatePatch(IUnit unit)
        {
            StartOperation(unit, "fwupdatepatch");
        }

        public void GetProvisionInfo(IUnit unit)
        {
            StartOperation(unit, "getprovisioninfo");
        }

        public void GetRequest(IUnit unit)
        {
            StartOperation(unit, "getrequest");
        }

        public void PostResponse(IUnit unit)
        {
            StartOperation(unit, "postresponse");
        }

        public void BeginGetDeviceInfo(IUnit unit)
        {
            StartOperation(unit, "getdeviceinfo");
        }

        public void BeginGetOnRemoteChanges(IUnit unit)
        {
            StartOperation(unit, "getonremotechanges");
        }

        public void BeginSaveConfigChanged(IUnit unit)
        {
            StartOperation(unit, "saveconfigchanged");
        }

        public void BeginFactoryReset(IUnit unit)
        {
            StartOperation(unit, "factoryreset");
        }

        public void BeginEnableDebugMode(IUnit unit)
        {
            StartOperation(unit, "enabledebugmode");
        }

        /// <summary>
        /// Uses the unit stored by BeginGetAvailableWifiNetworks rather than taking a parameter.
        /// </summary>
        public void BeginGetWifiNetworkStatus()
        {
            StartOperation(unit, "getwifinetworkstatus");
        }

        public void BeginGetWifiNetworkStatus(IUnit unit)
        {
            StartOperation(unit, "getwifinetworkstatus");
        }

        public void BeginHubFirmwareUpgrade(IUnit unit)
        {
            StartOperation(unit, "hubfirmwareupgrade");
        }

        public void BeginEraseRFFirmware(IUnit unit)
        {
            StartOperation(unit, "eraserffirmware");
        }

        /// <summary>
        /// Identical to StartOperation. The caller supplies the operation name, and only the name
        /// simplepostresponse is routed to SimplePostResponseCompleted.
        /// </summary>
        public void BeginSimplePostResponse(IUnit unit, String operationName)
        {
            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, operationName);
        }

        public void BeginGetAvailableWifiNetworks(IUnit unit)
        {
            // Properties are cleared so that the scan starts from an empty set. Null is left as
            // null, not replaced.
            if (unit.Properties != null)
            {
                unit.Properties.Clear();
            }

            StartOperation(unit, "getavailablewifinetworks");
            // The unit is remembered only after the operation has been started. The parameterless
            // BeginGetWifiNetworkStatus uses this stored unit, so it targets the unit from the
            // most recent scan request.
            this.unit = unit;
        }

        public WifiNetwork GetSavedWifiNetworkSettings()
        {
            WifiNetwork wifiNetwork = new WifiNetwork()
            {
                SSID = "BlackBox",
                SecurityType = SecurityType.WEP,
                SignalStrength = 5
            };
            return wifiNetwork;
        }



        public void BeginGetUnitProperties(IUnit unit)
        {
            // Cleared so that the results of getproperties are the only entries when the
            // completion handler reads Unit.Properties.
            if (unit.Properties != null)
            {
                unit.Properties.Clear();
            }

            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, "getproperties");
        }

        /// <summary>
        /// Sets the specified Unit's HostName property.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="hostName"></param>
        public void BeginSetUnitHostName(IUnit unit, String hostName)
        {
            // Properties are either created or cleared, so that setproperties sends only the host
            // name.
            if (unit.Properties == null)
            {
                unit.Properties = new Dictionary<String, String>();
            }
            else
            {
                unit.Properties.Clear();
            }
            unit.Properties.Add(UnitPropertyToStringConverter.Convert(UnitProperty.UnitName), hostName);

            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, "setproperties");
        }

        /// <summary>
        /// Same pattern as BeginSetUnitHostName: setproperties carries exactly one entry, the
        /// discovery service address.
        /// </summary>
        public void BeginSetUnitDiscoveryServiceLink(IUnit unit, String discoveryServiceLink)
        {
            if (unit.Properties == null)
            {
                unit.Properties = new Dictionary<String, String>();
            }
            else
            {
                unit.Properties.Clear();
            }
            unit.Properties.Add(UnitPropertyToStringConverter.Convert(UnitProperty.DiscoveryServiceAddress), discoveryServiceLink);

            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, "setproperties");
        }

        /// <summary>
        /// All earlier properties on the unit are dropped. Only the given entries are converted to
        /// their string keys and sent. An empty dictionary sends setproperties with no properties.
        /// </summary>
        public void BeginSetUnitProperties(IUnit unit, Dictionary<UnitProperty, string> unitProperties)
        {
            if (unit.Properties == null)
            {
                unit.Properties = new Dictionary<string, string>();
            }
            else
            {
                unit.Properties.Clear();
            }
            foreach (UnitProperty key in unitProperties.Keys)
            {
                unit.Properties.Add(UnitPropertyToStringConverter.Convert(key), unitProperties[key]);
            }

            UnitImplementation unitImpl = unit as UnitImplementation;
            m_OperationManager.DoOperation(unitImpl, "setproperties");
        }
        #endregion
    }
}
