using System;
using System.Text;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Brings the connected remote or hub up to date: tracks whether it is plugged in, checks and
    /// upgrades the hub firmware, verifies or renews the hub's provisioning before a sync (a hub off Wi-Fi or
    /// the internet fails it), runs the sync of products that are not provisioned, and looks up firmware on
    /// the update server.
    /// Views create one from their injected services; results arrive through the events.
    /// </summary>
    public class RemoteUpdateManager
    {
        public delegate void RemoteStatusChangedEventHander(object sender, RemoteStatusChangedEventArgs e);

        private const int SuccessCode = 200;

        private readonly IRemoteCommunicator m_RemoteCommunicator;
        private readonly StateList m_State;
        private readonly IWebRemoteManager m_WebRemoteManager;
        private readonly IWebUserAccountDirector m_UserAccountDirector;
        private readonly IWebCompileManager m_CompileManager;
        private readonly IWebAccountManager m_AccountManager;
        private readonly bool m_IsGuidedFlow;

        private HBusCommunicator m_HBusCommunicator;
        private HttpProxy m_HttpProxy;
        private RemoteStatus m_RemoteStatus;
        private bool m_Active;
        private bool m_ProvisionAfterFirmwareCheck;

        #region Constructors

        [Obsolete("Use the constructor that takes the account manager.")]
        public RemoteUpdateManager(IRemoteCommunicator remoteCommunicator, StateList state, IWebRemoteManager webRemoteManager,
            IWebUserAccountDirector userAccountDirector = null, IWebCompileManager compileManager = null, bool isGuidedFlow = false)
            : this(remoteCommunicator, state, webRemoteManager, userAccountDirector, compileManager, null, isGuidedFlow)
        {
        }

        public RemoteUpdateManager(IRemoteCommunicator remoteCommunicator, StateList state, IWebRemoteManager webRemoteManager,
            IWebUserAccountDirector userAccountDirector, IWebCompileManager compileManager, IWebAccountManager accountManager, bool isGuidedFlow = false)
        {
            m_RemoteCommunicator = remoteCommunicator;
            m_State = state;
            m_WebRemoteManager = webRemoteManager;
            m_UserAccountDirector = userAccountDirector;
            m_CompileManager = compileManager;
            m_AccountManager = accountManager;
            m_IsGuidedFlow = isGuidedFlow;
            m_RemoteStatus = remoteCommunicator != null && remoteCommunicator.ActiveUnit != null ? RemoteStatus.Plugged : RemoteStatus.UnPlugged;
        }

        #endregion

        #region Events

        public event RemoteStatusChangedEventHander RemoteStatusChanged;
        public event EventHandler<EventArgs<int>> ProgressChanged;
        public event EventHandler<EventArgs<DsErrorDescription>> UnHandledDesktopServiceError;
        public event EventHandler<EventArgs<Exception>> UnhandledException;
        public event EventHandler<EventArgs<string>> CompilationErrorOccured;
        public event EventHandler<EventArgs<SyncProgressMode>> StartProgress;
        public event EventHandler<EventArgs<SyncFailureType>> RaiseHubSyncFailure;
        public event EventHandler<FirmwareEventArgs> OnFirmwareVersionCheckCompleted;
        public event EventHandler<FirmwareEventArgs> OnFirmwareUpgradeCompleted;
        public event EventHandler<DSOperationCompletedEventArgs> OnDSProvisionVerified;
        public event EventHandler<DSOperationCompletedEventArgs> OnDSReProvisioningCompleted;
        public event EventHandler<EventArgs<RemoteFirmware>> LatestFirmwareVersionChecked;

        #endregion

        #region Properties

        /// <summary>
        /// The remote's connection and update state; each change raises RemoteStatusChanged.
        /// </summary>
        public RemoteStatus RemoteStatus
        {
            get { return m_RemoteStatus; }
            set
            {
                if (m_RemoteStatus != value)
                {
                    m_RemoteStatus = value;
                    if (RemoteStatusChanged != null)
                    {
                        RemoteStatusChanged(this, new RemoteStatusChangedEventArgs(value));
                    }
                }
            }
        }

        /// <summary>
        /// True when a remote is plugged in and no update is running on it.
        /// </summary>
        public bool IsReadyForUpdate
        {
            get
            {
                return m_RemoteCommunicator != null && m_RemoteCommunicator.ActiveUnit != null
                    && (RemoteStatus == RemoteStatus.Plugged || RemoteStatus == RemoteStatus.Ready || RemoteStatus == RemoteStatus.Completed);
            }
        }

        /// <summary>
        /// The account's active remote.
        /// </summary>
        public Remote ActiveRemote
        {
            get { return GlobalState.ActiveRemote; }
        }

        private HBusCommunicator HBusCommunicator
        {
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(m_RemoteCommunicator)); }
        }

        #endregion

        #region Plugging

        /// <summary>
        /// Starts following the remote being plugged in and out.
        /// </summary>
        public void Activate()
        {
            if (m_Active)
            {
                return;
            }
            m_Active = true;
            m_RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            m_RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            FollowUnit();
        }

        /// <summary>
        /// Stops following the remote and drops a sync still running.
        /// </summary>
        public void Deactivate()
        {
            if (m_Active)
            {
                m_Active = false;
                m_RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                m_RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            }
            UnhookHttpProxy();
            DisconnectRemoteOperationEvents();
        }

        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            FollowUnit();
        }

        /// <summary>
        /// A remote plugged in and initialized is Plugged, then Ready for an update (the status
        /// on which the sync starts); with none it is UnPlugged.
        /// </summary>
        private void FollowUnit()
        {
            RemoteStatus = m_RemoteCommunicator.ActiveUnit != null ? RemoteStatus.Plugged : RemoteStatus.UnPlugged;
            if (RemoteStatus == RemoteStatus.Plugged)
            {
                RemoteStatus = RemoteStatus.Ready;
            }
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            RemoteStatus = RemoteStatus.UnPlugged;
        }

        /// <summary>
        /// Listens for the remote finishing an operation of the desktop service (a firmware
        /// upgrade run through it), which raises OnFirmwareUpgradeCompleted.
        /// </summary>
        public void ConnectRemoteOperationEvents()
        {
            m_RemoteCommunicator.RemoteOperationComplete -= RemoteCommunicator_RemoteOperationComplete;
            m_RemoteCommunicator.RemoteOperationComplete += RemoteCommunicator_RemoteOperationComplete;
        }

        public void DisconnectRemoteOperationEvents()
        {
            if (m_RemoteCommunicator != null)
            {
                m_RemoteCommunicator.RemoteOperationComplete -= RemoteCommunicator_RemoteOperationComplete;
            }
        }

        private void RemoteCommunicator_RemoteOperationComplete(object sender, RemoteOperationCompleteEventArgs e)
        {
            // the hub's own firmware check and upgrade (its commands are remote operations too) tell through their answers
            if (m_ProvisionAfterFirmwareCheck)
            {
                return;
            }
            RaiseFirmwareUpgradeCompleted(new FirmwareEventArgs { FirmwareUpdateSuccess = e == null || e.Error == null });
        }

        #endregion

        #region Hub firmware

        /// <summary>
        /// Asks the hub whether newer firmware is waiting; OnFirmwareVersionCheckCompleted tells.
        /// </summary>
        public void CheckHubFirmwareUpdate()
        {
            HBusCommunicator.OnCheckFirmwareUpdateCompleted -= HBusCommunicator_OnCheckFirmwareUpdateCompleted;
            HBusCommunicator.OnCheckFirmwareUpdateCompleted += HBusCommunicator_OnCheckFirmwareUpdateCompleted;
            HBusCommunicator.CheckHubFirmwareUpdate();
        }

        private void HBusCommunicator_OnCheckFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            HBusCommunicator.OnCheckFirmwareUpdateCompleted -= HBusCommunicator_OnCheckFirmwareUpdateCompleted;
            if (m_ProvisionAfterFirmwareCheck && HubSyncFailed(e.ErrorCode))
            {
                return;
            }
            bool required = e.ErrorCode == SuccessCode && e.Data != null && !string.IsNullOrEmpty(e.Data.DownloadingVersion)
                && !e.Data.DownloadingVersion.Equals(e.Data.CurrentVersion);
            if (OnFirmwareVersionCheckCompleted != null)
            {
                OnFirmwareVersionCheckCompleted(this, new FirmwareEventArgs { FirmwareUpdateRequired = required, ErrorCode = e.ErrorCode });
            }

            if (m_ProvisionAfterFirmwareCheck)
            {
                if (required)
                {
                    UpgradeRemoteFirmware();
                }
                else
                {
                    m_ProvisionAfterFirmwareCheck = false;
                    VerifyProvisioning();
                }
            }
        }

        /// <summary>
        /// Has the hub install the waiting firmware; OnFirmwareUpgradeCompleted tells how it went.
        /// </summary>
        public void UpgradeRemoteFirmware()
        {
            RemoteStatus = RemoteStatus.FirmwareUpdateOnly;
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted += HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            HBusCommunicator.InitiateHubFirmwareUpdate(false);
        }

        private void HBusCommunicator_OnInitateHubFirmwareUpdateCompleted(object sender, JsonPostResponseEventArgs<FirmwareUpdateDetail> e)
        {
            HBusCommunicator.OnInitateHubFirmwareUpdateCompleted -= HBusCommunicator_OnInitateHubFirmwareUpdateCompleted;
            bool success = e.ErrorCode == SuccessCode;
            RemoteStatus = success ? RemoteStatus.Ready : RemoteStatus.Plugged;
            RaiseFirmwareUpgradeCompleted(new FirmwareEventArgs { FirmwareUpdateSuccess = success, ErrorCode = e.ErrorCode });

            if (m_ProvisionAfterFirmwareCheck)
            {
                m_ProvisionAfterFirmwareCheck = false;
                VerifyProvisioning();
            }
        }

        private void RaiseFirmwareUpgradeCompleted(FirmwareEventArgs args)
        {
            if (OnFirmwareUpgradeCompleted != null)
            {
                OnFirmwareUpgradeCompleted(this, args);
            }
        }

        #endregion

        #region Provisioning

        /// <summary>
        /// Before a sync of a provisioned product: optionally brings the hub firmware up to date
        /// first, then reads whom the hub is provisioned to. A hub of the signed-in account raises
        /// OnDSProvisionVerified; any other hub is provisioned again for this account, which raises
        /// OnDSReProvisioningCompleted.
        /// </summary>
        public void UpdateProvisionSupportedRemote(bool checkFirmware)
        {
            RemoteStatus = RemoteStatus.Initializing;
            if (checkFirmware)
            {
                m_ProvisionAfterFirmwareCheck = true;
                CheckHubFirmwareUpdate();
            }
            else
            {
                VerifyProvisioning();
            }
        }

        private void VerifyProvisioning()
        {
            HBusCommunicator.OnGetHubProvisionInfoCompleted -= HBusCommunicator_OnGetHubProvisionInfoCompleted;
            HBusCommunicator.OnGetHubProvisionInfoCompleted += HBusCommunicator_OnGetHubProvisionInfoCompleted;
            HBusCommunicator.GetHubProvisionInfo();
        }

        private void HBusCommunicator_OnGetHubProvisionInfoCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            HBusCommunicator.OnGetHubProvisionInfoCompleted -= HBusCommunicator_OnGetHubProvisionInfoCompleted;
            if (e.ErrorCode != SuccessCode)
            {
                if (!HubSyncFailed(e.ErrorCode))
                {
                    RaiseProvisionVerified(new DSOperationCompletedEventArgs { Success = false, Exception = new DsErrorDescription() });
                }
                return;
            }

            if (e.Data != null && !string.IsNullOrEmpty(e.Data.AccountId) && GlobalState.Account != null && GlobalState.Account.Id != null
                && e.Data.AccountId.Equals(GlobalState.Account.Id.Value.ToString()))
            {
                RaiseProvisionVerified(new DSOperationCompletedEventArgs { Success = true, IsAlreadyProvisioned = true });
                return;
            }

            HBusCommunicator.OnHubProvisionCompleted -= HBusCommunicator_OnHubProvisionCompleted;
            HBusCommunicator.OnHubProvisionCompleted += HBusCommunicator_OnHubProvisionCompleted;
            HBusCommunicator.InitiateHubProvision(RemoteMode.Master);
        }

        private void HBusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            HBusCommunicator.OnHubProvisionCompleted -= HBusCommunicator_OnHubProvisionCompleted;
            bool success = e.ErrorCode == SuccessCode;
            var args = new DSOperationCompletedEventArgs { Success = success, Exception = success ? null : new DsErrorDescription() };
            if (OnDSReProvisioningCompleted != null)
            {
                OnDSReProvisioningCompleted(this, args);
            }
        }

        /// <summary>
        /// A hub that answers, before a sync, that it is off Wi-Fi, off the internet or out of reach fails
        /// the sync: RaiseHubSyncFailure tells which. Any other answer is no such failure.
        /// </summary>
        private bool HubSyncFailed(int errorCode)
        {
            SyncFailureType failure;
            switch (errorCode)
            {
                case HBusErrorCodes.NO_WIFI:
                    failure = SyncFailureType.HubWifiConfigureFailed;
                    break;
                case HBusErrorCodes.NO_INTERNET:
                    failure = SyncFailureType.HubInternetFailed;
                    break;
                case HBusErrorCodes.UNREACHABLE_HUB:
                    failure = SyncFailureType.HubDisconnected;
                    break;
                default:
                    return false;
            }
            m_ProvisionAfterFirmwareCheck = false;
            if (RaiseHubSyncFailure != null)
            {
                RaiseHubSyncFailure(this, new EventArgs<SyncFailureType>(failure));
            }
            return true;
        }

        private void RaiseProvisionVerified(DSOperationCompletedEventArgs args)
        {
            if (OnDSProvisionVerified != null)
            {
                OnDSProvisionVerified(this, args);
            }
        }

        /// <summary>
        /// Adds the plugged-in unit to the signed-in account in the mode the platform chooses.
        /// </summary>
        public void AddRemoteByMode(IUnit unit, Action<RemoteId, ResponseData> callback)
        {
            m_WebRemoteManager.AddRemoteByMode(GlobalState.ConvertUnitToRemoteInfo(unit), callback, null);
        }

        /// <summary>
        /// Adds the hub that answered with its system info, as ConvertUnitToRemoteInfo does for a
        /// plugged unit.
        /// </summary>
        public void AddRemoteByMode(JsonRemoteUnit unit, Action<RemoteId, ResponseData> callback)
        {
            RemoteInfo remoteInfo = new RemoteInfo()
            {
                AccountId = new AccountId() { Value = GlobalState.Account.Id.Value },
                SerialNumber = unit.SerialNumber,
                SkinId = Convert.ToInt32(unit.Skin),
                UsbPid = unit.UsbProductId,
                UsbVid = unit.UsbVendorId,
                Mode = (int)RemoteMode.Hub
            };
            m_WebRemoteManager.AddRemoteByMode(remoteInfo, callback, null);
        }

        #endregion

        #region Sync

        /// <summary>
        /// Syncs a product that is not provisioned: the desktop service writes the account's
        /// configuration, compiled for the given language, to the remote. Progress comes through
        /// ProgressChanged; the end registers the compiled configuration's sync with the platform
        /// and sets RemoteStatus to Completed, or raises UnHandledDesktopServiceError.
        /// </summary>
        public void UpdateRemote(string language)
        {
            try
            {
                UnhookHttpProxy();
                RemoteStatus = RemoteStatus.ConfigUpdate;
                if (StartProgress != null)
                {
                    StartProgress(this, new EventArgs<SyncProgressMode>(SyncProgressMode.OnlySync));
                }

                m_HttpProxy = new HttpProxy();
                m_HttpProxy.SessionId = Guid.NewGuid();
                m_HttpProxy.CurrentCultureInfo = language;
                m_HttpProxy.BackgroundOperationType = BackgroundWorkerOperationType.Sync;
                m_HttpProxy.ProgressChanged += HttpProxy_ProgressChanged;
                m_HttpProxy.Completed += HttpProxy_Completed;
                m_HttpProxy.Start();
            }
            catch (Exception ex)
            {
                RemoteStatus = RemoteStatus.Plugged;
                if (UnhandledException != null)
                {
                    UnhandledException(this, new EventArgs<Exception>(ex));
                }
            }
        }

        private void HttpProxy_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new EventArgs<int>(e.ProgressPercentage));
            }
        }

        private void HttpProxy_Completed(object sender, DSOperationCompletedEventArgs e)
        {
            UnhookHttpProxy();
            if (e != null && e.Success && e.Exception == null)
            {
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, new EventArgs<int>(100));
                }
                m_WebRemoteManager.RegisterSuccessfulCompileAsync(ActiveRemote.Id, DateTime.Now, RegisterSuccessfulCompileCompleted, null);
                return;
            }

            RemoteStatus = RemoteStatus.Plugged;
            if (UnHandledDesktopServiceError != null)
            {
                UnHandledDesktopServiceError(this, new EventArgs<DsErrorDescription>(e != null && e.Exception != null ? e.Exception : new DsErrorDescription()));
            }
        }

        /// <summary>
        /// The platform has the sync: its date is the remote's last sync date, and the update is Completed.
        /// </summary>
        private void RegisterSuccessfulCompileCompleted(ResponseData data, DateTime? lastSyncDate)
        {
            ActiveRemote.LastSyncDate = (lastSyncDate ?? DateTime.Now).ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
            RemoteStatus = RemoteStatus.Completed;
        }

        private void UnhookHttpProxy()
        {
            if (m_HttpProxy != null)
            {
                m_HttpProxy.ProgressChanged -= HttpProxy_ProgressChanged;
                m_HttpProxy.Completed -= HttpProxy_Completed;
                m_HttpProxy = null;
            }
        }

        #endregion

        #region Firmware on the update server

        [Obsolete("Use the overload that names the safe mode, force, channel and stream.")]
        public string GetSUSFirmwareRequestURI(string firmwareVersion, FirmwareImageType imageType, string skin, string serialNumber)
        {
            return GetSUSFirmwareRequestURI(firmwareVersion, imageType, skin, serialNumber, false, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// The update server request for the newest firmware image of a type, for a remote of the
        /// given skin, serial and current version; the update channel defaults to the page's
        /// SUSChannel.
        /// </summary>
        public string GetSUSFirmwareRequestURI(string firmwareVersion, FirmwareImageType imageType, string skin, string serialNumber,
            bool isSafeMode, bool forceUpdate, string channel, string streamType)
        {
            var uri = new StringBuilder(GetSUSBaseUri(streamType));
            uri.Append("type=").Append(Uri.EscapeDataString(imageType.ToString()));
            uri.Append("&skin=").Append(Uri.EscapeDataString(skin ?? string.Empty));
            uri.Append("&serial=").Append(Uri.EscapeDataString(serialNumber ?? string.Empty));
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                uri.Append("&version=").Append(Uri.EscapeDataString(firmwareVersion));
            }
            if (isSafeMode)
            {
                uri.Append("&safemode=true");
            }
            if (forceUpdate || GlobalState.GetValue<bool>("/martiniWeb/allowSUSFWDowngrade"))
            {
                uri.Append("&force=true");
            }
            AppendChannel(uri, channel);
            return uri.ToString();
        }

        /// <summary>
        /// The update server request for the status of a firmware stream of a remote.
        /// </summary>
        public string GetSUSStreamStatusURI(string firmwareVersion, FirmwareImageType imageType, string skin, string serialNumber, string streamType)
        {
            var uri = new StringBuilder(GetSUSBaseUri(streamType));
            uri.Append("status=stream");
            uri.Append("&type=").Append(Uri.EscapeDataString(imageType.ToString()));
            uri.Append("&skin=").Append(Uri.EscapeDataString(skin ?? string.Empty));
            uri.Append("&serial=").Append(Uri.EscapeDataString(serialNumber ?? string.Empty));
            if (!string.IsNullOrEmpty(firmwareVersion))
            {
                uri.Append("&version=").Append(Uri.EscapeDataString(firmwareVersion));
            }
            AppendChannel(uri, null);
            return uri.ToString();
        }

        /// <summary>
        /// The firmware version file named by the page's firmwareVersionConfig.
        /// </summary>
        public string GetRemoteFirmwareVersionURI()
        {
            return GlobalState.GetValue<string>("/martiniWeb/firmwareVersionConfig");
        }

        private string GetSUSBaseUri(string streamType)
        {
            string baseUri = GetRemoteFirmwareVersionURI() ?? string.Empty;
            baseUri += baseUri.Contains("?") ? "&" : "?";
            if (!string.IsNullOrEmpty(streamType))
            {
                baseUri += "stream=" + Uri.EscapeDataString(streamType) + "&";
            }
            return baseUri;
        }

        private static void AppendChannel(StringBuilder uri, string channel)
        {
            if (string.IsNullOrEmpty(channel))
            {
                channel = GlobalState.GetValue<string>("/martiniWeb/SUSChannel");
            }
            if (!string.IsNullOrEmpty(channel))
            {
                uri.Append("&channel=").Append(Uri.EscapeDataString(channel));
            }
        }

        [Obsolete("Use the overload that takes the user state.")]
        public void GetLatestFirmwareImageUpdate(string requestUri, Action<RemoteFirmware, ResponseData> callback)
        {
            GetLatestFirmwareImageUpdate(requestUri, callback, false, null);
        }

        /// <summary>
        /// Reads the newest firmware image from the update server; the callback gets it, or null.
        /// Marked as downloading, RemoteStatus shows Downloading while the request runs.
        /// </summary>
        public void GetLatestFirmwareImageUpdate(string requestUri, Action<RemoteFirmware, ResponseData> callback, bool isDownloading, object userState)
        {
            if (isDownloading)
            {
                RemoteStatus = RemoteStatus.Downloading;
            }
            m_WebRemoteManager.GetLatestFirmwareImageUpdate(requestUri, (firmware, response) =>
            {
                if (isDownloading)
                {
                    RemoteStatus = RemoteStatus.Plugged;
                }
                if (callback != null)
                {
                    callback(firmware, response);
                }
            }, userState);
        }

        /// <summary>
        /// Reads the newest firmware of the active remote's skin from the firmware version file;
        /// LatestFirmwareVersionChecked gets it, or null. Only a newer version than the remote's is
        /// passed on when onlyNewer is set.
        /// </summary>
        public void GetLatestRemoteFirmwareVersion(bool onlyNewer, bool fromActiveRemote = false)
        {
            string skin = fromActiveRemote || m_RemoteCommunicator == null || m_RemoteCommunicator.ActiveUnit == null
                ? (ActiveRemote != null ? ActiveRemote.SkinId.ToString() : string.Empty)
                : m_RemoteCommunicator.ActiveUnit.Skin;
            string currentVersion = m_RemoteCommunicator != null && m_RemoteCommunicator.ActiveUnit != null ? m_RemoteCommunicator.ActiveUnit.FirmwareVersion : null;

            m_WebRemoteManager.CheckLatestFirmware(skin, GetRemoteFirmwareVersionURI(), GlobalState.GetValue<string>("/martiniWeb/assetPath"), (firmware, response) =>
            {
                if (onlyNewer && firmware != null && !IsNewer(firmware.FirmwareVersion, currentVersion))
                {
                    firmware = null;
                }
                if (LatestFirmwareVersionChecked != null)
                {
                    LatestFirmwareVersionChecked(this, new EventArgs<RemoteFirmware>(firmware));
                }
            });
        }

        /// <summary>
        /// True when the firmware can be fetched: it names a download address.
        /// </summary>
        public bool CanDowloadFirmware(RemoteFirmware remoteFirmware)
        {
            return remoteFirmware != null && (remoteFirmware.DownloadUri != null || remoteFirmware.DownloadUri2 != null);
        }

        private static bool IsNewer(string candidate, string current)
        {
            Version candidateVersion;
            Version currentVersion;
            if (string.IsNullOrEmpty(current) || !Version.TryParse(current, out currentVersion))
            {
                return true;
            }
            return Version.TryParse(candidate, out candidateVersion) && candidateVersion > currentVersion;
        }

        #endregion
    }
}
