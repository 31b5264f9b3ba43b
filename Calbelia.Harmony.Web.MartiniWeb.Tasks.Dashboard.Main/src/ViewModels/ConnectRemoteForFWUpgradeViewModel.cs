/*
 * Drives a view that waits for a suitable remote to be connected, asks the server whether newer
 * firmware exists for it, runs the upgrade while reporting progress, and then routes to the next
 * step of the current upgrade flow. Activation subscribes to the communicator's initialized and
 * unplugged events, then either starts the firmware check at once or shows the connect prompt.
 * Deactivation detaches those handlers and the update manager's handlers. The check and its server
 * callback both queue their work through SmartDispatcher. The lazily built RemoteUpdateManager is
 * shared by the check, the upgrade and the status events, while CurrentUIMode and CancelAvailable
 * together decide what the view shows.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    /// <summary>
    /// ViewModel used with the ConnectRemoteView view
    /// </summary>
    public class ConnectRemoteForFWUpgradeViewModel : ViewModel
    {
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }
        [Inject]
        public IWebCompileManager WebCompileManager { get; set; }
        [Inject]
        public IWebProductManager ProductManager { get; set; }

        /// <summary>
        /// Set true whenever the communicator handlers are detached and reset to false after they
        /// are attached; CleanUpEventWiring detaches both handler sets only while it is false.
        /// </summary>
        private bool _unsubscribedFromRemoteComunicatorEvents = false;

        private string _pairedRemoteSkinId = string.Empty;

        private FWUIMode _currentUIMode;

        private bool _cancelAvailable = true;

        /// <summary>
        /// Setting the mode also refreshes TitleText and ConnectInfo, which are computed from it
        /// and from global state.
        /// </summary>
        public FWUIMode CurrentUIMode
        {
            get
            {
                return _currentUIMode;
            }
            set
            {
                _currentUIMode = value;
                RaisePropertyChanged("CurrentUIMode");
                RaisePropertyChanged("TitleText");
                RaisePropertyChanged("ConnectInfo");
            }
        }

        /// <summary>
        /// Enabled in the pending, checking and unplugged states and disabled when the upgrade
        /// starts; the setter also refreshes the computed text properties.
        /// </summary>
        public bool CancelAvailable
        {
            get
            {
                return _cancelAvailable;
            }
            set
            {
                _cancelAvailable = value;
                RaisePropertyChanged("CancelAvailable");
                RaisePropertyChanged("TitleText");
                RaisePropertyChanged("ConnectInfo");
            }
        }
        Library.Models.RemoteUpdate.RemoteUpdateManager m_RemoteUpdateManager;

        /// <summary>
        /// Built on first access from the injected services and the view model's State, so it must
        /// not be read before those properties are filled; the setter lets another instance be
        /// supplied instead.
        /// </summary>
        protected Library.Models.RemoteUpdate.RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    m_RemoteUpdateManager = new Library.Models.RemoteUpdate.RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager, WebUserAccountDirector, WebCompileManager, false);
#pragma warning restore CS0618 // Type or member is obsolete
                }
                return m_RemoteUpdateManager;
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        public string TitleText
        {
            get
            {
                // While waiting for a connection the title depends on hub mode; in the check and
                // update modes it is the software update text.
                if (CurrentUIMode == FWUIMode.ConnectPending)
                {
                    if (!GlobalState.InConnectHubForFWUpdateMode)
                        return Tasks_Dashboard_Main_DashBoardView.ConnectRemoteText;
                    return Tasks_Dashboard_Main_DashBoardView.ConnectHubText;
                }
                return Tasks_Dashboard_Main_DashBoardView.SoftwareUpdateText;
            }
        }

        public string ConnectInfo
        {
            get
            {
                // Depends only on hub mode, not on CurrentUIMode.
                if (!GlobalState.InConnectHubForFWUpdateMode)
                    return Tasks_Dashboard_Main_DashBoardView.ConnectRemoteInfo;
                return Tasks_Dashboard_Main_DashBoardView.ConnectHubInfo; 
            }
        }

        bool m_IsRemoteRebooting;

        public bool IsRemoteRebooting
        {
            get
            {
                return m_IsRemoteRebooting;
            }
            set
            {
                m_IsRemoteRebooting = value;
                RaisePropertyChanged("IsRemoteRebooting");
            }
        }
        
        int m_ProgressBarValue = 0;

        public int ProgressBarValue
        {
            get
            {
                return m_ProgressBarValue;
            }
            set
            {
                m_ProgressBarValue = value;
                RaisePropertyChanged("ProgressBarValue");
                RaisePropertyChanged("ProgressBarValueText");

                // Only the exact value 100 sets IsRemoteRebooting; the flag is not cleared here
                // when the value changes again.
                if (m_ProgressBarValue == 100)
                    IsRemoteRebooting = true;
            }
        }

        public string ProgressBarValueText
        {
            get
            {
                // For example, a value of 45 gives the text "45 %".
                return string.Format("{0} %", Convert.ToString(ProgressBarValue));
            }
        }

        string _fWUpdateCheckStatusText = string.Empty;

        public string FWUpdateCheckStatusText
        {
            get { return _fWUpdateCheckStatusText; }
            set
            {
                _fWUpdateCheckStatusText = value;

                RaisePropertyChanged("FWUpdateCheckStatusText");
            }
        }

        protected override void Activated()
        {
            // The update manager is activated before InitializeAndProceed, which may start a
            // firmware check through it straight away.
            RemoteUpdateManager.Activate();

            InitializeAndProceed();
            base.Activated();
        }

        void InitializeAndProceed()
        {
            _unsubscribedFromRemoteComunicatorEvents = false;

            // resume listening to the remoteCommunicator
            RaisePropertyChanged("CancelAvailable");
            RaisePropertyChanged("TitleText");
            RaisePropertyChanged("ConnectInfo");
            // Detaching before attaching keeps repeated activations from registering each handler
            // twice; because detaching sets the flag true, it is reset to false afterwards so that
            // deactivation will detach again.
            this.UnsubscribeFromRemoteComunicatorEvents();
            this.RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            this.RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnplugged);
            _unsubscribedFromRemoteComunicatorEvents = false;

            // if we already have an active remote, go directly to Upgrade UI and proceed
            if (RightUnitConnected())
            {
                // The busy indicator shown here is hidden in OnGetRemoteFirmwareVersionCompleted;
                // the check started from UnitInitialized does not show it.
                UIStateHelper.ShowBusy();

                CheckRemoteLatestFirmware();
            }
            else
            {
                // Otherwise the view waits in the connect prompt until UnitInitialized starts the
                // check.
                CancelAvailable = true;
                CurrentUIMode = FWUIMode.ConnectPending;
            }
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            RemoteUpdateManager.Deactivate();
            // Runs last, after base handling and manager deactivation, detaching communicator and
            // update manager handlers unless they are already detached.
            CleanUpEventWiring();
        }

        /// <summary>
        /// Returns the communicator's active unit; when there is none it also switches the UI back
        /// to the connect prompt with cancel enabled, so every caller that finds no unit resets the
        /// view as a side effect.
        /// </summary>
        IUnit ConnectedActiveUnit()
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                CancelAvailable = true;
                CurrentUIMode = FWUIMode.ConnectPending;
            }

            return RemoteCommunicator.ActiveUnit;
        }

        bool RightUnitConnected()
        {
            // Skin id recorded for the active remote in global state, or empty when none is
            // recorded; it is compared only in the forced-upgrade hub branch.
            string pairedRemoteSkinId = GlobalState.ActiveRemote != null ? GlobalState.ActiveRemote.SkinId.ToString() : string.Empty;

            // rightRemote is true when the connected unit's skin is "97" or "106".
            var rightRemote = ConnectedActiveUnit() != null && (
                ConnectedActiveUnit().Skin == "97" ||
                ConnectedActiveUnit().Skin == "106");

            //When running Disable Hub Check flow, remote skin Id is what it receives, not default
            //Add hard check for GlobalState.ActiveRemote as it is possible we will have multiple hubs paired
            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.ForceFirmwareUpgrade
                && GlobalState.InConnectHubForFWUpdateMode
                && rightRemote)
            {
                // In a forced upgrade in hub mode the unit must also carry the skin id recorded
                // for the active remote, because several hubs may be paired.
                rightRemote = ConnectedActiveUnit() != null && ConnectedActiveUnit().Skin == pairedRemoteSkinId;
            }

            // The unit is accepted when its skin matches the mode: in hub mode it must pass the
            // skin checks above, otherwise it must fail them. For example, outside hub mode a unit
            // with skin "97" gives rightRemote true and result false, so the connect prompt stays.
            var result = ConnectedActiveUnit() != null && ((rightRemote && GlobalState.InConnectHubForFWUpdateMode) || (!rightRemote && !GlobalState.InConnectHubForFWUpdateMode));
            ClientSideLogger.Log(TargetOperation.CheckRemoteForUpdate, UserEventType.System, TargetType.DashBoardPage, SubType.Pageview, new NameValuePair() { Name = "Comment", Value = "ConnectRemoteForFWUpgradeView: RightUnitConnected result = " + result.ToString() });
            return result;
        }

        protected void UnsubscribeFromRemoteComunicatorEvents()
        {
            // The flag is set before detaching, which InitializeAndProceed relies on when it
            // resets it after attaching.
            _unsubscribedFromRemoteComunicatorEvents = true;
            this.RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            this.RemoteCommunicator.UnitUnPlugged -= new EventHandler(RemoteCommunicator_UnitUnplugged);
        }

        /// <summary>
        /// Called before attaching in StartRemoteFirmwareUpgrade as well as during cleanup, so
        /// these handlers are not attached twice by a restarted upgrade.
        /// </summary>
        protected void UnsubscribeFromRemoteUpdateManagerEvents()
        {
            this.RemoteUpdateManager.ProgressChanged -= new EventHandler<EventArgs<int>>(RemoteUpdateManager_ProgressChanged);
            this.RemoteUpdateManager.RemoteStatusChanged -= new Library.Models.RemoteUpdate.RemoteUpdateManager.RemoteStatusChangedEventHander(RemoteUpdateManager_RemoteStatusChanged);
        }

        protected void CleanUpEventWiring()
        {
            // Both handler sets are detached together, gated only by the communicator flag.
            if (!_unsubscribedFromRemoteComunicatorEvents)
            {
                UnsubscribeFromRemoteComunicatorEvents();
                UnsubscribeFromRemoteUpdateManagerEvents();
            }
        }

        /// <summary>
        /// Handle the cancel action (the ui is controlled by the CancelAvailable flag).
        /// </summary>
        public void HandleCancelAction()
        {
            // move back to the Gallery
            Navigate("cancel");
        }

        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // Each initialized unit restarts the check, which also brings the view back from the
            // connect prompt after an unplug.
            CheckRemoteLatestFirmware();
        }

        protected void RemoteCommunicator_UnitUnplugged(object sender, EventArgs e)
        {
            // block the ui so the user won't be able to navigate until this even is fired again otherwise we won't have an active remote and Navigate will crash
            CancelAvailable = true;
            CurrentUIMode = FWUIMode.ConnectPending;
        }

        /// <summary>
        /// The status text and FWCheck mode are applied at once, while the unit check and server
        /// request are queued through SmartDispatcher; the request reports back to
        /// OnGetRemoteFirmwareVersionCompleted.
        /// </summary>
        void CheckRemoteLatestFirmware()
        {
            FWUpdateCheckStatusText = Tasks_Dashboard_Main_DashBoardView.FWCheckStatusText;
            CancelAvailable = true;
            CurrentUIMode = FWUIMode.FWCheck;

            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.CheckRemoteForUpdate, UserEventType.System, TargetType.DashBoardPage, SubType.Pageview, new NameValuePair() { Name = "Comment", Value = "ConnectRemoteForFWUpgradeView: GetLatestFirmwareImageUpdate" });

                // The unit is checked again inside the queued action, since it may have been
                // unplugged or replaced after the call was queued.
                if (RemoteCommunicator != null && RightUnitConnected())
                {
                    _pairedRemoteSkinId = ConnectedActiveUnit().Skin;

#pragma warning disable CS0618 // Type or member is obsolete
                    // The request address is built from the unit's current firmware version, skin
                    // and GUID for the application image type.
                    var getURI = RemoteUpdateManager.GetSUSFirmwareRequestURI(ConnectedActiveUnit().FirmwareVersion, FirmwareImageType.Application, ConnectedActiveUnit().Skin, ConnectedActiveUnit().Guid);
#pragma warning restore CS0618 // Type or member is obsolete

#pragma warning disable CS0618 // Type or member is obsolete
                    RemoteUpdateManager.GetLatestFirmwareImageUpdate(getURI, OnGetRemoteFirmwareVersionCompleted);
#pragma warning restore CS0618 // Type or member is obsolete
                }
                else
                {
                    CancelAvailable = true;
                    CurrentUIMode = FWUIMode.ConnectPending;
                }
            }
            );
        }

        public void OnGetRemoteFirmwareVersionCompleted(RemoteFirmware remoteFirmware, ResponseData responseData)
        {
            // All result handling, including the UI property changes, is queued through
            // SmartDispatcher.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.GetRemoteStatus, UserEventType.System, TargetType.DashBoardPage, SubType.Pageview, new NameValuePair() { Name = "Comment", Value = "ConnectRemoteForFWUpgradeView: OnGetRemoteFirmwareVersionCompleted" },
                        new NameValuePair() { Name = "IsRemoteFirmwareUpdateRequired", Value = (remoteFirmware != null).ToString() });

                UIStateHelper.HideBusy();

                // A null result, or one the manager declines to download, is treated as no upgrade
                // needed.
                if (remoteFirmware != null && RemoteUpdateManager.CanDowloadFirmware(remoteFirmware))
                {
                    // The server firmware is stored under this key, which the Completed status
                    // handler clears again.
                    GlobalState.SetValue<RemoteFirmware>("/martiniWeb/firmwareVersionOnServer", remoteFirmware);

                    StartRemoteFirmwareUpgrade();
                }
                else
                {
                    FWUpdateCheckStatusText = Tasks_Dashboard_Main_DashBoardView.FWNotRequiredText;
                    // Pending deferred actions are cancelled, and NavigateNext is queued as a
                    // separate dispatcher action after the status text has changed.
                    DeferredExecutionManager.CancelAllDeferredActions();

                    SmartDispatcher.BeginInvoke(() =>
                    {
                        // No Upgrade Available. Move to next view.
                        NavigateNext();
                    }
                    );
                }
            }
            );
        }
        void StartRemoteFirmwareUpgrade()
        {
            // Cancel stays disabled during the upgrade until an unplug or a new check enables it
            // again.
            CancelAvailable = false;
            CurrentUIMode = FWUIMode.FWUpdate;

            ClientSideLogger.Log(
                TargetOperation.UpdateRemF,
                UserEventType.System,
                TargetType.DataProcessingComplete,
                SubType.Completion,
                new NameValuePair()
                {
                    Name = "comment",
                    Value = "ConnectRemoteForFWUpgradeView : StartRemoteFirmwareUpgrade"
                });

            // Handlers are attached before UpgradeRemoteFirmware starts, so early progress and
            // status events are not missed. Detaching first keeps a restarted upgrade from
            // attaching them twice; otherwise they are detached in CleanUpEventWiring.
            UnsubscribeFromRemoteUpdateManagerEvents();
            RemoteUpdateManager.ProgressChanged += new EventHandler<EventArgs<int>>(RemoteUpdateManager_ProgressChanged);
            RemoteUpdateManager.RemoteStatusChanged += new Library.Models.RemoteUpdate.RemoteUpdateManager.RemoteStatusChangedEventHander(RemoteUpdateManager_RemoteStatusChanged);
            // The bar shows 10 until the manager's first ProgressChanged event replaces the value.
            ProgressBarValue = 10;
            RemoteUpdateManager.UpgradeRemoteFirmware();
        }

        protected void RemoteUpdateManager_RemoteStatusChanged(object sender, RemoteStatusChangedEventArgs e)
        {
            // Status values other than Completed and UnPlugged are ignored.
            if (e.RemoteStatus == Library.Models.RemoteUpdate.Constants.RemoteStatus.Completed)
            {
                ClientSideLogger.Log(
                   TargetOperation.CheckRemoteForUpdate,
                   UserEventType.System,
                   TargetType.DashBoardPage,
                   SubType.Pageview,
                   new NameValuePair()
                   {
                       Name = "Comment",
                       Value = "ConnectRemoteForFWUpgradeView: RemoteUpdateManager_RemoteStatusChanged - Completed"
                   });

                // Clears the firmware stored when the upgrade started, then continues the flow.
                GlobalState.SetValue<RemoteFirmware>("/martiniWeb/firmwareVersionOnServer", null);

                {
                    NavigateNext();
                }
            }
            else if (e.RemoteStatus == Library.Models.RemoteUpdate.Constants.RemoteStatus.UnPlugged)
            {
                ClientSideLogger.Log(
                   TargetOperation.CheckRemoteForUpdate,
                   UserEventType.System,
                   TargetType.DashBoardPage,
                   SubType.Pageview,
                   new NameValuePair()
                   {
                       Name = "Comment",
                       Value = "ConnectRemoteForFWUpgradeView: RemoteUpdateManager_RemoteStatusChanged - UnPlugged"
                   });

                // unplugged remote while upgrading, make the UI to cancel
                CancelAvailable = true;
                // The view then waits for UnitInitialized, which restarts the check.
                CurrentUIMode = FWUIMode.ConnectPending;
            }
        }

        protected void RemoteUpdateManager_ProgressChanged(object sender, EventArgs<int> e)
        {
            // Values go straight to the bar; a value of 100 also marks the remote as rebooting.
            ProgressBarValue = e.Value;
        }

        /// <summary>
        /// Routes on the upgrade flow mode: a forced upgrade in hub mode leaves hub mode and
        /// navigates to "pairRemote"; a forced upgrade outside hub mode and the add-hub flow
        /// navigate nowhere from here; any other mode cancels.
        /// </summary>
        void NavigateNext()
        {
            // A missing account id requests cancel navigation, and the method then carries on with
            // the flow checks below.
            if (GlobalState.Account.Id == null || GlobalState.Account.Id.Value == null)
            {
                HandleCancelAction();
            }

            // ConnectedActiveUnit may switch the UI to the connect prompt when no unit is
            // attached.
            var activeUnit = ConnectedActiveUnit();
            if (activeUnit != null)
                _pairedRemoteSkinId = activeUnit.Skin;

            if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.ForceFirmwareUpgrade)
            {
                if (GlobalState.InConnectHubForFWUpdateMode)
                {
                    ClientSideLogger.Log(
                       TargetOperation.CheckRemoteForUpdate,
                       UserEventType.System,
                       TargetType.DashBoardPage,
                       SubType.Pageview,
                       new NameValuePair()
                       {
                           Name = "Comment",
                           Value = "ConnectRemoteForFWUpgradeView: NavigateNext - Pairflow"
                       });

                    // Hub mode is cleared before navigating, so later title, info and unit checks
                    // use the non-hub rules.
                    GlobalState.InConnectHubForFWUpdateMode = false;
                    Navigate("pairRemote");
                }
            }
            else if (GlobalState.CurrentUpgradeFlowMode == RemoteInfoConstants.UpgradeFlowMode.AddHubFlow)
            {
                ClientSideLogger.Log(
                                        TargetOperation.CheckRemoteForUpdate,
                                        UserEventType.System,
                                        TargetType.DashBoardPage,
                                        SubType.Pageview,
                                        new NameValuePair()
                                        {
                                            Name = "Comment",
                                            Value = "ConnectRemoteForFWUpgradeView: NavigateNext - AddHubMode flow"
                                        });

                return;
            }
            else // Default
            {
                HandleCancelAction();
            }
        }
    }
}
