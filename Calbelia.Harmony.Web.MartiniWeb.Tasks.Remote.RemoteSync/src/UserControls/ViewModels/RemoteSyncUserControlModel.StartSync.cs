/*
 * Runs a remote sync from start to finish and reports progress, errors and completion to the view
 * model's bound state. SyncRemote picks an update path on RemoteUpdateManager from the remote's
 * mode and the product's capabilities. The provisioning events subscribed in
 * HookSupportedCertificateRemoteEvents lead to StartSync, which starts an HttpProxy sync
 * operation. HttpProxyCompleted then records per-remote state in GlobalState and either finishes a
 * hub firmware flow, continues to extender-mode provisioning, or registers the finished sync.
 * Registration calls the account service, and its callbacks are queued through SmartDispatcher
 * before they stamp LastSyncDate, refresh product capabilities and set RemoteStatus. The
 * isSyncAlreadyCalled flag, the httpProxy field and several GlobalState keys are shared across
 * these steps.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Web;
using Ninject;
using ErrorData = Calbelia.Harmony.Web.Data.Access.ResponseData;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using OperationContext = Calbelia.Harmony.Web.Library.Common.ClientSideLogger;
using TargetOperation = Calbelia.Harmony.Web.Library.Common.TargetOperation;
using ProductCapabilitiesRequest = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.ProductCapabilitiesRequest;
using Newtonsoft.Json.Linq;


#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {
        #region ExtendedMethods

        #region Public Methods

        /// <summary>
        /// Syncs the remote.
        /// </summary>
        public void SyncRemote()
        {
            // Logs the request first, so even a call made while no remote is connected leaves a
            // log entry.
            OperationContext.Log(TargetOperation.RemoteSyncUsercntrlModel, UserEventType.NavigationTransition, TargetType.RemoteUpdateManager, Library.Common.SubType.Start, new[]
            { 
               new NameValuePair()
               {
                 Name = "comment",
                 Value = "RemoteSyncUserControlModel:SyncRemote"
              }
            });

            // With no connected remote, logging is the only effect: nothing is reset and no update
            // starts.
            if (IsRemoteConnected)
            {
                // Readiness and the downloading flag are cleared before any of the update paths
                // below is chosen.
                RemoteReadyForUpdate = false;
                m_IsDownloading = false;

                // The branches are tested in order, and the first match wins: ANYWHERE mode or
                // direct-to-platform, then re-provisioning, then server content, then the
                // fallback. For example, a remote in ANYWHERE mode whose product also has
                // SERVER_CONTENT goes to provisioning, not to UpdateRemote.
                if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.ANYWHERE || GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_DIRECT_TO_PLATFORM))
                {
                    // The flag guards only this branch, so repeated calls start provisioning once;
                    // the re-provisioning branch below calls UpdateProvisionSupportedRemote every
                    // time.
                    if (!isSyncAlreadyCalled)
                    {
                        isSyncAlreadyCalled = true;
                        RemoteUpdateManager.UpdateProvisionSupportedRemote(true);
                    }
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING))
                {               
                    RemoteUpdateManager.UpdateProvisionSupportedRemote(true);
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.SERVER_CONTENT))
                {
                    // Server-content products pass the remote's language, while the fallback
                    // branch passes LocaleIdNotImplemented instead.
                    RemoteUpdateManager.UpdateRemote(GlobalState.RemoteLanguage);
                }
                else
                {
                    RemoteUpdateManager.UpdateRemote(LocaleIdNotImplemented);                    
                }
            }
        }

        /// <summary>
        /// Handler for the OnDSReProvisioningCompleted event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DSOperationCompletedEventArgs"/> instance containing the event data.</param>
        private void RemoteUpdateManager_OnDSReProvisioningCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            // A completed re-provisioning and a verified provision start the sync in exactly the
            // same way.
            StartSync(e);
        }

        /// <summary>
        /// Handler for the OnDSProvisionVerified event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DSOperationCompletedEventArgs"/> instance containing the event data.</param>
        private void RemoteUpdateManager_OnDSProvisionVerified(object sender, DSOperationCompletedEventArgs e)
        {
            StartSync(e);           
        }

        /// <summary>
        /// On success, builds and starts a new sync proxy. On failure, marks the content as
        /// errored, opens the popup, marks the remote disconnected and raises a desktop-services
        /// error with a message that is never empty.
        /// </summary>
        private void StartSync(DSOperationCompletedEventArgs e)
        {
            OperationContext.Log(TargetOperation.RemoteSyncUsercntrlModel, UserEventType.NavigationTransition, TargetType.Video, Library.Common.SubType.Start, new[]
            { 
               new NameValuePair()
               {
                 Name = "comment",
                 Value = "RemoteSyncUserControlModel:StartSync"
              } 

            }); 

            if (e.Exception == null && e.Success)
            {
                // Setting the flag here stops a later SyncRemote in the ANYWHERE or
                // direct-to-platform branch from starting provisioning again.
                isSyncAlreadyCalled = true;
                // Each run gets a fresh proxy with a new session Guid, the remote's culture and
                // the Sync operation type. Its handlers are attached before Start is called.
                httpProxy = new HttpProxy();
                httpProxy.SessionId = Guid.NewGuid();
                httpProxy.CurrentCultureInfo = GlobalState.RemoteLanguage;
                httpProxy.BackgroundOperationType = BackgroundWorkerOperationType.Sync;
                HookBackgroundWorkerEvents();
                httpProxy.Start();
            }
            else
            {
                UpdateDownloadingContentStatusToError();
                IsPopupOpened = true;
                IsRemoteConnected = false;

                // This branch is reached only when an exception exists or Success is false. A
                // failure that carries no exception is therefore given the proxy-aborted
                // description.
                if (e.Exception == null && !e.Success)
                {
                    e.Exception = new DsErrorDescription()
                    {
                        Line1 = Tasks_Remote_RemoteSync_RemoteSyncUserControl.ProxyAbortedErrorDescription      
                    };                   
                }

                if (e.Exception == null)
                {
                    e.Exception = new DsErrorDescription() { };
                }

                // An exception that arrives with an empty Line1 gets the generic sync error text.
                // For example, an exception with Line1 empty reaches RaiseDesktopServicesError
                // carrying SyncErrorDescription.
                if (string.IsNullOrEmpty(e.Exception.Line1))
                {
                    e.Exception.Line1 = Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncErrorDescription;
                }

                EventArgs<DsErrorDescription> args = new EventArgs<DsErrorDescription>(e.Exception);
                RaiseDesktopServicesError(args);
                // Progress returns to zero only after the error has been raised.
                ProgressValue = 0;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Hooks the background worker events.
        /// </summary>
        private void HookBackgroundWorkerEvents()
        {
            // These handlers are attached to the proxy that StartSync has just created.
            httpProxy.ProgressChanged += HttpProxyProgressChanged;
            httpProxy.Completed += HttpProxyCompleted;
            httpProxy.Cancelled += HttpProxyCancelled;
        }

        /// <summary>
        /// Maintain Certificate events.
        /// </summary>
        private void HookSupportedCertificateRemoteEvents()
        {
            // Subscribes only for re-provisioning products or the Ultimate configuration.
            // StartSync is reached only through the first two of these handlers, so they must be
            // attached before provisioning reports back.
            if (GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING) || GlobalState.IsHarmonyUltimateConfiguration)
            {
                RemoteUpdateManager.OnDSReProvisioningCompleted += RemoteUpdateManager_OnDSReProvisioningCompleted;
                RemoteUpdateManager.OnDSProvisionVerified += RemoteUpdateManager_OnDSProvisionVerified;
                RemoteUpdateManager.OnFirmwareVersionCheckCompleted += RemoteUpdateManager_OnFirmwareVersionCheckCompleted;
                RemoteUpdateManager.OnFirmwareUpgradeCompleted += RemoteUpdateManager_OnFirmwareUpgradeCompleted;
                RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;

                // In LOBBY mode the Touch Plus completion flag and the hub firmware status are
                // reset, so a new run starts from None.
                if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.LOBBY)
                {
                    HarmonyTouchPlusSyncCompleted = false;
                    HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.None;
                }
            }
        }

        /// <summary>
        /// UnHook Hard Sync Certificate Remote events
        /// </summary>
        private void UnHookSupportedCertificateRemoteEvents()
        {

            OperationContext.Log(TargetOperation.RemoveRemoteSyncCertificateEvents, UserEventType.NavigationTransition, TargetType.Video, Library.Common.SubType.Start, new[]
            { 
               new NameValuePair()
               {
                 Name = "Comment",
                 Value = "RemoteSyncUserControlModel:UnHookSupportedCertificateRemoteEvents"
              } 

            });
            // Only the four update-manager handlers are removed here, and only for products with
            // the re-provisioning capability or the Harmony Ultimate configuration.
            if (GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING) || GlobalState.IsHarmonyUltimateConfiguration)
            {
                RemoteUpdateManager.OnDSReProvisioningCompleted -= RemoteUpdateManager_OnDSReProvisioningCompleted;
                RemoteUpdateManager.OnDSProvisionVerified -= RemoteUpdateManager_OnDSProvisionVerified;
                RemoteUpdateManager.OnFirmwareVersionCheckCompleted -= RemoteUpdateManager_OnFirmwareVersionCheckCompleted;
                RemoteUpdateManager.OnFirmwareUpgradeCompleted -= RemoteUpdateManager_OnFirmwareUpgradeCompleted;                
            }

            // Of the two RemoteCommunicator subscriptions made when hooking, only UnitInitialized
            // is removed here, and only when the product has both LOBBY_FIRMWARE_UPGRADE and
            // re-provisioning.
            if (GlobalState.Product.HasCapability(SupportedCapability.LOBBY_FIRMWARE_UPGRADE) && GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING))
                RemoteCommunicator.UnitInitialized  -= RemoteCommunicator_UnitInitialized;
        }

        /// <summary>
        /// Handler for the Sync Background worker cancelled event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HttpProxyCancelled(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handler for the Sync Background worker completed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DSOperationCompletedEventArgs"/> instance containing the event data.</param>
        private void HttpProxyCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            // The list starts with a comment entry. A "DS Exception" entry is added on failure,
            // and the list is logged at the end of the method on both outcomes.
            List<NameValuePair> valuesRemoteMemorySync = new List<NameValuePair>();
            valuesRemoteMemorySync.Add(new NameValuePair()
                {
                    Name = "comment",
                    Value = "RemoteSyncUserControlModel:HttpProxyCompleted"
                });

            if (e.Exception == null && e.Success)
            {
                if (GlobalState.ActiveRemote != null)
                {
                    // Reads the per-remote state collection from GlobalState, creating the
                    // collection and this remote's entry when either is missing. It then clears
                    // SyncConflictCancelled and writes the collection back.
                    RemotesStateInfo stateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
                    stateInfo = stateInfo ?? new RemotesStateInfo();
                    if (!stateInfo.Contains(GlobalState.ActiveRemote.Id))
                    {
                        stateInfo.Add(new RemoteStateInfo() { RemoteId = GlobalState.ActiveRemote.Id });
                    }
                    stateInfo[GlobalState.ActiveRemote.Id].SyncConflictCancelled = false;
                    GlobalState.SetValue("/martiniWeb/remotesStateInfo", stateInfo);
                }

                // A successful sync means the remote now holds the current configuration, so the
                // pending-change flag is cleared.
                GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote = false;

                // Upgrading a Touch without Wi-Fi, or any Touch Plus, marks household data as
                // needing to be retrieved again.
                if (IsUpgradingHarmonyTouchWithoutWifi || GlobalState.IsHarmonyTouchPlus())
                {
                    GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", true);
                }

                // All three alternatives require HubFirmwareUpdateRequired: a re-provisioning
                // product in LOBBY mode; the Ultimate configuration with WifiConnected false; or a
                // Touch being upgraded without Wi-Fi. For example, Ultimate with the update
                // required and no Wi-Fi takes this branch in any mode.
                if ((GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING) && GlobalState.ActiveRemote.Mode == (int)RemoteMode.LOBBY && GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired")) ||
                    ((GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired") && !GlobalState.GetValue<bool>("martiniWeb/WifiConnected") && GlobalState.IsHarmonyUltimateConfiguration) ||
                    (IsUpgradingHarmonyTouchWithoutWifi && GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired"))))
                {
                    // The content detail may be absent, so its status is updated only when the
                    // proxy supplied one.
                    if (e.DownloadContentDetail != null)
                    {
                        UpdateCurrentDownloadContentDetailStatus(e.DownloadContentDetail.ContentType, e.DownloadContentDetail.DownloadContentStatus);
                    }

                    // Ends the hub firmware flow in place. This branch neither unhooks the
                    // certificate events nor calls RegisterSuccessfulSyncComplete.
                    RemoteStatus = RemoteStatus.Completed;
                    HarmonyTouchPlusSyncCompleted = true;
                    HubFirmwareUpgradeStatus = HubFirmwareUpdateStatus.Completed;
                    HarmonyTouchPlusFirstColumnWidth = "0.3*";
                    HarmonyTouchPlusSecondColumnWidth = "0.7*";

                    if (HarmonyTouchPlusSyncCompleted)
                    {
                        HarmonyTouchPlusUpgradeCompleteTitle = Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpgradeCompleteTitle;
                    }

                    ProgressValue = MaximumProgressValue;
                    // Readiness comes from the update manager rather than being forced to true.
                    RemoteReadyForUpdate = RemoteUpdateManager.IsReadyForUpdate;
                }
                else
                {
                    // A Touch without Wi-Fi, or a remote in LOBBY or ANYWHERE mode, continues to
                    // extender-mode hub provisioning unless IsLERemoteSync is set. Every other
                    // case finishes the sync here.
                    if ((IsUpgradingHarmonyTouchWithoutWifi || GlobalState.ActiveRemote.Mode == (int)RemoteMode.LOBBY ||
                        GlobalState.ActiveRemote.Mode == (int)RemoteMode.ANYWHERE) && !IsLERemoteSync)
                    {
                        ProvisonHubInExtenderMode();
                    }
                    else
                    {
                        if (e.DownloadContentDetail != null)
                        {
                            UpdateCurrentDownloadContentDetailStatus(e.DownloadContentDetail.ContentType, e.DownloadContentDetail.DownloadContentStatus);
                        }
                        ProgressValue = MaximumProgressValue;
                        RemoteReadyForUpdate = RemoteUpdateManager.IsReadyForUpdate;
                        // Unhooking before registering means later provisioning events from the
                        // manager no longer reach StartSync.
                        UnHookSupportedCertificateRemoteEvents();
                        RegisterSuccessfulSyncComplete();
                    }
                }
            }
            else
            {
                // The failure handling mirrors StartSync. In addition, the final error text is
                // added to the log list and logged right away with the Failure subtype.
                IsPopupOpened = true;
                IsRemoteConnected = false;
                UpdateDownloadingContentStatusToError();

                if (e.Exception == null && !e.Success)
                {
                    e.Exception = new DsErrorDescription()
                    {
                        Line1 = Tasks_Remote_RemoteSync_RemoteSyncUserControl.ProxyAbortedErrorDescription
                    };
                }

                if (e.Exception == null)
                {
                    e.Exception = new DsErrorDescription() { };
                }
                if (string.IsNullOrEmpty(e.Exception.Line1))
                {
                    e.Exception.Line1 = Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncErrorDescription;
                }

                valuesRemoteMemorySync.Add(new NameValuePair()
                {
                    Name = "DS Exception",
                    Value = e.Exception.Line1
                });
                ClientSideLogger.Log(TargetOperation.RemoteSyncUsercntrlModel,UserEventType.NavigationTransition,TargetType.RemoteUpdateManager,Library.Common.SubType.Failure, valuesRemoteMemorySync.ToArray());

                EventArgs<DsErrorDescription> args = new EventArgs<DsErrorDescription>(e.Exception);
                RaiseDesktopServicesError(args);
                ProgressValue = 0;
            }

            // Runs on both outcomes and marks the sync conflict as handled for the active remote,
            // using the same create-if-missing pattern as above.
            if (GlobalState.ActiveRemote != null)
            {
                RemotesStateInfo stateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
                stateInfo = stateInfo ?? new RemotesStateInfo();
                if (!stateInfo.Contains(GlobalState.ActiveRemote.Id))
                {
                    stateInfo.Add(new RemoteStateInfo() { RemoteId = GlobalState.ActiveRemote.Id });
                }
                stateInfo[GlobalState.ActiveRemote.Id].SyncConflictHandled = true;
                GlobalState.SetValue("/martiniWeb/remotesStateInfo", stateInfo);
            }

            // The collected list is logged once more with the Failure subtype, whatever the
            // outcome.
            ClientSideLogger.Log(TargetOperation.RemoteSyncUsercntrlModel, UserEventType.NavigationTransition, TargetType.RemoteUpdateManager, Library.Common.SubType.Failure, valuesRemoteMemorySync.ToArray()); 

        }

        /// <summary>
        /// Registers the successful sync complete.
        /// </summary>
        private void RegisterSuccessfulSyncComplete()
        {
            // The analytics label depends on IsGuidedFlow: "New User Sync Completed" for guided
            // users, "Return User Sync Completed" otherwise.
            Library.WFM.Analytics.GoogleAnalyticsTracker.TrackEvent("Product", GlobalState.Product.HarmonyModelName, IsGuidedFlow ? "New User Sync Completed" : "Return User Sync Completed");

            // Clears the in-progress flag before the service calls, so it is already false while
            // registration is still pending.
            GlobalState.SetValue("/martiniWeb/SyncInProgress", false);

            RestPlatformCommunicator.SubmitSetupEvent("sync end","sync", GlobalState.GetSyncAttributesforLogging());

            if (IsGuidedFlow)
            {
                // A guided flow also reports the end of guided setup after the sync-end event.
                RestPlatformCommunicator.SubmitSetupEvent("end guided setup","setup",null);
            }

            // Re-provisioning Touch Plus products open a setup session first, and its callback
            // then registers the sync. All other products register directly, so both paths end in
            // RegisterSuccessfulCompileComplete.
            if (GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING) && GlobalState.IsHarmonyTouchPlus())
            {
                AccountManager.StartSetupSessionAsync(GlobalState.Account.Id.Value.ToString(), "SilverlightWebClient", "0", SetupSession_Completed, null);
            }
            else
            {
                WebUserAccountDirector.RegisterSuccessfulSyncAsync(GlobalState.Account.Id.Value.ToString(), GlobalState.ActiveRemote.Id.Value.ToString(), RegisterSuccessfulCompileComplete, DateTime.Now);
            }
        }

        /// <summary>
        /// Queues its work through SmartDispatcher. The sync is registered whether or not the
        /// session response carries an error.
        /// </summary>
        protected void SetupSession_Completed(ResponseData response)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                List<NameValuePair> values = new List<NameValuePair>();

                values.Add(new NameValuePair()
                {
                    Name = "Comment",
                    Value = "Sync:StartSetupSession_Completed"
                });

                // A session error is only recorded in the log entry and does not stop the
                // registration call below.
                if (response.Error != null)
                {
                    values.Add(new NameValuePair()
                    {
                        Name = "Error",
                        Value = Convert.ToString(response.Error)
                    });
                }

                ClientSideLogger.Log(TargetOperation.RemoteSyncUsercntrlModel, UserEventType.NavigationTransition, TargetType.Video, Library.Common.SubType.Failure, values.ToArray());

                WebUserAccountDirector.RegisterSuccessfulSyncAsync(GlobalState.Account.Id.Value.ToString(), GlobalState.ActiveRemote.Id.Value.ToString(), RegisterSuccessfulCompileComplete, DateTime.Now);
            });
        }

        /// <summary>
        /// Handler for the RegisterSuccessfulCompile Completed event.
        /// </summary>
        /// <param name="data">The response data.</param>
        /// <param name="lastSyncDate">The last sync date.</param>
        protected void RegisterSuccessfulCompileComplete(ErrorData data, DateTime? lastSyncDate)
        {
            // The body runs through SmartDispatcher because it updates bound properties such as
            // RemoteStatus.
            SmartDispatcher.BeginInvoke(() =>
            {
                List<NameValuePair> valuesRegSuccessfulSync = new List<NameValuePair>();
                valuesRegSuccessfulSync.Add(new NameValuePair()
                    {
                        Name = "comment",
                        Value = "RemoteSyncUserControlModel:RegisterSuccessfulCompileComplete"
                    });
                // Only a response that is non-null, error-free and not cancelled updates
                // LastSyncDate and requests fresh product capabilities.
                if (data != null && data.Error == null && !data.Cancelled)
                {
                    try
                    {
                        // Uses the service's date when one is given and the current time
                        // otherwise. Either value is converted to UTC and formatted with the
                        // invariant culture, so the string does not depend on the user's locale.
                        var lastSync = lastSyncDate == null ? DateTime.Now.ToUniversalTime().ToString(CultureInfo.InvariantCulture.DateTimeFormat) : lastSyncDate.Value.ToUniversalTime().ToString(CultureInfo.InvariantCulture.DateTimeFormat);
                        GlobalState.ActiveRemote.LastSyncDate = lastSync;

                        // The capabilities request carries only the account id, and
                        // GetProductCapabilitiesCompleted receives the result.
                        UserAccountDirector.GetProductCapabilitiesAsync(
                                                new ProductCapabilitiesRequest()
                                                {
                                                    accountId = Convert.ToInt64(GlobalState.Account.Id.Value),
                                                },
                                               GetProductCapabilitiesCompleted, null);
                    }
                    catch (Exception ex)
                    {
                        // A failure while stamping the date or starting the request is added to
                        // the log list as its message.
                        valuesRegSuccessfulSync.Add(
                        new NameValuePair()
                        {
                            Name = "Error Message",
                            Value = ex.Message
                        }
                        );

                        ClientSideLogger.Log(TargetOperation.RemoteMemorySync, UserEventType.NavigationTransition, TargetType.RemoteUpdateSettings, Library.Common.SubType.Failure, valuesRegSuccessfulSync.ToArray());
                    }
                    // Logs the list after the try block whether or not it threw. After an
                    // exception, the list with the error message has already been logged once in
                    // the catch.
                    ClientSideLogger.Log(TargetOperation.RemoteMemorySync, UserEventType.NavigationTransition, TargetType.RemoteUpdateSettings, Library.Common.SubType.Failure, valuesRegSuccessfulSync.ToArray());
                }
                else
                {
                    // A missing, failed or cancelled response is only logged; the steps below
                    // still run.
                    valuesRegSuccessfulSync.Add(new NameValuePair()
                    {
                        Name = "comment",
                        Value = "Data not found from service RemoteSync : RegisterSuccessfulCompile"
                    });
                    ClientSideLogger.Log(TargetOperation.RemoteMemorySync, UserEventType.NavigationTransition, TargetType.RemoteUpdateSettings, Library.Common.SubType.Failure, valuesRegSuccessfulSync.ToArray());
                }

                // Whatever the response, the account is marked as no longer needing a sync and the
                // status is set to Completed.
                Account.SetAccountSyncRequired(false, false);
                RemoteStatus = RemoteStatus.Completed;
                // Any exception in this block is swallowed, including one from reading the logging
                // setting, so the status check after it still runs.
                try
                {
                    // The completion logging below applies only to products with re-provisioning
                    // or direct-to-platform.
                    if (GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_RE_PROVISIONING) || GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_DIRECT_TO_PLATFORM))
                    {
                        ClientSideLogger.Log(TargetOperation.RemoteMemorySync, UserEventType.NavigationTransition, TargetType.RemoteUpdateSettings, Library.Common.SubType.Failure, new NameValuePair[] {  
                        new NameValuePair ()
                        {
                            Name = "Comment",
                            Value = "Successful Sync Completion - Log"
                        }                             
                    });
                        // The flow label comes from the isGuided state key, not from IsGuidedFlow.
                        string usertype = GlobalState.GetValue<bool>("/martiniWeb/isGuided") ? "Guided" : "ReturnUser";
                        // {0} takes the flow label, {1} the product identifier and {2} the page
                        // host. For example, a guided user gives "User Synced In Guided Flow In MH
                        // For Product - " followed by the identifier, then " On " and the host.
                        string userLogMessage = "User Synced In {0} Flow In MH For Product - {1} On {2}";
                        // Failures while building or sending this entry, such as reading the
                        // page's URI, are ignored.
                        try
                        {
                            ClientSideLogger.Log(TargetOperation.RemoteMemorySync, UserEventType.NavigationTransition, TargetType.RemoteUpdateSettings, Library.Common.SubType.Failure, new NameValuePair[] {  
                            new NameValuePair ()
                             {
                                Name = "ProductIdentifier",
                                Value = GlobalState.Product.ProductIdentifier
                                },  
                             new NameValuePair ()
                             {
                                Name = "WebHost",
                                Value = HtmlPage.Document.DocumentUri.Host
                                },
                             new NameValuePair ()
                             {
                                Name = "UserFlowInfo",
                                Value = String.Format(userLogMessage, usertype, GlobalState.Product.ProductIdentifier, HtmlPage.Document.DocumentUri.Host)
                                }
                            });                           
                        }
                        catch
                        {

                        }

                        // Extra error logs are sent only when the setting equals "true", ignoring
                        // case.
                        if (GlobalState.GetValue<String>("/martiniweb/EnableExtraLogging").Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            SubmitErrorLogs();
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Without direct-to-platform, the Completed status set above is replaced by
                // SyncConflict, so only direct-to-platform products end this method in Completed.
                if (!GlobalState.Product.HasCapability(SupportedCapability.UPGRADE_ANYWHERE_DIRECT_TO_PLATFORM))
                {
                    RemoteStatus = RemoteStatus.SyncConflict;
                }
            });
        }

        #endregion

        #endregion
    }
}
