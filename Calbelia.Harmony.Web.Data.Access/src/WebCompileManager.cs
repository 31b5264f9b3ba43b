/*
 * Wraps an asynchronous compile-manager service client for the web layer. Each public call logs
 * the request, resets a shared timer, makes sure a completion handler is subscribed, and then
 * issues the service call with a HarmonyWebUserState that carries the caller's state and callback.
 * The completion handlers unpack that state. For compile requests, a successful result is
 * converted and passed to the compiled-configuration retriever, which later reaches the caller's
 * callback through OnCompiledConfigurationReady. For the two boolean checks, the result is wrapped
 * in a response object and handed to the callback directly. Two counters keep the StartCompile and
 * IsRemoteSyncRequired handlers subscribed exactly once while calls are outstanding; the other
 * handlers are added per call and removed per completion.
 */
namespace Calbelia.Harmony.Web.Data.Access
{
    using System;

    using Ninject.Core;

    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Access.Utils;
    using WCF = Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
    using CompileManager = Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager;
    using RemoteManager = Calbelia.Harmony.Web.Data.Web.RemoteManager;

    /// <summary>
    /// Every public method returns as soon as the request is issued, and results reach the caller
    /// only through the callback passed in. The handlers in the callbacks region are wired to
    /// CompileManagerClient events and must stay in step with the subscriptions made by the start
    /// methods.
    /// </summary>
    public class WebCompileManager : IWebCompileManager
    {
        /// <summary>
        /// Set through Ninject property injection. One client is shared by all calls on this
        /// instance, so its Completed events fire for every outstanding request of that kind, and
        /// subscription counts decide how often a handler runs per completion.
        /// </summary>
        [InjectAttribute]
        public WCF.ICompileManagerClient CompileManagerClient { get; set; }

        /// <summary>
        /// Receives a CompileRequest together with the caller's callback and
        /// OnCompiledConfigurationReady. It calls the latter when the compiled configuration is
        /// ready, which lets the compile handlers finish without invoking the caller themselves.
        /// </summary>
        [InjectAttribute]
        public ICompiledConfigurationRetriever CompiledConfigurationRetrieverClient { get; set; }

        /// <summary>
        /// Reset at the start of each service request made by this class.
        /// </summary>
        [InjectAttribute]
        public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Number of StartCompileAsync calls whose completion has not yet arrived. Example: two
        /// calls in a row move it 0→1, which subscribes, and then 1→2, which does not. Their
        /// completions move it 2→1, keeping the handler, and then 1→0, which unsubscribes.
        /// </summary>
        private int pendingStartCompiles;

        /// <summary>
        /// Works like pendingStartCompiles, but for IsRemoteSyncRequiredAsync and its completion
        /// handler.
        /// </summary>
        private int pendingRemoteSyncChecks;

        /// <summary>
        /// The remote id is converted to the service's RemoteId type. The userState and callback
        /// are packed together so that CompileManagerClient_StartCompileCompleted can recover both
        /// from the event's UserState.
        /// </summary>
        public void StartCompileAsync(RemoteId remoteId, Action<CompileRequest, ResponseData> callback, object userState)
        {
            // The first pending start subscribes and the handler unsubscribes when the last one
            // completes, so one subscription exists while any start is pending. The subscription
            // must exist before StartCompileAsync is issued so the completion event has a listener.
            if (this.pendingStartCompiles++ == 0)
                CompileManagerClient.StartCompileCompleted += new EventHandler<CompileManager.StartCompileCompletedEventArgs>(this.CompileManagerClient_StartCompileCompleted);
            // Logging and the timer reset sit inside a try, so any exception from them is logged
            // as a SyncError and swallowed, and the service request below is still issued.
            try
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompile, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncStart,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompile" },
                    new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString(), IsPiiData = true });

                // Done on every call start, whether or not this call added the event subscription.
                this.AccessTimer.Reset();

            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompile, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncError,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompile;Log" },
                    new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // Placed after the try/catch so that it runs even when logging failed. An exception
            // thrown here is not caught and propagates to the caller.
            CompileManagerClient.StartCompileAsync(Web.ConversionHelper.Convert<RemoteId, CompileManager.RemoteId>(remoteId), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Uses no counter. Each call adds one more handler subscription, and
        /// CompileManagerClient_StartCompileWithLocaleCompleted removes one per completion.
        /// </summary>
        public void StartCompileWithLocaleAsync(RemoteId remoteId, string localeId, Action<CompileRequest, ResponseData> callback, object userState)
        {
            // Subscribed before the request is issued, so the completion has a listener.
            CompileManagerClient.StartCompileWithLocaleCompleted += new EventHandler<CompileManager.StartCompileWithLocaleCompletedEventArgs>(this.CompileManagerClient_StartCompileWithLocaleCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncStart,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleId" },
                    new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString(), IsPiiData = true },
                    new NameValuePair { Name = "localeId", Value = localeId });
                this.AccessTimer.Reset();

            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncError,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleId;Log" },
                    new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // localeId is passed to the service unchanged; only the remote id is converted.
            CompileManagerClient.StartCompileWithLocaleAsync(Web.ConversionHelper.Convert<RemoteId, CompileManager.RemoteId>(remoteId), localeId, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Follows the same flow as StartCompileWithLocaleAsync, and the remote settings are also
        /// converted to the service's RemoteSettings type.
        /// </summary>
        public void StartCompileWithLocaleAndSettingsAsync(RemoteId remoteId, string localeId, RemoteSettings remoteSettings, Action<CompileRequest, ResponseData> callback, object userState)
        {
            CompileManagerClient.StartCompileWithLocaleAndSettingsCompleted += new EventHandler<CompileManager.StartCompileWithLocaleAndSettingsCompletedEventArgs>(this.CompileManagerClient_StartCompileWithLocaleAndSettingsCompleted);
            try
            {
                // Logged under the same target operation as the locale-only variant, so only the
                // comment value tells the two apart in the log.
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncStart,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleAndSettingsAsync" },
                    new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString(), IsPiiData = true },
                    new NameValuePair { Name = "localeId", Value = localeId });
                this.AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncError,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleAndSettingsAsync;Log" },
                    new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            CompileManagerClient.StartCompileWithLocaleAndSettingsAsync(Web.ConversionHelper.Convert<RemoteId, CompileManager.RemoteId>(remoteId), localeId, Web.ConversionHelper.Convert<RemoteSettings, CompileManager.RemoteSettings>(remoteSettings), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Subscription is counted with pendingRemoteSyncChecks, in the same way StartCompileAsync
        /// counts its own. The service's answer is later wrapped in a RemoteSyncRequiredResponse
        /// before it reaches the callback.
        /// </summary>
        public void IsRemoteSyncRequiredAsync(RemoteId remoteId, Action<RemoteManager.RemoteSyncRequiredResponse, ResponseData> callback, object userState)
        {
            if (this.pendingRemoteSyncChecks++ == 0)
                CompileManagerClient.IsRemoteSyncRequiredCompleted += new EventHandler<CompileManager.IsRemoteSyncRequiredCompletedEventArgs>(CompileManagerClient_IsRemoteSyncRequiredCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsRemoteSyncRequired, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncStart,
                             new NameValuePair { Name = "comment", Value = "CompileManager:IsRemoteSyncRequired Started" },
                             new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString(), IsPiiData = true });
                this.AccessTimer.Reset();

            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsRemoteSyncRequired, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncError,
                    new NameValuePair { Name = "comment", Value = "CompileManager:IsRemoteSyncRequired;Log" },
                    new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            CompileManagerClient.IsRemoteSyncRequiredAsync(Web.ConversionHelper.Convert<RemoteId, CompileManager.RemoteId>(remoteId), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Subscribes once per call without a counter.
        /// CompileManagerClient_IsUserConfigChangedCompleted removes one subscription per
        /// completion.
        /// </summary>
        public void IsUserConfigChangedAsync(RemoteId remoteId, Action<RemoteManager.UserConfigChangedResponse, ResponseData> callback, object userState)
        {
            CompileManagerClient.IsUserConfigChangedCompleted += new EventHandler<CompileManager.IsUserConfigChangedCompletedEventArgs>(CompileManagerClient_IsUserConfigChangedCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsUserConfigChanged, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncStart,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartIsUserConfigChanged" },
                    new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString(), IsPiiData = true });

                this.AccessTimer.Reset();

            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsUserConfigChanged, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncError,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartIsUserConfigChanged;Log" },
                    new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            CompileManagerClient.IsUserConfigChangedAsync(Web.ConversionHelper.Convert<RemoteId, CompileManager.RemoteId>(remoteId), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Bypasses the compile service entirely. An existing CompileRequest goes straight to the
        /// retriever, which finishes through OnCompiledConfigurationReady and the caller's
        /// callback, just as a successful start-compile does.
        /// </summary>
        public void DownloadCommandAsync(CompileRequest compileRequest, Action<CompileRequest, ResponseData> callback, object userState)
        {
            CompiledConfigurationRetrieverClient.RetrieveAsync(compileRequest, callback, OnCompiledConfigurationReady, userState);
        }

        #region CompileManagerService Callbacks Handling
        /// <summary>
        /// Called by the Async Service once it completed
        /// - If everything is fine - start to load the compiled configuration
        /// </summary>
        /// <param name="sender">who emitted the event</param>
        /// <param name="e">Result or Error information</param>
        protected void CompileManagerClient_StartCompileCompleted(object sender, CompileManager.StartCompileCompletedEventArgs e)
        {
            // Unsubscribe once no start is pending, so this handler runs once per completion.
            if (--this.pendingStartCompiles == 0)
                CompileManagerClient.StartCompileCompleted -= new EventHandler<CompileManager.StartCompileCompletedEventArgs>(this.CompileManagerClient_StartCompileCompleted);
            // The UserState is the HarmonyWebUserState built in StartCompileAsync. Its Callback is
            // cast back to the delegate type that method accepted.
            HarmonyWebUserState target = e.UserState as HarmonyWebUserState;
            Action<CompileRequest, ResponseData> actionRequested = (Action<CompileRequest, ResponseData>)target.Callback;
            CompileRequest result = null;
            // Only a result with no error that was also not cancelled counts as success; every
            // other outcome takes the error branch.
            if (e.Error == null && !e.Cancelled)
            {
                result = Web.ConversionHelper.Convert<CompileManager.CompileRequest, CompileRequest>(e.Result);
                // The caller's callback is not run here. The retriever receives it together with
                // the original userState and invokes it later through
                // OnCompiledConfigurationReady.
                this.CompiledConfigurationRetrieverClient.RetrieveAsync(result, actionRequested, this.OnCompiledConfigurationReady, target.UserState);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompile, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncComplete,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
                // On this path the caller's callback is never invoked. Instead, the service error
                // is handed to ExceptionHelper with the service-app-layer error code.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebDataAccessErrorReceievedFromServiceAppLayer);
            }
        }


        /// <summary>
        /// Same success and failure handling as CompileManagerClient_StartCompileCompleted. It
        /// unsubscribes on every completion because each StartCompileWithLocaleAsync call
        /// subscribed once.
        /// </summary>
        protected void CompileManagerClient_StartCompileWithLocaleCompleted(object sender, CompileManager.StartCompileWithLocaleCompletedEventArgs e)
        {
            CompileManagerClient.StartCompileWithLocaleCompleted -= new EventHandler<CompileManager.StartCompileWithLocaleCompletedEventArgs>(this.CompileManagerClient_StartCompileWithLocaleCompleted);
            HarmonyWebUserState target = e.UserState as HarmonyWebUserState;
            Action<CompileRequest, ResponseData> actionRequested = (Action<CompileRequest, ResponseData>)target.Callback;
            CompileRequest result = null;
            if (e.Error == null && !e.Cancelled)
            {
                result = Web.ConversionHelper.Convert<CompileManager.CompileRequest, CompileRequest>(e.Result);
                this.CompiledConfigurationRetrieverClient.RetrieveAsync(result, actionRequested, this.OnCompiledConfigurationReady, target.UserState);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncComplete,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebDataAccessErrorReceievedFromServiceAppLayer);
            }
        }

        /// <summary>
        /// Mirrors the locale-only handler: it removes one subscription per completion, passes a
        /// converted result to the retriever, and on failure logs and raises a data access
        /// exception.
        /// </summary>
        protected void CompileManagerClient_StartCompileWithLocaleAndSettingsCompleted(object sender, CompileManager.StartCompileWithLocaleAndSettingsCompletedEventArgs e)
        {
            CompileManagerClient.StartCompileWithLocaleAndSettingsCompleted -= new EventHandler<CompileManager.StartCompileWithLocaleAndSettingsCompletedEventArgs>(this.CompileManagerClient_StartCompileWithLocaleAndSettingsCompleted);
            HarmonyWebUserState target = e.UserState as HarmonyWebUserState;
            Action<CompileRequest, ResponseData> actionRequested = (Action<CompileRequest, ResponseData>)target.Callback;
            CompileRequest result = null;
            if (e.Error == null && !e.Cancelled)
            {
                result = Web.ConversionHelper.Convert<CompileManager.CompileRequest, CompileRequest>(e.Result);
                this.CompiledConfigurationRetrieverClient.RetrieveAsync(result, actionRequested, this.OnCompiledConfigurationReady, target.UserState);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_StartCompileWithLocaleId, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncComplete,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartCompileWithLocaleCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebDataAccessErrorReceievedFromServiceAppLayer);
            }
        }

        protected void CompileManagerClient_IsRemoteSyncRequiredCompleted(object sender, CompileManager.IsRemoteSyncRequiredCompletedEventArgs e)
        {
            // Unsubscribes only when the last outstanding remote-sync check completes, matching
            // the increment in IsRemoteSyncRequiredAsync.
            if (--this.pendingRemoteSyncChecks == 0)
                CompileManagerClient.IsRemoteSyncRequiredCompleted -= new EventHandler<CompileManager.IsRemoteSyncRequiredCompletedEventArgs>(CompileManagerClient_IsRemoteSyncRequiredCompleted);

            HarmonyWebUserState target = e.UserState as HarmonyWebUserState;
            Action<RemoteManager.RemoteSyncRequiredResponse, ResponseData> actionRequested = (Action<RemoteManager.RemoteSyncRequiredResponse, ResponseData>)target.Callback;
            if (e.Error == null && !e.Cancelled)
            {
                // A null callback on success means the result is simply discarded.
                if (actionRequested != null)
                {
                    RemoteManager.RemoteSyncRequiredResponse result = new RemoteManager.RemoteSyncRequiredResponse();
                    // e.Result is the service's answer and is copied into the response object.
                    // Because this branch runs only on success, the ResponseData built next
                    // reports not cancelled and no error.
                    result.IsRemoteSyncRequired = e.Result;
                    actionRequested(result, new ResponseData(e.Cancelled, e.Error, target.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsRemoteSyncRequired, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncComplete,
                    new NameValuePair { Name = "comment", Value = "CompileManager:IsRemoteSyncRequired Completed" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
                // Unlike the other handlers, a failure here raises nothing. The callback receives
                // a null result, and the error and cancel flag travel in ResponseData.
                actionRequested(null, new ResponseData(e.Cancelled, e.Error, target.UserState));

            }
        }

        /// <summary>
        /// Removes one subscription per completion, which matches the one added per
        /// IsUserConfigChangedAsync call.
        /// </summary>
        protected void CompileManagerClient_IsUserConfigChangedCompleted(object sender, CompileManager.IsUserConfigChangedCompletedEventArgs e)
        {
            CompileManagerClient.IsUserConfigChangedCompleted -= new EventHandler<CompileManager.IsUserConfigChangedCompletedEventArgs>(CompileManagerClient_IsUserConfigChangedCompleted);

            HarmonyWebUserState target = e.UserState as HarmonyWebUserState;
            Action<RemoteManager.UserConfigChangedResponse, ResponseData> actionRequested = (Action<RemoteManager.UserConfigChangedResponse, ResponseData>)target.Callback;
            if (e.Error == null && !e.Cancelled)
            {
                if (actionRequested != null)
                {
                    RemoteManager.UserConfigChangedResponse result = new RemoteManager.UserConfigChangedResponse();
                    result.IsUserConfigChanged = e.Result;
                    // The boolean result is wrapped in UserConfigChangedResponse, and the callback
                    // gets the original userState back through ResponseData.
                    actionRequested(result, new ResponseData(e.Cancelled, e.Error, target.UserState));
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.CompileManager_IsUserConfigChanged, UserEventType.ServiceInvoked, TargetType.WCFService, SubType.SyncComplete,
                    new NameValuePair { Name = "comment", Value = "CompileManager:StartIsUserConfigChangedCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
                // As in the start-compile handlers, a failure goes to ExceptionHelper and the
                // caller's callback is not invoked.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebDataAccessErrorReceievedFromServiceAppLayer);

            }
        }
        #endregion

        #region CompiledConfigurationRetriever callbacks handling
        /// <summary>
        /// Passed as a delegate to the retriever from DownloadCommandAsync and from the three
        /// start-compile handlers. It ends every successful compile chain by calling the caller's
        /// callback with a ResponseData that is not cancelled and carries no error.
        /// </summary>
        public void OnCompiledConfigurationReady(CompileRequest compileRequest, Action<CompileRequest, ResponseData> callback, object userState)
        {
            // Invoke the result
            callback(compileRequest, new ResponseData(false, null, userState));
        }
        #endregion
    }
}
