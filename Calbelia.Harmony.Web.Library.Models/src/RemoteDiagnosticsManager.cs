/*
 * Fetches system logs from the remote or the hub and forwards them to a support logging endpoint.
 * A Get call checks the connection and attaches a private handler to the shared HBusCommunicator
 * event before it starts the request. When that handler runs, it detaches itself, posts any
 * returned log, and raises OnGetSysLogsCompleted. The HBusCommunicator is created on first use
 * from RemoteCommunicator, so RemoteCommunicator must be set before any Get call. Failures are
 * reported through the same event, with only ErrorDescription filled in, instead of being thrown.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Data.Web.LoggerManager;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Newtonsoft.Json;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;
using System;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// This will manage access to syslogs from Remote and Hubs.
    /// </summary>
    public class RemoteDiagnosticsManager
    {
        #region Constructors
        /// <summary>
        /// With no dependencies yet; views replace it with a manager built on their communicators
        /// before they read any log.
        /// </summary>
        public RemoteDiagnosticsManager()
        {
        }

        /// <summary>
        /// dsErrorInfo and isHubMode are optional. This class only stores them and exposes them
        /// read-only; it never uses them to decide anything.
        /// </summary>
        public RemoteDiagnosticsManager(IRemoteCommunicator remoteCommunicator, IRestPlatformCommunicator restplatformcommunicator, DsErrorDescription dsErrorInfo = null, bool isHubMode = false)
        {
            RemoteCommunicator = remoteCommunicator;
            RestPlatformCommunicator = restplatformcommunicator;
            this.dsErrorInfo = dsErrorInfo;
            IsHubMode = isHubMode;
        }
        #endregion

        #region public properties
        public bool IsHubMode { get; private set; }

        /// <summary>
        /// Guards the lazy creation of hBusCommunicator, so concurrent first reads still get a
        /// single instance.
        /// </summary>
        private readonly object syncLock = new object();

        DsErrorDescription dsErrorInfo;

        /// <summary>
        /// Has no setter. It stays as passed to the constructor, or null when built with the
        /// parameterless constructor.
        /// </summary>
        public DsErrorDescription DSErrorInfo
        {
            get { return dsErrorInfo; }
        }

        /// <summary>
        /// Marked for Ninject injection as well as being set by the constructor. PostErrorLog calls
        /// Post on it, so it must be non-null by then.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; private set; }

        private HBusCommunicator hBusCommunicator;
        /// <summary>
        /// Both the remote and the hub requests use this one instance. Each completion handler
        /// therefore removes itself to avoid firing again on a later request.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                lock (syncLock)
                {
                    if (hBusCommunicator == null)
                    {
                        // Bound to the RemoteCommunicator present at first access. The cached
                        // instance keeps that communicator from then on.
                        hBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                    }
                }
                return hBusCommunicator;
            }
        }

        #endregion

        /// <summary>
        /// Raised on success and on each failure path. Callers tell them apart by ErrorDescription,
        /// StatusCode and Data.
        /// </summary>
        public event EventHandler<RemoteEventArgs> OnGetSysLogsCompleted;
        #region Get Remote SysLogs
        /// <summary>
        /// This method gets the remote sys logs.
        /// </summary>
        public void GetRemoteSysLogs()
        {
            // Reads ActiveUnit and Operating outside the try, so a null RemoteCommunicator throws
            // here instead of reaching the event. The request runs only when a unit is active and
            // no other operation is in progress.
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(
                TargetOperation.SYSLOG,
                UserEventType.SYSTEM,
                TargetType.GENERAL,
                SubType.INFO,
                new NameValuePair { Name = @"comment", Value = @"RemoteDiagnosticsManager:GetRemoteSysLogs" }
                );

                try
                {
                    // The handler is attached before the request starts, so a completion raised
                    // during the call is still caught.
                    HBusCommunicator.OnGetSysLogsCompleted += OnGetRemoteSysLogsCompleted;
                    HBusCommunicator.GetRemoteSysLogs();
                }
                catch (Exception ex)
                {
                    // An exception from the request is turned into an event carrying only its
                    // message. StatusCode stays 0 and Data stays null.
                    if (OnGetSysLogsCompleted != null)
                    {
                        this.OnGetSysLogsCompleted(this, new RemoteEventArgs { ErrorDescription = ex.Message });
                    }
                }
            }
            else
            {
                if (OnGetSysLogsCompleted != null)
                {
                    this.OnGetSysLogsCompleted(this, new RemoteEventArgs { ErrorDescription = "Remote is either disconnected or busy" });
                }
            }

        }

        /// <summary>
        /// This is the event handler for GetSysLogsCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetRemoteSysLogsCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Detaches first, so the next request on the shared communicator does not run this
            // handler again.
            HBusCommunicator.OnGetSysLogsCompleted -= OnGetRemoteSysLogsCompleted;
            ClientSideLogger.Log(
                TargetOperation.SYSLOG,
                UserEventType.SYSTEM,
                TargetType.SYNC,
                SubType.RESPONSE,
                new NameValuePair { Name = @"SysLog", Value = @"RemoteDiagnosticsManager : OnGetRemoteSysLogsCompleted" },
                new NameValuePair { Name = @"IsSuccess", Value = (e != null && !string.IsNullOrEmpty(e.Data)).ToString() }
                );

            if (!String.IsNullOrEmpty(e.Data))
            {
                // The log is posted only when data came back; the completion event below is raised
                // either way.
                PostErrorLog(e.Data,@"remote");
            }

            if (OnGetSysLogsCompleted != null)
            {
                // Passes the communicator's ErrorCode, Data and ErrorDescription through
                // unchanged.
                this.OnGetSysLogsCompleted(this, new RemoteEventArgs { StatusCode = e.ErrorCode, Data = e.Data, ErrorDescription = e.ErrorDescription });
            }
        }
        #endregion

        #region Get Hub SysLogs
        /// <summary>
        /// This method gets the hub sys logs.
        /// </summary>
        public void GetHubSysLogs()
        {
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(
                TargetOperation.SYSLOG,
                UserEventType.SYSTEM,
                TargetType.GENERAL,
                SubType.INFO,
                new NameValuePair { Name = @"comment", Value = @"RemoteDiagnosticsManager:GetHubSysLogs" }
                );

                try
                {
                    // Same flow as the remote request, but it attaches the hub handler and calls
                    // the hub variant.
                    HBusCommunicator.OnGetSysLogsCompleted += OnGetHubSysLogCompleted;
                    HBusCommunicator.GetHubSysLogs();
                }
                catch (Exception ex)
                {
                    if (OnGetSysLogsCompleted != null)
                    {
                        this.OnGetSysLogsCompleted(this, new RemoteEventArgs { ErrorDescription = ex.Message });
                    }
                }
            }
            else
            {
                if (OnGetSysLogsCompleted != null)
                {
                    this.OnGetSysLogsCompleted(this, new RemoteEventArgs { ErrorDescription = "Remote is either disconnected or busy" });
                }
            }

        }

        /// <summary>
        /// This is the event handler for GetSysLogsCompleted event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetHubSysLogCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Detaches this hub handler from the shared communicator before doing anything else.
            HBusCommunicator.OnGetSysLogsCompleted -= OnGetHubSysLogCompleted;
            ClientSideLogger.Log(
                TargetOperation.ACTION_HOME_WAA_WMH_SKU,
                UserEventType.SYSTEM,
                TargetType.GENERAL,
                SubType.RESPONSE,
                new NameValuePair { Name = @"SysLog", Value = @"RemoteDiagnosticsManager : OnGetHubSysLogCompleted" },
                new NameValuePair { Name = @"IsSuccess", Value = (e != null && !string.IsNullOrEmpty(e.Data)).ToString() }
                );

            if (!String.IsNullOrEmpty(e.Data))
            {
                // Tags the posted log with mode "Hub" instead of the default "remote".
                PostErrorLog(e.Data,@"Hub");
            }

            if (OnGetSysLogsCompleted != null)
            {
                this.OnGetSysLogsCompleted(this, new RemoteEventArgs { StatusCode = e.ErrorCode, Data = e.Data, ErrorDescription = e.ErrorDescription });
            }
        }

        #endregion

        #region PostErrorLog
        /// <summary>
        /// Any failure, such as a parse error, is caught and only logged. The caller's completion
        /// event still fires afterwards.
        /// </summary>
        private void PostErrorLog(string log, string mode = "remote")
        {
            try
            {
                var hostUri = HtmlPage.Document.DocumentUri;
                var logRequest = new LogRequest();
                // JObject.Parse requires the log to be a JSON object. Anything else throws and is
                // caught below, so nothing is posted.
                logRequest.Message = JObject.Parse(log);
                    
                // The account id is attached only when DataConsent is set. Otherwise that field
                // keeps whatever default LogRequest gives it.
                if (GlobalState.DataConsent)
                {
                    logRequest.Id.AccountId = GlobalState.Account != null ? GlobalState.Account.Id.Value.ToString() : String.Empty;
                }
                // The account email is sent as a hash, not in plain text. It is empty when there
                // is no account.
                logRequest.Email = GlobalState.Account != null ? EncryptionUtils.ComputeHash(GlobalState.AccountEmail) : String.Empty;
                logRequest.SubmittedDate = DateTime.UtcNow;
                logRequest.ClientType = @"Myremote.example Web Client";
                logRequest.Mode = mode;
                logRequest.Host = hostUri.Host;
                // Attaches the crash code held in global state under that key, if any.
                logRequest.CrashCode = GlobalState.GetValue<string>(@"/martiniWeb/crashCode");
                // Posts to a support path on the same scheme and host as the current page, with
                // empty headers and null callbacks. The response is not checked, so the success
                // entry below only means no exception was thrown.
                RestPlatformCommunicator.Post(hostUri.Scheme + "://" + hostUri.Host + @"/martiniweb/support/PostLogsToLoggly",
                                                                                                    String.Empty, JsonConvert.SerializeObject(logRequest), null, null);
                ClientSideLogger.Log(
                                        TargetOperation.ACTION,
                                        UserEventType.SYSTEM,
                                        TargetType.GENERAL,
                                        SubType.INFO,
                                        new NameValuePair { Name = @"PostErrorLog-hostUri", Value = hostUri.AbsoluteUri ?? String.Empty },
                                        new NameValuePair { Name = @"PostErrorLog", Value = @"Posted Successfully" }                    
                                    );
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.ACTION, UserEventType.SYSTEM, TargetType.GENERAL, SubType.INFO, new NameValuePair { Name = @"PostErrorLog", Value = ex.Message });
            }
        }      
        #endregion
    }

    /// <summary>
    /// The error paths set only ErrorDescription. StatusCode and Data are filled only when a real
    /// response arrives.
    /// </summary>
    public class RemoteEventArgs : EventArgs
    {
        public string Data { get; set; }
        public int StatusCode { get; set; }
        public string ErrorDescription { get; set; }
    }
}
