/*
 * Connects the web UI to the desktop service client for one connected remote. Begin and Save
 * methods check for an active unit, set the busy flag and hand the request either to
 * IDesktopServiceClient or to RemoteCommunicatorCoordinator. The matching
 * DesktopServiceClient_*Completed handlers clear the flag and re-raise the result on this object's
 * own events. Unit detection, initialization and disconnection events keep ActiveUnit and the
 * presence flags current, and a global status lookup chooses between UnitInitialized and
 * UnitBlocked. Sync, save-provision-info and simple-post replies with errorCode 202 are resent
 * after a 15 second wait, up to four times, and subscribers of the public completion events are
 * recorded per operation for audit logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Driver.Utility.WiFi;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.Resources;
using Newtonsoft.Json.Linq;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;
using OperationCanceledException = Calbelia.Harmony.Web.Driver.Operation.OperationCanceledException;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// [Singleton] makes the Ninject container hand out one shared instance, so the busy flag, the
    /// active unit, the 202 retry counter and the subscription records are shared by every consumer
    /// that resolves this type.
    /// </summary>
    [Singleton]
    public class RemoteCommunicator : IRemoteCommunicator
    {
        /// <summary>
        /// Signature of RemoteOperationComplete, which reports coordinator-driven operations and
        /// the canceled completion that CancelOperation raises when nothing is running.
        /// </summary>
        public delegate void RemoteOperationCompleteEventHandler(object sender, RemoteOperationCompleteEventArgs e);
        /// <summary>
        /// Signature of RemoteOperationProgressChanged; the progress value comes from the desktop
        /// service client's OperationInProgress event.
        /// </summary>
        public delegate void RemoteOperationProgressEventHandler(object sender, RemoteOperationProgressEventArgs e);
        /// <summary>
        /// Signature of UnitPlugged, raised when a unit whose skin is not in UnsupportedSkins is
        /// detected.
        /// </summary>
        public delegate void RemoteUnitPluggedEventHandler(object sender, RemotePluggedEventArgs e);

        private readonly static object remoteOperationEventsSynchronizationObject = new object();
        /// <summary>
        /// Static lock taken by every request method, so requests from any instance and any thread
        /// are issued one at a time. Completion handlers don't take it, which lets a 202 retry call
        /// back into a Begin method from inside a completion without deadlocking.
        /// </summary>
        private readonly static object remoteOperationSynchronizationObject = new object();
        /// <summary>
        /// When true, ActiveUnit returns MockedUnit instead of the detected unit,
        /// CancelCurrentOperation only logs, and BeginSimplePostResponse sends its request through
        /// browser script instead of the desktop service. The field is static and public, so
        /// setting it changes every instance at once.
        /// </summary>
        public static Boolean IsOOH = false;
        public static String cloudeUrl;
        /// <summary>
        /// Count of 202 retries so far. One counter serves the sync, save-provision-info and
        /// simple-post retry paths, and Is202Error stops reporting 202 once it reaches 4.
        /// </summary>
        int retry202Count = 0;
        /// <summary>
        /// Units with these skin values are ignored by the detection, initialization and
        /// disconnection handlers.
        /// </summary>
        private static List<string> UnsupportedSkins = new List<string>() { "113", "114" };
        /// <summary>
        /// Unit returned by ActiveUnit while IsOOH is true, so the null checks on ActiveUnit pass
        /// in that mode.
        /// </summary>
        public IUnit MockedUnit = new OOHUnit();
        /// <summary>
        /// Receives browser script callbacks in the IsOOH path; every SimplePostResponseCompleted
        /// subscriber is also attached to its SimplePostResponseCompleted event.
        /// </summary>
        private cloudScriptHandler ScriptHandler = new cloudScriptHandler();

        /// <summary>
        /// Request properties kept by BeginSimplePostResponse so that a 202 retry can put them back
        /// on ActiveUnit before resending.
        /// </summary>
        private Dictionary<string, string> m_SimplePostResponseProperties_for_handle_202;
        /// <summary>
        /// Request properties kept by BeginSaveProvisionInfo for its 202 retry; set to null once
        /// that operation completes.
        /// </summary>
        private Dictionary<string, string> m_ProvisionInfo_for_handle_202;
        /// <summary>
        /// Properties of the active unit recorded by StartOperation just before the request goes to
        /// the coordinator.
        /// </summary>
        private Dictionary<string, string> m_OperationProperties_for_handle_202;
        /// <summary>
        /// Operation type recorded by StartOperation alongside the property snapshot; stays None
        /// until the first StartOperation call.
        /// </summary>
        private RemoteOperationType CurrentStartOperation_for_handle_202 = RemoteOperationType.None;

        /// <summary>
        /// Assigning the DesktopServiceClient property, not the field, is what registers the client
        /// event handlers and starts unit monitoring. The coordinator is created afterwards on the
        /// same client, and its two events are hooked last.
        /// </summary>
        [Inject]
        public RemoteCommunicator(IDesktopServiceClient desktopServiceClient)
        {
            DesktopServiceClient = desktopServiceClient;
            m_RemoteCommunicatorCoordinator = new RemoteCommunicatorCoordinator(desktopServiceClient);
            RegisterForRemoteCommunicatorCoordinatorEvents();
        }

        /// <summary>
        /// Records, per operation, which objects subscribed to the public completion events. Each
        /// entry pairs the handler target's type name with the target object. Only AuditEvent,
        /// HasLiveSubscribers and the add/remove accessors read or change it.
        /// </summary>
        private SynchronizedDictionary<RemoteOperationType, List<KeyValuePair<string, object>>> SubscriptionList = new SynchronizedDictionary<RemoteOperationType, List<KeyValuePair<string, object>>>();

        private IDesktopServiceClient m_DesktopServiceClient;
        /// <summary>
        /// Setting this adds this class's handlers to the client's events and then calls
        /// StartRemoteMonitoring. Because += is used, assigning the same client twice would
        /// subscribe every handler twice.
        /// </summary>
        private IDesktopServiceClient DesktopServiceClient
        {
            get
            {
                return m_DesktopServiceClient;
            }
            set
            {
                m_DesktopServiceClient = value;
                RegisterForDesktopServiceClientEvents();
                StartRemoteMonitoring();
            }

        }

        /// <summary>
        /// Filled by Ninject property injection after construction; used to fetch the global status
        /// of a newly initialized unit.
        /// </summary>
        [Inject]
        public IRemoteServiceHelper RemoteServiceHelper
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the operation in progress, or empty. CancelCurrentOperation parses it back into
        /// a RemoteOperationType, so a cancel only works while it holds one of that enum's names.
        /// </summary>
        public string CurrentOperation
        {
            get;
            private set;
        }

        /// <summary>
        /// Last global status seen for the unit. It backs ErrorDetectingRemote, IsRemoteLocked and
        /// IsRemoteBanished. GetGlobalRemoteStatusCompleted sets it, an initialization error sets
        /// it to Error, and a disconnect resets it to None.
        /// </summary>
        private GlobalRemoteStatus m_currentRemoteStatus = GlobalRemoteStatus.None;

        /// <summary>
        /// Runs operations started through StartOperation and reports them through OperationStarted
        /// and OperationCompleted. This class re-raises those as RemoteOperationStarted and
        /// RemoteOperationComplete.
        /// </summary>
        protected RemoteCommunicatorCoordinator m_RemoteCommunicatorCoordinator;

        #region Desktop Services Interaction

        /// <summary>
        /// Starts a coordinator-driven operation on the active unit. Operating stays true until
        /// RaiseRemoteOperationComplete clears it when the coordinator reports completion. If
        /// starting throws, the flag is cleared and the failure is rethrown as ApplicationException
        /// with code RemoteExceptionOccurred.
        /// </summary>
        public void StartOperation(RemoteOperationType operationName)
        {
            lock (remoteOperationSynchronizationObject)
            {
                // Checked before Operating is set, so a missing remote throws without marking the
                // communicator busy.
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to perform: " + operationName.ToString();
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:StartOperation - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:StartOperation" }, new NameValuePair { Name = "Operation Name", Value = operationName.ToString() });
                    // Operating and CurrentOperation are set before the coordinator call, so any
                    // OperationStarted handler that runs during the call already sees the
                    // communicator as busy.
                    Operating = true;
                    CurrentOperation = operationName.ToString();
                    CurrentStartOperation_for_handle_202 = operationName;
                    m_OperationProperties_for_handle_202 = ActiveUnit.Properties;
                    m_RemoteCommunicatorCoordinator.StartOperation(operationName, ActiveUnit);
                }
                catch (Exception exception)
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:StartOperation threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });


                    Operating = false;
                    // The original message is carried into CustomMessage; the inner exception and
                    // stack trace survive only in the log entry above.
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Cancels whatever CurrentOperation names. With IsOOH set, the call is only logged. An
        /// empty CurrentOperation means nothing is cancelled and no event is raised. The parse
        /// ignores case, so "SyncRemote" and "syncRemote" give the same member, while a name
        /// outside RemoteOperationType makes Enum.Parse throw ArgumentException.
        /// </summary>
        public void CancelCurrentOperation()
        {
            if (!IsOOH)
            {
                ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:CancelCurrentOperation" });
                if (!string.IsNullOrEmpty(this.CurrentOperation))
                {
                    this.CancelOperation((RemoteOperationType)Enum.Parse(typeof(RemoteOperationType), this.CurrentOperation, true));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "CancelCurrentOperation Ignore" });
            }
        }

        /// <summary>
        /// When nothing is running, no request reaches the coordinator. A canceled completion with
        /// progress 100 is raised instead, so listeners waiting on RemoteOperationComplete are
        /// still released. Otherwise the coordinator cancels its own current operation;
        /// operationName is only logged and does not choose what gets cancelled.
        /// </summary>
        public void CancelOperation(RemoteOperationType operationName)
        {
            if (!Operating)
            {
                // The same text is passed as the exception message and as errorMessage;
                // RaiseRemoteOperationComplete prefers the exception's message, so subscribers see
                // it either way.
                RaiseRemoteOperationComplete(new OperationCanceledException("DS5004::Operation is canceled by user."), "DS5004::Operation is canceled by user.", string.Empty, 100);
                return;
            }

            // With Operating true but no active unit, the method returns without cancelling or
            // raising anything.
            if (ActiveUnit != null)
            {
                try
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:CancelOperation" }
                        , new NameValuePair { Name = "Operation", Value = operationName.ToString() });
                    m_RemoteCommunicatorCoordinator.CancelCurrentOperation();
                    // CurrentOperation is cleared at once, but Operating is left set; only a later
                    // completion or the catch below clears it.
                    CurrentOperation = string.Empty;
                }
                catch (Exception exception)
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:CancelOperation threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    Operating = false;
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        public bool IsOperationBeingCanceled
        {
            get { return m_RemoteCommunicatorCoordinator.IsOperationBeingCanceled; }
        }

        /// <summary>
        /// Turns a desktop-service exception into UI text. The error code parsed from the exception
        /// picks a resource key, and the strings are read from Engine_RemoteCommunicator_Errors
        /// under that key plus "_Row1", "_Row2" and "_LearnMore". Each lookup has its own guard, so
        /// a missing Row2 or LearnMore entry leaves only that field empty.
        /// </summary>
        public DsErrorDescription GetRemoteError(Exception dsException)
        {
            DsErrorDescription errorDescription = new DsErrorDescription();
            errorDescription.NativeException = dsException;
            // Line1 and Line2 also start empty, so a description always has non-null text fields
            // even when every lookup fails.
            errorDescription.HelpDocumentId = ""; // default is empty, remains empty if no key to resources is specified
            errorDescription.Line1 = "";
            errorDescription.Line2 = "";


            // Parse error text and map to resource string; ex. '1:2D040001:There was an unexpected operation...' => 'OperationFailedUnexpectedly1'
            // Note: First digit is table id and signifies strings related to a specific error code (desktop service version dependent)
            string errorCode = DsErrorCodes.ParseErrorCode(dsException);
            // The key is looked up even when no code was parsed; only the log entry differs
            // between the two cases.
            string remoteErrorKey = DsErrorToWebErrorMap.GetRemoteErrorKey(errorCode);
            errorDescription.DsErrorKey = remoteErrorKey;

            // The parsed code, the exception message and the inner exception's stack trace are
            // logged when a code exists; otherwise only the failure to resolve a code is logged.
            if (errorCode != null)
            {
                ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                    , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetRemoteError" }
                    , new NameValuePair { Name = "DSErrorCode", Value = errorCode }
                    , new NameValuePair { Name = "DSErrorMessage", Value = dsException.Message }
                    , new NameValuePair { Name = "DSErrorInnerException", Value = dsException.InnerException == null ? string.Empty : dsException.InnerException.StackTrace }
                    );
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                    , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetRemoteError - could not resolve DsErrorCode" }
                    );
            }


            // A null key skips all resource lookups and leaves Buttons and ShowDialog at their
            // defaults, with Line1 set to "Unknown error".
            if (remoteErrorKey != null)
            {
                try
                {
                    // For key K this reads resource "K_Row1". If the lookup throws, Line1 names
                    // the missing resource, so the gap shows up in the UI instead of as an empty
                    // message.
                    errorDescription.Line1 = Engine_RemoteCommunicator_Errors.ResourceManager.GetString(remoteErrorKey + "_Row1", Engine_RemoteCommunicator_Errors.Culture);
                }
                catch
                {
                    errorDescription.Line1 = "cannot find string resource " + remoteErrorKey + "_Row1";
                }

                try
                {
                    // We don't want row2 of the error message for communication issue.
                    if (remoteErrorKey != RemoteErrorKeys.Communication)
                    {
                        errorDescription.Line2 = Engine_RemoteCommunicator_Errors.ResourceManager.GetString(remoteErrorKey + "_Row2", Engine_RemoteCommunicator_Errors.Culture);
                    }
                }
                catch
                {
                }

                try
                {
                    // A missing LearnMore entry leaves HelpDocumentId at the empty default set at
                    // the start.
                    errorDescription.HelpDocumentId = Engine_RemoteCommunicator_Errors.ResourceManager.GetString(remoteErrorKey + "_LearnMore", Engine_RemoteCommunicator_Errors.Culture);
                }
                catch
                {
                }

                // Buttons and dialog mode come from the parsed code, and are filled in only when a
                // key was found.
                errorDescription.Buttons = GetUIButtons(errorCode);
                errorDescription.ShowDialog = DsErrorCodes.GetShowErrorAsDialog(errorCode);
            }
            else
            {
                errorDescription.Line1 = "Unknown error";
            }

            return errorDescription;
        }

        /// <summary>
        /// Delegates to DsErrorCodes; RaiseRemoteOperationComplete uses the result to decide
        /// whether a failed operation also means the unit is gone.
        /// </summary>
        public bool IsRemoteDisconnectedDuringOperation(Exception ex)
        {
            return DsErrorCodes.IsRemoteDisconnectedDuringOperation(ex);
        }

        /// <summary>
        /// Shows the steps shared by most of the Begin methods that follow. Take the static lock,
        /// throw RemoteNotConnectedException when no unit is active, set Operating and
        /// CurrentOperation, then make the asynchronous client call. A synchronous failure is
        /// audited, clears Operating and is rethrown as ApplicationException. Success leaves
        /// Operating true until the matching completion handler clears it.
        /// </summary>
        public void BeginFirmwareUpdatePatch()
        {
            lock (remoteOperationSynchronizationObject)
            {
                // The unit check comes before Operating is set, so a missing remote throws without
                // leaving the communicator busy.
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to start firmware update patch";
                    ClientSideLogger.Log(TargetOperation.FirmwareUpatePatch, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginFirmwareUpdatePatch - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    Operating = true;
                    CurrentOperation = RemoteOperationType.firmwarePatch.ToString();
                    this.DesktopServiceClient.BeginFirmwareUpdatePatch(ActiveUnit);
                }
                catch (Exception exception)
                {
                    // AuditEvent runs while CurrentOperation still holds this operation's name, so
                    // the audit log shows which operation failed and which subscribers were
                    // recorded at that moment.
                    AuditEvent(TargetOperation.FirmwareUpatePatch);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.FirmwareUpatePatch, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginFirmwareUpdatePatch threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Same steps as BeginFirmwareUpdatePatch. DesktopServiceClient_FactoryResetCompleted
        /// raises FactoryResetCompleted with the client's sender, not this object.
        /// </summary>
        public void BeginFactoryReset()
        {
            lock (remoteOperationSynchronizationObject)
            {
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to start factory reset";
                    ClientSideLogger.Log(TargetOperation.WifiDirect, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginFactoryReset - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    Operating = true;
                    CurrentOperation = RemoteOperationType.factoryReset.ToString();
                    this.DesktopServiceClient.BeginFactoryReset(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.WifiDirect);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.WifiDirect, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginFactoryReset threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

      

        /// <summary>
        /// Requests the list of WiFi networks the remote can see. The result arrives through
        /// GetAvailableWifiNetworksCompleted, whose handler clears Operating and passes on the
        /// client's sender.
        /// </summary>
        public void BeginGetAvailableWifiNetworks()
        {
            lock (remoteOperationSynchronizationObject)
            {
                // State is marked busy before the unit check. Both failure paths clear
                // Operating again before throwing.
                Operating = true;
                CurrentOperation = RemoteOperationType.getAvailableWifiNetworks.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to get available Wifi networks";
                    ClientSideLogger.Log(TargetOperation.WifiGetAvailable, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetAvailableWifiNetworks - " + comment });
                    Operating = false;
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    // Called only after the unit check passed, so this is the single path that can
                    // leave Operating set until the completion handler clears it.
                    this.DesktopServiceClient.BeginGetAvailableWifiNetworks(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.WifiGetAvailable);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.WifiGetAvailable, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetAvailableWifiNetworks threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

     

        /// <summary>
        /// Writes two error-level log entries for diagnostics: the name of the current operation,
        /// and a flat list of every recorded subscriber. Each subscriber adds "OperationName :
        /// &lt;op&gt;;&lt;pair&gt;,", where &lt;pair&gt; is the KeyValuePair's own ToString of
        /// (type name, target), for example "[SyncPage, ...]".
        /// </summary>
        public void AuditEvent(TargetOperation operationName)

        {
            string liveHandlers = string.Empty;
            // Dump the live handlers for reference
            foreach (RemoteOperationType operation in SubscriptionList.Keys)
            {
                var handlerList = SubscriptionList[operation];

                if (handlerList != null && handlerList.Count > 0)
                {
                    foreach (KeyValuePair<string, object> handler in handlerList)
                    {
                        // Entries are appended one after another, each ending in a comma; when no
                        // subscriber is recorded, the Live Handler value is empty.
                        liveHandlers += "OperationName : " + operation + ";" + handler + ",";

                    }
                }
            }
            ClientSideLogger.Log(operationName, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                , new NameValuePair { Name = "Comment", Value = "Operation in progress : " + this.CurrentOperation });


            ClientSideLogger.Log(operationName, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                   , new NameValuePair { Name = "Comment", Value = "Following operation handlers are live" }
                   , new NameValuePair { Name = "Live Handler", Value = liveHandlers });


        }
        /// <summary>
        /// Unlike the other Begin methods, this one does nothing while another operation is
        /// running, so a status poll never overlaps a request in flight. In that case the caller
        /// gets no exception, and no completion can follow because no client call was made.
        /// </summary>
        public void BeginGetWifiNetworkStatus()
        {
            lock (remoteOperationSynchronizationObject)
            {
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to get available Wifi networks";
                    ClientSideLogger.Log(TargetOperation.GetWifiNetworkStatus, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginGetWifiNetworkStatus - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                // The unit check still comes first, so a missing remote throws even while another
                // operation is running.
                if (!this.Operating)
                {
                    try
                    {
                        Operating = true;
                        CurrentOperation = RemoteOperationType.getWifiNetworkStatus.ToString();
                        this.DesktopServiceClient.BeginGetWifiNetworkStatus(ActiveUnit);
                    }
                    catch (Exception exception)
                    {
                        AuditEvent(TargetOperation.GetWifiNetworkStatus);
                        Operating = false;
                        ClientSideLogger.Log(TargetOperation.GetWifiNetworkStatus, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                            , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginGetWifiNetworkStatus threw an exception" }
                            , new NameValuePair { Name = "Exception", Value = exception.Message }
                            , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                            , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                        throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                    }
                }
            }
        }

        /// <summary>
        /// Starts a sync on the remote. Its completion handler calls this method again after a 15
        /// second wait when the reply has errorCode 202. Starting from a counter of 0, one call can
        /// therefore lead to up to five requests before SyncRemoteCompleted is raised.
        /// </summary>
        public void BeginSyncRemote()
        {
            lock (remoteOperationSynchronizationObject)
            {
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to start sync";
                    ClientSideLogger.Log(TargetOperation.SyncRemote, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginSyncRemote - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    Operating = true;
                    CurrentOperation = RemoteOperationType.syncRemote.ToString();
                    this.DesktopServiceClient.BeginSyncRemote(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.SyncRemote);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.SyncRemote, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginSyncRemote threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Same request steps; GetDeviceInfoCompleted passes on the client's result with this
        /// object as sender.
        /// </summary>
        public void BeginGetDeviceInfo()
        {
            lock (remoteOperationSynchronizationObject)
            {
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to start get device info";
                    ClientSideLogger.Log(TargetOperation.GetDeviceInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginGetDeviceInfo - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    Operating = true;
                    CurrentOperation = RemoteOperationType.getDeviceInfo.ToString();
                    this.DesktopServiceClient.BeginGetDeviceInfo(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.GetDeviceInfo);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.GetDeviceInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginGetDeviceInfo threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Writes WiFi credentials by replacing ActiveUnit.Properties with the four keys ssid,
        /// encryption, user and password, then asking the client to save that unit. Because the
        /// whole dictionary is replaced, no earlier entries remain on the unit when the client
        /// reads it.
        /// </summary>
        public void SaveWifiNetworkSettings(WifiNetwork wifiNetwork)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.saveWifiNetworkSettings.ToString();

                // A null network throws InvalidOperationException rather than
                // RemoteNotConnectedException, and is checked before the unit.
                if (wifiNetwork == null)
                {
                    var comment = "The given WiFi network settings object is null";
                    ClientSideLogger.Log(TargetOperation.WifiSetSettings, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveWifiNetworkSettings - " + comment });
                    throw new InvalidOperationException(comment);
                }

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to save unit properties";
                    ClientSideLogger.Log(TargetOperation.WifiSetSettings, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveWifiNetworkSettings - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    // Only the SSID and the security type are logged; the password is not.
                    ClientSideLogger.Log(TargetOperation.WifiSetSettings, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "WifiSettings:SSID", Value = wifiNetwork.SSID }, new NameValuePair { Name = "WifiSettings:SecurityType", Value = wifiNetwork.SecurityType.ToString() });

                    // encryption holds WiFiNetworkResultParser's string form of the security type,
                    // user is always empty, and password may be adjusted by ManipulatePassword for
                    // some skins.
                    ActiveUnit.Properties = new Dictionary<string, string>
                        {
                            { "ssid", wifiNetwork.SSID },
                            { "encryption", WiFiNetworkResultParser.SetSecurityType(wifiNetwork.SecurityType) },
                            { "user", string.Empty },
                            { "password", ManipulatePassword(wifiNetwork.SecurityType, wifiNetwork.Password) }
                        };

                    // The client reads the credentials from the unit's Properties, which is why
                    // they are put there first.
                    this.DesktopServiceClient.SaveWifiNetworkSettings(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.WifiSetSettings);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.WifiSetSettings, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveWifiNetworkSettings threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Changes the password only for units whose Skin is "82" or "83" and only for
        /// WepFilterShortKey40Hex10. If the trimmed password is neither 10 nor 26 characters long,
        /// or has anything but hex digits, it is replaced by "0123456789". In every other case the
        /// password comes back as given, untrimmed.
        /// </summary>
        private string ManipulatePassword(SecurityType securityType, string password)
        {
            if (ActiveUnit != null)
            {
                if (ActiveUnit.Skin.Equals("82") || ActiveUnit.Skin.Equals("83"))
                {
                    if (securityType == SecurityType.WepFilterShortKey40Hex10)
                    {
                        // && binds tighter than ||, so this reads (length is neither 10 nor 26) or
                        // not hex. Examples: "abc" has length 3 and is replaced; "A1B2C3D4E5" is
                        // 10 hex digits and is kept; "A1B2C3D4EZ" is 10 characters but not hex and
                        // is replaced.
                        if (password.Trim().Length != 10 && password.Trim().Length != 26 || IsInvalidPassword(password.Trim()))
                        {
                            password = "0123456789";
                        }
                    }
                }
            }
            return password;
        }

        /// <summary>
        /// True when the string has any character outside 0-9, a-f and A-F, or is empty, because
        /// the + in the pattern needs at least one character to match.
        /// </summary>
        private bool IsInvalidPassword(string password)
        {
            return !new System.Text.RegularExpressions.Regex(@"^[0-9a-fA-F]+$").Match(password).Success;
        }

        /// <summary>
        /// Sends a batch of unit property changes through the client. A null or empty dictionary is
        /// only logged: the method returns without calling the client and without raising
        /// SaveUnitPropertiesCompleted. A failing client call is logged and rethrown but not
        /// audited.
        /// </summary>
        public void SaveUnitProperties(Dictionary<UnitProperty, string> unitProperties)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.saveUnitProperties.ToString();

                // Checked before the unit check, so an empty request returns quietly even when no
                // remote is connected.
                if (unitProperties == null || unitProperties.Count == 0)
                {
                    ClientSideLogger.Log(TargetOperation.WifiSaveConfig, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveUnitProperties can't be completed " }, new NameValuePair { Name = "Input parameter", Value = "<Empty>" });
                    return;
                }

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to save unit properties";
                    ClientSideLogger.Log(TargetOperation.WifiSaveConfig, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveUnitProperties - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    // The whole dictionary is written to the log, through SerializeUnitProperties,
                    // before the call.
                    ClientSideLogger.Log(TargetOperation.WifiSaveConfig, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveUnitProperties started" }, new NameValuePair { Name = "Input parameter", Value = SerializeUnitProperties(unitProperties) });
                    this.DesktopServiceClient.BeginSetUnitProperties(ActiveUnit, unitProperties);
                }
                catch (Exception exception)
                {
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.WifiSaveConfig, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveUnitProperties threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Flattens the dictionary for logging. Each pair becomes "[key:&lt;enum name&gt;;
        /// value:&lt;value&gt;];", so two entries A=1 and B=2 give "[key:A; value:1];[key:B;
        /// value:2];".
        /// </summary>
        private static string SerializeUnitProperties(Dictionary<UnitProperty, string> unitProperties)
        {
            var sb = new StringBuilder();

            foreach (var key in unitProperties.Keys)
            {
                sb.AppendFormat("[key:{0}; value:{1}];", key.ToString(), unitProperties[key]);
            }

            return sb.ToString();
        }

        #endregion

        #region Interaction with Desktop Service Client

        /// <summary>
        /// Initializes the client and starts unit monitoring. A failure is not rethrown: Monitoring
        /// becomes false and the exception is kept in Exception for callers to check. Success
        /// clears any earlier Exception.
        /// </summary>
        public void StartRemoteMonitoring()
        {
            try
            {
                // Initialize comes before StartUnitMonitoring; if Initialize throws, monitoring is
                // never started.
                DesktopServiceClient.Initialize();
                DesktopServiceClient.StartUnitMonitoring();
                Monitoring = true;
                Exception = null;
            }
            catch (Exception ex)
            {
                Monitoring = false;
                Exception = ex;
            }
        }

        /// <summary>
        /// Busy flag. Request methods set it, and it is cleared by every completion handler, by the
        /// failure paths, by RaiseRemoteOperationComplete and by DisconnectUnit.
        /// </summary>
        public bool Operating
        {
            get;
            private set;
        }

        public bool Monitoring
        {
            get;
            private set;
        }

        /// <summary>
        /// With IsOOH set, the getter ignores the stored unit and returns MockedUnit, so every
        /// ActiveUnit == null check passes in that mode. The private setter always writes the
        /// stored field, so setting it to null under IsOOH does not hide the mocked unit.
        /// </summary>
        public IUnit ActiveUnit
        {
            get
            {
                if (!IsOOH)
                {
                    return _ActiveUnit;
                }
                else
                {
                    return MockedUnit;
                }
            }

            private set
            {
                _ActiveUnit = value;
            }
        }

        private IUnit _ActiveUnit;

        /// <summary>
        /// Last exception from StartRemoteMonitoring, or null after a successful start.
        /// </summary>
        public Exception Exception
        {
            get;
            private set;
        }
        /// <summary>
        /// Set to true when the remote is plugged and we are successfully communicated with the remote via desktop service.
        /// When true, we know a remote is in the machine and that desktop service is able to communicate with it.
        /// 
        /// We can't assume that since the remote is plugged that we will be able to communicate with it as it could be
        /// temporarily unplugged at different occasions (ex: when the remote reboot in membermode) and when that is the case
        /// the remote is no more visible to desktop service.
        /// </summary>
        public bool IsRemotePresent
        {
            get;
            private set;
        }

        /// <summary>
        /// True after a unit with a supported skin initialized without error; cleared by an
        /// initialization error and by a disconnect.
        /// </summary>
        public bool IsRemoteInitialized
        {
            get;
            private set;
        }

        /// <summary>
        /// True only after an initialization error, until a status lookup or a disconnect replaces
        /// the status.
        /// </summary>
        public bool ErrorDetectingRemote
        {
            get
            {
                return m_currentRemoteStatus == GlobalRemoteStatus.Error;
            }
        }

        /// <summary>
        /// Set only on an initialization error, taken from the failing unit's IsMemberWebRemote
        /// (false when that unit is null). A successful initialization and a disconnect reset it to
        /// false.
        /// </summary>
        public bool IsMemberWebRemote
        {
            get;
            private set;
        }

        /// <summary>
        /// Becomes true when the status lookup returns Locked. At that point ActiveUnit has already
        /// been cleared and UnitBlocked raised.
        /// </summary>
        public bool IsRemoteLocked
        {
            get
            {
                return m_currentRemoteStatus == GlobalRemoteStatus.Locked;
            }
        }

        public bool IsRemoteBanished
        {
            get
            {
                return m_currentRemoteStatus == GlobalRemoteStatus.Banished;
            }
        }

        public event RemoteUnitPluggedEventHandler UnitPlugged;

        public event EventHandler UnitUnPlugged;

        public event RemoteOperationCompleteEventHandler RemoteOperationComplete;

        public event RemoteOperationProgressEventHandler RemoteOperationProgressChanged;

        public event EventHandler RemoteOperationStarted;

        public event EventHandler<RemotePluggedEventArgs> UnitInitialized;

        public event EventHandler UnitBlocked;

        /// <summary>
        /// Backing delegate for SaveWifiNetworkSettingsCompleted. The public add accessors here and
        /// below follow one rule: a handler already in the invocation list, by delegate equality of
        /// target and method, is ignored. It is then neither added twice nor recorded twice in
        /// SubscriptionList. remove always calls OnEventUnSubscribed, even for a handler that was
        /// never added.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> saveWifiNetworkSettingsCompleted;

        public event EventHandler<DesktopServiceEventArgs> SaveWifiNetworkSettingsCompleted
        {
            add
            {
                if (saveWifiNetworkSettingsCompleted != null)
                {
                    foreach (var del in saveWifiNetworkSettingsCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                // The handler is added before it is recorded, so a throw from OnEventSubscribed,
                // such as for a handler with no target, leaves it subscribed but unrecorded.
                saveWifiNetworkSettingsCompleted += value;

                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveWifiNetworkSettings);
            }

            remove
            {
                saveWifiNetworkSettingsCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveWifiNetworkSettings);
            }
        }

        /// <summary>
        /// Raised by DesktopServiceClient_SaveUnitPropertiesCompleted with this object as sender,
        /// after Operating is cleared.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> saveUnitPropertiesCompleted;

        public event EventHandler<DesktopServiceEventArgs> SaveUnitPropertiesCompleted
        {
            add
            {
                if (saveUnitPropertiesCompleted != null)
                {
                    foreach (var del in saveUnitPropertiesCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }

                saveUnitPropertiesCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveUnitProperties);
            }

            remove { saveUnitPropertiesCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveUnitProperties); }
        }

        /// <summary>
        /// Raised by DesktopServiceClient_GetAvailableWifiNetworksCompleted, which passes the
        /// client's sender on unchanged.
        /// </summary>
        private event EventHandler<GetAvailableWifiNetworksCompletedEventArgs> getAvailableWifiNetworksCompleted;

        public event EventHandler<GetAvailableWifiNetworksCompletedEventArgs> GetAvailableWifiNetworksCompleted
        {
            add
            {
                if (getAvailableWifiNetworksCompleted != null)
                {
                    foreach (var del in getAvailableWifiNetworksCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getAvailableWifiNetworksCompleted += value;
                this.OnEventSubscribed<GetAvailableWifiNetworksCompletedEventArgs>(value, RemoteOperationType.getAvailableWifiNetworks);
            }

            remove { getAvailableWifiNetworksCompleted -= value; this.OnEventUnSubscribed<GetAvailableWifiNetworksCompletedEventArgs>(value, RemoteOperationType.getAvailableWifiNetworks); }
        }

        /// <summary>
        /// Raised with this object as sender when the client reports GetWifiStatusCompleted;
        /// subscribers are recorded under RemoteOperationType.getWifiStatus.
        /// </summary>
        private event EventHandler<GetWifiStatusCompletedEventArgs> getWifiStatusCompleted;

        public event EventHandler<GetWifiStatusCompletedEventArgs> GetWifiStatusCompleted
        {
            add
            {
                if (getWifiStatusCompleted != null)
                {
                    foreach (var del in getWifiStatusCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getWifiStatusCompleted += value;
                this.OnEventSubscribed<GetWifiStatusCompletedEventArgs>(value, RemoteOperationType.getWifiStatus);
            }

            remove { getWifiStatusCompleted -= value; this.OnEventUnSubscribed<GetWifiStatusCompletedEventArgs>(value, RemoteOperationType.getWifiStatus); }
        }

        /// <summary>
        /// Raised when the client finishes the request made by SaveProvisionSettings, whether or
        /// not the reply has an error.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> saveProvisionSettingsCompleted;

        public event EventHandler<DesktopServiceEventArgs> SaveProvisionSettingsCompleted
        {
            add
            {
                if (saveProvisionSettingsCompleted != null)
                {
                    foreach (var del in saveProvisionSettingsCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                saveProvisionSettingsCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveProvisionSettings);
            }

            remove { saveProvisionSettingsCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveProvisionSettings); }
        }

        /// <summary>
        /// Raised when the client finishes the request made by BeginGetProvisionSettingStatus.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> getProvisionSettingStatusCompleted;

        public event EventHandler<DesktopServiceEventArgs> GetProvisionSettingStatusCompleted
        {
            add
            {
                if (getProvisionSettingStatusCompleted != null)
                {
                    foreach (var del in getProvisionSettingStatusCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getProvisionSettingStatusCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getProvisionSettingStatus);
            }

            remove { getProvisionSettingStatusCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getProvisionSettingStatus); }
        }

        /// <summary>
        /// Raised only once the 202 retries for a sync have ended, and it carries the last reply.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> syncRemoteCompleted;

        public event EventHandler<DesktopServiceEventArgs> SyncRemoteCompleted
        {
            add
            {
                if (syncRemoteCompleted != null)
                {
                    foreach (var del in syncRemoteCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                syncRemoteCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.syncRemote);
            }

            remove { syncRemoteCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.syncRemote); }
        }

        /// <summary>
        /// Unlike the private backing fields, this one is public, so code outside the class can add
        /// to it directly without the duplicate check or a SubscriptionList record.
        /// </summary>
        public event EventHandler<DesktopServiceEventArgs> getDeviceInfoCompleted;

        public event EventHandler<DesktopServiceEventArgs> GetDeviceInfoCompleted
        {
            add
            {
                if (getDeviceInfoCompleted != null)
                {
                    foreach (var del in getDeviceInfoCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getDeviceInfoCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getDeviceInfo);
            }

            remove { getDeviceInfoCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getDeviceInfo); }
        }

        /// <summary>
        /// Raised by DesktopServiceClient_GetProvisionInfoCompleted with this object as sender.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> getProvisionInfoCompleted;

        public event EventHandler<DesktopServiceEventArgs> GetProvisionInfoCompleted
        {
            add
            {
                if (getProvisionInfoCompleted != null)
                {
                    foreach (var del in getProvisionInfoCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getProvisionInfoCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getProvisionInfo);
            }

            remove { getProvisionInfoCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getProvisionInfo); }
        }

        /// <summary>
        /// Public like getDeviceInfoCompleted; raised only after the 202 retries of
        /// BeginSaveProvisionInfo have ended.
        /// </summary>
        public event EventHandler<DesktopServiceEventArgs> saveProvisionInfoCompleted;

        public event EventHandler<DesktopServiceEventArgs> SaveProvisionInfoCompleted
        {
            add
            {
                if (saveProvisionInfoCompleted != null)
                {
                    foreach (var del in saveProvisionInfoCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                saveProvisionInfoCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveProvisionInfo);
            }

            remove { saveProvisionInfoCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveProvisionInfo); }
        }

        /// <summary>
        /// Public backing field, raised when the client reports the result of BeginGetRequest.
        /// </summary>
        public event EventHandler<DesktopServiceEventArgs> getRequestCompleted;

        public event EventHandler<DesktopServiceEventArgs> GetRequestCompleted
        {
            add
            {
                if (getRequestCompleted != null)
                {
                    foreach (var del in getRequestCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getRequestCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getRequest);
            }

            remove { getRequestCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getRequest); }
        }

        /// <summary>
        /// Public backing field, raised when the client reports the result of BeginPostResponse.
        /// </summary>
        public event EventHandler<DesktopServiceEventArgs> postResponseCompleted;

        public event EventHandler<DesktopServiceEventArgs> PostResponseCompleted
        {
            add
            {
                if (postResponseCompleted != null)
                {
                    foreach (var del in postResponseCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                postResponseCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.postResponse);
            }

            remove { postResponseCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.postResponse); }
        }

        /// <summary>
        /// Raised with this object as sender when the client finishes BeginGetOnRemoteChanges.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> getOnRemoteChangesCompleted;

        public event EventHandler<DesktopServiceEventArgs> GetOnRemoteChangesCompleted
        {
            add
            {
                if (getOnRemoteChangesCompleted != null)
                {
                    foreach (var del in getOnRemoteChangesCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                getOnRemoteChangesCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getOnRemoteChanges);
            }

            remove { getOnRemoteChangesCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.getOnRemoteChanges); }
        }

        /// <summary>
        /// Raised with this object as sender when the client finishes BeginSaveConfigChanged.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> saveConfigChangedCompleted;

        public event EventHandler<DesktopServiceEventArgs> SaveConfigChangedCompleted
        {
            add
            {
                if (saveConfigChangedCompleted != null)
                {
                    foreach (var del in saveConfigChangedCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                saveConfigChangedCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveConfigChanged);
            }

            remove { saveConfigChangedCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.saveConfigChanged); }
        }

        /// <summary>
        /// Raised with this object as sender when the client finishes BeginHubFirmwareUpgrade.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> hubFirmwareUpgradeCompleted;

        public event EventHandler<DesktopServiceEventArgs> HubFirmwareUpgradeCompleted
        {
            add
            {
                if (hubFirmwareUpgradeCompleted != null)
                {
                    foreach (var del in hubFirmwareUpgradeCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                hubFirmwareUpgradeCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.hubFirmwareUpgrade);
            }

            remove { hubFirmwareUpgradeCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.hubFirmwareUpgrade); }
        }


        private event EventHandler<CommandProgressEventArgs> reportCurrentCommandProgress;

        public event EventHandler<CommandProgressEventArgs> ReportCurrentCommandProgress
        {
            add
            {
                if (reportCurrentCommandProgress != null)
                {
                    foreach (var del in reportCurrentCommandProgress.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                reportCurrentCommandProgress += value;
                this.OnEventSubscribed<CommandProgressEventArgs>(value, RemoteOperationType.reportCommandProgress);
            }

            remove { reportCurrentCommandProgress -= value; this.OnEventUnSubscribed<CommandProgressEventArgs>(value, RemoteOperationType.reportCommandProgress); }
        }
        /// <summary>
        /// Raised in two ways: through the thread pool and the dispatcher by
        /// RaiseSimplePostResponseCompeted, and directly by webSocketcallback.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> simplePostResponseCompleted;

        public event EventHandler<DesktopServiceEventArgs> SimplePostResponseCompleted
        {
            add
            {
                if (simplePostResponseCompleted != null)
                {
                    foreach (var del in simplePostResponseCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                simplePostResponseCompleted += value;
                // The same handler is also attached to ScriptHandler's event, so replies that
                // reach ScriptHandler in the IsOOH path go to the same subscribers; remove
                // detaches it from both.
                ScriptHandler.SimplePostResponseCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.simplepostresponse);
            }

            remove { simplePostResponseCompleted -= value; ScriptHandler.SimplePostResponseCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.simplepostresponse); }
        }

        /// <summary>
        /// Raised by DesktopServiceClient_FactoryResetCompleted with the client's sender passed
        /// through.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> factoryResetCompleted;

        public event EventHandler<DesktopServiceEventArgs> FactoryResetCompleted
        {
            add
            {
                if (factoryResetCompleted != null)
                {
                    foreach (var del in factoryResetCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                factoryResetCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.factoryReset);
            }

            remove { factoryResetCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.factoryReset); }
        }

        /// <summary>
        /// Raised by DesktopServiceClient_FirmwarePatchCompleted with the client's sender passed
        /// through.
        /// </summary>
        private event EventHandler<DesktopServiceEventArgs> firmwarePatchCompleted;

        public event EventHandler<DesktopServiceEventArgs> FirmwarePatchCompleted
        {
            add
            {
                if (firmwarePatchCompleted != null)
                {
                    foreach (var del in firmwarePatchCompleted.GetInvocationList())
                    {
                        if (del.Equals(value))
                        {
                            return;
                        }
                    }
                }
                firmwarePatchCompleted += value;
                this.OnEventSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.firmwarePatch);
            }

            remove { firmwarePatchCompleted -= value; this.OnEventUnSubscribed<DesktopServiceEventArgs>(value, RemoteOperationType.firmwarePatch); }
        }

        /// <summary>
        /// Hooks every client event this class handles. It is called from the DesktopServiceClient
        /// setter, so it runs once for each assignment.
        /// </summary>
        private void RegisterForDesktopServiceClientEvents()
        {
            DesktopServiceClient.UnitDetected += DesktopServiceClient_UnitDetected;
            DesktopServiceClient.UnitDisconnected += DesktopServiceClient_UnitDisconnected;
            DesktopServiceClient.UnitInitialized += DesktopServiceClient_UnitInitialized;
            DesktopServiceClient.OperationInProgress += DesktopServiceClient_OperationInProgress;
            DesktopServiceClient.SaveUnitPropertiesCompleted += DesktopServiceClient_SaveUnitPropertiesCompleted;
            DesktopServiceClient.SaveWifiNetworkSettingsCompleted += DesktopServiceClient_SaveWifiNetworkSettingsCompleted;
            DesktopServiceClient.GetAvailableWifiNetworksCompleted += DesktopServiceClient_GetAvailableWifiNetworksCompleted;
            DesktopServiceClient.GetWifiStatusCompleted += DesktopServiceClient_GetWifiStatusCompleted;
            DesktopServiceClient.SaveProvisionSettingsCompleted += DesktopServiceClient_SaveProvisionSettingsCompleted;
            DesktopServiceClient.GetProvisionSettingStatusCompleted += DesktopServiceClient_GetProvisionSettingStatusCompleted;
            DesktopServiceClient.SyncRemoteCompleted += DesktopServiceClient_SyncRemoteCompleted;
            DesktopServiceClient.GetDeviceInfoCompleted += DesktopServiceClient_GetDeviceInfoCompleted;
            DesktopServiceClient.GetProvisionInfoCompleted += DesktopServiceClient_GetProvisionInfoCompleted;
            DesktopServiceClient.SaveProvisionInfoCompleted += DesktopServiceClient_SaveProvisionInfoCompleted;
            DesktopServiceClient.GetRequestCompleted += DesktopServiceClient_GetRequestCompleted;
            DesktopServiceClient.PostResponseCompleted += DesktopServiceClient_PostResponseCompleted;
            DesktopServiceClient.GetOnRemoteChangesCompleted += DesktopServiceClient_GetOnRemoteChangesCompleted;
            DesktopServiceClient.SaveConfigChangedCompleted += DesktopServiceClient_SaveConfigChangedCompleted;
            DesktopServiceClient.HubFirmwareUpgradeCompleted += DesktopServiceClient_HubFirmwareUpgradeCompleted;
            DesktopServiceClient.SimplePostResponseCompleted += DesktopServiceClient_SimplePostResponseCompleted;
            DesktopServiceClient.FactoryResetCompleted +=DesktopServiceClient_FactoryResetCompleted;
            DesktopServiceClient.FirmwarePatchCompleted += DesktopServiceClient_FirmwarePatchCompleted;
        }

        /// <summary>
        /// Called once from the constructor, right after the coordinator is created.
        /// </summary>
        private void RegisterForRemoteCommunicatorCoordinatorEvents()
        {
            m_RemoteCommunicatorCoordinator.OperationCompleted += RemoteCommunicatorCoordinator_OperationCompleted;
            m_RemoteCommunicatorCoordinator.OperationStarted += RemoteCommunicatorCoordinator_OperationStarted;
        }

        /// <summary>
        /// Handles the client's report that a unit finished initializing, under a lock on this
        /// instance that DisconnectUnit also takes, so the two never interleave. Success with a
        /// supported skin adopts the unit only when none is active, then asks RemoteServiceHelper
        /// for its global status; UnitInitialized is raised later from that callback, not here. An
        /// unsupported skin is ignored apart from clearing Operating.
        /// </summary>
        protected void DesktopServiceClient_UnitInitialized(object sender, UnitEventArgs e)
        {
            lock (this)
            {
                // Cleared before the error test, so a busy flag from the initialization phase
                // never outlives this event.
                Operating = false;

                if (e.Error == null)
                {
                    if (!UnsupportedSkins.Contains(e.Unit.Skin))
                    {
                        IsMemberWebRemote = false;
                        IsRemoteInitialized = true;

                        ClientSideLogger.Log(TargetOperation.RemoteAdapterInit, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:UnitInitialized" });
                        // If a unit is already active, the new one is not adopted, and no status
                        // lookup or UnitInitialized event follows.
                        if (ActiveUnit == null)
                        {
                            this.ActiveUnit = e.Unit;
                            var remoteGuid = this.ActiveUnit.Guid;
                            // A null Guid also skips the status lookup, so neither UnitInitialized
                            // nor UnitBlocked is raised for that unit.
                            if (remoteGuid != null)
                            {
                                RemoteServiceHelper.GetGlobalRemoteStatusAsync(remoteGuid, GetGlobalRemoteStatusCompleted);
                            }
                        }
                    }
                }
                else
                {
                    // An initialization error drops the active unit and marks the status Error, so
                    // ErrorDetectingRemote becomes true before subscribers hear of it.
                    ActiveUnit = null;
                    this.IsRemoteInitialized = false;
                    m_currentRemoteStatus = GlobalRemoteStatus.Error;
                    IsMemberWebRemote = e.Unit != null && e.Unit.IsMemberWebRemote;
                    ClientSideLogger.Log(TargetOperation.RemoteAdapterInit, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Error", Value = e.Error.Message }, new NameValuePair { Name = "InnerException", Value = e.Error.InnerException != null ? e.Error.InnerException.Message : string.Empty }, new NameValuePair { Name = "StackTrace", Value = e.Error.StackTrace }, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:Unit Initialization Error" });
                    // Unlike the success path, the error is reported at once, with a null unit and
                    // the client's exception.
                    RaiseUnitInitialized(new RemotePluggedEventArgs(null, e.Error));
                }
            }
        }

        /// <summary>
        /// Callback of the global status lookup. Banished or Locked drops the active unit and
        /// raises UnitBlocked; any other status raises UnitInitialized with the current ActiveUnit.
        /// The status is stored first, so IsRemoteLocked and IsRemoteBanished are already true when
        /// UnitBlocked subscribers run.
        /// </summary>
        private void GetGlobalRemoteStatusCompleted(GlobalRemoteStatus status)
        {
            ClientSideLogger.Log(TargetOperation.RemoteAdapterInit, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetGlobalRemoteStatusCompleted" });

            m_currentRemoteStatus = status;
            if (status == GlobalRemoteStatus.Banished || status == GlobalRemoteStatus.Locked)
            {
                ActiveUnit = null;
                RaiseUnitBlocked();
            }
            else
            {
                RaiseUnitInitialized(new RemotePluggedEventArgs(ActiveUnit));
            }
        }

        protected void RaiseUnitBlocked()
        {
            // Raised with null event args.
            if (UnitBlocked != null)
                UnitBlocked(this, null);
        }

        protected void RaiseUnitInitialized(RemotePluggedEventArgs remotePluggedEventArgs)
        {
            if (UnitInitialized != null)
                UnitInitialized(this, remotePluggedEventArgs);
        }

        protected void RaiseUnitPlugged(RemotePluggedEventArgs eventArgs)
        {
            if (UnitPlugged != null)
                UnitPlugged(this, eventArgs);
        }

        /// <summary>
        /// Ignores units with an unsupported skin, the same filter UnitDetected uses; otherwise
        /// DisconnectUnit decides whether the unplugged unit is the active one. Any exception is
        /// written to the console and rethrown as ApplicationException to whoever raised the client
        /// event.
        /// </summary>
        protected void DesktopServiceClient_UnitDisconnected(object sender, UnitEventArgs e)
        {
            try
            {
                if (!UnsupportedSkins.Contains(e.Unit.Skin))
                {
                    DisconnectUnit(e.Unit);
                }
            }
            catch (Exception exception)
            {
                Console.Out.WriteLine(exception.Message);
                throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + ((exception == null || exception.Message == null) ? string.Empty : (exception.Message ?? string.Empty)) };
            }
        }

        /// <summary>
        /// Clears all connection state and raises UnitUnPlugged. A unit whose Guid differs from the
        /// active one is ignored, so unplugging a second remote leaves the active one in place.
        /// Calling with no unit, as RaiseRemoteOperationComplete does, or with no active unit,
        /// always clears.
        /// </summary>
        private void DisconnectUnit(IUnit unit = null)
        {
            lock (this)
            {
                ClientSideLogger.Log(TargetOperation.RemoteAdapterCloseDevice, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:UnitDisconnected" });
                // Example: with active Guid A, an unplugged unit with Guid B returns here and
                // nothing changes; Guid A, a null unit or a null ActiveUnit goes on to the reset.
                if (unit != null && ActiveUnit != null && unit.Guid != ActiveUnit.Guid)
                {
                    return;
                }
                CurrentOperation = string.Empty;

                ActiveUnit = null;
                Operating = false;
                IsRemoteInitialized = false;
                IsRemotePresent = false;
                IsMemberWebRemote = false;
                m_currentRemoteStatus = GlobalRemoteStatus.None;

                // Raised while the lock on this instance is still held, after all flags have been
                // cleared.
                RaiseUnitUnPlugged();
            }
        }

        private void RaiseUnitUnPlugged()
        {
            if (UnitUnPlugged != null)
                UnitUnPlugged(this, new EventArgs());
        }

        /// <summary>
        /// Sets IsRemotePresent and raises UnitPlugged for a supported skin. ActiveUnit is not
        /// touched here; it is set only when UnitInitialized arrives. Name, firmware version and
        /// skin are logged for every detected unit, supported or not.
        /// </summary>
        protected void DesktopServiceClient_UnitDetected(object sender, UnitEventArgs e)
        {
            var isSupported = !UnsupportedSkins.Contains(e.Unit.Skin);
            ClientSideLogger.Log(TargetOperation.RemoteAdapterInit, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:UnitDetected" }, new NameValuePair { Name = "Message", Value = e.Unit.Name }, new NameValuePair { Name = "FW Version", Value = e.Unit.FirmwareVersion }, new NameValuePair { Name = "Skin", Value = e.Unit.Skin }, new NameValuePair { Name = "Suppported", Value = isSupported.ToString() });
            if (isSupported)
            {
                IsRemotePresent = true;
                RaiseUnitPlugged(new RemotePluggedEventArgs(e.Unit));
            }
        }

        #endregion

        #region remote communicator coordinator events

        /// <summary>
        /// Re-raised with null args; the coordinator's event data is dropped.
        /// </summary>
        private void RemoteCommunicatorCoordinator_OperationStarted(object sender, OperationEventArgs e)
        {
            if (RemoteOperationStarted != null)
                RemoteOperationStarted(this, null);
        }

        /// <summary>
        /// Passes on only the progress value from the client's event.
        /// </summary>
        private void DesktopServiceClient_OperationInProgress(object sender, OperationEventArgs e)
        {
            if (RemoteOperationProgressChanged != null)
                RemoteOperationProgressChanged(this, new RemoteOperationProgressEventArgs(e.Progress));
        }

        private void RemoteCommunicatorCoordinator_OperationCompleted(object sender, OperationEventArgs e)
        {
            RaiseRemoteOperationComplete(e.Error, e.Message, e.LearnIRData, e.Progress);
        }

        #endregion

        /// <summary>
        /// Shared completion path for coordinator operations and for the cancel completion.
        /// Operating and CurrentOperation are cleared before subscribers run, so they see the
        /// communicator idle. The message is the exception's message when there is one, otherwise
        /// errorMessage. The disconnect check sits inside the subscriber test, so the unit is
        /// dropped only when someone is listening, and DisconnectUnit is called with no unit, which
        /// always clears.
        /// </summary>
        private void RaiseRemoteOperationComplete(Exception error, string errorMessage, string learnIRData, int progress)
        {
            this.Operating = false;
            var message = error == null ? errorMessage : error.Message;
            CurrentOperation = string.Empty;
            if (RemoteOperationComplete != null)
            {
                // learnIRData is passed on unchanged in the event args.
                var compressedLearnIRData = learnIRData;
                RemoteOperationComplete(this, new RemoteOperationCompleteEventArgs(progress, message, compressedLearnIRData, error));

                if (IsRemoteDisconnectedDuringOperation(error))
                {
                    DisconnectUnit();
                }
            }
        }

        /// <summary>
        /// The completion handlers from here on clear Operating before raising their event, so
        /// their subscribers see the communicator idle and can start another request.
        /// </summary>
        private void DesktopServiceClient_SaveUnitPropertiesCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.Operating = false;
            if (saveUnitPropertiesCompleted != null)
            {
                saveUnitPropertiesCompleted(this, e);
            }
        }

        private void DesktopServiceClient_SaveWifiNetworkSettingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.Operating = false;
            if (saveWifiNetworkSettingsCompleted != null)
            {
                saveWifiNetworkSettingsCompleted(this, e);
            }
        }

        private void DesktopServiceClient_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            this.Operating = false;
            if (getWifiStatusCompleted != null)
            {
                getWifiStatusCompleted(this, e);
            }
        }

        /// <summary>
        /// Passes on the client's sender instead of this object, as the firmware patch and
        /// available-networks handlers also do.
        /// </summary>
        private void DesktopServiceClient_FactoryResetCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.Operating = false;
            if (factoryResetCompleted != null)
            {
                factoryResetCompleted(sender, e);
            }
        }

        private void DesktopServiceClient_FirmwarePatchCompleted(object sender, DesktopServiceEventArgs e)
        {
            this.Operating = false;
            if (firmwarePatchCompleted != null)
            {
                firmwarePatchCompleted(sender, e);
            }
        }

        private void DesktopServiceClient_GetAvailableWifiNetworksCompleted(object sender, GetAvailableWifiNetworksCompletedEventArgs e)
        {
            this.Operating = false;
            if (getAvailableWifiNetworksCompleted != null)
            {
                getAvailableWifiNetworksCompleted(sender, e);
            }
        }
        /// <summary>
        /// YesNo when DsErrorCodes marks the code as a yes/no message, otherwise Ok.
        /// </summary>
        private UIButtons GetUIButtons(string dsErrorCode)
        {
            if (DsErrorCodes.IsYesNowMessage(dsErrorCode))
            {
                return UIButtons.YesNo;
            }
            return UIButtons.Ok;
        }

        /// <summary>
        /// Stores an auth token on the unit by replacing ActiveUnit.Properties with the single
        /// auth_token entry, then asking the client to save provision settings. Only null is
        /// rejected; an empty string goes through to the client.
        /// </summary>
        public void SaveProvisionSettings(string authToken)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.saveProvisionSettings.ToString();

                if (authToken == null)
                {
                    var comment = "Auth Token is null";
                    ClientSideLogger.Log(TargetOperation.SetAuthToken, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveAuthToken - " + comment });
                    throw new InvalidOperationException(comment);
                }

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to save unit properties";
                    ClientSideLogger.Log(TargetOperation.WifiSetSettings, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveAuthToken - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    ActiveUnit.Properties = new Dictionary<string, string>
                        {
                            { "auth_token", authToken },
                        };

                    this.DesktopServiceClient.SaveProvisionSettings(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.SetAuthToken);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.SetAuthToken, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveAuthToken threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Clears Operating and passes the result on whether or not it has an error; it never
        /// retries.
        /// </summary>
        private void DesktopServiceClient_SaveProvisionSettingsCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:SaveProvisionSettingsCompleted" });
            Operating = false;
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }
            Operating = false;
            if (saveProvisionSettingsCompleted != null)
            {
                saveProvisionSettingsCompleted(this, e);
            }
        }

        /// <summary>
        /// A reply without an error that Is202Error treats as 202 blocks the calling thread for 15
        /// seconds and then calls BeginSyncRemote again, leaving Operating set and raising nothing.
        /// Any other reply resets the counter and gives SyncRemoteCompleted the final result. No
        /// properties are restored before the retry, because BeginSyncRemote sends only the unit.
        /// </summary>
        private void DesktopServiceClient_SyncRemoteCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:SyncRemoteCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            if (Is202Error(e))
            {
                System.Threading.Thread.Sleep(15000);
                // If this call throws, the ApplicationException reaches the client's event raiser
                // and SyncRemoteCompleted is not raised for this sync.
                this.BeginSyncRemote();
            }
            else
            {
                Operating = false;
                retry202Count = 0;
                if (syncRemoteCompleted != null)
                {
                    syncRemoteCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// Decides whether a reply counts as errorCode 202 and should be retried. It looks only
        /// when there is no error, a unit is active and fewer than 4 retries have happened, and
        /// reads the reply from the first entry of ActiveUnit.Properties. Trace from 0: four 202
        /// replies each return true and raise the counter to 1, 2, 3, 4; the fifth fails 4 &lt; 4,
        /// resets it to 0 and returns false, so the caller completes normally.
        /// </summary>
        private bool Is202Error(DesktopServiceEventArgs e)
        {
            try
            {
                if (e != null && e.Error == null && ActiveUnit != null && retry202Count < 4)
                {
                    var props = ActiveUnit.Properties.FirstOrDefault();
                    // An empty Properties gives FirstOrDefault's default pair with a null Key,
                    // which fails this test. The Contains check skips parsing for any reply whose
                    // text has no "202" at all.
                    if (props.Key != null && props.Value != null && props.Value.Contains("202"))
                    {
                        var responseJson = JObject.Parse(props.Value);
                        // data must be a JSON object when present; JObject.Parse and the casts
                        // throw on other shapes, and the catch turns that into false.
                        var responseData = (JObject)responseJson["data"];

                        bool is202 = false;
                        // The code is read from data.errorCode when data has values, otherwise
                        // from the top-level errorCode; either must equal the string "202".
                        if (responseData != null && responseData.HasValues)
                        {
                            var val = (JValue)responseData["errorCode"];
                            if (val != null && (string)val.Value == "202")
                            {
                                is202 = true;
                            }
                        }
                        else
                        {
                            var val = (JValue)responseJson["errorCode"];
                            if (val != null && (string)val.Value == "202")
                            {
                                is202 = true;
                            }
                        }
                        if (is202)
                        {
                            retry202Count++;
                            ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator: Remote Operation threw an 202 Code, Instance: " + retry202Count.ToString() + " Operation: " + (CurrentOperation ?? string.Empty) });
                            return true;
                        }
                    }
                }
                // Any outcome that is not a 202 resets the counter, so the next operation starts
                // with a full set of retries.
                retry202Count = 0;
            }
            catch (Exception exception)
            {
                // A parse failure still counts toward the retry limit but returns false, so the
                // caller completes with the reply as received.
                retry202Count++;
                ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator: Is202Error: Response parse error :- " + (exception.Message ?? string.Empty) }, new NameValuePair { Name = "Response:", Value = ActiveUnit.Properties.Keys.Contains("Response") && !string.IsNullOrEmpty(ActiveUnit.Properties["Response"]) ? ActiveUnit.Properties["Response"] : string.Empty });
            }
            return false;
        }

        private void DesktopServiceClient_GetDeviceInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:GetDeviceInfoCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (getDeviceInfoCompleted != null)
            {
                getDeviceInfoCompleted(this, e);
            }
        }

        /// <summary>
        /// Same request steps; an extra completion-level log entry is written just before the
        /// client call.
        /// </summary>
        public void BeginGetProvisionSettingStatus()
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.getProvisionSettingStatus.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to get provision settings status";
                    ClientSideLogger.Log(TargetOperation.GetProvisionSetting, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetProvisionSettingStatus - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                ClientSideLogger.Log(TargetOperation.GetProvisionSetting, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion);
                try
                {
                    this.DesktopServiceClient.BeginGetProvisionSettingStatus(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.GetProvisionSetting);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.GetProvisionSetting, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetProvisionSettingStatus threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_GetProvisionSettingStatusCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:GetProvisionSettingStatusCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (getProvisionSettingStatusCompleted != null)
            {
                getProvisionSettingStatusCompleted(this, e);
            }
        }

        /// <summary>
        /// The request always goes to ActiveUnit; the unit argument plays no part here or in the
        /// other IUnit-taking Begin methods below.
        /// </summary>
        public void BeginGetProvisionInfo(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.getProvisionInfo.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to get provision info";
                    ClientSideLogger.Log(TargetOperation.ProvisionWifiDirectGetInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetProvisionInfo - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    this.DesktopServiceClient.BeginGetProvisionInfo(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.ProvisionWifiDirectGetInfo);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.ProvisionWifiDirectGetInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetProvisionInfo threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_GetProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:GetProvisionInfoCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (getProvisionInfoCompleted != null)
            {
                getProvisionInfoCompleted(this, e);
            }
        }

        /// <summary>
        /// Sends the current ActiveUnit.Properties as provision info and keeps them in
        /// m_ProvisionInfo_for_handle_202 so that a 202 retry can resend the same request.
        /// </summary>
        public void BeginSaveProvisionInfo(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.saveProvisionInfo.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to save unit properties";
                    ClientSideLogger.Log(TargetOperation.ProvisionWifiDirectSaveInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveAuthToken - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    m_ProvisionInfo_for_handle_202 = ActiveUnit.Properties;
                    this.DesktopServiceClient.BeginSaveProvisionInfo(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.ProvisionWifiDirectSaveInfo);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.ProvisionWifiDirectSaveInfo, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveProvisionInfo threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }
        /// <summary>
        /// An error reply resets the retry counter and completes at once. A 202 reply waits 15
        /// seconds, puts the kept request properties back on ActiveUnit and calls
        /// BeginSaveProvisionInfo again without raising anything. An exception from that retry is
        /// logged, and the handler then goes on to completion with the current reply.
        /// </summary>
        private void DesktopServiceClient_SaveProvisionInfoCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:SaveProvisionInfoCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
                retry202Count = 0;
            }
            else
            {
                try
                {
                    if (Is202Error(e))
                    {
                        System.Threading.Thread.Sleep(15000);
                        if (ActiveUnit != null && m_ProvisionInfo_for_handle_202 != null)
                        {
                            // Is202Error reads the reply from ActiveUnit.Properties, so the kept
                            // request properties have to be restored there before the same request
                            // is sent again.
                            ActiveUnit.Properties = m_ProvisionInfo_for_handle_202;
                        }
                        this.BeginSaveProvisionInfo(ActiveUnit);
                        return;
                    }
                }
                catch
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator: BeginSaveProvisionInfo threw an 202 Code, Instance: " + retry202Count.ToString() + " Operation: BeginSaveProvisionInfo" });
                }
            }

            // Completion clears the kept properties, the busy flag and the counter before
            // SaveProvisionInfoCompleted runs.
            m_ProvisionInfo_for_handle_202 = null;
            Operating = false;
            retry202Count = 0;
            if (saveProvisionInfoCompleted != null)
            {
                saveProvisionInfoCompleted(this, e);
            }
        }

        /// <summary>
        /// Fetches a pending request from the remote; the result arrives through
        /// GetRequestCompleted.
        /// </summary>
        public void BeginGetRequest(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.getRequest.ToString();
                if (ActiveUnit == null)
                {
                    var comment = "Error happened in retrieving the request";
                    ClientSideLogger.Log(TargetOperation.GetHidRequest, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetRequest - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    this.DesktopServiceClient.BeginGetRequest(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.GetHidRequest);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.GetHidRequest, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetRequest threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_GetRequestCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:GetRequestCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (getRequestCompleted != null)
            {
                getRequestCompleted(this, e);
            }
        }

        /// <summary>
        /// Sends a response to the remote; PostResponseCompleted reports the result. It has no 202
        /// retry path.
        /// </summary>
        public void BeginPostResponse(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.postResponse.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to save unit properties";
                    ClientSideLogger.Log(TargetOperation.PostHidResponse, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:PostResponse - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }

                try
                {
                    this.DesktopServiceClient.BeginPostResponse(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.PostHidResponse);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.PostHidResponse, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:PostResponse threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_PostResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:PostResponseCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (postResponseCompleted != null)
            {
                postResponseCompleted(this, e);
            }
        }

        /// <summary>
        /// Same request steps, except that a client failure here is logged and rethrown without a
        /// call to AuditEvent.
        /// </summary>
        public void BeginGetOnRemoteChanges(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.getOnRemoteChanges.ToString();
                if (ActiveUnit == null)
                {
                    var comment = "Error happened in retrieving the on remote changes";
                    ClientSideLogger.Log(TargetOperation.OnRemoteChanged, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetOnRemoteChanges - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    this.DesktopServiceClient.BeginGetOnRemoteChanges(ActiveUnit);
                }
                catch (Exception exception)
                {
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.OnRemoteChanged, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:GetOnRemoteChanges threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });
                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_GetOnRemoteChangesCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:GetOnRemoteChangesCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (getOnRemoteChangesCompleted != null)
            {
                getOnRemoteChangesCompleted(this, e);
            }
        }

        /// <summary>
        /// Same request steps; SaveConfigChangedCompleted reports the result.
        /// </summary>
        public void BeginSaveConfigChanged(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.saveConfigChanged.ToString();

                if (ActiveUnit == null)
                {
                    var comment = "Error happened in retrieving the on remote changes";
                    ClientSideLogger.Log(TargetOperation.SaveConfigChanged, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveConfigChanged - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    this.DesktopServiceClient.BeginSaveConfigChanged(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.SaveConfigChanged);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.SaveConfigChanged
                        , UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:SaveConfigChanged threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_SaveConfigChangedCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:SaveConfigChangedCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (saveConfigChangedCompleted != null)
            {
                saveConfigChangedCompleted(this, e);
            }
        }

        /// <summary>
        /// Same request steps; HubFirmwareUpgradeCompleted reports the result.
        /// </summary>
        public void BeginHubFirmwareUpgrade(IUnit unit)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = RemoteOperationType.hubFirmwareUpgrade.ToString();
                if (ActiveUnit == null)
                {
                    var comment = "Error happened in retrieving the on remote changes";
                    ClientSideLogger.Log(TargetOperation.SaveConfigChanged, UserEventType.Event, TargetType.RemoteAdapter, SubType.Info, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:HubFirmwareUpgrade - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    this.DesktopServiceClient.BeginHubFirmwareUpgrade(ActiveUnit);
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.RemoteFirmwareUpgrade);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.SaveConfigChanged
                        , UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginHubFirmwareUpgrade threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        private void DesktopServiceClient_HubFirmwareUpgradeCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:HubFirmwareUpgradeCompleted" });
            if (e.Error != null)
            {
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
            }

            Operating = false;
            if (hubFirmwareUpgradeCompleted != null)
            {
                hubFirmwareUpgradeCompleted(this, e);
            }
        }

        /// <summary>
        /// Sends the properties on ActiveUnit as a simple post. In IsOOH mode the request goes to
        /// browser script: ScriptHandler is registered as the scriptable object "harmonyWebSocket",
        /// and a JSON body built from "property" and "cloudParams" is passed to the page's
        /// webSocketRequest function. Otherwise the properties are kept for 202 retries, and the
        /// client is called with the lowercase name of RemoteOperationType.simplepostresponse.
        /// </summary>
        public void BeginSimplePostResponse(HBusOperationType operationName)
        {
            lock (remoteOperationSynchronizationObject)
            {
                Operating = true;
                CurrentOperation = operationName.ToString();
                // Recorded before the unit check, so the completion handler knows which operation
                // to resend on a 202.
                CurrentSimplePostResponse_for_handle_202 = operationName;
                if (ActiveUnit == null)
                {
                    var comment = "There is no remote connected to start get device info";
                    ClientSideLogger.Log(TargetOperation.UnitCommandsListSent, UserEventType.Event, TargetType.RemoteAdapter, SubType.Completion, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginSimplePostResponse - " + comment });
                    throw new RemoteNotConnectedException(comment);
                }
                try
                {
                    if (IsOOH)
                    {
                        HtmlPage.RegisterScriptableObject("harmonyWebSocket", ScriptHandler);
                        ScriptHandler.ActiveUnit = ActiveUnit;
                        JObject jsonObject = new JObject();
                        // Both keys must be present and hold JSON object text; a missing key or
                        // bad JSON throws, and the catch below turns that into
                        // ApplicationException.
                        jsonObject.Add(new JProperty("property", JObject.Parse(ActiveUnit.Properties["property"])));
                        jsonObject.Add(new JProperty("cloudParams", JObject.Parse(ActiveUnit.Properties["cloudParams"])));
                        HtmlPage.Window.Invoke("webSocketRequest", jsonObject.ToString());
                        // Cleared at once in this mode, because the reply comes back through
                        // script and never reaches the client completion handler.
                        Operating = false;
                    }
                    else
                    {
                        // Keep the properties so that a 202 reply can be retried
                        m_SimplePostResponseProperties_for_handle_202 = ActiveUnit.Properties;

                        this.DesktopServiceClient.BeginSimplePostResponse(ActiveUnit, RemoteOperationType.simplepostresponse.ToString().ToLower());
                    }
                }
                catch (Exception exception)
                {
                    AuditEvent(TargetOperation.UnitCommandsListSent);
                    Operating = false;
                    ClientSideLogger.Log(TargetOperation.UnitCommandsListSent, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error
                        , new NameValuePair { Name = "Comment", Value = "RemoteCommunicator:BeginSimplePostResponse threw an exception" }
                        , new NameValuePair { Name = "Exception", Value = exception.Message }
                        , new NameValuePair { Name = "InnerException", Value = exception.InnerException != null ? exception.InnerException.Message : string.Empty }
                        , new NameValuePair { Name = "StackTrace", Value = exception.StackTrace });

                    throw new ApplicationException { ErrorCode = CustomErrorCodes.RemoteExceptionOccurred, CustomMessage = "Error communicating with your remote(USB) : " + (exception == null || exception.Message == null ? string.Empty : exception.Message ?? string.Empty) };
                }
            }
        }

        /// <summary>
        /// Callable from browser script. It raises SimplePostResponseCompleted directly on the
        /// calling thread with an Error that has an empty message, so subscribers always see a
        /// non-null Error on this path. Operating and the 202 tracking fields are left as they are.
        /// </summary>
        [ScriptableMember]
        public void webSocketcallback()
        {
            DesktopServiceEventArgs res = new DesktopServiceEventArgs();
            res.Error = new Exception(string.Empty);
            if (simplePostResponseCompleted != null)
            {
                simplePostResponseCompleted(this, res);
            }
        }

        /// <summary>
        /// HBus operation of the simple post in progress. None turns off the 202 retry; the
        /// completion handler sets it back to None when the reply completes.
        /// </summary>
        private HBusOperationType CurrentSimplePostResponse_for_handle_202 = HBusOperationType.None;
        /// <summary>
        /// An error reply goes through GetRemoteError and resets the counter. A 202 reply, when an
        /// operation was recorded, waits 15 seconds, restores the kept request properties and
        /// resends the request without raising anything. Any other outcome, including a retry that
        /// throws, resets the tracking fields and Operating, then raises
        /// SimplePostResponseCompleted asynchronously.
        /// </summary>
        private void DesktopServiceClient_SimplePostResponseCompleted(object sender, DesktopServiceEventArgs e)
        {
            List<NameValuePair> commentList = new List<NameValuePair>();
            commentList.Add(new NameValuePair { Name = "comment", Value = "DesktopServices:SimplePostResponseCompleted" });
            if (e.Error != null)
            {
                // Only the log entry GetRemoteError writes has an effect here; the returned
                // description is dropped.
                this.GetRemoteError(e.Error);
                commentList.Add(new NameValuePair { Name = "DS Exception", Value = e.Error.Message });
                retry202Count = 0;
            }
            else
            {
                try
                {
                    if (CurrentSimplePostResponse_for_handle_202 != HBusOperationType.None && Is202Error(e))
                    {
                        System.Threading.Thread.Sleep(15000);
                        if (ActiveUnit != null && m_SimplePostResponseProperties_for_handle_202 != null)
                        {
                            ActiveUnit.Properties = m_SimplePostResponseProperties_for_handle_202;
                        }
                        // BeginSimplePostResponse records the same operation again, so a chain of
                        // 202 replies keeps resending it until Is202Error reaches its limit.
                        this.BeginSimplePostResponse(CurrentSimplePostResponse_for_handle_202);
                        return;
                    }
                }
                catch
                {
                    ClientSideLogger.Log(TargetOperation.Adapter, UserEventType.Event, TargetType.RemoteAdapter, SubType.Error, new NameValuePair { Name = "Comment", Value = "RemoteCommunicator: Remote Operation threw an 202 Code, Instance: " + retry202Count.ToString() + " Operation: " + (CurrentOperation ?? string.Empty) });
                }
            }

            CurrentSimplePostResponse_for_handle_202 = HBusOperationType.None;
            retry202Count = 0;
            Operating = false;
            // Raised through the thread pool and the dispatcher, so subscribers run after this
            // handler has returned.
            RaiseSimplePostResponseCompletedAsync(e);
        }

        /// <summary>
        /// This method is used to Raise Simple Post Response Completed. It Assures that event thrown to browser always after 
        /// Completed event being raised to Dispatcher
        /// </summary>
        /// <param name="e">Simple Post Response Operation argument</param>

        private void RaiseSimplePostResponseCompletedAsync(DesktopServiceEventArgs e)
        {
            // QueueUserWorkItem passes e as the state object, which
            // RaiseSimplePostResponseCompeted casts back to DesktopServiceEventArgs.
            ThreadPool.QueueUserWorkItem((new WaitCallback(RaiseSimplePostResponseCompeted)), e);
        }

        /// <summary>
        /// Runs on a thread-pool thread and hands the raise to SmartDispatcher. The event field is
        /// read inside the dispatched lambda, so handlers added or removed in the meantime are
        /// taken into account.
        /// </summary>
        private void RaiseSimplePostResponseCompeted(object e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                if (simplePostResponseCompleted != null)
                {
                    simplePostResponseCompleted(this, e as DesktopServiceEventArgs);
                }
            });
        }

        private void DesktopServiceClient_ReportCurrentCommandProgress(object sender, CommandProgressEventArgs e)
        {
        }

        /// <summary>
        /// Records a new subscriber for the operation, creating its list on first use. In both
        /// cases AppendHandlerInfoToSubscriptionList writes the list back into SubscriptionList,
        /// which is how a new key gets stored.
        /// </summary>
        private void OnEventSubscribed<EvtArgs>(EventHandler<EvtArgs> value, RemoteOperationType operation) where EvtArgs : EventArgs
        {
            bool exists = SubscriptionList.ContainsKey(operation);
            List<KeyValuePair<string, object>> entries = null;
            if (exists)
            {
                entries = SubscriptionList[operation];
                AppendHandlerInfoToSubscriptionList<EvtArgs>(value, operation, entries);
            }
            else
            {
                entries = new List<KeyValuePair<string, object>>();
                AppendHandlerInfoToSubscriptionList<EvtArgs>(value, operation, entries);
            }
        }

        /// <summary>
        /// Stores the pair (type name of the handler's target, target). Target must be non-null, so
        /// handlers must be instance methods; a handler with no target makes value.Target.GetType()
        /// throw.
        /// </summary>
        private void AppendHandlerInfoToSubscriptionList<EvtArgs>(EventHandler<EvtArgs> value, RemoteOperationType operation, List<KeyValuePair<string, object>> handlers) where EvtArgs : EventArgs
        {
            var handlerInfo = new KeyValuePair<string, object>(value.Target.GetType().Name, value.Target);
            handlers.Add(handlerInfo);
            SubscriptionList[operation] = handlers;
        }

        /// <summary>
        /// Removes recorded entries whose target has the same type name as the handler's target,
        /// without checking that it is the same instance, and drops the operation key once its list
        /// is empty. Two subscribers of the same class can't be told apart here.
        /// </summary>
        private void OnEventUnSubscribed<EvtArgs>(EventHandler<EvtArgs> value, RemoteOperationType operation) where EvtArgs : EventArgs
        {
            List<KeyValuePair<string, object>> handlers = null;
            if (SubscriptionList != null && SubscriptionList.ContainsKey(operation))
            {
                handlers = SubscriptionList[operation];

                var handlerName = value.Target.GetType().Name;
                for (int index = 0; index < handlers.ToArray().Length; index++)
                {
                    if (handlers[index].Key.Equals(handlerName))
                    {
                        handlers.RemoveAt(index);
                    }
                }
                SubscriptionList[operation] = handlers;
                if (handlers.Count == 0)
                {
                    SubscriptionList.Remove(operation);
                }
            }
        }

        /// <summary>
        /// True when any operation has at least one recorded subscriber. In that case the
        /// subscriber list is also written to the log through AuditEvent under HasLiveSubscriber.
        /// </summary>
        public bool HasLiveSubscribers()
        {
            bool hasLiveSubscriber = false;

            foreach (RemoteOperationType operation in SubscriptionList.Keys)
            {
                if (SubscriptionList[operation].Count > 0)
                {
                    hasLiveSubscriber = true;
                    break;
                }
            }
            if (hasLiveSubscriber)
            {
                AuditEvent(TargetOperation.HasLiveSubscriber);
            }
            return hasLiveSubscriber;
        }

        /// <summary>
        /// Public entry point that writes the same audit entries as the failure paths, tagged with
        /// the caller's operation.
        /// </summary>
        public void AuditActiveOperation(TargetOperation targetEnqueueOperation)
        {
            AuditEvent(targetEnqueueOperation);
        }
    }
}
