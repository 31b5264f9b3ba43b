/*
 * Sends raw infrared data for a device to an injected analysis service client and turns the
 * asynchronous reply into an AddCommandOperation or an error string for the caller's callback. The
 * callback and the caller's state travel to the service inside a HarmonyWebUserState. The
 * completion handler is attached when the first request starts and detached when the pending count
 * drops to zero, so concurrent requests share one subscription. Every request also resets the
 * shared injected timer.
 */
using System;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access {
    public class WebInfraredAnalysisManager : IWebInfraredAnalysisManager {
        #region Properties & Data
        /// <summary>
        /// Device of the most recent request. The completion handler reads it when it builds the
        /// command, whichever request completed.
        /// </summary>
        private Web.DeviceId deviceId;
        /// <summary>
        /// Number of requests still waiting for a reply. It decides when the completion handler is
        /// attached and detached.
        /// </summary>
        private int pendingAnalyses;
        [Inject]
        public HarmonyPlatform.Service.IInfraredAnalysisManagerClient InfraredAnalysisManagerClient {
            get;
            set;
        }

        [Inject]
        public WebDispatcherTimer AccessTimer {
            get;
            set;
        }

        #endregion

        #region AnalyzeInfraredAsync

        /// <summary>
        /// Same as the overload below, with a null caller state.
        /// </summary>
        public void AnalyzeInfraredAsync(Web.DeviceId deviceId, string rawIR, Action<AddCommandOperation, string, ResponseData> callback) {
            AnalyzeInfraredAsync(deviceId, rawIR, callback, null);
        }

        public void AnalyzeInfraredAsync(Web.DeviceId deviceId, string rawIR, Action<AddCommandOperation, string, ResponseData> callback, object userstate) {
            // Logging and the timer reset sit in a try block, so a failure there is logged and the
            // request is still sent.
            try {

                ClientSideLogger.Log(TargetOperation.AnalyzeIR, UserEventType.ManualAnnotation,
                    TargetType.DataAccess, SubType.Succeeded,
                    new NameValuePair {
                        Name = "DeviceId",
                        IsPiiData = true,
                        Value = deviceId == null ? string.Empty : deviceId.Value.ToString()
                    });

                AccessTimer.Reset();
            }
            catch (Exception e) {
                ClientSideLogger.Log(TargetOperation.AnalyzeIR, UserEventType.ManualAnnotation,
                    TargetType.DataAccess, SubType.Exception,
                    new NameValuePair {
                        Name = "Exception Message",
                        Value = e.Message
                    });
            }

            this.deviceId = deviceId;
            // Post-increment attaches the handler only when the count goes from 0 to 1. For
            // example, two calls in a row attach it once and leave the count at 2.
            if (this.pendingAnalyses++ == 0) {
                InfraredAnalysisManagerClient.AnalyzeInfraredCompleted += this.InfraredAnalysisManagerClient_AnalyzeInfraredCompleted;
            }
            HarmonyPlatform.InfraredAnalysisManager.DeviceId tempDeviceId = ConversionHelper.Convert<Web.DeviceId, HarmonyPlatform.InfraredAnalysisManager.DeviceId>(deviceId);
            InfraredAnalysisManagerClient.AnalyzeInfraredAsync(tempDeviceId, rawIR, new HarmonyWebUserState(userstate, callback));
        }

        void InfraredAnalysisManagerClient_AnalyzeInfraredCompleted(object sender, AnalyzeInfraredCompletedEventArgs e) {
            // Decrements only while the count is positive and detaches the handler when it goes
            // from 1 to 0, so the count never becomes negative.
            if (this.pendingAnalyses > 0 && --this.pendingAnalyses == 0) {
                this.InfraredAnalysisManagerClient.AnalyzeInfraredCompleted -= new EventHandler<AnalyzeInfraredCompletedEventArgs>(this.InfraredAnalysisManagerClient_AnalyzeInfraredCompleted);
            }

            HarmonyWebUserState webState = e.UserState as HarmonyWebUserState;

            Action<AddCommandOperation, string, ResponseData> callback =
                webState.Callback as Action<AddCommandOperation, string, ResponseData>;

            // Only a result that is neither an error nor cancelled reaches the callback. A
            // callback that is not of the expected Action type is skipped without notice.
            if (e.Error == null && !e.Cancelled) {
                if (callback != null) {
                    AddCommandOperation command = null;
                    string error = null;

                    // A success result gives a command with its key code and the stored device id.
                    // A failed result gives the error condition. A null or other result passes
                    // null for both.
                    if (e.Result != null) {
                        if (e.Result is SuccessAnalyzeInfraredResult) {
                            SuccessAnalyzeInfraredResult result = e.Result as SuccessAnalyzeInfraredResult;
                            command = new AddCommandOperation {
                                KeyCode = result.KeyCode,
                                DeviceId = this.deviceId,
                                Name = "ClientToOverride"
                            };
                        }
                        else if (e.Result is FailedAnalyzeInfraredResult) {
                            error = ((FailedAnalyzeInfraredResult)e.Result).ErrorCondition;
                        }
                    }

                    callback(command, error, new ResponseData(e.Cancelled, e.Error, webState.UserState));
                }
            }
            else {

                // Errors and cancellations never reach the callback. The failure is logged and
                // handed to ExceptionHelper.RaiseDataAccessException.
                ClientSideLogger.Log(TargetOperation.AnalyzeIR, UserEventType.ManualAnnotation,
                    TargetType.Service, SubType.Failed,
                    new NameValuePair {
                        Name = "Service Exception",
                        Value = e.Error.Message
                        
                    });

                Utils.ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.SkinConfigRetrievalFailed);
            }
        }

        #endregion AnalyzeInfraredAsync
    }
}
