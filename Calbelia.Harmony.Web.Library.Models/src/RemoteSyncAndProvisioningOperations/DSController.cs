/*
 * Chains asynchronous IRemoteCommunicator calls to a remote unit for language setup, sync,
 * conflict sync, config-change save, provisioning, firmware update and proxy errors. Most steps
 * fill ActiveUnit.Properties, subscribe a completion handler and call a Begin method. The handler
 * then unsubscribes, parses the "Response" entry, and either starts the next step or raises a
 * public event. During sync, request reads repeat until the unit returns requests, which go to
 * m_RequestQueue for the owner. A worker thread from Start drains m_ResponseQueue, posting each
 * body's length and then the body, and waits on an AutoResetEvent that WriteResponse releases. One
 * shared event-args object carries results, progress and errors throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Json;
using System.Threading;
using System.Collections;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Data.Web;
using System.Windows.Browser;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    /// <summary>
    /// Every flow here shares the same flags, buffer and event args. Starting a second chain before
    /// the first one ends lets both chains read and overwrite that state.
    /// </summary>
    public class DSController
    {
        #region [ Member Variables ]

        /// <summary>
        /// Holds requests read from the unit for the owner to process. The class never creates this
        /// queue, so it must be assigned before a request read returns requests, because Enqueue is
        /// called on it directly.
        /// </summary>
        public Queue<DSRequest> m_RequestQueue;
        /// <summary>
        /// Holds bodies waiting to be written back. PostResponse dequeues from it under m_locker
        /// and skips the pass while it is null or empty.
        /// </summary>
        public Queue<System.Text.StringBuilder> m_ResponseQueue;
        /// <summary>
        /// The lock object handed in by the owner. The dequeue in PostResponse holds it, so any
        /// code adding to m_ResponseQueue has to lock the same object for the queue to be guarded.
        /// </summary>
        private readonly object m_locker;
        /// <summary>
        /// Shared buffer whose content depends on the step. It holds the request-read query in
        /// ReadRequest, the proxy write query in PostProxyFinished and PostProxyAborted, and the
        /// body that PostContentLength stores and the length handler posts next.
        /// </summary>
        private StringBuilder m_PostGetOrPostRequestResponse;
        private int m_TotalNoOfRequests;
        /// <summary>
        /// One instance is reused by nearly every event this class raises, so Success, Exception,
        /// ProgressPercentage and download details carry over between events. Exception is written
        /// only on failing paths and keeps its value until it is replaced.
        /// </summary>
        private DSOperationCompletedEventArgs DSOperationCompletedEventArgs;
        /// <summary>
        /// Never set in this class. Its value is appended to the request-read query and to the
        /// proxy write queries.
        /// </summary>
        public Guid m_SessionID;

        /// <summary>
        /// The thread created by Start that runs the PostResponse loop.
        /// </summary>
        private Thread m_ResponseWriteWorker;
        /// <summary>
        /// Ends the PostResponse loop. It is volatile because the worker thread reads it while
        /// completion handlers and RaiseSyncCompleted write it; WriteResponse clears it again
        /// before releasing the worker.
        /// </summary>
        private volatile bool m_ShouldStop;
        /// <summary>
        /// Set by WriteResponse and by the rejected content-length branch. It is waited on by
        /// Start's caller and by the worker after each content-length post. Being auto-reset, each
        /// Set releases only one waiting thread.
        /// </summary>
        EventWaitHandle autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Percentage added to progress each time a response body is written.
        /// </summary>
        int progressincreaseValue = 6;
        /// <summary>
        /// One-shot failure marker, set when the proxy aborts, the unit disappears or a
        /// content-length write is rejected. RaiseSyncCompleted consumes and clears it, reporting
        /// Success false whatever the error value is.
        /// </summary>
        private bool isProxyAborted;
        /// <summary>
        /// Set when the language step sees Account.SyncRequired. The config-change handler then
        /// continues into InitiateSync instead of reporting completion.
        /// </summary>
        private bool isChangesOnRemoteAndMyHarmony;
        /// <summary>
        /// Used to strip leading and trailing double quotes from request URIs before they are
        /// echoed back in a reply.
        /// </summary>
        private char[] m_CharsToTrim = { '\"' };
        /// <summary>
        /// Chosen by the owner. Sync turns on download-status tracking and progress details;
        /// SyncConflict turns on detection of PUT requests.
        /// </summary>
        public BackgroundWorkerOperationType backgroundOperationType;
        /// <summary>
        /// Tracks which content is downloading and its status during Sync.
        /// SetCurrentDowloadContentDetail creates it on first use, and it is attached to progress
        /// and completion events.
        /// </summary>
        private DownloadContentDetail m_CurrentDownloadContentDetail;
        /// <summary>
        /// Tells the language-step handler to continue with the remote-changes request instead of
        /// the plain sync.
        /// </summary>
        private bool isDSSyncConflictHappening;
        /// <summary>
        /// Tells the language-step handler to continue with the firmware update request, ahead of
        /// every other branch.
        /// </summary>
        private bool isFirmwareUpgradeHappening;
        /// <summary>
        /// Filled by Ninject property injection. The flows here use it without a null check, so it
        /// must be injected before any of them runs.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Language sent in the set-language request. When it is null or empty,
        /// GlobalState.RemoteLanguage is sent instead.
        /// </summary>
        public string CurrentCultureInfo { get; set; }

        #endregion
        #region [ Events ]

        /// <summary>
        /// Raised after a request read yields requests, with Success true; at that point the
        /// ordinary requests are already in m_RequestQueue.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> OnDSRequestGetCompleted;
        /// <summary>
        /// Raised when a sync chain ends, whether it succeeded, failed or was aborted. It is also
        /// raised when SafeCallWithActiveUnit finds no active unit, whichever flow made the call.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> OnDSSyncCompleted;
        /// <summary>
        /// Raised after a response body is written. The worker stays blocked until WriteResponse
        /// releases it.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> OnDSResponseWriteCompleted;
        public event EventHandler<DSOperationCompletedEventArgs> OnDSSaveConfigChangeCompleted;
        /// <summary>
        /// Carries the accumulated ProgressPercentage and, for Sync, the current download detail.
        /// Success is always false on this event.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> OnDSSyncProgressChanged;
        /// <summary>
        /// Raised by the provisioning-info, save-provision and mode-provisioning handlers. A
        /// missing active unit at the start of provisioning reports through OnDSSyncCompleted
        /// instead.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> DSProvisioningCompleted;
        public event EventHandler<DSOperationCompletedEventArgs> DSBeginFirmwareUpgradeCompleted;
        public event EventHandler<DSOperationCompletedEventArgs> DSProxyErrorCompleted;
        #endregion

        #region [ Constructor ]

        /// <summary>
        /// The lock object is the one that guards m_ResponseQueue. The event args are created here
        /// so that handlers can set their fields immediately.
        /// </summary>
        public DSController(object locker)
        {
            m_locker = locker;
            DSOperationCompletedEventArgs = new DSOperationCompletedEventArgs();
        }
        #endregion
        #region [ Public Methods ]

        public void StartDSSync()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 nameValuePairs:
                                     new NameValuePair { Name = "Comment", Value = "DSController: StartDSSync" });
            // Sync always begins with the language step. Its completion handler decides whether a
            // config-change save, the conflict flow or the plain sync follows.
            SyncLanguageInfo();
        }

        public void StartDSSyncConflict()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                     UserEventType.IntentStart,
                     TargetType.JavaScript,
                     nameValuePairs:
                         new NameValuePair { Name = "Comment", Value = "DSController: StartDSSyncConflict" });
            // Set before the version test so that, if the language step runs, its handler branches
            // into the remote-changes request. It is cleared below when the language step is
            // skipped.
            isDSSyncConflictHappening = true;
            GlobalState.SetValue("/martiniWeb/syncInProgess", true);
            string firmwareVersion = RemoteCommunicator.ActiveUnit.FirmwareVersion;
            string[] versionString = firmwareVersion.Split('.');
            // The last three dot-separated parts are compared as one version number against
            // 1.1.19. "4.1.19" and "4.2.18" pass, but "1.1.18" fails. A non-numeric part makes
            // Convert.ToInt32 throw a FormatException.
            if ((versionString.Length >= 3) && IsLanguageSyncSupported(versionString))
            {
                SyncLanguageInfo();
                return;
            }
            isDSSyncConflictHappening = false;
            // Older firmware skips the language step and requests remote changes directly. The
            // handler continues with ReadRequest on a "200" reply.
            RemoteCommunicator.GetOnRemoteChangesCompleted +=
                       new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetOnRemoteChangesCompleted);
            // A fresh dictionary per request, so neither the parameters nor the "Response" entry
            // of the previous call remain for this one.
            RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
            RemoteCommunicator.ActiveUnit.Properties.Add("sync_confilict_info", "vnd.calbelia.setup/vnd.calbelia.syncRemoteChanges");
            RemoteCommunicator.BeginGetOnRemoteChanges(RemoteCommunicator.ActiveUnit);
        }

        public void SaveConfigChange()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 nameValuePairs:
                                     new NameValuePair { Name = "Comment", Value = "DSController: SaveConfigChange" });
            // With no active unit, SafeCallWithActiveUnit reports failure through
            // OnDSSyncCompleted rather than OnDSSaveConfigChangeCompleted.
            SafeCallWithActiveUnit(() =>
                {
                    // The handler records ConfigChangeUpdatedInRemote. It then either continues
                    // into InitiateSync, when isChangesOnRemoteAndMyHarmony is set, or raises
                    // OnDSSaveConfigChangeCompleted.
                    RemoteCommunicator.SaveConfigChangedCompleted +=
                                new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SaveConfigChangedCompleted);
                    RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                    RemoteCommunicator.ActiveUnit.Properties.Add("vnd.calbelia.setup/vnd.calbelia.syncRemoteChanges",
                                                                 "vnd.calbelia.setup/vnd.calbelia.configChanged");
                    RemoteCommunicator.BeginSaveConfigChanged(RemoteCommunicator.ActiveUnit);
                });
        }

        public void StartDSProvisioning()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 nameValuePairs:
                                     new NameValuePair { Name = "Comment", Value = "DSController: StartDSProvisioning" });
            // Recreated only if missing; otherwise provisioning reuses the instance left by
            // earlier flows, along with its previous values.
            if (DSOperationCompletedEventArgs == null)
            {
                DSOperationCompletedEventArgs = new DSOperationCompletedEventArgs();
            }
            SafeCallWithActiveUnit(() =>
            {
                // Subscribed before either branch so that the deferred call below also reports to
                // this handler.
                RemoteCommunicator.GetProvisionInfoCompleted +=
                          new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetProvisionInfoCompleted);
                RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                             "vnd.calbelia.setup/vnd.calbelia.account?getProvisionInfo");

                // When the unit is not ready, the same Begin call is handed to
                // DeferredExecutionManager, with the readiness check as its condition.
                if (IsRemoteReadyForOperation())
                {
                    RemoteCommunicator.BeginGetProvisionInfo(RemoteCommunicator.ActiveUnit);
                }
                else
                {
                    DeferredExecutionManager.Execute(() =>
                                                         {
                                                             ClientSideLogger.Log(TargetOperation.SyncRemote, UserEventType.IntentStart,
                                                                 TargetType.JavaScript,
                                                                 nameValuePairs:
                                                                     new NameValuePair
                                                                     {
                                                                         Name = "Comment",
                                                                         Value = "Deferring DSController: StartDSProvisioning -> BeginGetProvisionInfo() as remote is operating"
                                                                     });
                                                             RemoteCommunicator.BeginGetProvisionInfo(RemoteCommunicator.ActiveUnit);
                                                         },
                                                     () => IsRemoteReadyForOperation(),
                                                     3);
                }
            });
        }

        /// <summary>
        /// Ready means an active unit exists and the communicator is not Operating. The same check
        /// gates provisioning and serves as its deferred condition.
        /// </summary>
        private bool IsRemoteReadyForOperation()
        {
            return RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating;
        }

        private static bool IsLanguageSyncSupported(string[] versionString)
        {
            int build = Convert.ToInt32(versionString[versionString.Length - 1]);
            int minor = Convert.ToInt32(versionString[versionString.Length - 2]);
            int major = Convert.ToInt32(versionString[versionString.Length - 3]);
            return major > 1 || (major == 1 && (minor > 1 || (minor == 1 && build >= 19)));
        }

        public void StartFirwareUpgrade()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 nameValuePairs:
                                    new[] { new NameValuePair { Name = "Comment", Value = "DSController: StartFirmwareUpgrade" },
                                      new NameValuePair {
                                          Name = "RemoteFirmware Version", 
                                          Value = (RemoteCommunicator.ActiveUnit == null)? "RemoteCommunicator.ActiveUnit is null. Hence throwing CustomErrorCodes.DE1002 ApplicationException." :RemoteCommunicator.ActiveUnit.FirmwareVersion}});
            // A missing active unit ends the call with an ApplicationException carrying DE1002
            // instead of an event.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                var exception = new ApplicationException { ErrorCode = CustomErrorCodes.DE1002 };
                throw exception;
            }

            // Set before the version test so that the language-step handler follows up with the
            // firmware request. It is cleared when the language step is skipped.
            isFirmwareUpgradeHappening = true;
            string firmwareVersion = RemoteCommunicator.ActiveUnit.FirmwareVersion;
            string[] versionString = firmwareVersion.Split('.');
            // Same version threshold as in StartDSSyncConflict: at least 1.1.19.
            if ((versionString.Length >= 3) && IsLanguageSyncSupported(versionString))
            {
                SyncLanguageInfo();
                return;
            }
            isFirmwareUpgradeHappening = false;
            // Firmware below 1.1.19 posts the firmware request at once. Its completion raises
            // DSBeginFirmwareUpgradeCompleted with Success taken from the reply code.
            RemoteCommunicator.PostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_FirmwareUpgradeCompleted);
            RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, string>();
            RemoteCommunicator.ActiveUnit.Properties.Add("&responses=", "vnd.calbelia.harmony/vnd.calbelia.harmony.firmware?updateInProgress");
            RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
        }

        public void StartDSProxyError()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 nameValuePairs:
                                    new NameValuePair { Name = "Comment", Value = "DSController: StartDSProxyError" });
            SafeCallWithActiveUnit(() =>
                {
                    // The reply code decides Success of DSProxyErrorCompleted. A transport error
                    // or a missing unit routes to RaiseSyncCompleted instead.
                    RemoteCommunicator.PostResponseCompleted +=
                        new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_DSProxyErrorCompleted);
                    RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                    RemoteCommunicator.ActiveUnit.Properties.Add("&responses=",
                                                     "vnd.calbelia.proxy/vnd.calbelia.error");
                    RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
                });
        }

        public void WriteResponse()
        {
            // Clears the stop flag before releasing the waiter. The worker that wakes in
            // PostContentLength then goes around its loop again, even though writing the previous
            // body set m_ShouldStop.
            m_ShouldStop = false;
            autoResetEvent.Set();
        }

        public void Start()
        {
            // Starts the worker that drains m_ResponseQueue. The caller then blocks until
            // autoResetEvent is set.
            m_ResponseWriteWorker = new Thread(new ThreadStart(PostResponse));
            m_ResponseWriteWorker.Start();
            // Start's caller and the worker can both wait on this event, and each Set releases
            // only one of them.
            autoResetEvent.WaitOne();
        }

        /// <summary>
        /// Runs the request-read step. Its result arrives through OnDSRequestGetCompleted or, on
        /// failure, through OnDSSyncCompleted.
        /// </summary>
        public void DoRequestRead()
        {
            ReadRequest();
        }

        #endregion
        #region [ Private Methods ]

        /// <summary>
        /// Reads from the unit
        /// </summary>
        private void ReadRequest()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                     UserEventType.IntentStart,
                     TargetType.JavaScript,
                     nameValuePairs:
                        new NameValuePair { Name = "Comment", Value = "DSController: ReadRequest" });
            SafeCallWithActiveUnit(() =>
            {
                // The handler either queues returned requests, reads again when none came back, or
                // ends the sync. Repeated reads form the polling loop.
                RemoteCommunicator.GetRequestCompleted +=
                     new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetRequestCompleted);
                // The query is kept in the shared buffer, which later steps overwrite.
                m_PostGetOrPostRequestResponse = new StringBuilder();
                m_PostGetOrPostRequestResponse.Append("vnd.calbelia.proxy/vnd.calbelia.request?read&sessionId=");
                m_PostGetOrPostRequestResponse.Append(m_SessionID.ToString());
                RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                                 m_PostGetOrPostRequestResponse.ToString());
                RemoteCommunicator.BeginGetRequest(RemoteCommunicator.ActiveUnit);
            });
        }

        /// <summary>
        /// Initiates Sync
        /// </summary>
        private void InitiateSync()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                     UserEventType.IntentStart,
                                     TargetType.JavaScript,
                                     nameValuePairs:
                                        new NameValuePair { Name = "Comment", Value = "DSController: InitiateSync" });
            SafeCallWithActiveUnit(() =>
            {
                // Unlike InitiateRemoteSync, this flow's handler continues into ReadRequest on a
                // "200" reply instead of reporting the result.
                GlobalState.SetValue("/martiniWeb/syncInProgess", true);
                RemoteCommunicator.SyncRemoteCompleted +=
                           new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncRemoteCompleted);
                                        RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("sync_info",
                                                             "vnd.calbelia.setup/vnd.calbelia.sync");
                 RemoteCommunicator.BeginSyncRemote(); 
            });
        }

        /// <summary>
        /// Pre sync call to remote to sync the language info
        /// which will take care of Remote local language
        /// </summary>
        private void SyncLanguageInfo()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                    UserEventType.IntentStart,
                                    TargetType.JavaScript,
                                    nameValuePairs:
                                       new[]{  new NameValuePair { Name = "Comment", Value =  "DSController: SyncLanguageInfo" },
                                     new NameValuePair {Name = "CurrentCultureInfo", Value =  CurrentCultureInfo},
                                    new NameValuePair { Name = "Thread.CurrentCulture", Value =  Thread.CurrentThread.CurrentUICulture.Name },
                                    new NameValuePair { Name = "RemoteLanguage", Value =  GlobalState.RemoteLanguage },
                                        });
            SafeCallWithActiveUnit(() =>
            {
                // The completion handler holds the branching between the firmware, conflict,
                // config-change and plain-sync paths.
                RemoteCommunicator.PostResponseCompleted +=
                new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncLanguageInfoCompleted);
                // The query carries language, either CurrentCultureInfo or
                // GlobalState.RemoteLanguage when that is empty, and countryCode from
                // CountryType.ToString(). For example, "de-DE" gives
                // "...?language=de-DE&countryCode=" followed by that text.
                StringBuilder sbLanguageInfo = new StringBuilder("vnd.calbelia.setup/vnd.calbelia.setlanguage?language=");
                sbLanguageInfo.Append(!String.IsNullOrEmpty(this.CurrentCultureInfo)? this.CurrentCultureInfo :GlobalState.RemoteLanguage);
                sbLanguageInfo.Append("&countryCode=" + GlobalState.Account.Properties.CountryType.ToString());

                RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("sync_info",
                                                             sbLanguageInfo.ToString());
                RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
            });
        }

        public void InitiateRemoteSync()
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                     UserEventType.IntentStart,
                                     TargetType.JavaScript,
                                     nameValuePairs:
                                        new NameValuePair { Name = "Comment", Value = "DSController: InitiateRemoteSync" });
            SafeCallWithActiveUnit(() =>
            {
                GlobalState.SetValue("/martiniWeb/syncInProgess", true);
                // Sends the same sync request as InitiateSync, but the completion reports straight
                // through OnDSSyncCompleted without reading requests.
                RemoteCommunicator.SyncRemoteCompleted +=
                           new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_HubSyncCompleted);
                RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("sync_info",
                                                             "vnd.calbelia.setup/vnd.calbelia.sync");
                RemoteCommunicator.BeginSyncRemote();
            });
        }
        /// <summary>
        /// RemoteCommunicator_HubSyncCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_HubSyncCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
         UserEventType.IntentStart,
         TargetType.JavaScript,
         SubType.Completed,
         nameValuePairs:
            new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_HubSyncCompleted" });
            // Removes itself first. A new delegate for the same instance and method compares
            // equal, so this undoes the subscription and keeps handlers from stacking across
            // calls.
            RemoteCommunicator.SyncRemoteCompleted -=
                      new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_HubSyncCompleted);
            if (e.Error == null)
            {
                // Replaced whenever the call itself succeeded, so fields left by earlier flows,
                // such as ProgressPercentage or Exception, are not reported here. On a transport
                // error the old instance is reused.
                DSOperationCompletedEventArgs = new DSOperationCompletedEventArgs();
                // Expects a "Response" entry; the dictionary indexer throws KeyNotFoundException
                // when it is absent.
                var dsResponse = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (dsResponse != null && dsResponse.ErrorCode == "200")
                {
                    DSOperationCompletedEventArgs.Success = true;
                }
                else
                {
                    DSOperationCompletedEventArgs.Success = false;
                    // ErrorCode "503" with message "m" gives Exception.ErrorCode 503 and Line1
                    // "m". A null response gives 0 and an empty Line1, since Convert.ToInt32
                    // returns 0 for null. A non-numeric code throws FormatException.
                    DSOperationCompletedEventArgs.Exception = CreateDSError((dsResponse != null ? dsResponse.ErrorMessage : null) ?? String.Empty,
                                                                            dsResponse != null ? dsResponse.ErrorCode : null);
                    if (dsResponse != null && !string.IsNullOrEmpty(dsResponse.ErrorCode))
                    {
                        DSOperationCompletedEventArgs.Exception.ErrorCode = Convert.ToInt32(dsResponse.ErrorCode);
                    }

                }
                OnDSSyncCompleted.Invoke(this, DSOperationCompletedEventArgs);
            }
            else
            {
                DSOperationCompletedEventArgs.Success = false;
                // The transport error is wrapped as NativeException here rather than converted by
                // GetRemoteError.
                DSOperationCompletedEventArgs.Exception = new DsErrorDescription()
                {
                    NativeException = e.Error
                };
                OnDSSyncCompleted.Invoke(this, DSOperationCompletedEventArgs);
            }
        }

        private void RemoteCommunicator_SyncRemoteCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_SyncRemoteCompleted" });
            RemoteCommunicator.SyncRemoteCompleted -=
                      new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncRemoteCompleted);
            // Only a "200" reply continues into ReadRequest. A missing unit, a transport error or
            // any other code ends the sync through RaiseSyncCompleted.
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null)
            {
                var dsResponse = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (dsResponse != null && dsResponse.ErrorCode == "200")
                {
                    ReadRequest();
                }
                else
                {
                    RaiseSyncCompleted(e);
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void RemoteCommunicator_SyncLanguageInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_SyncLanguageInfoCompleted" });
            RemoteCommunicator.PostResponseCompleted -=
                      new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncLanguageInfoCompleted);
            // Also requires the properties and a "Response" entry; without them the sync ends.
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties!=null && RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
            {
                JsonProvisioningRemoteResponse dsResponse = 
                    RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (dsResponse != null && dsResponse.ErrorCode == "200")
                {
                    // The flags are tested in this order, so a firmware upgrade takes precedence
                    // over a conflict sync. Each flag is cleared before its request goes out, so
                    // later language steps take the default branch.
                    if (isFirmwareUpgradeHappening)
                    {
                        isFirmwareUpgradeHappening = false;


                        // The same firmware request that StartFirwareUpgrade sends directly for
                        // firmware below 1.1.19.
                        RemoteCommunicator.PostResponseCompleted +=
                            new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_FirmwareUpgradeCompleted);
                        RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, string>();
                        RemoteCommunicator.ActiveUnit.Properties.Add("&responses=", "vnd.calbelia.harmony/vnd.calbelia.harmony.firmware?updateInProgress");
                        RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
                    }
                    else if (isDSSyncConflictHappening)
                    {
                        isDSSyncConflictHappening = false;

                        // The same remote-changes request that StartDSSyncConflict sends directly
                        // for firmware below 1.1.19.
                        RemoteCommunicator.GetOnRemoteChangesCompleted +=
                               new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetOnRemoteChangesCompleted);
                        RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                        RemoteCommunicator.ActiveUnit.Properties.Add("sync_confilict_info", "vnd.calbelia.setup/vnd.calbelia.syncRemoteChanges");
                        RemoteCommunicator.BeginGetOnRemoteChanges(RemoteCommunicator.ActiveUnit);
                    }
                    else
                    {
                        // When Account.SyncRequired is set, pending config changes are saved
                        // first, and isChangesOnRemoteAndMyHarmony makes the sync follow
                        // afterwards. Otherwise the sync starts directly.
                        if (GlobalState.Account.SyncRequired)
                        {
                            isChangesOnRemoteAndMyHarmony = true;
                            SaveConfigChange();
                        }
                        else
                        {
                            InitiateSync();
                        }
                    }
                }
                else
                {
                    RaiseSyncCompleted(e);
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }
    

        /// <summary>
        /// RemoteCommunicator_GetOnRemoteChangesCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RemoteCommunicator_GetOnRemoteChangesCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                 UserEventType.IntentStart,
                 TargetType.JavaScript,
                 SubType.Completed,
                 nameValuePairs:
                    new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_GetOnRemoteChangesCompleted" });
            RemoteCommunicator.GetOnRemoteChangesCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetOnRemoteChangesCompleted);
            // A "200" reply moves on to reading the unit's requests and joins the normal sync
            // loop; anything else ends the sync.
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                var dsResponse = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (dsResponse != null && dsResponse.ErrorCode == "200")
                {
                    ReadRequest();
                }
                else
                {
                    RaiseSyncCompleted(e);
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void RemoteCommunicator_SaveConfigChangedCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                 UserEventType.IntentStart,
                 TargetType.JavaScript,
                 SubType.Completed,
                 nameValuePairs:
                    new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_SaveConfigChangedCompleted" });
            RemoteCommunicator.SaveConfigChangedCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SaveConfigChangedCompleted);
            if (e.Error == null)
            {
                // Records in global state whether the unit took the config change. Only the
                // transport error decides it; the reply body is not read.
                GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote = true;
                // This flag is set only by the language-step handler, so the sync continues after
                // the save. Clearing it here lets a later standalone save report completion.
                if (isChangesOnRemoteAndMyHarmony)
                {
                    isChangesOnRemoteAndMyHarmony = false;
                    InitiateSync();
                }
                else
                {
                    RaiseConfigChangeCompleted(e);
                }
            }
            else
            {
                GlobalState.ActiveRemoteStateInfo.ConfigChangeUpdatedInRemote = false;
                RaiseConfigChangeCompleted(e);
            }
        }

        private void RemoteCommunicator_GetRequestCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_GetRequestCompleted" });
            RemoteCommunicator.GetRequestCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetRequestCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                string response = DSOperationHelper.JsonDecodedResponse(RemoteCommunicator.ActiveUnit.Properties["Response"]).ToString();
                var dsResponse = response.JsonToType<JsonRemoteResponse>();
                {
                    if (dsResponse.ErrorCode == "200")
                    {
                        // An empty or missing request list triggers another ReadRequest, so
                        // reading repeats until the unit returns at least one request or fails.
                        if (dsResponse.Result != null && dsResponse.Result.Requests.Count > 0)
                        {
                            m_TotalNoOfRequests = dsResponse.Result.Requests.Count;
                            // Each request is sorted. A POST whose URI contains "Finished" or
                            // "Abort" is answered here, and every other request is queued for the
                            // owner. The POST test is case-sensitive, while the PUT check
                            // upper-cases the verb.
                            dsResponse.Result.Requests.ToList().ForEach(request =>
                            {
                                // In Sync, the current content is marked Completed, raising a
                                // progress event if its status changes, and RemoteUpdate becomes
                                // the downloading item before the session is finished.
                                if (request.Verb.Equals("POST") && request.URI.Contains("Finished"))
                                {
                                    if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                                    {
                                        SetCurrentDowloadContentDetailStatus(DownloadContentStatus.Completed);
                                        SetCurrentDowloadContentDetail(ContentType.RemoteUpdate, DownloadContentStatus.Downloading);
                                    }
                                    // Trimming removes the surrounding quotes, so
                                    // "\"/a/Finished\"" becomes "/a/Finished".
                                    PostProxyFinished(request.URI.Trim(m_CharsToTrim));
                                }
                                else if (request.Verb.Equals("POST") && request.URI.Contains("Abort"))
                                {
                                    if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                                    {
                                        // Marks the current download as failed before the abort is
                                        // acknowledged.
                                        SetCurrentDowloadContentDetailStatus(DownloadContentStatus.Error);
                                    }
                                    ClientSideLogger.Log(TargetOperation.SyncRemote,
               UserEventType.IntentStart,
               TargetType.JavaScript,
               SubType.Completed,
               nameValuePairs:
                  new[]{   new NameValuePair { Name = "Proxy: Abort", Value =  request.Resource},
                    new  NameValuePair { Name = "Aborted Request URI", Value = request.URI } });
                                    PostProxyAborted(request.URI.Trim(m_CharsToTrim));
                                }
                                else
                                {
                                    if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                                    {
                                        // A new ordinary request means the item that was
                                        // downloading is done, except for Favorites, which stays
                                        // Downloading here.
                                        if (m_CurrentDownloadContentDetail != null && m_CurrentDownloadContentDetail.DownloadContentStatus == DownloadContentStatus.Downloading && m_CurrentDownloadContentDetail.ContentType != ContentType.Favorites)
                                        {
                                            SetCurrentDowloadContentDetailStatus(DownloadContentStatus.Completed);
                                        }
                                    }
                                    else if (backgroundOperationType == BackgroundWorkerOperationType.SyncConflict)
                                    {
                                        if (request.Verb.ToUpper() == "PUT")
                                        {
                                            // Recorded on the shared args so that subscribers of
                                            // OnDSRequestGetCompleted can see that the conflict
                                            // batch contains PUT requests.
                                            DSOperationCompletedEventArgs.HavingPutCommands = true;
                                        }
                                    }
                                    // Only ordinary requests reach the queue; Finished and Abort
                                    // requests are answered immediately.
                                    m_RequestQueue.Enqueue(request);
                                }
                            });
                            if (OnDSRequestGetCompleted != null)
                            {
                                if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                                {
                                    // Download detail is derived from the whole batch, including
                                    // Finished and Abort requests. Progress then rises by 5 with
                                    // that detail attached; for example, 40 becomes 45.
                                    SetDownloadContentDetail(dsResponse.Result.Requests);
                                    RaiseDSSyncProgressChanged(true, 5);
                                }
                                DSOperationCompletedEventArgs.Success = true;
                                OnDSRequestGetCompleted.Invoke(this,
                                    DSOperationCompletedEventArgs);
                            }
                        }
                        else
                        {
                            ReadRequest();
                        }
                    }
                    else
                    {
                        RaiseSyncCompleted(e);
                    }
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void RemoteCommunicator_PostContentLengthWriteResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_PostContentLengthWriteResponseCompleted" });
            RemoteCommunicator.PostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_PostContentLengthWriteResponseCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                var dsResponse = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonRemoteWriteResponse>();
                // A response code other than "200" ends the sync as failed and releases the
                // waiting worker.
                if (e.Error == null && dsResponse.ErrorCode == "200")
                {
                    // The unit took the length, so the body that PostContentLength kept in the
                    // shared buffer is posted next, with PostResponseCompleted as its handler.
                    RemoteCommunicator.PostResponseCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_PostResponseCompleted);
                    RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                    RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                                 m_PostGetOrPostRequestResponse.ToString());
                    RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
                }
                else
                {
                    // isProxyAborted forces a failed report even though e.Error is null here.
                    isProxyAborted = true;
                    RaiseSyncCompleted(e);
                    // Set after reporting, so the worker blocked in PostContentLength wakes and,
                    // with m_ShouldStop now true, leaves its loop.
                    autoResetEvent.Set();
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void RemoteCommunicator_PostResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_PostResponseCompleted" });
            RemoteCommunicator.PostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_PostResponseCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonRemoteWriteResponse>();
                // Setting the flag does not wake the worker, which still waits in
                // PostContentLength. WriteResponse clears the flag again and releases the worker
                // for the next queued body.
                m_ShouldStop = true;
                // Each written body adds 6 while progress is under 90. For example, 84 becomes 90,
                // and later writes add nothing.
                RaiseDSSyncProgressChanged(false, progressincreaseValue);
                if (OnDSResponseWriteCompleted != null)
                {
                    DSOperationCompletedEventArgs.Success = true;
                    OnDSResponseWriteCompleted.Invoke(this,
                        DSOperationCompletedEventArgs);
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void RemoteCommunicator_SyncCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_SyncCompleted" });
            // Handles the acknowledgement of a Finished or Abort reply; whatever its outcome, the
            // sync ends here.
            RemoteCommunicator.PostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncCompleted);
            RaiseSyncCompleted(e);
        }

        private void RemoteCommunicator_GetProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_GetProvisionInfoCompleted" });
            RemoteCommunicator.GetProvisionInfoCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_GetProvisionInfoCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                // Count serves as a presence test for the "Response" key. A reply without it goes
                // to RaiseProvisioningCompleted, which reports Success true when there is no
                // transport error.
                if (RemoteCommunicator.ActiveUnit.Properties.Count(prop => prop.Key == "Response") > 0)
                {

                    var dsResponse = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                    // Any code other than "200" skips provisioning and reports completion, with
                    // Success taken from e.Error.
                    if (dsResponse.ErrorCode == "200")
                    {
                        // The mode to compare starts as the product's DefaultMode. It becomes
                        // Advanced in the upgrade flow or when LOCKDOWN_STATUS_DROPPED is
                        // supported, and becomes 0 when the active remote is in Scene mode and the
                        // product is in LE_TYPE_REMOTES; the last rule wins when both apply.
                        int mode = GlobalState.Product.DefaultMode;
                        string modeCurrent = mode.ToString();

                        if (GlobalState.IsTouchOrUltimateOneUpgradeFlow || GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.LOCKDOWN_STATUS_DROPPED, false))
                        {
                            mode = (int)RemoteMode.Advanced;
                            modeCurrent = mode.ToString();
                        }
                        if (GlobalState.Product != null && GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == (int)(RemoteMode.Scene) && RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier)) 
                        {
                            mode = 0;
                            modeCurrent = mode.ToString();
                        }

                        // Mode-based provisioning needs a Result whose Mode is missing or differs
                        // as a string. For example, modeCurrent "2" against Result.Mode "1" gives
                        // true, and against "2" gives false.
                        bool shouldProvision = dsResponse.Result != null && ((dsResponse.Result.Mode == null) ||
                                  dsResponse.Result.Mode != modeCurrent);

                        // LE type remotes are never provisioned
                        if (GlobalState.Product != null && RemoteInfoConstants.LE_TYPE_REMOTES.Contains(GlobalState.Product.ProductIdentifier))
                        {
                            // Only the mode-based reason is dropped here. The account, email,
                            // serial, upgrade-flow and reprovision checks below can still start
                            // provisioning.
                            shouldProvision = false;
                        }

                        // No provisioning while a conflict sync is in progress
                        if (GlobalState.GetValue<bool>("martiniWeb/Conflict_Sync_InProgress"))
                        {
                            shouldProvision = false;
                        }

                        // Provision when the remote is not provisioned, the mode differs,
                        // the remote is provisioned to another account or unit,
                        // or a reprovision is requested
                        if (
                            (dsResponse.Result == null || dsResponse.Result.AccountId == null) | shouldProvision
                            || (dsResponse.Result != null && dsResponse.Result.AccountId != null
                                && (dsResponse.Result.AccountId != GlobalState.Account.Id.Value.ToString()
                                    || (dsResponse.Result.ProvisionedEmail ?? String.Empty).CompareTo(GlobalState.Account.Email) != 0
                                    || (GlobalState.ActiveRemote != null
                                        && !string.IsNullOrEmpty(GlobalState.ActiveRemote.ComputedProductSerial)
                                        && !GlobalState.ActiveRemote.ComputedProductSerial.Contains(RemoteCommunicator.ActiveUnit.Guid))))
                            || GlobalState.IsTouchOrUltimateOneUpgradeFlow
                            || GlobalState.GetValue<bool>("temp/ReprovisionRequired")
                          )
                        {
                            // The reprovision request is consumed before the save begins, so it
                            // triggers only one provisioning.
                            GlobalState.SetValue("temp/ReprovisionRequired", false);

                            RemoteCommunicator.SaveProvisionInfoCompleted +=
                                new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SaveProvisionInfoCompleted);

                            // "/Discovery.svc" is appended to the address. Units with a hub
                            // firmware version, or with skin "97" or "106", test the hub version,
                            // or the unit firmware when the hub version is empty. Below 4.14.18
                            // per HubUtils, "//svcs" is replaced by "//lb-svcs".
                            string discoveryServerAddress = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress");
                            discoveryServerAddress += "/Discovery.svc";

                            #region Firmware Mapping
                            if (RemoteCommunicator.ActiveUnit.HubFirmwareVersion != string.Empty ||
                                RemoteCommunicator.ActiveUnit.Skin == "97" || RemoteCommunicator.ActiveUnit.Skin == "106")
                            {
                                string versionToResolve = RemoteCommunicator.ActiveUnit.HubFirmwareVersion == string.Empty ?
                                RemoteCommunicator.ActiveUnit.FirmwareVersion :
                                RemoteCommunicator.ActiveUnit.HubFirmwareVersion;

                                if (HubUtils.isFirmwareVersionLessThan_4_14_18(versionToResolve))
                                {
                                    discoveryServerAddress = discoveryServerAddress.Replace("//svcs", "//lb-svcs");
                                }

                            }
                            #endregion

                            StringBuilder sbProvisionInfo = new StringBuilder();
                            sbProvisionInfo.Append("vnd.calbelia.setup/vnd.calbelia.account?provision&provisionInfo=");

                            // DSOperationHelper.CreateJsonString turns each pair into a JSON
                            // member, the members are joined with commas inside braces, and the
                            // object is URL-encoded into the query. Here name and activeRemoteId
                            // go out empty, while GetProvisionData fills ActiveRemoteId.
                            List<KeyValuePair<string, string>> jsonProperties = new List<KeyValuePair<string, string>>();
                            jsonProperties.Add(new KeyValuePair<string, string>("authToken", GlobalState.GetValue<string>("/martiniweb/AuthToken")));
                            jsonProperties.Add(new KeyValuePair<string, string>("accountId", GlobalState.Account.Id.Value.ToString()));
                            jsonProperties.Add(new KeyValuePair<string, string>("discoveryServer", discoveryServerAddress));
                            jsonProperties.Add(new KeyValuePair<string, string>("language", GlobalState.RemoteLanguage));
                            jsonProperties.Add(new KeyValuePair<string, string>("username", GlobalState.Account.Email));
                            jsonProperties.Add(new KeyValuePair<string, string>("mode", modeCurrent));
                            jsonProperties.Add(new KeyValuePair<string, string>("name", string.Empty));
                            jsonProperties.Add(new KeyValuePair<string, string>("activeRemoteId", string.Empty));
                            jsonProperties.Add(new KeyValuePair<string, string>("susChannel", GlobalState.GetValue<string>("/martiniWeb/SUSChannel")));

                           
                            List<string> jsonPropertyStrings = DSOperationHelper.CreateJsonString(jsonProperties);

                            string properties = "{" + string.Join(",", jsonPropertyStrings.ToArray()) + "}";
                            
                            sbProvisionInfo.Append(HttpUtility.UrlEncode(properties));

                            RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                            RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                                         sbProvisionInfo.ToString());
                            RemoteCommunicator.BeginSaveProvisionInfo(RemoteCommunicator.ActiveUnit);
                        }
                        else
                        {
                            // Already provisioned: the conflict-sync flag is cleared and
                            // completion is reported with IsAlreadyProvisioned set.
                            GlobalState.SetValue("martiniWeb/Conflict_Sync_InProgress", false);
                            DSOperationCompletedEventArgs.IsAlreadyProvisioned = true;
                            DSOperationCompletedEventArgs.Success = e.Error == null;
                            if (DSProvisioningCompleted != null)
                            {
                                DSProvisioningCompleted.Invoke(this,
                                    DSOperationCompletedEventArgs);
                            }
                        }
                    }
                    else
                    {
                        RaiseProvisioningCompleted(e);
                    }
                }
                else
                {
                    RaiseProvisioningCompleted(e);
                }
            }
            else
            {
                RaiseProvisioningCompleted(e);
            }
        }

        private void RemoteCommunicator_SaveProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_SaveProvisionInfoCompleted" });
            RemoteCommunicator.SaveProvisionInfoCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SaveProvisionInfoCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                var resp = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonRemoteWriteResponse>();
                // A missing or non-"200" response reports failure.
                if (resp != null && resp.ErrorCode == "200")
                {
                    DSOperationCompletedEventArgs.Success = true;
                }
                else
                {
                    DSOperationCompletedEventArgs.Success = false;
                }
            }
            else
            {
                // A transport error or a missing unit also records the converted remote error on
                // the shared args.
                DSOperationCompletedEventArgs.Success = false;
                DSOperationCompletedEventArgs.Exception =
                    RemoteCommunicator.GetRemoteError(e.Error);
            }
            if (DSProvisioningCompleted != null)
            {
                DSProvisioningCompleted.Invoke(this,
                    DSOperationCompletedEventArgs);
            }
        }

        /// <summary>
        /// RemoteCommunicator_FirmwareUpgradeCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_FirmwareUpgradeCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                 UserEventType.IntentStart,
                 TargetType.JavaScript,
                 SubType.Completed,
                 nameValuePairs:
                    new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_FirmwareUpgradeCompleted" });
            RemoteCommunicator.PostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_FirmwareUpgradeCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                // Success follows the reply code, and an unparsable reply reports false. A
                // transport error or a missing unit ends through RaiseSyncCompleted instead of
                // this event.
                var resp = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (resp != null)
                {
                    if (DSBeginFirmwareUpgradeCompleted != null)
                    {
                        // A new args object is used, so the shared instance's progress and errors
                        // are not sent with this event.
                        DSBeginFirmwareUpgradeCompleted.Invoke(this,
                            new DSOperationCompletedEventArgs() { Success = resp.ErrorCode == "200" });
                    }
                }
                else
                {
                    DSBeginFirmwareUpgradeCompleted.Invoke(this,
                           new DSOperationCompletedEventArgs() { Success = false });
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        /// <summary>
        /// RemoteCommunicator_DSProxyErrorCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_DSProxyErrorCompleted(object sender, DesktopServiceEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                UserEventType.IntentStart,
                TargetType.JavaScript,
                SubType.Completed,
                nameValuePairs:
                   new NameValuePair { Name = "Comment", Value = "DSController: RemoteCommunicator_DSProxyErrorCompleted" });
            RemoteCommunicator.PostResponseCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_DSProxyErrorCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null)
            {
                // Same outcome rules as the firmware handler, reported through
                // DSProxyErrorCompleted with a new args object.
                var resp = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<JsonProvisioningRemoteResponse>();
                if (resp != null)
                {
                    if (DSProxyErrorCompleted != null)
                    {
                        DSProxyErrorCompleted.Invoke(this,
                            new DSOperationCompletedEventArgs() { Success = resp.ErrorCode == "200" });
                    }
                }
                else
                {
                    DSProxyErrorCompleted.Invoke(this,
                           new DSOperationCompletedEventArgs() { Success = false });
                }
            }
            else
            {
                RaiseSyncCompleted(e);
            }
        }

        private void PostResponse()
        {
            // Runs until m_ShouldStop is set. Each pass with a queued body posts its length and
            // blocks until released; a pass with a null or empty queue loops again straight away.
            while (!m_ShouldStop)
            {
                // Losing the active unit ends the loop and reports a failed sync. isProxyAborted
                // forces Success false, because the fresh args carry no error.
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    isProxyAborted = true;
                    RaiseSyncCompleted(new DesktopServiceEventArgs());
                    break;
                }
                StringBuilder PostGetOrPostRequestResponse = null;
                if (m_ResponseQueue != null && m_ResponseQueue.Count > 0)
                {
                    // The dequeue holds the owner's lock object, but the post happens outside the
                    // lock, so the wait in PostContentLength does not hold the lock.
                    lock (m_locker)
                    {
                        PostGetOrPostRequestResponse = m_ResponseQueue.Dequeue();
                    }
                    if (PostGetOrPostRequestResponse != null)
                    {
                        PostContentLength(PostGetOrPostRequestResponse);
                    }
                }
            }
        }

        private void PostContentLength(StringBuilder postGetOrPostRequestResponse)
        {
            // The body is stored for the length handler, which posts it once the unit accepts the
            // length.
            m_PostGetOrPostRequestResponse = postGetOrPostRequestResponse;
            RemoteCommunicator.PostResponseCompleted +=
                new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_PostContentLengthWriteResponseCompleted);

            SafeCallWithActiveUnit(() =>
               {
                  
                   RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                   // The length counts StringBuilder characters; a 250-character body sends
                   // "Content-Length: 250".
                   RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                                "Content-Length: " + postGetOrPostRequestResponse.Length.ToString());
                    
                   RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
               });
            // Blocks the worker until WriteResponse, or a rejected length, sets the event.
            autoResetEvent.WaitOne();
        }

        private void PostProxyFinished(string proxyFinishedUri)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 SubType.Completed,
                                 nameValuePairs:
                                    new NameValuePair { Name = "Comment", Value = "DSController: PostProxyFinished" });
            // Builds "...response?write&sessionId=<session>&responses={\"responses\":[{uri,
            // statusCode}]}", with the members formatted by DSOperationHelper.CreateJsonString.
            // The reply acknowledges the finished request with status "200".
            m_PostGetOrPostRequestResponse = new StringBuilder();
            m_PostGetOrPostRequestResponse.Append("vnd.calbelia.proxy/vnd.calbelia.response?write&sessionId=");
            m_PostGetOrPostRequestResponse.Append(m_SessionID);
            m_PostGetOrPostRequestResponse.Append("&responses=");
            List<KeyValuePair<string, string>> jsonProperties = new List<KeyValuePair<string, string>>();
            jsonProperties.Add(new KeyValuePair<string, string>("uri", proxyFinishedUri));
            jsonProperties.Add(new KeyValuePair<string, string>("statusCode", "200"));
            List<string> jsonPropertyStrings = DSOperationHelper.CreateJsonString(jsonProperties);
            string properties = "{\"responses\":[{" + string.Join(",", jsonPropertyStrings.ToArray()) + "}]}";
            m_PostGetOrPostRequestResponse.Append(properties);

            SafeCallWithActiveUnit(() =>
                {
                    RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                    RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                                 m_PostGetOrPostRequestResponse.ToString());
                    // RemoteCommunicator_SyncCompleted ends the sync once the acknowledgement has
                    // been posted.
                    RemoteCommunicator.PostResponseCompleted +=
                                  new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncCompleted);
                    RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
                });
        }

        private void PostProxyAborted(string proxyAbortedUri)
        {
            ClientSideLogger.Log(TargetOperation.SyncRemote,
                                 UserEventType.IntentStart,
                                 TargetType.JavaScript,
                                 SubType.Completed,
                                 nameValuePairs:
                                    new NameValuePair { Name = "Comment", Value = "DSController: PostProxyAborted" });
            // Sends the same reply shape as PostProxyFinished, also with status "200". Only
            // isProxyAborted, set below, makes the final report a failure.
            m_PostGetOrPostRequestResponse = new StringBuilder();
            m_PostGetOrPostRequestResponse.Append("vnd.calbelia.proxy/vnd.calbelia.response?write&sessionId=");
            m_PostGetOrPostRequestResponse.Append(m_SessionID);
            m_PostGetOrPostRequestResponse.Append("&responses=");
            List<KeyValuePair<string, string>> jsonProperties = new List<KeyValuePair<string, string>>();
            jsonProperties.Add(new KeyValuePair<string, string>("uri", proxyAbortedUri));
            jsonProperties.Add(new KeyValuePair<string, string>("statusCode", "200"));
            List<string> jsonPropertyStrings = DSOperationHelper.CreateJsonString(jsonProperties);
            string properties = "{\"responses\":[{" + string.Join(",", jsonPropertyStrings.ToArray()) + "}]}";
            m_PostGetOrPostRequestResponse.Append(properties);

            SafeCallWithActiveUnit(() =>
            {
                RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
                RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                             m_PostGetOrPostRequestResponse.ToString());
                // Set only when the unit is present; without a unit, SafeCallWithActiveUnit
                // reports the failure itself.
                isProxyAborted = true;
                RemoteCommunicator.PostResponseCompleted +=
                              new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_SyncCompleted);
                RemoteCommunicator.BeginPostResponse(RemoteCommunicator.ActiveUnit);
            });
        }

        /// <summary>
        /// Central end of a sync chain: it settles Success and Exception, stops the worker and
        /// raises OnDSSyncCompleted when it has subscribers.
        /// </summary>
        private void RaiseSyncCompleted(DesktopServiceEventArgs e)
        {
            // An abort overrides the error check and is consumed, so the next completion reports
            // from e.Error again.
            if (isProxyAborted)
            {
                DSOperationCompletedEventArgs.Success = false;
                isProxyAborted = false;
            }
            else
            {
                DSOperationCompletedEventArgs.Success = e.Error == null;
            }
            // Stops the worker loop, but a worker blocked in PostContentLength only notices after
            // it is released.
            m_ShouldStop = true;
            if (e.Error != null)
            {
                DSOperationCompletedEventArgs.Exception = RemoteCommunicator.GetRemoteError(e.Error);
            }
            if (OnDSSyncCompleted != null)
            {
                // In Sync, the current item is marked Completed and attached, so the final event
                // shows the last content handled.
                if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                {
                    if (m_CurrentDownloadContentDetail != null)
                    {
                        SetCurrentDowloadContentDetail(m_CurrentDownloadContentDetail.ContentType, DownloadContentStatus.Completed);
                        DSOperationCompletedEventArgs.DownloadContentDetail = m_CurrentDownloadContentDetail;
                    }
                }
                OnDSSyncCompleted.Invoke(this, DSOperationCompletedEventArgs);
            }
        }

        private void RaiseConfigChangeCompleted(DesktopServiceEventArgs e)
        {
            // Success comes only from the transport error.
            DSOperationCompletedEventArgs.Success = e.Error == null;
            if (e.Error != null)
            {
                DSOperationCompletedEventArgs.Exception = RemoteCommunicator.GetRemoteError(e.Error);
            }
            if (OnDSSaveConfigChangeCompleted != null)
            {
                OnDSSaveConfigChangeCompleted.Invoke(this, DSOperationCompletedEventArgs);
            }
        }

        private void RaiseDSSyncProgressChanged(bool statusUpdateRequired, int progressPercentage = 0)
        {
            // Progress only grows while it is under 90, so it can pass 90: 88 plus 5 gives 93,
            // after which nothing more is added. Calls with the default 0 re-announce the current
            // value.
            if (DSOperationCompletedEventArgs.ProgressPercentage < 90)
            {
                DSOperationCompletedEventArgs.ProgressPercentage = DSOperationCompletedEventArgs.ProgressPercentage + progressPercentage;
            }

            if (OnDSSyncProgressChanged != null)
            {
                if (backgroundOperationType == BackgroundWorkerOperationType.Sync)
                {
                    if (statusUpdateRequired)
                    {
                        DSOperationCompletedEventArgs.DownloadContentDetail = this.m_CurrentDownloadContentDetail;
                    }
                    else
                    {
                        DSOperationCompletedEventArgs.DownloadContentDetail = null;
                    }
                }
                // Success is forced to false on every progress event, and the shared args keep
                // that value until a later completion sets it.
                DSOperationCompletedEventArgs.Success = false;
                OnDSSyncProgressChanged.Invoke(this, DSOperationCompletedEventArgs);
            }
        }

        private void RaiseProvisioningCompleted(DesktopServiceEventArgs e)
        {
            // Called only when provisioning ends before any save. With no transport error it
            // reports Success true.
            DSOperationCompletedEventArgs.Success = e.Error == null;
            if (e.Error != null)
            {
                DSOperationCompletedEventArgs.Exception = RemoteCommunicator.GetRemoteError(e.Error);
            }
            if (DSProvisioningCompleted != null)
            {
                DSProvisioningCompleted.Invoke(this,
                    DSOperationCompletedEventArgs);
            }
        }

        private void SetDownloadContentDetail(ICollection<DSRequest> dsRequests)
        {
            // The "harmony:" test runs first, so a batch with both kinds of GET counts as
            // BasicSettings, and it does not replace Favorites already recorded. A batch with
            // neither kind leaves the detail unchanged.
            if (dsRequests.Any(request => request.Verb.ToUpper().Equals("GET") && request.URI.Contains("harmony:")))
            {
                if (m_CurrentDownloadContentDetail == null || m_CurrentDownloadContentDetail.ContentType != ContentType.Favorites)
                {
                    SetCurrentDowloadContentDetail(ContentType.BasicSettings, DownloadContentStatus.Downloading);
                }
            }
            else if (dsRequests.Any(request => request.Verb.ToUpper().Equals("GET") && request.URI.Contains("content:")))
            {
                SetCurrentDowloadContentDetail(ContentType.Favorites, DownloadContentStatus.Downloading);
            }
        }

        private void SetCurrentDowloadContentDetail(ContentType contentType, DownloadContentStatus status)
        {
            // Creates the detail on first use and updates its type and status without raising any
            // progress event.
            if (m_CurrentDownloadContentDetail == null)
            {
                m_CurrentDownloadContentDetail = new DownloadContentDetail();
            }
            if (m_CurrentDownloadContentDetail.ContentType != contentType)
            {
                m_CurrentDownloadContentDetail.ContentType = contentType;
            }
            m_CurrentDownloadContentDetail.DownloadContentStatus = status;
        }

        private void SetCurrentDowloadContentDetailStatus(DownloadContentStatus status)
        {
            // Does nothing without a current detail or when the status is unchanged, so marking
            // the same status twice raises one event. A change raises progress with a zero
            // increment and the detail attached.
            if (m_CurrentDownloadContentDetail != null && m_CurrentDownloadContentDetail.DownloadContentStatus != status)
            {
                m_CurrentDownloadContentDetail.DownloadContentStatus = status;
                RaiseDSSyncProgressChanged(true);
            }
        }

        #endregion

        private void SafeCallWithActiveUnit(Action action)
        {
            // Locking the communicator makes the null check and the action one step for any code
            // that also locks it. With no active unit, the worker is stopped and OnDSSyncCompleted
            // reports failure.
            lock (RemoteCommunicator)
            {
                if (RemoteCommunicator.ActiveUnit == null)
                {
                    m_ShouldStop = true;
                    DSOperationCompletedEventArgs.Success = false;
                    if (OnDSSyncCompleted != null)
                    {
                        OnDSSyncCompleted.Invoke(this,
                            DSOperationCompletedEventArgs);
                    }
                }
                else
                {
                    action();
                }
            }
        }

        /// <summary>
        /// Provision the Remote specifying the RemoteMode.
        /// </summary>
        /// <param name="hubRemoteId"></param>
        /// <param name="remoteMode"></param>
        public void ProvisionRemoteWithMode(long? hubRemoteId, RemoteMode remoteMode = RemoteMode.Master)
        {
            // ActiveUnit is dereferenced directly, without SafeCallWithActiveUnit, so it must be
            // set before this call.
            StringBuilder sbProvisionInfo = new StringBuilder();
            sbProvisionInfo.Append("vnd.calbelia.setup/vnd.calbelia.account?provision&provisionInfo=");
            ProvisionInfo provisionInfo = GetProvisionData(hubRemoteId, remoteMode);
            // Blanks the remote name that GetProvisionData filled in, so HubName goes out empty.
            provisionInfo.HubName = string.Empty;

            // DictionaryToJson serializes the ProvisionInfo, and the result is URL-encoded into
            // the query.
            sbProvisionInfo.Append(HttpUtility.UrlEncode(provisionInfo.DictionaryToJson()));

            RemoteCommunicator.ActiveUnit.Properties = new Dictionary<string, String>();
            RemoteCommunicator.ActiveUnit.Properties.Add("provision_info",
                                                         sbProvisionInfo.ToString());
            RemoteCommunicator.SaveProvisionInfoCompleted += new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_ProvisionRemoteAsSurfaceCompleted);
            RemoteCommunicator.BeginSaveProvisionInfo(RemoteCommunicator.ActiveUnit);
        }

        /// <summary>
        /// Event Handler for ProvisionRemote
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_ProvisionRemoteAsSurfaceCompleted(object sender, DesktopServiceEventArgs e)
        {
            RemoteCommunicator.SaveProvisionInfoCompleted -= new EventHandler<DesktopServiceEventArgs>(RemoteCommunicator_ProvisionRemoteAsSurfaceCompleted);
            if (e.Error == null && RemoteCommunicator.ActiveUnit != null && RemoteCommunicator.ActiveUnit.Properties != null && RemoteCommunicator.ActiveUnit.Properties.ContainsKey("Response"))
            {

                Calbelia.Harmony.Web.Library.Models.RemoteUpdate.JsonRemoteWriteResponse resp = RemoteCommunicator.ActiveUnit.Properties["Response"].JsonToType<Calbelia.Harmony.Web.Library.Models.RemoteUpdate.JsonRemoteWriteResponse>();
                // A null parse is reported with code 202 and a fixed message. Any code other than
                // "200" reports failure, and a "202" response also sets the exception.
                if (resp == null)
                {
                    DSOperationCompletedEventArgs.Success = false;
                    DSOperationCompletedEventArgs.Exception = CreateDSError("Response is null/invalid in SaveProvisionInfo Call", "202");
                }
                else if (resp.ErrorCode == "200")
                {
                    DSOperationCompletedEventArgs.Success = true;
                }
                else if (resp.ErrorCode == "202")
                {
                    DSOperationCompletedEventArgs.Success = false;
                    DSOperationCompletedEventArgs.Exception = CreateDSError((resp.ErrorMessage) ?? String.Empty, resp.ErrorCode);
                    if (!string.IsNullOrEmpty(resp.ErrorCode))
                    {
                        DSOperationCompletedEventArgs.Exception.ErrorCode = Convert.ToInt32(resp.ErrorCode);
                    }
                }
                else
                {
                    DSOperationCompletedEventArgs.Success = false;
                }
            }
            else
            {
                // A missing unit, missing properties or a missing "Response" entry lands here as
                // well as a transport error.
                DSOperationCompletedEventArgs.Success = false;
                DSOperationCompletedEventArgs.Exception =
                    RemoteCommunicator.GetRemoteError(e.Error);
            }
            if (DSProvisioningCompleted != null)
            {
                DSProvisioningCompleted.Invoke(this, DSOperationCompletedEventArgs);
            }
        }

        private DsErrorDescription CreateDSError(string errorMessage, string errorCode = null)
        {
            // Convert.ToInt32 turns a null code into 0 and throws FormatException for non-numeric
            // text; "202" becomes 202.
            return new DsErrorDescription
            {
                ErrorCode = Convert.ToInt32(errorCode),
                Line1 = errorMessage
            };
        }

        /// <summary>
        /// Collects the data needed for provisioning the remote
        /// </summary>
        private ProvisionInfo GetProvisionData(long? hubRemoteId,RemoteMode remoteMode)
        {
            var authtoken = GlobalState.GetValue<string>("/martiniweb/AuthToken");
            string discoveryServerAddress = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress");
            discoveryServerAddress += "/Discovery.svc";

            #region Firmware Mapping
            // Applies the same discovery-address rule as the provisioning-info handler.
            if (RemoteCommunicator.ActiveUnit.HubFirmwareVersion != string.Empty || RemoteCommunicator.ActiveUnit.Skin == "97" || RemoteCommunicator.ActiveUnit.Skin == "106")
            {
                string versionToResolve = RemoteCommunicator.ActiveUnit.HubFirmwareVersion == string.Empty ?
                RemoteCommunicator.ActiveUnit.FirmwareVersion :
                RemoteCommunicator.ActiveUnit.HubFirmwareVersion;

                if (HubUtils.isFirmwareVersionLessThan_4_14_18(versionToResolve))
                {
                    discoveryServerAddress = discoveryServerAddress.Replace("//svcs", "//lb-svcs");
                }

            }
            #endregion

            // A positive hubRemoteId wins; otherwise the active remote's Id is used, and with
            // neither, 0 leaves ActiveRemoteId empty. For example, null with active remote Id 42
            // gives "42", and -1 with no active remote gives "".
            long hubRemoteIDValue = 0;
            long? test = hubRemoteId;
            if ( test.HasValue && test > 0)
                hubRemoteIDValue = hubRemoteId.Value;
            else if (GlobalState.ActiveRemote != null)
                hubRemoteIDValue = Convert.ToInt64(GlobalState.ActiveRemote.Id.Value);
           // The remote name falls back to empty when there is no active remote or no remote
           // properties.
           String RemoteName = (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.RemoteProperties != null) ? GlobalState.ActiveRemote.RemoteProperties.RemoteName : String.Empty;

            ProvisionInfo provisionInfo = new ProvisionInfo();
            provisionInfo.ActiveRemoteId = hubRemoteIDValue > 0 ? hubRemoteIDValue.ToString() : string.Empty;
            provisionInfo.AccountId = GlobalState.Account.Id.Value.ToString();
            provisionInfo.AuthToken = authtoken;
            provisionInfo.DiscoveryServer = discoveryServerAddress;
            provisionInfo.Language = GlobalState.RemoteLanguage;
            // Mode is the enum's numeric value as text.
            provisionInfo.Mode = ((int)remoteMode).ToString();
            provisionInfo.Username = GlobalState.Account.Email;
            provisionInfo.Email = GlobalState.Account.Email;
            provisionInfo.SUSChannel = GlobalState.GetValue<string>("/martiniWeb/SUSChannel");
            provisionInfo.HubName = RemoteName;

            return provisionInfo;
        }
    }
}
