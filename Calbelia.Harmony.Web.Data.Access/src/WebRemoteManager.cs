/*
 * Wraps asynchronous calls to a remote-management service client and a firmware retriever behind
 * callback-style methods. It converts between web-layer model types and service proxy types with
 * ConversionHelper. Each operation subscribes a completion handler to the client's event, packs
 * the caller's state and callback into a HarmonyWebUserState, and starts the async call. The
 * handler detaches itself, unpacks that state, converts the result and invokes the callback.
 * Failures and cancellations are logged through ClientSideLogger; most are then passed to
 * ExceptionHelper.RaiseDataAccessException, while the global-remote and firmware paths hand the
 * outcome to the callback instead.
 */
#region Imports

using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Text;
using System.Windows;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Common;
using harmonyRemoteManager = global::Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager;
using Calbelia.Harmony.Web.Data.Common;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

#endregion

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Implements both interfaces over one shared set of injected clients. Every subscription made
    /// by a start method stays on that shared client until its matching completion handler removes
    /// it.
    /// </summary>
    public class WebRemoteManager : IWebRemoteManager, IRemoteServiceHelper
    {
        #region Injected Properties

        /// <summary>
        /// Set by Ninject after construction, so it is null until injection has run; every
        /// remote-manager operation here dereferences it without a check.
        /// </summary>
        [Inject]
        public IRemoteManagerClient RemoteManagerClient { get; set; }

		/// <summary>
		/// Raises GetLatestFirmwareCompleted and DownloadFirmwareCompleted with the
		/// HarmonyWebUserState nested inside the ResponseData, not in an
		/// AsyncCompletedEventArgs.UserState.
		/// </summary>
		[Inject]
		public IFirmwareRetriever FirmwareRetrieverClient { get; set; }
		
		/// <summary>
		/// Reset right after the attempt is logged in GetSyncStatus, GetRemoteAsync,
		/// GetGlobalRemoteAsync and RegisterSuccessfulCompileAsync; the other start methods leave
		/// it untouched.
		/// </summary>
		[Inject]
    	public WebDispatcherTimer AccessTimer { get; set; }

        /// <summary>
        /// Backs the three address properties below, which read through to it on every access
        /// rather than caching a value.
        /// </summary>
        [Inject]
        public IRestApiProvider RestApiProvider { get; set; }
        #endregion

        /// <summary>
        /// Pass-through read of the provider's address. It throws if RestApiProvider has not been
        /// injected.
        /// </summary>
        public string PushServerAddress { get { return RestApiProvider.PushServerAddress; } }
        public string SoftwareUpdateServiceAddress { get { return RestApiProvider.SoftwareUpdateServiceAddress; } }
        public string SoftwareUpdateService_FeaturesAddress { get { return RestApiProvider.SoftWareUpdateService_FeaturesAddress; } }

        #region IWebRemoteManager Members


        /// <summary>
        /// Fire-and-callback notification. Unlike the other start methods it neither logs an
        /// attempt nor resets AccessTimer.
        /// </summary>
        public void NotifySyncStatusAsync(RemoteId remoteId, SyncStatus syncStatus, Action<SyncStatus, ResponseData> callback, object userState)
        {
            // The handler is attached before the async call starts, so a completion raised
            // immediately by the client is still observed.
            RemoteManagerClient.NotifySyncStatusCompleted += new EventHandler<harmonyRemoteManager.NotifySyncStatusCompletedEventArgs>(RemoteManagerClient_NotifySyncStatusCompleted);
            // The caller's userState and callback travel together in a HarmonyWebUserState. The
            // completion handler recovers both from e.UserState.
            RemoteManagerClient.NotifySyncStatusAsync(ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId),
                                                       ConversionHelper.Convert<SyncStatus, harmonyRemoteManager.SyncStatus>(syncStatus), new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Runs once per subscription and routes a successful result to the caller's callback. On
        /// error or cancellation it logs and escalates instead, and the callback is not invoked on
        /// that branch.
        /// </summary>
        protected void RemoteManagerClient_NotifySyncStatusCompleted(object sender, harmonyRemoteManager.NotifySyncStatusCompletedEventArgs e)
        {
            // A new delegate over the same instance method compares equal to the one added
            // earlier, so this removes that earlier subscription.
            RemoteManagerClient.NotifySyncStatusCompleted -= new EventHandler<harmonyRemoteManager.NotifySyncStatusCompletedEventArgs>(RemoteManagerClient_NotifySyncStatusCompleted);
            // The `as` cast yields null for any other state object, and the next line then throws;
            // the start method always supplies a HarmonyWebUserState.
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;
            Action<SyncStatus, ResponseData> completedCallback = (Action<SyncStatus, ResponseData>)userState.Callback;
            // Conversion only runs when the call succeeded; otherwise syncStatus is the type's
            // default value, which is not used on the failure branch.
            SyncStatus syncStatus = (e.Error == null && !e.Cancelled) ? ConversionHelper.Convert<harmonyRemoteManager.NotifySyncStatusResult, SyncStatus>(e.Result) : default(SyncStatus);

            // Success means both no Error and no Cancelled. A cancellation with a null Error still
            // takes the failure branch.
            if (e.Error == null && !e.Cancelled)
            {
                // On this branch the ResponseData always carries Cancelled false and a null Error,
                // plus the caller's original userState.
                completedCallback(syncStatus, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                // When Error is null (pure cancellation), the fixed text "e.Cancelled was true" is
                // logged in place of an exception message.
                ClientSideLogger.Log(TargetOperation.NotifySyncStatus, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_NotifySyncStatusCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                // Receives e.Error, which is null for a plain cancellation. The caller's callback
                // is never reached on this path.
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);

            }
        }

        /// <summary>
        /// Converts the id before subscribing, so a conversion failure throws before any handler is
        /// attached to the shared client.
        /// </summary>
        public void GetSyncStatus(RemoteId remoteId, Action<SyncStatus, ResponseData> callback, object asyncState)
        {
            // Converted up front and held in a local so the service call below reuses it after the
            // logging block.
            harmonyRemoteManager.RemoteId convertedRemoteId = ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId);
            RemoteManagerClient.GetSyncStatusCompleted += new EventHandler<harmonyRemoteManager.GetSyncStatusCompletedEventArgs>(RemoteManagerClient_GetSyncStatusCompleted);
            try
            {
                // remoteId.Value is dereferenced here inside the try. A failure here is logged as
                // a GeneralException and the service call still goes ahead.
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetSyncStatus" },
                                     new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString() ,IsPiiData = true});
                // Sits after the log call in the same try, so if logging throws, the timer reset
                // is skipped while the request is still sent.
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.GeneralException,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetSyncStatus;Log" },
                                     new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // Sent outside the try, so an exception from starting the call propagates to the
            // caller with the handler still subscribed.
            RemoteManagerClient.GetSyncStatusAsync(convertedRemoteId, new HarmonyWebUserState(asyncState, callback));
        }
        /// <summary>
        /// Same shape as the NotifySyncStatus handler but converts a GetSyncStatusResult. On
        /// failure it logs and escalates, and the callback is not invoked.
        /// </summary>
        protected void RemoteManagerClient_GetSyncStatusCompleted(object sender, harmonyRemoteManager.GetSyncStatusCompletedEventArgs e)
        {
            RemoteManagerClient.GetSyncStatusCompleted -= new EventHandler<harmonyRemoteManager.GetSyncStatusCompletedEventArgs>(RemoteManagerClient_GetSyncStatusCompleted);
            HarmonyWebUserState userState = e.UserState as HarmonyWebUserState;
            Action<SyncStatus, ResponseData> completedCallback = (Action<SyncStatus, ResponseData>)userState.Callback;
            // Example: e.Error null and e.Cancelled false gives the converted result; any error or
            // cancellation leaves the type's default value.
            SyncStatus syncStatus = (e.Error == null && !e.Cancelled) ? ConversionHelper.Convert<harmonyRemoteManager.GetSyncStatusResult, SyncStatus>(e.Result) : default(SyncStatus);
            if (e.Error == null && !e.Cancelled)
            {
                completedCallback( syncStatus, new ResponseData(e.Cancelled, e.Error, userState.UserState));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetSyncStatus, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_GetSyncStatusCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
            }
        }
        /// <summary>
        /// Starts a load of one remote by id. The result arrives via
        /// RemoteManagerClient_GetRemoteCompleted, which converts the proxy Remote to the web
        /// model.
        /// </summary>
        public void GetRemoteAsync(RemoteId remoteId, Action<Remote, ResponseData> callback, object userState)
        {
            RemoteManagerClient.GetRemoteCompleted += new EventHandler<harmonyRemoteManager.GetRemoteCompletedEventArgs>(RemoteManagerClient_GetRemoteCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetRemoteAsync" },
                                     new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString() ,IsPiiData = true});
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.GeneralException,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetRemoteAsync;Log" },
                                     new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // The id is converted inline here, after logging, so a conversion failure surfaces
            // after the handler has been attached.
            RemoteManagerClient.GetRemoteAsync(ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId), new HarmonyWebUserState(userState, callback));
        }
        /// <summary>
        /// The callback is fetched with an `as` cast; a callback of another delegate type becomes
        /// null and throws when invoked on success.
        /// </summary>
        protected void RemoteManagerClient_GetRemoteCompleted(object sender, harmonyRemoteManager.GetRemoteCompletedEventArgs e)
        {

            RemoteManagerClient.GetRemoteCompleted -= new EventHandler<harmonyRemoteManager.GetRemoteCompletedEventArgs>(RemoteManagerClient_GetRemoteCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<Remote, ResponseData> completedCallback = publicUserInfo.Callback as Action<Remote, ResponseData>;
            // Only a completed, uncancelled call reaches the conversion and the callback; the
            // early return ends the handler there.
            if (e.Error == null && !e.Cancelled)
            {
                Remote result = null;
                result = ConversionHelper.Convert<harmonyRemoteManager.Remote, Remote>(e.Result);
                completedCallback.Invoke(result, new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
                return;
            }
            else 
            {
                // Logged under LoadRemote, matching the attempt entry written when the request
                // started.
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetRemoteCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
            }
        }

        /// <summary>
        /// Looks a remote up by serial number rather than by RemoteId, passing the serial string to
        /// the service unconverted.
        /// </summary>
        public void GetGlobalRemoteAsync(string serialNumber, Action<GlobalRemote, ResponseData> callback, object userState)
        {
            RemoteManagerClient.GetGlobalRemoteCompleted += new EventHandler<harmonyRemoteManager.GetGlobalRemoteCompletedEventArgs>(RemoteManagerClient_GetGlobalRemoteCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetGlobalRemoteAsync" },
                                     new NameValuePair { Name = "remote serial", Value = serialNumber ,IsPiiData = true});
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.GeneralException,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetGlobalRemoteAsync;Log" },
                                     new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            RemoteManagerClient.GetGlobalRemoteAsync(serialNumber, new HarmonyWebUserState(userState, callback));
        }
        /// <summary>
        /// Differs from the other remote-manager handlers: failure does not escalate but still
        /// calls back, with a null result.
        /// </summary>
        protected void RemoteManagerClient_GetGlobalRemoteCompleted(object sender, harmonyRemoteManager.GetGlobalRemoteCompletedEventArgs e)
        {

            RemoteManagerClient.GetGlobalRemoteCompleted -= new EventHandler<harmonyRemoteManager.GetGlobalRemoteCompletedEventArgs>(RemoteManagerClient_GetGlobalRemoteCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<GlobalRemote, ResponseData> completedCallback = publicUserInfo.Callback as Action<GlobalRemote, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                GlobalRemote result = null;
                result = ConversionHelper.Convert<harmonyRemoteManager.GlobalRemote, GlobalRemote>(e.Result);
                completedCallback.Invoke(result, new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
                return;
            }
            else
            {
                // The failure is recorded here before the caller is notified, so the log entry
                // exists even if the callback itself throws.
                ClientSideLogger.Log(TargetOperation.LoadRemote, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:GetGlobalRemoteCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });
                // Passes null as the GlobalRemote and the real Error/Cancelled values, letting
                // callers such as GetGlobalRemoteStatusAsync map the failure to Unknown.
                completedCallback.Invoke(null, new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
            }
        }


        /// <summary>
        /// Reports a successful compile for a remote together with its last sync date; the callback
        /// receives that date back as its second argument.
        /// </summary>
        public void RegisterSuccessfulCompileAsync(RemoteId remoteId, DateTime lastSyncDate, Action<ResponseData, DateTime?> callback, object userState)
        {
            // Subscribed with the base AsyncCompletedEventArgs, since this completion carries no
            // result payload.
            RemoteManagerClient.RegisterSuccessfulCompileCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(RemoteManagerClient_RegisterSuccessfulCompileCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.CompileConfiguration, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RegisterSuccessfulCompile" },
                                     new NameValuePair { Name = "remoteId", Value = remoteId.Value.ToString() ,IsPiiData = true},
                                     new NameValuePair { Name = "lastSyncDate", Value = lastSyncDate.ToString() });
                AccessTimer.Reset();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.CompileConfiguration, UserEventType.Service, TargetType.EMService, SubType.GeneralException,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RegisterSuccessfulCompile;Log" },
                                     new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // lastSyncDate, not the caller's userState, is stored as the wrapped state. The
            // handler later reads it back as the DateTime? for the callback.
            RemoteManagerClient.RegisterSuccessfulCompileAsync(ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId), lastSyncDate, new HarmonyWebUserState(lastSyncDate, callback));
        }
        /// <summary>
        /// Escalates on error or cancellation; otherwise invokes the callback with ResponseData and
        /// the date recovered from the wrapped state.
        /// </summary>
        protected void RemoteManagerClient_RegisterSuccessfulCompileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            RemoteManagerClient.RegisterSuccessfulCompileCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(RemoteManagerClient_RegisterSuccessfulCompileCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<ResponseData, DateTime?> completedCallback = publicUserInfo.Callback as Action<ResponseData, DateTime?>;
            // Failure test is the inverse of the success test used in the sync-status handlers.
            // The return keeps the callback from running after escalation.
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.CompileConfiguration, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_RegisterSuccessfulCompileCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
                return;
            }

            // The boxed DateTime from the start method unboxes into a non-null DateTime?. The same
            // date also appears as ResponseData.UserState.
            completedCallback.Invoke(new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState), publicUserInfo.UserState as DateTime?);
        }

        /// <summary>
        /// Sets or clears the service-side sync-required flag for one remote, with no attempt
        /// logging or timer reset.
        /// </summary>
        public void SetRemoteSyncRequiredAsync(RemoteId remoteId, bool isRemoteSyncRequired, Action<ResponseData> callback, object asyncState)
        {
            RemoteManagerClient.SetRemoteSyncRequiredCompleted += new EventHandler<harmonyRemoteManager.SetRemoteSyncRequiredCompletedEventArgs>(RemoteManagerClient_SetRemoteSyncRequiredCompleted);
            RemoteManagerClient.SetRemoteSyncRequiredAsync(ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId), isRemoteSyncRequired, new HarmonyWebUserState(asyncState, callback));
        }

        /// <summary>
        /// Declared with the base AsyncCompletedEventArgs; delegate variance lets it be added and
        /// removed as an EventHandler of the derived args type.
        /// </summary>
        void RemoteManagerClient_SetRemoteSyncRequiredCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            RemoteManagerClient.SetRemoteSyncRequiredCompleted -= new EventHandler<harmonyRemoteManager.SetRemoteSyncRequiredCompletedEventArgs>(RemoteManagerClient_SetRemoteSyncRequiredCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<ResponseData> completedCallback = publicUserInfo.Callback as Action<ResponseData>;
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.Generic, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteSyncRequired:SetRemoteSyncRequiredCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
                return;
            }

            completedCallback.Invoke(new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
        }

	    /// <summary>
	    /// Asks the firmware retriever for the latest image at a request URI. userState defaults to
	    /// null and is forwarded inside the HarmonyWebUserState.
	    /// </summary>
	    public void GetLatestFirmwareImageUpdate(string requestUri, Action<RemoteFirmware, ResponseData> callback, object userState = null)
	    {
			// Shares one completion handler with CheckLatestFirmware. The handler detaches itself
			// on the first completion it receives, so each subscription serves one completion.
			FirmwareRetrieverClient.GetLatestFirmwareCompleted += FirmwareRetrieverClient_GetLatestFirmwareCompleted;

            ClientSideLogger.Log(TargetOperation.UpdateRemoteFirmwareGetLatestFirmware, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                                     new NameValuePair[] {new NameValuePair{Name ="SUSRequestUri",Value=requestUri}});


			// Unlike the remote-manager calls, the retriever takes the wrapped state directly and
			// returns it inside ResponseData.UserState on completion.
			FirmwareRetrieverClient.GetLatestFirmwareImageUpdate(requestUri, new HarmonyWebUserState(userState, callback));
	    }

		/// <summary>
		/// Same completion path as GetLatestFirmwareImageUpdate, but asks by skin id and config
		/// URL, with no caller state.
		/// </summary>
		public void CheckLatestFirmware(string skinid, string firmwareConfigUrl,string assetsPath, Action<RemoteFirmware, ResponseData> callback)
		{
			FirmwareRetrieverClient.GetLatestFirmwareCompleted += FirmwareRetrieverClient_GetLatestFirmwareCompleted;

			ClientSideLogger.Log(TargetOperation.UpdateRemoteFirmware, UserEventType.Service, TargetType.EMService, SubType.Attempt,
			                     new NameValuePair{Name="skinid", Value= skinid});

			// A null inner state is wrapped here, so the callback's ResponseData.UserState is null
			// unless the retriever replaces it.
			FirmwareRetrieverClient.GetLatestFirmware(skinid, firmwareConfigUrl, assetsPath,new HarmonyWebUserState(null, callback));
		}

		/// <summary>
		/// Unpacks the retriever's result and always invokes the callback, passing Error and
		/// Cancelled through instead of escalating.
		/// </summary>
		void FirmwareRetrieverClient_GetLatestFirmwareCompleted(object sender, Library.Common.EventArgs<RemoteFirmware, ResponseData> e)
		{
			FirmwareRetrieverClient.GetLatestFirmwareCompleted -= FirmwareRetrieverClient_GetLatestFirmwareCompleted;

			var responseData = e.Value2;
			// Hard cast: a ResponseData.UserState that is not a HarmonyWebUserState throws
			// InvalidCastException rather than yielding null.
			var publicUserInfo = (HarmonyWebUserState)responseData.UserState;
			var completedCallback = publicUserInfo.Callback as Action<RemoteFirmware, ResponseData>;

			// When the caller's state is a CustomWebUserState, only its UserState1 is handed back.
			// Any other state, including null, is returned as is.
			if ((publicUserInfo.UserState) is CustomWebUserState)
			{
				completedCallback.Invoke(e.Value, new ResponseData(responseData.Cancelled, responseData.Error, (publicUserInfo.UserState as CustomWebUserState).UserState1));
			}
			else
			{
				completedCallback.Invoke(e.Value, new ResponseData(responseData.Cancelled, responseData.Error, publicUserInfo.UserState));
			}
		}

        /// <summary>
        /// Starts a firmware image download. The callback receives the RemoteFirmware the retriever
        /// reports along with its ResponseData.
        /// </summary>
        public void DownloadFirmware(RemoteFirmware remoteFirmware, Action<RemoteFirmware, ResponseData> callback, object userState = null)
        {
            FirmwareRetrieverClient.DownloadFirmwareCompleted += FirmwareRetrieverClient_DownloadFirmwareCompleted;

            // Logging reads DownloadUri.ToString(). A null DownloadUri throws here, is logged as a
            // GeneralException, and the download still starts.
            try
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpdateDownloadImage, UserEventType.Service, TargetType.EMService, SubType.Attempt,
                    new NameValuePair { Name = "DownloadUri", Value = remoteFirmware.DownloadUri.ToString() },
                    new NameValuePair { Name = "FirmwareVersion", Value = remoteFirmware.FirmwareVersion },
                    new NameValuePair { Name = "RemoteName", Value = remoteFirmware.RemoteName },
                    new NameValuePair { Name = "RemoteSkin", Value = remoteFirmware.RemoteSkin });
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.FirmwareUpdateDownloadImage, UserEventType.Service, TargetType.EMService, SubType.GeneralException,
                                     new NameValuePair { Name = "Exception Message", Value = ex.Message });
            }
            // The third argument is passed as false; its meaning is defined by the retriever.
            FirmwareRetrieverClient.DownloadFirmware(remoteFirmware, new HarmonyWebUserState(userState, callback), false);
        }

        /// <summary>
        /// Detaches itself and always invokes the callback, with no unwrapping of
        /// CustomWebUserState as in the latest-firmware handler.
        /// </summary>
        private void FirmwareRetrieverClient_DownloadFirmwareCompleted(object sender, Library.Common.EventArgs<RemoteFirmware, ResponseData> e)
        {
            FirmwareRetrieverClient.DownloadFirmwareCompleted -= FirmwareRetrieverClient_DownloadFirmwareCompleted;

            var responseData = e.Value2;
            var publicUserInfo = (HarmonyWebUserState)responseData.UserState;
            var completedCallback = publicUserInfo.Callback as Action<RemoteFirmware, ResponseData>;

            // Error and Cancelled from the retriever's ResponseData are copied into a fresh
            // ResponseData that carries the caller's original state.
            completedCallback.Invoke(e.Value, new ResponseData(responseData.Cancelled, responseData.Error, publicUserInfo.UserState));
        }
    	#endregion

		/// <summary>
		/// Completes synchronously without any service call: the callback runs on the calling
		/// thread with the same request, no error and not cancelled.
		/// </summary>
		public void OnCompiledConfigurationReady(CompileRequest compileRequest, Action<CompileRequest, ResponseData> callback, object userState)
		{
			callback.Invoke(compileRequest, new ResponseData(false, null, userState));
		}

        /// <summary>
        /// Both the id and the properties are converted before subscribing, so a conversion failure
        /// throws with no handler attached.
        /// </summary>
        public void SaveRemoteProperties(RemoteId remoteId, RemoteProperties remoteProperties, Action<ResponseData> callback, object userState)
        {
            harmonyRemoteManager.RemoteId convertedRemoteId = ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId);
            harmonyRemoteManager.RemoteProperties convertedRemoteProperties = ConversionHelper.Convert<RemoteProperties, harmonyRemoteManager.RemoteProperties>(remoteProperties);

            // Subscribed just before the call so the completion handler can remove exactly this
            // subscription.
            RemoteManagerClient.SaveRemotePropertiesCompleted += new EventHandler<harmonyRemoteManager.SaveRemotePropertiesCompletedEventArgs>(RemoteManagerClient_SaveRemotePropertiesCompleted);
            RemoteManagerClient.SaveRemotePropertiesAsync(convertedRemoteId, convertedRemoteProperties, new HarmonyWebUserState(userState, callback));    
        }

        /// <summary>
        /// Escalates on error or cancellation; on success the callback gets only a ResponseData,
        /// since the save returns no payload.
        /// </summary>
        private void RemoteManagerClient_SaveRemotePropertiesCompleted(object sender, harmonyRemoteManager.SaveRemotePropertiesCompletedEventArgs e)
        {
            RemoteManagerClient.SaveRemotePropertiesCompleted -= new EventHandler<harmonyRemoteManager.SaveRemotePropertiesCompletedEventArgs>(RemoteManagerClient_SaveRemotePropertiesCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<ResponseData> completedCallback = publicUserInfo.Callback as Action<ResponseData>;
            // The return after escalation keeps the callback from running when the save failed or
            // was cancelled.
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.SaveRemoteProperties, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_SaveRemotePropertiesCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
                return;
            }

            completedCallback.Invoke(new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IWebRemoteManager
        /// reference, not through a WebRemoteManager variable.
        /// </summary>
        void IWebRemoteManager.SavePairingsAsync(RemoteId remoteId, ObservableCollection<Web.RemoteManager.PairingInfo> pairingInfoList, Action<ResponseData> callback, object asyncState)
        {
            RemoteManagerClient.SavePairingsCompleted += new EventHandler<harmonyRemoteManager.SavePairingsCompletedEventArgs>(RemoteManagerClient_SavePairingsCompleted);
            harmonyRemoteManager.RemoteId convertedRemoteId = ConversionHelper.Convert<RemoteId, harmonyRemoteManager.RemoteId>(remoteId);
            // The whole collection is converted into an ObservableCollection of proxy PairingInfo
            // items in one ConversionHelper call.
            ObservableCollection<harmonyRemoteManager.PairingInfo> convertedPairings = ConversionHelper.Convert<ObservableCollection<Web.RemoteManager.PairingInfo>, ObservableCollection<harmonyRemoteManager.PairingInfo>>(pairingInfoList);
            RemoteManagerClient.SavePairingsAsync(convertedRemoteId, convertedPairings, new HarmonyWebUserState(asyncState, callback));
        }

        /// <summary>
        /// Same error policy as the other save handlers: log, escalate, and skip the callback on
        /// failure.
        /// </summary>
        private void RemoteManagerClient_SavePairingsCompleted(object sender, harmonyRemoteManager.SavePairingsCompletedEventArgs e)
        {
            RemoteManagerClient.SavePairingsCompleted -= new EventHandler<harmonyRemoteManager.SavePairingsCompletedEventArgs>(RemoteManagerClient_SavePairingsCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<ResponseData> completedCallback = publicUserInfo.Callback as Action<ResponseData>;
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.SavePairings, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_SavePairingsCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError);
                return;
            }

            completedCallback.Invoke(new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
        }


        #region IRemoteServiceHelper Members

        /// <summary>
        /// Adapts GetGlobalRemoteAsync into a status-only callback, discarding the ResponseData and
        /// passing no user state.
        /// </summary>
        public void GetGlobalRemoteStatusAsync(string serialNumber, Action<GlobalRemoteStatus> getStatusCompleted)
        {
            // A failed lookup still calls back here with a null remote, which RetrieveStatus turns
            // into Unknown instead of leaving the caller waiting.
            GetGlobalRemoteAsync(serialNumber, (remote, data) => getStatusCompleted(RetrieveStatus(remote)), null);
        }

        /// <summary>
        /// Order of checks decides the result. Example: a remote with IsLocked and IsBanished both
        /// true yields Locked, because the lock test comes first.
        /// </summary>
        private GlobalRemoteStatus RetrieveStatus(GlobalRemote remote)
        {
            if (remote == null)
            {
                return GlobalRemoteStatus.Unknown;
            }
            // Null is handled before this point, so the flag reads below never see a missing
            // remote.
            if (remote.IsLocked)
            {
                return GlobalRemoteStatus.Locked;
            }
            if (remote.IsBanished)
            {
                return GlobalRemoteStatus.Banished;
            }
            return GlobalRemoteStatus.Available;
        }

        #endregion

        #region Impelementation of IWebRemoteManager
        /// <summary>
        /// Adds a remote to the account by mode. The service returns the new id, which the callback
        /// receives as a web-layer RemoteId.
        /// </summary>
        public void AddRemoteByMode(RemoteInfo remoteInfo, Action<RemoteId, ResponseData> callback, object userState)
        {
            // Converted first because the log entry below reads its fields from the proxy
            // RemoteInfo rather than from the caller's object.
            harmonyRemoteManager.RemoteInfo convertedRemoteInfo = ConversionHelper.Convert<RemoteInfo, harmonyRemoteManager.RemoteInfo>(remoteInfo);

            // Records mode, skin id and RF identifiers before the call. An exception here
            // propagates, since this log call is not wrapped in a try.
            ClientSideLogger.Log(TargetOperation.GenericServiceAction, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:AddRemoteByMode" },
                                     new NameValuePair { Name = "Mode", Value = convertedRemoteInfo.Mode.ToString() },
                                     new NameValuePair { Name = "SkinId", Value = convertedRemoteInfo.SkinId.ToString() },
                                     new NameValuePair { Name = "EquadId", Value = convertedRemoteInfo.RFEquadID },
                                     new NameValuePair { Name = "RFID", Value = convertedRemoteInfo.RFID });
 
            RemoteManagerClient.AddRemoteByModeCompleted += new EventHandler<harmonyRemoteManager.AddRemoteByModeCompletedEventArgs>(RemoteManagerClient_AddRemoteByModeCompleted);
            RemoteManagerClient.AddRemoteByModeAsync(convertedRemoteInfo, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Escalates on error or cancellation; otherwise builds a web RemoteId from the service
        /// result's Value.
        /// </summary>
        void RemoteManagerClient_AddRemoteByModeCompleted(object sender, harmonyRemoteManager.AddRemoteByModeCompletedEventArgs e)
        {
            RemoteManagerClient.AddRemoteByModeCompleted -= new EventHandler<harmonyRemoteManager.AddRemoteByModeCompletedEventArgs>(RemoteManagerClient_AddRemoteByModeCompleted);
            HarmonyWebUserState publicUserInfo = e.UserState as HarmonyWebUserState;
            Action<RemoteId, ResponseData> completedCallback = publicUserInfo.Callback as Action<RemoteId, ResponseData>;
            if (e.Error != null || e.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.GenericServiceAction, UserEventType.Service, TargetType.EMService, SubType.Failure,
                                     new NameValuePair { Name = "comment", Value = "RemoteManager:RemoteManagerClient_AddRemoteByModeCompleted" },
                                     new NameValuePair { Name = "Service Exception", Value = (e.Error != null ? e.Error.Message : "e.Cancelled was true") });

                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.WebUnknownError); 
                return;
            }
            // Unlike the other handlers, a missing or mismatched callback is tolerated here: the
            // result is simply dropped.
            if (completedCallback != null)
            {
                // Only Value is copied into a fresh web-layer RemoteId; no ConversionHelper call
                // is used for this result.
                completedCallback(new RemoteId { Value = e.Result.Value }, new ResponseData(e.Cancelled, e.Error, publicUserInfo.UserState));
            } 
        }

        #endregion
    }
}
