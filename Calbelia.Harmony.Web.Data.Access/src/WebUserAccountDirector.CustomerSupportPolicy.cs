/*
 * Handles the completion of the asynchronous request for an account's customer support policy. The
 * returned JSON is converted, stripped of its result wrapper and deserialized into a
 * GetCustomerSupportPolicyByAccountIdResponse. While GlobalState marks the session as
 * impersonated, the response's promo code is masked. The response then goes to the Action callback
 * carried in the HarmonyWebUserState that served as the request's user state. Failures are logged
 * through ClientSideLogger and raised as exceptions via SmartDispatcher instead of reaching the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Net;

using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Common;
using Calbelia.Harmony.Web.Data.Access.Utils;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;

using Newtonsoft.Json;

namespace Calbelia.Harmony.Web.Data.Access
{
    public partial class WebUserAccountDirector : IWebUserAccountDirector
    {
        #region Methods
        
        #region policy

        protected void GetCustomerSupportPolicyByAccountIdAsyncCompleted(JsonResponseData result, Exception ex)
        {
            try
            {
                ClientSideLogger.Log(TargetOperation.GetCustomerSupportPolicyByAccountIdCompleted, UserEventType.Information, TargetType.Analytics, SubType.Web, new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetCustomerSupportPolicyByAccountIdAsyncCompleted" });
                // result and its user state are null-checked before use, so a null result reaches
                // the else branch.
                HarmonyWebUserState state = result != null ? result.UserState as HarmonyWebUserState : null;
                // A callback of any other delegate type gives null here, so the response is later
                // dropped without error.
                var callback = state != null ? state.Callback as Action<GetCustomerSupportPolicyByAccountIdResponse, ResponseData> : null;
                if (result != null && result.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        //sanitize sensitive data
                        string json = string.Empty;
                        json = Json2toJsonConverter(result.Result.ToString());
                        if (!string.IsNullOrEmpty(json))
                        {
                            // Strips the wrapper:
                            // {"GetCustomerSupportPolicyByAccountIdResult":{...}} becomes {...}},
                            // and the next line removes the trailing brace to leave {...}.
                            json = json.Replace("{\"GetCustomerSupportPolicyByAccountIdResult\":", "");
                            // The last character is removed whether or not the prefix above was
                            // found.
                            json = json.Remove(json.Length - 1);
                        }
                        var response = JsonConvert.DeserializeObject<GetCustomerSupportPolicyByAccountIdResponse>(json);
                        if(response !=null && response.PromoCode !=null)
                        {
                            // Keeps the real promo code in _promoCodeCopy before any masking, so
                            // the unmasked value stays on the response object.
                            response._promoCodeCopy = response.PromoCode;
                            // Masking happens only when the promo code was non-null, and only the
                            // PromoCode property is overwritten.
                            if(GlobalState.GetValue<bool>("IsImpersonated"))
                            {
                                response.PromoCode = "XXXXX";
                            }
                        }

                        // The callback receives false, the service exception ex and the caller's
                        // original user state taken from the HarmonyWebUserState.
                        if (callback != null)
                            callback(response, new ResponseData(false, ex, state.UserState));
                    }
                    catch (Exception convertException)
                    {
                        // Any exception in the block above, including one thrown by the callback,
                        // is logged here with the status code and both messages, then replaced by
                        // an ApplicationException.
                        ClientSideLogger.Log(TargetOperation.GetCustomerSupportPolicyByAccountIdCompleted, UserEventType.Error, TargetType.Analytics, SubType.Web,
                            new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetCustomerSupportPolicyByAccountIdAsyncCompleted json conversion failed" }, new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : String.Empty }, new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" }, new NameValuePair { Name = "Convertion Exception", Value = (convertException == null ? string.Empty : convertException.Message) ?? string.Empty });
                        throw new Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException { ErrorCode = CustomErrorCodes.WebSilverlightFileStoreNotRegFileNotFound };
                    }
                }
                else
                {
                    // Reached for a null result or any status other than OK, and the callback is
                    // not invoked. When ex is null, the log records "e.Cancelled was true" in its
                    // place.
                    ClientSideLogger.Log(TargetOperation.GetCustomerSupportPolicyByAccountIdCompleted, UserEventType.Error, TargetType.Analytics, SubType.Web,
                        new NameValuePair { Name = "Comment", Value = "WebUserAccountDirector: GetCustomerSupportPolicyByAccountIdAsyncCompleted failed" }, new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : String.Empty }, new NameValuePair { Name = "Service Exception", Value = ex != null ? ex.Message : "e.Cancelled was true" });

                    // The data access exception is raised inside the dispatched action rather than
                    // from this handler.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        ExceptionHelper.RaiseDataAccessException(ex, CustomErrorCodes.WebSilverlightFileStoreOpenFileFailure);
                    });
                }
            }
            catch (Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException apEx)
            {
                // The ApplicationException from the conversion branch lands here and is rethrown
                // inside a dispatched action instead of propagating out of this handler.
                SmartDispatcher.BeginInvoke(() =>
                {
                    throw apEx;
                });
            }
            catch (Exception thisEx)
            {
                // Any other exception, such as one from the first logging call or the state
                // lookup, is logged and then raised as a data access exception through the
                // dispatcher, as in the failure branch.
                ClientSideLogger.Log(TargetOperation.ActivityTypeGetRoleAsyncCompleted, UserEventType.Error,
                                TargetType.RoomManagement, SubType.Web, new NameValuePair { Name = "Comment", Value = "Wed device manager: Get Activity Type Roles Completed failed" },
                                new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : String.Empty },
                                new NameValuePair { Name = "Service Exception", Value = thisEx == null ? "e.Cancelled was true" : thisEx.Message ?? String.Empty });

                SmartDispatcher.BeginInvoke(() =>
                {
                    ExceptionHelper.RaiseDataAccessException(thisEx, CustomErrorCodes.WebSilverlightFileStoreOpenFileFailure);
                });
            }
        }
        #endregion

        #endregion
    }
}
