using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.LoggerManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Newtonsoft.Json;
using Account=Calbelia.Harmony.Web.Data.Web.Account;
using AccountId=Calbelia.Harmony.Web.Data.Web.AccountId;
using ClientSideLogEntry=Calbelia.Harmony.Web.Library.Common.ClientSideLogEntry;
using ClientUserDataLog=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientUserDataLog;
using LogType=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.LogType;
using NameValuePair=Calbelia.Harmony.Web.Library.Common.NameValuePair;
using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
using SubType1=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SubType;
using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using TargetType1=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TargetType;
using UserEventType=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserEventType;
using UserEventType1=Calbelia.Harmony.Web.Library.Common.UserEventType;
using UserTargetOperation=Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserTargetOperation;
using UserTargetOperation1=Calbelia.Harmony.Web.Library.Common.TargetOperation;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Library.Models
{
    public class LogErrorModel
    {
        /// <summary>
        /// This event is registered to initiate remote logging post client side logging completed successfully.
        /// </summary>
        public event EventHandler<EventArgs> ClientSideLoggingCompleted;

        /// <summary>
        /// Occurs when [remote and hub logging completed].
        /// </summary>
        public event EventHandler<EventArgs> RemoteAndHubLoggingCompleted;

        #region Singelton
        /// <summary>
        /// volatile, together with the lock and the second null check, ensures only one instance is
        /// created and other threads see it fully built.
        /// </summary>
        private static volatile LogErrorModel Singleton;

        /// <summary>
        /// Prevents a default instance of the <see cref="LogErrorModel"/> class from being created.
        /// </summary>
        private LogErrorModel()
        {
        }

        /// <summary>
        /// The instance of LogErrorModel
        /// </summary>
        public static LogErrorModel Instance
        {
            get
            {
                if (Singleton == null)
                {
                    lock (SynchronizationObject)
                    {
                        if (Singleton == null)
                        {
                            Singleton = new LogErrorModel();
                        }
                    }
                }

                return Singleton;
            }
        }
        #endregion Singelton


        private static object SynchronizationObject = new object();

        /// <summary>
        /// Gets or sets the remote communicator.
        /// </summary>
        /// <value>The remote communicator.</value>
        private RemoteCommunicator remoteCommunicator { get; set; }

        /// <summary>
        /// Gets or sets the remote diagnostics manager.
        /// </summary>
        /// <value>The remote diagnostics manager.</value>
        private RemoteDiagnosticsManager RemoteDiagnosticsManager { get; set; }

        private UserAccountDirectorClient uadClient;

        /// <summary>
        /// Gets or sets the rest platform communicator.
        /// </summary>
        /// <value>The rest platform communicator.</value>
        [Ninject.Core.Inject]
        public RestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Updates the log.
        /// </summary>
        public void UpdateLog()
        {
            // GetLogs is called again below, so the null check and the collection it copies both
            // rely on the logger returning the same set of entries on both calls.
            if (ClientSideLogger.GetLogs() != null)
            {
                Account account = GlobalState.Account;
                // With no signed-in account, or one without an Id, the logs are still submitted
                // under account id 0.
                AccountId accountId = new AccountId { Value = (account == null || account.Id == null) ? 0 : account.Id.Value };
                ObservableCollection<ClientSideLogEntry> clientSideLogEntryCollection = new ObservableCollection<ClientSideLogEntry>();
                var dataConsent = GlobalState.DataConsent;
                // This changes the logger's own entries in place. PII parameters are merged into
                // Parameters only when the user has given data consent.
                ClientSideLogger.GetLogs().ForEach(item =>
                {
                    if (dataConsent)
                    {
                        foreach (var pii in item.PiiParameters)
                        {
                            // Keys already in Parameters keep their value. Without this check, Add
                            // would throw on a duplicate key, for example when the same entry is
                            // submitted a second time.
                            if (!item.Parameters.ContainsKey(pii.Key))
                            {
                                item.Parameters.Add(pii.Key, pii.Value);
                            }
                        }
                    }
                    clientSideLogEntryCollection.Add(item);
                });
                // Set before submitting because the account-service path and its completion
                // callback both go through this field.
                uadClient = HarmonyPlatformServices.Instance.UserAccountDirectorClient;
                this.SubmitUserDataLogsAsync(accountId, clientSideLogEntryCollection, ClientSideLogger.AccountEmail);

            }
            else
            {
                //if logs is null, Fire ClientSideLoggingCompleted event immediately
                if (ClientSideLoggingCompleted != null)
                {
                    ClientSideLoggingCompleted(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The platform's value, or its enum's default where the platform lacks it.
        /// </summary>
        private static T Known<T>(T value) where T : struct
        {
            return Enum.IsDefined(typeof(T), value) ? value : default(T);
        }

        /// <summary>
        /// Submits the user data logs async.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="clientUserDataLogs">The client user data logs.</param>
        /// <param name="userEmail">The user email.</param>
        public void SubmitUserDataLogsAsync(AccountId accountId, ObservableCollection<ClientSideLogEntry> clientUserDataLogs, string userEmail)
        {
            try
            {
                var convertedAccountResponse = accountId.Convert<AccountId, Data.HarmonyPlatform.UserAccountDirector.AccountId>();
                ObservableCollection<ClientUserDataLog> observableClientUserDataLog = new ObservableCollection<ClientUserDataLog>();
                string errorCode = string.Empty;
                string message = string.Empty;
                string stackTrace = string.Empty;

                // Direct posting is on by default. The setting applies only when it is non-empty.
                // Text other than "true" or "false" makes Convert.ToBoolean throw, which the outer
                // catch logs, so nothing is sent and the completion event is still raised.
                bool allowDirectLogglyPosting = true;
                if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniweb/allowDirectLogglyPosting")))
                {
                    allowDirectLogglyPosting = Convert.ToBoolean(GlobalState.GetValue<string>("/martiniweb/allowDirectLogglyPosting"));
                }

                foreach (var item in clientUserDataLogs)
                {
                    // Each entry is converted on its own so that one unmapped enum value does not
                    // drop the rest of the batch. In the fallback, the event type and subtype are
                    // still converted, so an ArgumentException there leaves the loop and ends the
                    // whole submission in the outer catch.
                    try
                    {
                        var clientUserDataLog = new ClientUserDataLog
                        {
                            Parameters = item.Parameters,
                            UserEventDate = item.UserEventDate,
                            UserEventType = item.UserEventType.Convert<UserEventType1, UserEventType>(),
                            UserSubType = item.UserSubType.Convert<SubType, SubType1>(),
                            UserTargetOperation = item.UserTargetOperation.Convert<UserTargetOperation1, UserTargetOperation>(),
                            UserTargetType = item.UserTargetType.Convert<TargetType, TargetType1>(),
                        };
                        // The conversion keeps a value's number where the platform has no such
                        // name; a number the platform's enum lacks is not available there either.
                        if (!Enum.IsDefined(typeof(UserTargetOperation), clientUserDataLog.UserTargetOperation) || !Enum.IsDefined(typeof(TargetType1), clientUserDataLog.UserTargetType)
                            || !Enum.IsDefined(typeof(UserEventType), clientUserDataLog.UserEventType) || !Enum.IsDefined(typeof(SubType1), clientUserDataLog.UserSubType))
                        {
                            throw new ArgumentException("not available in the UAD");
                        }
                        observableClientUserDataLog.Add(clientUserDataLog);
                    }
                    catch (ArgumentException)
                    {
                        //Some of the event types / event Sub types etc were not available in the UAD, so sending the enums with default values.
                        var clientUserDataLog = new ClientUserDataLog
                        {
                            Parameters = item.Parameters,
                            UserEventDate = item.UserEventDate,
                            UserEventType = Known(item.UserEventType.Convert<UserEventType1, UserEventType>()),
                            UserSubType = Known(item.UserSubType.Convert<SubType, SubType1>()),
                            UserTargetOperation = Data.HarmonyPlatform.UserAccountDirector.UserTargetOperation.None,
                            UserTargetType = Data.HarmonyPlatform.UserAccountDirector.TargetType.Device,
                        };
                        observableClientUserDataLog.Add(clientUserDataLog);
                    }

                    //Doing below lookup to get the ErrorCode, Message & StackTrace parameters to be able to see these values at the parent level in the JSON object.
                    if (allowDirectLogglyPosting)
                    {
                        // Values are lifted only until the first entry supplying an error code or
                        // stack trace; later entries never overwrite them. Key matching ignores
                        // case. A missing key gives a null Value, which the IsNullOrEmpty checks
                        // before the request treat as absent. Example: entries [{ErrorCode:"E1"},
                        // {ErrorCode:"E2"}] yield "E1".
                        if (item.Parameters != null && string.IsNullOrEmpty(errorCode) && string.IsNullOrEmpty(stackTrace))
                        {
                            errorCode = item.Parameters.LastOrDefault(f => (f.Key.ToLower().Equals("errorcode"))).Value;
                            message = item.Parameters.LastOrDefault(f => (f.Key.ToLower().Equals("message"))).Value;
                            stackTrace = item.Parameters.LastOrDefault(f => (f.Key.ToLower().Equals("stacktrace"))).Value;
                        }
                    }
                }

                //For Server Side logging call into loggly endpoint exposed in martini to reduce the JSON message.

                if (allowDirectLogglyPosting)
                {
                    var uri = HtmlPage.Document.DocumentUri;
                    // Sent to the log collection endpoint on the same scheme and host as the
                    // hosting page.
                    MHLogRequest<ObservableCollection<ClientSideLogEntry>> logRequest = new MHLogRequest<ObservableCollection<ClientSideLogEntry>>();
                    // The email is sent only as a hash, and as an empty string when there is none.
                    logRequest.EmailHash = string.IsNullOrEmpty(userEmail) ? string.Empty : EncryptionUtils.ComputeHash(userEmail);
                    logRequest.AccountId = convertedAccountResponse != null ? Convert.ToString(convertedAccountResponse.Value) : "";
                    logRequest.EventType = Data.Web.LogType.MyHarmony.ToString();
                    // The payload is the original client entries; the converted list built above
                    // is sent only on the account-service path.
                    logRequest.MHMessage = clientUserDataLogs;
                    logRequest.SourceName = "PCClient";
                    logRequest.MHHost = uri.Host;

                    if (!string.IsNullOrEmpty(errorCode))
                        logRequest.ErrorCode = errorCode;
                    if (!string.IsNullOrEmpty(message))
                        logRequest.MHExceptionMessage = message;
                    if (!string.IsNullOrEmpty(stackTrace))
                        logRequest.StackTrace = stackTrace;

                    //Format the JSON using CalbeliaObjectConverter to add fix for double float conversions.
                    var jsonObject = JsonConvert.SerializeObject(logRequest, new CalbeliaObjectConverter());

                    //RestPlatformCommunicator to post the loggly String
                    if (RestPlatformCommunicator == null)
                    {
                        RestPlatformCommunicator = new RestPlatformCommunicator();
                        RestPlatformCommunicator.RestService = new RestService();
                    }
                    // Completion arrives in SubmitUserDataLogsCompleted, which raises
                    // ClientSideLoggingCompleted.
                    RestPlatformCommunicator.Post($"{uri.Scheme}://{uri.Host}/martiniweb/support/PostLogsToLoggly", string.Empty, jsonObject, this.SubmitUserDataLogsCompleted, new HarmonyWebUserState(this, null));
                }
                else
                {
                    // A handler is added on every call to this path and removed only when the
                    // callback sees no error.
                    uadClient.SubmitUserDataLogsCompleted += this.WebUserAccountDirector_SubmitUserDataLogsCompleted;
                    uadClient.SubmitUserDataLogsAsync(convertedAccountResponse, observableClientUserDataLog, userEmail, LogType.MyHarmony, new HarmonyWebUserState(this, null));
                }
            }
            catch (Exception exception)
            {
                ClientSideLogger.Log(UserTargetOperation1.CanNotConnectToHub, UserEventType1.Success, TargetType.Activity, SubType.TaskComplete, new NameValuePair { Name = "Exception:", Value = "LogErrorModel:SubmitUserDataLogsAsync: " + exception });

                if (ClientSideLoggingCompleted != null)
                {
                    ClientSideLoggingCompleted(null, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Called when [SubmitUserDataLogs method calls completed].
        /// </summary>
        /// <param name="result">The results.</param>
        /// <param name="ex">the web service exception, if any</param>
        protected void SubmitUserDataLogsCompleted(JsonResponseData result, Exception ex)
        {
            // This entry goes into the client logger, so it shows up in the next batch, not in the
            // one just sent.
            ClientSideLogger.Log(UserTargetOperation1.EnteredApp, UserEventType1.Success, TargetType.Activity, SubType.TaskComplete, new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: SubmitUserDataLogsCompleted completed" });

            if (ex != null)
            {
                ClientSideLogger.Log(UserTargetOperation1.CanNotConnectToHub, UserEventType1.Success, TargetType.Activity, SubType.TaskComplete, new NameValuePair { Name = "Service Exception", Value = ex.Message});
            }

            //Using Smart dispatcher as we are using  two different event callbacks for same submit logs method.
            SmartDispatcher.BeginInvoke(() =>
            {
                if (ClientSideLoggingCompleted != null)
                {
                    ClientSideLoggingCompleted(null, EventArgs.Empty);
                }
            });
        }


        /// <summary>
        /// Logs the remote and hub logs.
        /// </summary>
        public void LogRemoteAndHubLogs()
        {
            try
            {
                //Get the remote reference and all the other defaults.
                if (remoteCommunicator == null)
                {
                    // Resolved once and reused on later calls. A registered communicator that is
                    // not a RemoteCommunicator gives null here, and the ActiveUnit access below
                    // then throws into the catch, which still raises completion.
                    remoteCommunicator = GlobalState.GetValue<IRemoteCommunicator>("/martiniweb/rcommreference") as RemoteCommunicator;
                }
                if (RestPlatformCommunicator == null)
                {
                    RestPlatformCommunicator = new RestPlatformCommunicator();
                    RestPlatformCommunicator.RestService = new RestService();
                }
                // A new diagnostics manager is created on each call, so handlers from an earlier
                // run are not attached to it.
                this.RemoteDiagnosticsManager = new RemoteDiagnosticsManager(remoteCommunicator, RestPlatformCommunicator, null, false);

                //Do a remote log if its supported.
                if (remoteCommunicator.ActiveUnit != null)
                {
                    if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsActiveRemoteHarmonyTouch() ||
                        (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.GetLog, false)))
                    {
                        // System logs are fetched only when the remote is idle. If another
                        // operation is running, logging is skipped and completion is raised right
                        // away.
                        if (String.IsNullOrEmpty(remoteCommunicator.CurrentOperation))
                        {
                            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += RemoteDiagnosticsManager_OnGetSysLogsCompleted;
                            this.RemoteDiagnosticsManager.GetRemoteSysLogs();
                            // Returns here because RemoteAndHubLoggingCompleted is raised later by
                            // the sys-log callbacks; falling through would raise it twice.
                            return;
                        }
                    }

                }

                //Remote logging did not get performed as either Remote is not connected, or Hub is not supported
                if (RemoteAndHubLoggingCompleted != null)
                {
                    RemoteAndHubLoggingCompleted(null, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            {
                //Log this exception in lab and carry on
                ClientSideLogger.Log(UserTargetOperation1.RCommIOError, UserEventType1.Success, TargetType.Device, SubType.TaskComplete, new NameValuePair { Name = "Exception:", Value = "LogErrorModel:LogRemoteAndHubLogs: " + exception });

                // Callers always get the completion event, even after a failure, so the flow
                // waiting on it can continue.
                if (RemoteAndHubLoggingCompleted != null)
                {
                    RemoteAndHubLoggingCompleted(null, EventArgs.Empty);
                }
            }
        }

      
        #region WebUserAccountDirector3SOAP Web Service Callbacks

        /// <summary>
        /// Web User Account Director SubmitUserDataLogs Completed
        /// </summary>
        /// <param name="sender">Object which raised this event</param>
        /// <param name="e">Event Arguments</param>
        protected void WebUserAccountDirector_SubmitUserDataLogsCompleted(object sender, AsyncCompletedEventArgs e)
        {

            // On a failed submit the busy indicator is hidden and the browser window is closed;
            // ClientSideLoggingCompleted is not raised and the handler stays attached.
            if (e.Error != null)
            {
                UIStateHelper.HideBusy();
                HtmlPage.Window.Invoke("close");
            }
            else
            {
                // Removed so the next submission does not run this handler twice.
                uadClient.SubmitUserDataLogsCompleted -= this.WebUserAccountDirector_SubmitUserDataLogsCompleted;
                
                if (ClientSideLoggingCompleted != null)
                {
                    ClientSideLoggingCompleted(null, EventArgs.Empty);
                }
            }    

        }
        #endregion WebUserAccountDirector3SOAP Web Service Callbacks

        #region Remote Callbacks

        /// <summary>
        /// Called when [get sys log completed] to upload GetHubSysLogs
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RemoteEventArgs"/> instance containing the event data.</param>
        private void RemoteDiagnosticsManager_OnGetSysLogsCompleted(object sender, RemoteEventArgs e)
        {
            // Detached first because the hub fetch reuses the same OnGetSysLogsCompleted event.
            // Left attached, this handler would run again when hub logs complete and start another
            // hub fetch.
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted -= this.RemoteDiagnosticsManager_OnGetSysLogsCompleted;

            ClientSideLogger.Log(UserTargetOperation1.RCommGetSysLog, UserEventType1.Success, TargetType.Remote, SubType.TaskComplete, new NameValuePair { Name="SysLog", Value = "RemoteDiagnosticsManager_OnGetSysLogsCompleted"});


            if (!string.IsNullOrEmpty(e.Data))
            {
                // Hub logs are fetched only after the remote returned data, only on Touch Plus,
                // and only while no other remote operation runs. Every other branch ends the chain
                // by raising completion.
                if (GlobalState.IsHarmonyTouchPlus() && String.IsNullOrEmpty(remoteCommunicator.CurrentOperation))
                    //Last condition is to check that no other operation is in progress.
                {
                    this.RemoteDiagnosticsManager.OnGetSysLogsCompleted += RemoteDiagnosticsManager_OnGetHubSysLogsCompleted;
                    this.RemoteDiagnosticsManager.GetHubSysLogs();
                }
                else
                {
                    if (RemoteAndHubLoggingCompleted != null)
                    {
                        RemoteAndHubLoggingCompleted(null, EventArgs.Empty);
                    }
                }
            } else
            {
                if (RemoteAndHubLoggingCompleted != null)
                {
                    RemoteAndHubLoggingCompleted(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called when [get sys log completed] to upload GetLog
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RemoteEventArgs"/> instance containing the event data.</param>
        private void RemoteDiagnosticsManager_OnGetHubSysLogsCompleted(object sender, RemoteEventArgs e)
        {
            // Detached so that a later sys-log fetch on this manager does not re-enter this
            // handler.
            this.RemoteDiagnosticsManager.OnGetSysLogsCompleted -= this.RemoteDiagnosticsManager_OnGetHubSysLogsCompleted;

            ClientSideLogger.Log(UserTargetOperation1.RCommGetSysLog, UserEventType1.Success, TargetType.Remote, SubType.TaskComplete, new NameValuePair { Name="SysLog", Value = "RemoteDiagnosticsManager_OnGetHubSysLogsCompleted"});

            // This is the last step of the remote-then-hub chain.
            if (RemoteAndHubLoggingCompleted != null)
            {
                RemoteAndHubLoggingCompleted(null, EventArgs.Empty);
            }
        }

        #endregion Remote Callbacks
    }
}
