using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Parser;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;

namespace Calbelia.Harmony.Web.Data.MockDesktopServices.Service
{
    /// <summary>
    /// Stands in for the desktop service and the remote plugged into the PC. The remote is
    /// plugged and unplugged with RemoteConnected and RemoteDisconnected (the debug viewer's
    /// MockRemote does so); while unit monitoring runs, that raises UnitDetected and
    /// UnitInitialized, or UnitDisconnected. Operations complete at once, in the order the desktop
    /// service raises their events: OperationStarted, the operation's own completion event, then
    /// OperationCompleted. The remote answers a sync's requests (Sync). Learning IR waits until IRRecieved hands over the received command. A
    /// DS error code chosen in SelectedDsError is carried by every completion until cleared.
    /// </summary>
    public class MockDesktopServiceClient : IDesktopServiceClient
    {
        private const string LearnIROperationName = "learnir";
        private const string SuccessCode = "DS0000";

        private readonly MockUnit m_Unit = new MockUnit();
        private readonly MockHub m_Hub = new MockHub();
        private readonly MockRemoteSync m_Sync = new MockRemoteSync();
        private bool m_Connected;
        private bool m_Supported = true;
        private bool m_Monitoring;
        private string m_PendingLearnIR;

        public MockDesktopServiceClient()
        {
            SelectedDsError = string.Empty;
        }

        /// <summary>
        /// The DS error code (e.g. "DS0100") that operations complete with; empty for none.
        /// </summary>
        public string SelectedDsError { get; set; }

        #region Mock remote

        public void SetRemoteGUID(string guid)
        {
            m_Unit.Guid = guid;
        }

        /// <summary>
        /// The kind of remote plugged in, by its skin: MockHub.Skin for a Harmony Hub, which answers the
        /// hub's commands (Hub).
        /// </summary>
        public void SetRemoteSkin(string skin)
        {
            m_Unit.Skin = skin;
        }

        /// <summary>
        /// The firmware version that the plugged-in remote (or hub) reports.
        /// </summary>
        public void SetRemoteFirmwareVersion(string firmwareVersion)
        {
            m_Unit.FirmwareVersion = firmwareVersion;
        }

        /// <summary>
        /// The mode the plugged-in remote's firmware runs in: BootLoader for a remote waiting for its firmware.
        /// </summary>
        public void SetRemoteFirmwareType(FirmwareType firmwareType)
        {
            m_Unit.FirmwareType = firmwareType;
        }

        /// <summary>
        /// Whether the plugged-in remote is of a kind the desktop service supports: one it does not is found, but
        /// its initialization fails.
        /// </summary>
        public void SetRemoteSupported(bool supported)
        {
            m_Supported = supported;
        }

        public MockHub Hub { get { return m_Hub; } }

        /// <summary>The remote's side of a sync.</summary>
        public MockRemoteSync Sync { get { return m_Sync; } }

        /// <summary>
        /// Plugs the remote in.
        /// </summary>
        public void RemoteConnected()
        {
            m_Connected = true;
            if (m_Monitoring)
            {
                RaiseUnitDetectedAndInitialized();
            }
        }

        /// <summary>
        /// Unplugs the remote; an operation waiting for the remote is cancelled.
        /// </summary>
        public void RemoteDisconnected()
        {
            m_Connected = false;
            m_PendingLearnIR = null;
            if (m_Monitoring && UnitDisconnected != null)
            {
                UnitDisconnected(this, new UnitEventArgs(m_Unit));
            }
        }

        /// <summary>
        /// The remote received no IR command: a waiting learn IR operation completes with no data.
        /// </summary>
        public void IRRecieved()
        {
            IRRecieved(null);
        }

        /// <summary>
        /// The remote received the given raw IR command: a waiting learn IR operation completes
        /// with it as its learned data.
        /// </summary>
        public void IRRecieved(string rawCommand)
        {
            if (m_PendingLearnIR == null)
            {
                return;
            }

            string name = m_PendingLearnIR;
            m_PendingLearnIR = null;
            Dictionary<string, string> resultSet = new Dictionary<string, string>();
            if (rawCommand != null)
            {
                resultSet[PostActionFactory.GetProcessedKey(LearnIRAction.ConstantSetKey)] = rawCommand;
            }
            Complete(new OperationEventArgs(name, m_Unit, 100, SuccessCode, resultSet));
        }

        /// <summary>
        /// The remote reports that its configuration was written: a remote sync completes.
        /// </summary>
        public void ConfigurationUpdated()
        {
            Complete("syncremote");
        }

        /// <summary>
        /// The remote reports that its firmware was written: a firmware upgrade completes.
        /// </summary>
        public void FirmwareUpdated()
        {
            Complete("hubfirmwareupgrade");
        }

        #endregion

        #region IDesktopServiceClient

        public void Initialize()
        {
        }

        public void StartOperation(IUnit unit, string operationName)
        {
            // the remote's answer to a request of the sync written as the unit's property
            string syncAnswer = unit != null && unit.Properties != null ? m_Sync.Answer(operationName, m_Unit.Guid, unit.Properties) : null;
            if (syncAnswer != null)
            {
                unit.Properties["Response"] = syncAnswer;
            }

            if (OperationStarted != null)
            {
                OperationStarted(this, new OperationEventArgs(operationName, m_Unit));
            }

            if (syncAnswer != null)
            {
                AnswerLater(unit, operationName, unit.Properties["Response"]);
                return;
            }

            if (string.Equals(operationName, LearnIROperationName, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(SelectedDsError))
            {
                // Completed by IRRecieved once the remote has received a command.
                m_PendingLearnIR = operationName;
                return;
            }

            if (operationName == "simplepostresponse" && IsHubPlugged && unit != null && unit.Properties != null && unit.Properties.ContainsKey("property"))
            {
                // the hub's answer to the request written as the unit's property
                string answer = m_Hub.Answer(unit.Properties["property"]);
                if (answer != null)
                {
                    AnswerLater(unit, operationName, answer);
                    return;
                }
            }

            if (operationName == "getwifinetworkstatus" && IsHubPlugged)
            {
                // the hub's Wi-Fi network, as the unit's properties tell it
                foreach (var property in m_Hub.WifiNetwork)
                {
                    m_Unit.Properties[property.Key] = property.Value;
                }
            }

            if (operationName == "getdeviceinfo" && IsHubPlugged && unit != null && unit.Properties != null)
            {
                AnswerLater(unit, operationName, m_Hub.DeviceInfo());
                return;
            }

            Complete(operationName);
        }

        /// <summary>
        /// Whether the unit plugged is a hub (of the mock hub's skin, or a Harmony Ultimate Hub's, 97), which answers the
        /// hub's commands and whose device info lists the remotes paired with it.
        /// </summary>
        private bool IsHubPlugged
        {
            get { return m_Unit.Skin == MockHub.Skin || m_Unit.Skin == "97"; }
        }

        /// <summary>
        /// The remote's or the hub's answer comes back from the PC on the page's thread, after the request's caller has
        /// gone on (the sync's proxy posts its next step before the answer to the last one), the unit busy until then;
        /// the unit holds it then, not overwritten by the answers to other commands in between.
        /// </summary>
        private void AnswerLater(IUnit unit, string operationName, string answer)
        {
            System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                unit.Properties["Response"] = answer;
                Complete(operationName);
            });
        }

        public void StartUnitMonitoring()
        {
            m_Monitoring = true;
            if (m_Connected)
            {
                RaiseUnitDetectedAndInitialized();
            }
        }

        public void StopUnitMonitoring()
        {
            m_Monitoring = false;
        }

        public void CancelOperation(IUnit unit, string operationName)
        {
            if (m_PendingLearnIR != null && string.Equals(m_PendingLearnIR, operationName, StringComparison.OrdinalIgnoreCase))
            {
                m_PendingLearnIR = null;
                // the cancelled learning completes from the PC on the page's thread, after the cancel's caller has gone on
                System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() => Complete(new OperationEventArgs(operationName, m_Unit, new Driver.Operation.OperationCanceledException())));
            }
        }

        public void SaveWifiNetworkSettings(IUnit unit)
        {
            StartOperation(unit, "savewifinetwork");
        }

        public void BeginSetUnitProperties(IUnit unit, Dictionary<UnitProperty, string> unitProperties)
        {
            foreach (KeyValuePair<UnitProperty, string> property in unitProperties)
            {
                m_Unit.Properties[property.Key.ToString()] = property.Value;
            }
            StartOperation(unit, "setproperties");
        }

        public void BeginGetAvailableWifiNetworks(IUnit unit)
        {
            StartOperation(unit, "getavailablewifinetworks");
        }

        public void BeginGetWifiNetworkStatus()
        {
            StartOperation(m_Unit, "getwifinetworkstatus");
        }

        public void BeginGetWifiNetworkStatus(IUnit unit)
        {
            StartOperation(unit, "getwifinetworkstatus");
        }

        public void SaveProvisionSettings(IUnit unit)
        {
            StartOperation(unit, "saveprovisionsettings");
        }

        public void BeginGetProvisionSettingStatus(IUnit unit)
        {
            StartOperation(unit, "getprovisionsettingsstatus");
        }

        public void BeginSyncRemote(IUnit unit)
        {
            StartOperation(unit, "syncremote");
        }

        public void BeginGetDeviceInfo(IUnit unit)
        {
            StartOperation(unit, "getdeviceinfo");
        }

        public void BeginGetProvisionInfo(IUnit unit)
        {
            StartOperation(unit, "getprovisioninfo");
        }

        public void BeginSaveProvisionInfo(IUnit unit)
        {
            StartOperation(unit, "saveprovisioninfo");
        }

        public void BeginGetRequest(IUnit unit)
        {
            StartOperation(unit, "getrequest");
        }

        public void BeginPostResponse(IUnit unit)
        {
            StartOperation(unit, "postresponse");
        }

        public void BeginGetOnRemoteChanges(IUnit unit)
        {
            StartOperation(unit, "getonremotechanges");
        }

        public void BeginSaveConfigChanged(IUnit unit)
        {
            StartOperation(unit, "saveconfigchanged");
        }

        public void BeginHubFirmwareUpgrade(IUnit unit)
        {
            StartOperation(unit, "hubfirmwareupgrade");
        }

        public void BeginSimplePostResponse(IUnit unit, string operationName)
        {
            StartOperation(unit, "simplepostresponse");
        }

        public void BeginFactoryReset(IUnit unit)
        {
            StartOperation(unit, "factoryreset");
        }

        public void BeginFirmwareUpdatePatch(IUnit unit)
        {
            StartOperation(unit, "fwupdatepatch");
        }

        #endregion

        #region Completion

        private void RaiseUnitDetectedAndInitialized()
        {
            if (UnitDetected != null)
            {
                UnitDetected(this, new UnitEventArgs(m_Unit));
            }
            if (UnitInitialized != null)
            {
                UnitInitialized(this, m_Supported ? new UnitEventArgs(m_Unit) : new UnitEventArgs(m_Unit, new UnitInitializationFailedException("unsupported remote")));
            }
        }

        private void Complete(string operationName)
        {
            if (string.IsNullOrEmpty(SelectedDsError))
            {
                Complete(new OperationEventArgs(operationName, m_Unit, 100, SuccessCode));
            }
            else
            {
                Complete(new OperationEventArgs(operationName, m_Unit, new DesktopServiceException(SelectedDsError)));
            }
        }

        /// <summary>
        /// Raises the operation's own completion event, then OperationCompleted, as the desktop
        /// service does.
        /// </summary>
        private void Complete(OperationEventArgs e)
        {
            switch (e.Name)
            {
                case "getavailablewifinetworks":
                    Raise(GetAvailableWifiNetworksCompleted, e.Error == null
                        ? new GetAvailableWifiNetworksCompletedEventArgs(new ObservableCollection<WifiNetwork>())
                        : new GetAvailableWifiNetworksCompletedEventArgs(new DesktopServiceRuntimeException(SelectedDsError, e.Error)));
                    break;
                case "getwifinetworkstatus":
                    Raise(GetWifiStatusCompleted, new GetWifiStatusCompletedEventArgs(e));
                    break;
                case "savewifinetwork":
                    Raise(SaveWifiNetworkSettingsCompleted, e);
                    break;
                case "setproperties":
                    Raise(SaveUnitPropertiesCompleted, new DesktopServiceEventArgs(e.Error));
                    break;
                case "saveprovisionsettings":
                    Raise(SaveProvisionSettingsCompleted, e);
                    break;
                case "syncremote":
                    Raise(SyncRemoteCompleted, e);
                    break;
                case "getdeviceinfo":
                    Raise(GetDeviceInfoCompleted, e);
                    break;
                case "getprovisionsettingsstatus":
                    Raise(GetProvisionSettingStatusCompleted, e);
                    break;
                case "getprovisioninfo":
                    Raise(GetProvisionInfoCompleted, e);
                    break;
                case "saveprovisioninfo":
                    Raise(SaveProvisionInfoCompleted, e);
                    break;
                case "getrequest":
                    Raise(GetRequestCompleted, e);
                    break;
                case "postresponse":
                    Raise(PostResponseCompleted, e);
                    break;
                case "getonremotechanges":
                    Raise(GetOnRemoteChangesCompleted, e);
                    break;
                case "saveconfigchanged":
                    Raise(SaveConfigChangedCompleted, e);
                    break;
                case "hubfirmwareupgrade":
                    Raise(HubFirmwareUpgradeCompleted, e);
                    break;
                case "simplepostresponse":
                    Raise(SimplePostResponseCompleted, e);
                    break;
                case "factoryreset":
                    Raise(FactoryResetCompleted, e);
                    break;
                case "fwupdatepatch":
                    Raise(FirmwarePatchCompleted, e);
                    break;
            }

            Raise(OperationCompleted, e);
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Events

        public event EventHandler<UnitEventArgs> UnitDetected;
        public event EventHandler<UnitEventArgs> UnitInitialized;
        public event EventHandler<UnitEventArgs> UnitDisconnected;
        public event EventHandler<OperationEventArgs> OperationStarted;
        public event EventHandler<OperationEventArgs> OperationInProgress;
        public event EventHandler<OperationEventArgs> OperationCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveUnitPropertiesCompleted;
        public event EventHandler<GetAvailableWifiNetworksCompletedEventArgs> GetAvailableWifiNetworksCompleted;
        public event EventHandler<GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveProvisionSettingsCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetProvisionSettingStatusCompleted;
        public event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetRequestCompleted;
        public event EventHandler<DesktopServiceEventArgs> PostResponseCompleted;
        public event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted;
        public event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted;
        public event EventHandler<DesktopServiceEventArgs> HubFirmwareUpgradeCompleted;
        public event EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress;
        public event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted;
        public event EventHandler<DesktopServiceEventArgs> FactoryResetCompleted;
        public event EventHandler<DesktopServiceEventArgs> FirmwarePatchCompleted;

        #endregion

        /// <summary>
        /// The remote plugged into the PC: a plain unit whose properties are kept as they are set.
        /// </summary>
        private class MockUnit : IUnit
        {
            public MockUnit()
            {
                Guid = "00000000-0000-0000-0000-000000001234";
                Properties = new Dictionary<string, string>();
                ListOfProperties = new List<IDictionary<string, string>>();
            }

            public OperationData OperationData { get { return null; } }

            public string GetAttribute(string key)
            {
                string value;
                Properties.TryGetValue(key, out value);
                return value;
            }

            public string VendorId { get { return "046D"; } }
            public string ProductId { get { return "C129"; } }
            public string HubFirmwareVersion { get; set; }
            public string FirmwareVersion { get; set; } = "1.0.0";
            public string FlashId { get { return string.Empty; } }
            public string FlashMfgId { get { return string.Empty; } }
            public string Guid { get; set; }
            public string HardwareRev { get { return "1"; } }
            public string Name { get { return "Mock Remote"; } }
            public string Skin { get; set; } = "78";
            public FirmwareType FirmwareType { get; set; } = FirmwareType.NormalMode;
            public string Architecture { get { return string.Empty; } }
            public bool IsMemberWebRemote { get { return true; } }
            public Dictionary<string, string> Properties { get; set; }
            public List<IDictionary<string, string>> ListOfProperties { get; set; }
        }
    }
}
