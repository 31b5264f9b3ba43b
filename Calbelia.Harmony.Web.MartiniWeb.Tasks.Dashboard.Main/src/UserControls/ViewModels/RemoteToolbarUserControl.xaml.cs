/*
 * Backs the dashboard's remote toolbar by tracking whether a plugged remote matches the active
 * remote's skin, whether the account has usable devices and whether a sync is required, and
 * exposing these as bindable flags and resource texts. State comes from global account and remote
 * state read in InitialiseResources and StateListChanged, from messenger messages subscribed in
 * the constructor, and from RemoteCommunicator plug events hooked in Activated and unhooked in
 * Deactivated. SyncButtonIsEnabled and ShowSyncInstructions have no storage, so the setters of the
 * flags they read raise their change notifications. Changes to sync-related flags are also
 * published through RemoteSyncRequiredChanged. A scheduler-driven path can poll the server each
 * minute and push results back to the UI thread.
 */
#region Imports


using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Common.Schedulers;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;


#endregion


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    /// <summary>
    /// Implements IDisposable to stop the optional polling scheduler; communicator handlers are
    /// released separately by Deactivated.
    /// </summary>
    public class RemoteToolbarUserControlModel : ViewModel, IDisposable
    {

        #region Constructor



        public RemoteToolbarUserControlModel()
        {
            // Device collection changes recompute device and sync state, while sync requests only
            // republish the current state.
            Messenger.Subscribe<DeviceCollectionChangedMessage>(HandleDeviceCollectionChanged);
            Messenger.Subscribe<SyncRequiredRequest>(HandleSyncRequiredRequest);


            // RemoteCommunicator may still be null at this point; IsMatchingRemoteModelConnected
            // tests it before use, so the connection starts out false in that case.
            InitialiseResources();
        }

        #endregion




        #region Injected Properties

        /// <summary>
        /// Ninject fills these after the constructor has run, so code reached from the constructor
        /// must not rely on them.
        /// </summary>
        [Ninject.Core.Inject]
        public IWebCompileManager WebCompileManager { get; set; }

        [Ninject.Core.Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Ninject.Core.Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }


        #endregion


        #region Private Variable

        /// <summary>
        /// Created together with SyncPollingJob in StartMonitoringChangesInAccount and null until
        /// then, which is why Dispose checks both.
        /// </summary>
        private Calbelia.Harmony.Web.Library.Common.Schedulers.Scheduler RemoteSyncScheduler;

        private Account m_CurrentAccount;
        private bool m_HasDevices;

        private bool m_IsHarmonyLink;
        private bool m_IsRemote;
        private bool m_IsRemoteConnected;
        /// <summary>
        /// DateTime.MinValue here means the active remote has no parseable last-sync date.
        /// </summary>
        private DateTime m_LastSyncTime;
        private string m_SelectSyncRemote;
        private string m_SyncNeededTooltip;

        private bool m_SyncRequire;
        private string m_changesMadeText;
        private string m_remoteIsConnectedText;
        private string m_toolTipText;
        private string m_RemoteName;


        #endregion

        #region Public Event

        /// <summary>
        /// Raised with the current SyncRequire value whenever a flag that affects sync display is
        /// assigned, and also on request, so handlers may receive the same value repeatedly.
        /// </summary>
        public event EventHandler<EventArgs<bool>> RemoteSyncRequiredChanged;



        /// <summary>
        /// Carries the description RemoteCommunicator builds from a unit initialization error.
        /// </summary>
        public event EventHandler<EventArgs<DsErrorDescription>> OnDesktopServicesError;


        #endregion

        #region Public Properties

        public IUnit Unit { get; private set; }

        /// <summary>
        /// Polling flag written by scheduler callbacks off the UI thread; unlike SyncRequire, it
        /// raises no change notification.
        /// </summary>
        public bool IsSyncRequired { get; set; }

        /// <summary>
        /// Set once the server reports a configuration change and cleared again when no sync is
        /// required, so the polling loop knows whether to ask about changes.
        /// </summary>
        public bool IsUserConfigChanged { get; set; }

        public String RemoteName
        {
            get { return m_RemoteName; }
            set
            {
                m_RemoteName = value;
                RaisePropertyChanged<string>(() => RemoteName);
            }
        }

        /// <summary>
        /// No equality check: every assignment re-notifies SyncRequire and ShowSyncInstructions and
        /// raises RemoteSyncRequiredChanged, even when the value is unchanged.
        /// </summary>
        public bool SyncRequire
        {
            get { return m_SyncRequire; }
            set
            {
                m_SyncRequire = value;
                RaisePropertyChanged<bool>(() => SyncRequire);
                RaisePropertyChanged<bool>(() => ShowSyncInstructions);
                RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(value));
            }
        }

        /// <summary>
        /// Re-notifies both derived properties that read this flag and republishes SyncRequire,
        /// because sync display depends on connection.
        /// </summary>
        public bool IsRemoteConnected
        {
            get { return m_IsRemoteConnected; }
            set
            {
                m_IsRemoteConnected = value;
                RaisePropertyChanged<bool>(() => IsRemoteConnected);
                RaisePropertyChanged<bool>(() => SyncButtonIsEnabled);
                RaisePropertyChanged<bool>(() => ShowSyncInstructions);
                RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
            }
        }

        public bool IsHarmonyLink
        {
            get
            {
                return m_IsHarmonyLink;
            }
            set
            {
                if (m_IsHarmonyLink != value)
                {
                    m_IsHarmonyLink = value;
                    RaisePropertyChanged<bool>(() => IsHarmonyLink);
                }
            }
        }


        /// <summary>
        /// ShowSyncInstructions
        /// </summary>
        public bool ShowSyncInstructions
        {
            get
            {
                // With BigBluebird capability, visibility follows SyncRequire alone; otherwise the
                // remote must also be connected. Example: SyncRequire true and IsRemoteConnected
                // false shows instructions only for a BigBluebird product.
                if(GlobalState.Product!=null && GlobalState.Product.HasCapability(SupportedCapability.BigBluebird))
                {
                    return SyncRequire;
                }
                //NOTE: I am summarizing all booleans to return a combined result of all property values into a single bool result.
                return IsRemoteConnected && SyncRequire;
            }
        }


        /// <summary>
        /// Setting it re-notifies SyncButtonIsEnabled, which requires devices in every case.
        /// </summary>
        public bool HasDevices
        {
            get { return m_HasDevices; }
            set
            {
                m_HasDevices = value;
                RaisePropertyChanged<bool>(() => HasDevices);
                RaisePropertyChanged<bool>(() => SyncButtonIsEnabled);
                RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
            }
        }

        public bool IsRemote
        {
            get
            {
                return m_IsRemote;
            }
            set
            {
                if (m_IsRemote != value)
                {
                    m_IsRemote = value;
                    RaisePropertyChanged<bool>(() => IsRemote);
                }
            }
        }

        public bool SyncButtonIsEnabled
        {
            get
            {
                // Devices are always required; connection is required unless the product has
                // BigBluebird capability, and a null Product counts as lacking it. Example:
                // HasDevices true and not connected gives false without BigBluebird and true with
                // it.
                return ((IsRemoteConnected || (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.BigBluebird))) && HasDevices);
            }
        }

        public Account CurrentAccount
        {
            get { return m_CurrentAccount; }
            set
            {
                // Moves the PropertyChanged subscription from the old account to the new one, so
                // only the current account reaches Account_PropertyChanged; reassigning the same
                // instance does nothing and so never subscribes twice.
                if (m_CurrentAccount != value)
                {
                    if (m_CurrentAccount != null)
                    {
                        m_CurrentAccount.PropertyChanged -= Account_PropertyChanged;
                    }

                    m_CurrentAccount = value;
                    m_CurrentAccount.PropertyChanged += Account_PropertyChanged;
                    RaisePropertyChanged<Account>(() => CurrentAccount);
                }
            }
        }

        public DateTime LastSyncTime
        {
            get { return m_LastSyncTime; }
            set
            {
                if (m_LastSyncTime != value)
                {
                    m_LastSyncTime = value;
                    RaisePropertyChanged<DateTime>(() => LastSyncTime);
                }
            }
        }

        public string RemoteIsConnectedText
        {
            get
            {
                return m_remoteIsConnectedText;
            }
            set
            {
                if (m_remoteIsConnectedText != value)
                {
                    m_remoteIsConnectedText = value;
                    RaisePropertyChanged<string>(() => RemoteIsConnectedText);
                }
            }
        }

        public string ChangesMadeText
        {
            get
            {
                return m_changesMadeText;
            }
            set
            {
                if (m_changesMadeText != value)
                {
                    m_changesMadeText = value;
                    RaisePropertyChanged<string>(() => ChangesMadeText);
                }
            }
        }

        public string ToolTipText
        {
            get
            {
                return m_toolTipText;
            }
            set
            {
                m_toolTipText = value;
                // Raises on every assignment, even when the text is unchanged.
                RaisePropertyChanged<string>(() => ToolTipText);
            }
        }

        public string SelectSyncRemote
        {
            get
            {
                return m_SelectSyncRemote;
            }
            set
            {
                if (m_SelectSyncRemote != value)
                {
                    m_SelectSyncRemote = value;
                    RaisePropertyChanged<string>(() => SelectSyncRemote);
                }
            }
        }

        public string SyncNeededTooltip
        {
            get
            {
                return m_SyncNeededTooltip;
            }
            set
            {
                if (m_SyncNeededTooltip != value)
                {
                    m_SyncNeededTooltip = value;
                    RaisePropertyChanged<string>(() => SyncNeededTooltip);
                }
            }
        }

        /// <summary>
        /// Repeating job created by StartMonitoringChangesInAccount and cancelled in Dispose.
        /// </summary>
        private Job SyncPollingJob { get; set; }


        #endregion

        #region Dispose

        /// <summary>
        /// Stops the minute polling; messenger subscriptions and RemoteCommunicator handlers are
        /// left as they are.
        /// </summary>
        public void Dispose()
        {
            if (SyncPollingJob != null)
            {
                SyncPollingJob.Cancel();
            }
            if (RemoteSyncScheduler != null)
            {
                RemoteSyncScheduler.Dispose();
            }
        }

        #endregion



        /// <summary>
        /// Raises LastSyncTime without changing it, since the setter raises only on change;
        /// bindings then re-read and re-format the value.
        /// </summary>
        public void NotifyLastSyncDateTimeOnUI()
        {
            RaisePropertyChanged<DateTime>(() => LastSyncTime);
        }

        public void HandleDeviceCollectionChanged(DeviceCollectionChangedMessage obj)
        {
            SetSyncButtonState();            
        }

        public void HandleSyncRequiredRequest(SyncRequiredRequest obj)
        {
            RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
        }


        /// <summary>
        /// Sets the toolbar texts by product type, then loads the last sync time, the account and
        /// the device-dependent sync state. RemoteName is set first because two branches format it
        /// into SelectSyncRemote and RemoteIsConnectedText; with a null Product it keeps whatever
        /// it already held.
        /// </summary>
        public void InitialiseResources()
        {
            if (GlobalState.Product != null)
            {
                RemoteName = GlobalState.Product.DisplayName;
                IsMatchingRemoteModelConnected();
            }

            // BigBluebird products without Harmony Touch capability are not treated as remotes;
            // WifiLevelCapability picks between the general texts and the HarmonyLink-specific
            // ones.
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.BigBluebird) && !GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouchCapability))
            {
                ChangesMadeText = Tasks_Dashboard_Main_RemoteToolbarUserControl.ChangesMade;
                SelectSyncRemote=Tasks_Dashboard_Main_RemoteToolbarUserControl.SelectSyncRemoteFormat(Convert.ToString(RemoteName));
                IsRemote = false;
                SyncNeededTooltip = (GlobalState.Product.HasCapability(SupportedCapability.WifiLevelCapability) ? Tasks_Dashboard_Main_RemoteToolbarUserControl.
                    SyncNeededTooltip : Tasks_Dashboard_Main_RemoteToolbarUserControl.SyncNeededTooltip_HarmonyLink);
                RemoteIsConnectedText = GlobalState.Product.HasCapability(SupportedCapability.WifiLevelCapability) ? Tasks_Dashboard_Main_RemoteToolbarUserControl.RemoteIsConnected :
                    Tasks_Dashboard_Main_RemoteToolbarUserControl.RemoteIsConnected_HarmonyLink;
            }
            else if (GlobalState.Product != null && GlobalState.ActiveRemote.Mode == (int)RemoteMode.Hub)
            {
                // Hub mode: the tooltip, selection and connected texts all use the same hub text.
                ChangesMadeText = Tasks_Dashboard_Main_RemoteToolbarUserControl.ChangesMade;
                SyncNeededTooltip = Tasks_Dashboard_Main_RemoteToolbarUserControl.HubModeToolTipText;
                SelectSyncRemote = Tasks_Dashboard_Main_RemoteToolbarUserControl.HubModeToolTipText;
                RemoteIsConnectedText = Tasks_Dashboard_Main_RemoteToolbarUserControl.HubModeToolTipText;
                IsRemote = true;
            }
            else
            {
                // Default remotes: Harmony Touch gets its own sync tooltip, and the connected text
                // is formatted with RemoteName.
                ChangesMadeText = Tasks_Dashboard_Main_RemoteToolbarUserControl.ChangesMade;
                SelectSyncRemote = Tasks_Dashboard_Main_RemoteToolbarUserControl.SelectSyncRemoteFormat(Convert.ToString(RemoteName));
                if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouchCapability))
                {
                    SyncNeededTooltip = Tasks_Dashboard_Main_RemoteToolbarUserControl.SyncNeededTooltip_HarmonyTouch;
                }
                else
                {
                     SyncNeededTooltip = Tasks_Dashboard_Main_RemoteToolbarUserControl.SyncNeededTooltip;
                }
                RemoteIsConnectedText = string.Format(Tasks_Dashboard_Main_RemoteToolbarUserControl.RemoteIsConnected, RemoteName);
                IsRemote = true;
            }

            RetrieveLastSyncDate(GlobalState.ActiveRemote);
            CurrentAccount = GlobalState.Account;
            // HasDevices must be current before SyncRequire is computed on the next line, since
            // SyncRequire is false whenever there are no devices.
            SetSyncButtonState();
            SyncRequire = GlobalState.Account.SyncRequired && HasDevices;

        }

        /// <summary>
        /// Decides IsRemoteConnected: the plugged unit counts as connected when its Skin, parsed as
        /// an integer, equals the expected skin id and the communicator reports it neither locked
        /// nor banished. Example: hub surface SkinId 0, active remote SkinId 15 and unit Skin "15"
        /// give a match through the fallback below.
        /// </summary>
        private void IsMatchingRemoteModelConnected()
        {
            var skinId = 0;
            Remote remote = null;
            if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Hub)
            {
                remote = GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account);
                if (remote != null)
                {
                    skinId = remote.SkinId;
                }
            }

            // A missing hub surface or one with SkinId 0 falls back to the active remote's own
            // SkinId.
            if (skinId == 0)
            {
                skinId = GlobalState.ActiveRemote.SkinId;
            }
            // int.Parse runs only after the null checks and throws FormatException if Skin is not
            // an integer string.
            var getIsIsMatchingRemoteModel = RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && GlobalState.ActiveRemote != null &&
                                             int.Parse(RemoteCommunicator.ActiveUnit.Skin) == skinId && !RemoteCommunicator.IsRemoteLocked && !RemoteCommunicator.IsRemoteBanished;
            // Only possible in hub mode, since remote is set only there: for a pro-SKU active
            // remote whose plugged unit Guid lacks the surface's computed serial but whose skin
            // matches, the server decides, and IsRemoteConnected stays unchanged until it replies.
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null
                && RemoteCommunicator.ActiveUnit.Guid != null && remote != null && remote.SerialNumber != null && !RemoteCommunicator.ActiveUnit.Guid.Contains(remote.ComputedProductSerial)
                && int.Parse(RemoteCommunicator.ActiveUnit.Skin) == skinId && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.IsProSKU)
            {
                GetRemoteConfiguration();
            }
            else
            {
                IsRemoteConnected = getIsIsMatchingRemoteModel;
            }

        }

        /// <summary>
        /// Logs the request and asks the account director for the global remote record of the
        /// plugged unit's Guid; the answer arrives in GetRemoteConfigurationCompleted.
        /// </summary>
        private void GetRemoteConfiguration()
        {
            if (RemoteCommunicator.ActiveUnit != null)
            {
                ClientSideLogger.Log(TargetOperation.DsHub, UserEventType.View, TargetType.Js_App,
                    SubType.Fiesta, new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoteToolbarUserControlModel: GetRemoteConfiguration"
                    });
                WebUserAccountDirector.GetGlobalRemoteAsync(RemoteCommunicator.ActiveUnit.Guid, GetRemoteConfigurationCompleted, null);
            }
        }

        /// <summary>
        /// Only ever sets IsRemoteConnected to true, for a pro-SKU record; a non-pro record leaves
        /// it unchanged and a null response is only logged.
        /// </summary>
        protected void GetRemoteConfigurationCompleted(GlobalRemote response, ResponseData responseData)
        {
            if (response != null)
            {
                if (response.IsProSKU)
                {

                    IsRemoteConnected = true;
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DsHub, UserEventType.View, TargetType.Js_App,
                    SubType.Fiesta, new NameValuePair
                    {
                        Name = "comment",
                        Value = "RemoteToolbarUserControlModel: GetRemoteConfigurationCompleted Failed"
                    });
            }
        }


        /// <summary>
        /// Reads the account from the global state store instead of GlobalState.Account and returns
        /// its raw SyncRequired flag, without the device check SetSyncButtonState applies.
        /// </summary>
        public bool GetGlobalSync()
        {
            var account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            return account.SyncRequired;
        }

        /// <summary>
        /// On a state list change: refresh the tracked account, rewiring its handler if the
        /// instance differs, reload the last sync time, recompute devices and SyncRequire, then
        /// publish SyncRequire once more.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            CurrentAccount = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            RetrieveLastSyncDate(GlobalState.ActiveRemote);
            SetSyncButtonState();

            RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
        }

        /// <summary>
        /// Order matters because SyncRequire reads HasDevices. Example: account SyncRequired true
        /// with no installed or in-use devices and no home automation devices gives HasDevices
        /// false, so SyncRequire is false.
        /// </summary>
        private void SetSyncButtonState()
        {
            HasDevices = (GetValidDevices(GlobalState.Account) > 0 || GlobalState.HomeAutomationDevices.Count > 0);
            SyncRequire = GlobalState.Account.SyncRequired && HasDevices;
        }

        /// <summary>
        /// Counts only devices in the Installed or InUse state; devices in any other state do not
        /// enable sync.
        /// </summary>
        private static int GetValidDevices(Account account)
        {
            return account.Devices.Count(dv => ((dv.State == (int)DeviceState.Installed) || (dv.State == (int)DeviceState.InUse)));
        }

        /// <summary>
        /// Parses the stored date with invariant culture, normalises it to UTC and converts it to
        /// local time for display; a null remote, an empty string or unparseable text yields
        /// DateTime.MinValue.
        /// </summary>
        protected void RetrieveLastSyncDate(Remote remote)
        {
            DateTime dtout;
            if (remote != null && !string.IsNullOrEmpty(remote.LastSyncDate) && DateTime.TryParse(remote.LastSyncDate, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out dtout))
            {
                LastSyncTime = dtout.ToLocalTime();
            }
            else
            {
                LastSyncTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Forwards the account's raw SyncRequired flag rather than the device-gated SyncRequire,
        /// so listeners may see true here while SyncRequire is false.
        /// </summary>
        protected void Account_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SyncRequired")
            {
                RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(CurrentAccount.SyncRequired));
            }
        }

        protected void RaiseRemoteSyncRequiredChanged(EventArgs<bool> args)
        {
            if (RemoteSyncRequiredChanged != null)
            {
                RemoteSyncRequiredChanged(this, args);
            }

        }

        /// <summary>
        /// Handles both outcomes independently and both can occur in one event: a present unit is
        /// wrapped and the skin match rechecked; a present error becomes a description raised
        /// through OnDesktopServicesError.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (e.Unit != null)
            {
                Unit = new RemoteUnit(e.Unit);
                IsMatchingRemoteModelConnected();
            }
            if (e.Error != null)
            {
                var errorDescription = RemoteCommunicator.GetRemoteError(e.Error);
                RaiseDesktopServicesError(errorDescription);
            }
        }

        protected void RaiseDesktopServicesError(DsErrorDescription errorDescription)
        {
            if (OnDesktopServicesError != null)
            {
                OnDesktopServicesError(this, new EventArgs<DsErrorDescription>(errorDescription));
            }
        }

        /// <summary>
        /// Clears the unit and sets SyncRequire from the account flag alone, without the HasDevices
        /// gate, then recomputes IsRemoteConnected for whatever unit the communicator now reports.
        /// </summary>
        protected void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            Unit = null;
            SyncRequire = GlobalState.Account.SyncRequired;
            IsMatchingRemoteModelConnected();
        }

        /// <summary>
        /// Only records the unit; the connection state is rechecked when the unit reports
        /// initialization.
        /// </summary>
        protected void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            Unit = new RemoteUnit(e.Unit);
        }

        /// <summary>
        /// Hooks communicator events on activation; Deactivated removes them, so the two must stay
        /// paired or handlers are attached twice.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            RemoteInitialize();
            IsHarmonyLink = GlobalState.IsActiveRemoteRevue();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            RemoteDeInitialize();
        }

        /// <summary>
        /// Revue remotes skip the communicator entirely and are treated as connected. For others,
        /// handlers are attached, the match is checked and Unit wraps the active unit if connected;
        /// any exception is swallowed, leaving the later steps undone without notice.
        /// </summary>
        public void RemoteInitialize()
        {
            try
            {
                if (!GlobalState.IsActiveRemoteRevue())
                {
                    RemoteCommunicator.UnitPlugged += RemoteCommunicator_UnitPlugged;
                    RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                    RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;

                    IsMatchingRemoteModelConnected();

                    if (IsRemoteConnected)
                    {
                        Unit = new RemoteUnit(RemoteCommunicator.ActiveUnit);
                    }
                }
                else
                {
                    IsRemoteConnected = true;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Removing a handler that was never added has no effect, so this is also correct after a
        /// Revue activation that attached nothing.
        /// </summary>
        public void RemoteDeInitialize()
        {
            if (RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            }
        }






        /// <summary>
        /// Starts a job that calls GetChangesInAccount every minute; IsSyncComplete always answers
        /// false, so the job runs until Dispose cancels it. IsSyncRequired starts true so the first
        /// tick asks the server whether a sync is required.
        /// </summary>
        private void StartMonitoringChangesInAccount()
        {
            RemoteSyncScheduler = new Scheduler();
            SyncPollingJob = new Job();

            IsSyncRequired = true;
            SyncPollingJob.Run.Every.Minutes(1).Until(IsSyncComplete);

            RemoteSyncScheduler.SubmitJob(SyncPollingJob, job => GetChangesInAccount());


        }

        /// <summary>
        /// Runs on the scheduler and blocks on a ManualResetEvent after each asynchronous call, so
        /// each tick finishes its server round trips in order. SyncRequire is only assigned through
        /// SmartDispatcher, keeping bound property changes on the UI thread.
        /// </summary>
        private void GetChangesInAccount()
        {

            // Asks about configuration changes only while no change is known; once one is seen,
            // later ticks skip this query until it is reset below.
            if (!IsUserConfigChanged)
            {
                var resetEvent = new ManualResetEvent(false);
                WebCompileManager.IsUserConfigChangedAsync(GlobalState.ActiveRemote.Id,
                                                           (response, data) =>
                                                           {
                                                               IsUserConfigChanged = response.IsUserConfigChanged;
                                                               if (IsUserConfigChanged)
                                                               {
                                                                   IsSyncRequired = true;
                                                               }
                                                               resetEvent.Set();

                                                           }, null);
                resetEvent.WaitOne();
            }



            // The two sync queries are exclusive: neither callback changes IsUserConfigChanged, so
            // at most one runs per tick, and neither runs once IsSyncRequired is false.
            if (IsUserConfigChanged && IsSyncRequired)
            {
                var syncRequiredResetEvent = new ManualResetEvent(false);
                WebCompileManager.IsRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id, (response, data) =>
                {
                    IsSyncRequired = response.IsRemoteSyncRequired;
                    if (SyncRequire != IsSyncRequired)
                    {
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            SyncRequire = IsSyncRequired;
                            RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
                        });
                    }

                    syncRequiredResetEvent.Set();
                }, null);
                syncRequiredResetEvent.WaitOne();
            }
            if (!IsUserConfigChanged && IsSyncRequired)
            {
                var syncRequiredResetEvent = new ManualResetEvent(false);
                WebCompileManager.IsRemoteSyncRequiredAsync(GlobalState.ActiveRemote.Id, (response, data) =>
                {
                    IsSyncRequired = response.IsRemoteSyncRequired;
                    if (SyncRequire != IsSyncRequired)
                    {
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            SyncRequire = IsSyncRequired;
                            RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
                        });
                    }

                    syncRequiredResetEvent.Set();
                }, null);
                syncRequiredResetEvent.WaitOne();
            }

            // When no sync is required the change flag is reset so the next tick asks about
            // configuration changes again. Example: a tick with no change and a server answer of
            // no sync sets SyncRequire false; a later tick that sees a change sets IsSyncRequired
            // true and queries sync again.
            if (!IsSyncRequired)
            {
                IsUserConfigChanged = false;
                if (SyncRequire != IsSyncRequired)
                {
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        SyncRequire = IsSyncRequired;
                        RaiseRemoteSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
                    });
                }
            }
        }

        /// <summary>
        /// Stop condition for the polling job; returning false means the job stops only when
        /// cancelled.
        /// </summary>
        private bool IsSyncComplete()
        {
            return false;
        }

    }
}
