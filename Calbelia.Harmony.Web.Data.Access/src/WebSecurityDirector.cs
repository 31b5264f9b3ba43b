/*
 * Adapts the injected security director service client to callback-style calls. Each public method
 * wraps the caller's state and callback in a HarmonyWebUserState, subscribes to the client's
 * matching completion event through that state's HandlerFor, and then starts the client's async
 * operation with the wrapper as its user state. The completion handlers unwrap that same object,
 * convert platform result types to their sd counterparts through ConversionHelper, and hand the
 * caller's own state back inside a ResponseData. Every operation shares the one client field, so
 * it must be injected before any call. On failure each handler logs through ClientSideLogger;
 * login, user token, household authorization and initiate-login then call back with a null result,
 * while the other four raise a data access exception instead of calling back.
 */
using System;
using Calbelia.Harmony.Web.Library.Common;
using CustomExceptions = Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using sd = Calbelia.Harmony.Web.Data.Web.SecurityDirector;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Access.Utils;

namespace Calbelia.Harmony.Web.Data.Access {
  public class WebSecurityDirector : IWebSecurityDirector {
    /// <summary>
    /// Filled by Ninject field injection rather than through a constructor, so an instance built
    /// outside the container has a null client and every Async method throws at its first event
    /// subscription.
    /// </summary>
    [Inject]
    public ISecurityDirectorClient WebSecurityDirectorClient;

    #region Async Method Public Methods

    /// <summary>
    /// Subscribes before starting the call so the completion cannot be missed; each call's handler
    /// handles only its own call's completion and then unsubscribes itself.
    /// </summary>
    public void GetAuthenticatedUserAuthTokenAsync(long accountId, Action<sd.UserAuthTokenResponse, ResponseData> callback, object userState)
    {

      // The wrapper travels as the client's user state, and each completion handler casts
      // e.UserState back to HarmonyWebUserState; passing the caller's userState directly would
      // make that cast yield null.
      var state = new HarmonyWebUserState(userState, callback);
      // The removal lambda targets this same completion event, so HandlerFor is given a way to
      // take the delegate it returns off the event it was added to.
      WebSecurityDirectorClient.GetAuthenticatedUserAuthTokenCompleted += state.HandlerFor<GetAuthenticatedUserAuthTokenCompletedEventArgs>(WebSecurityDirectorClient_GetAuthenticatedUserAuthTokenCompleted, h => WebSecurityDirectorClient.GetAuthenticatedUserAuthTokenCompleted -= h);
      WebSecurityDirectorClient.GetAuthenticatedUserAuthTokenAsync(accountId, state);
    }

    /// <summary>
    /// On any error or cancellation the callback still runs, with a null LoginResponse, so callers
    /// must check the ResponseData before using the result.
    /// </summary>
    public void LoginUserAsync(string email, string password, string customCredential, bool isPresistent, Action<sd.LoginResponse, ResponseData> callback, object userState)
    {

        var state = new HarmonyWebUserState(userState, callback);
        WebSecurityDirectorClient.LoginUserCompleted += state.HandlerFor<LoginUserCompletedEventArgs>(WebSecurityDirectorClient_LoginUserCompleted, h => WebSecurityDirectorClient.LoginUserCompleted -= h);
        // isPresistent goes to the service unchanged along with the three credential strings.
        WebSecurityDirectorClient.LoginUserAsync(email, password, customCredential, isPresistent, state);
    }

    /// <summary>
    /// Unlike the authenticated-account variant, a failure here comes back through the callback
    /// with a null token rather than as a raised exception.
    /// </summary>
    public void GetUserAuthTokenAsync(string email, string password, Action<sd.UserAuthTokenResponse, ResponseData> callback, object userState)
    {

        var state = new HarmonyWebUserState(userState, callback);
        WebSecurityDirectorClient.GetUserAuthTokenCompleted += state.HandlerFor<GetUserAuthTokenCompletedEventArgs>(WebSecurityDirectorClient_GetUserAuthTokenCompleted, h => WebSecurityDirectorClient.GetUserAuthTokenCompleted -= h);
        WebSecurityDirectorClient.GetUserAuthTokenAsync(email, password, state);
    }

    /// <summary>
    /// The handlers sit on the single injected client, so each call subscribes its own wrapper that
    /// passes on only the completion carrying that call's user state; overlapping calls of the same
    /// operation are each answered once.
    /// </summary>
    void WebSecurityDirectorClient_GetUserAuthTokenCompleted(object sender, GetUserAuthTokenCompletedEventArgs e)
    {
      WebSecurityDirectorClient.GetUserAuthTokenCompleted -= WebSecurityDirectorClient_GetUserAuthTokenCompleted;

      HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
      // The cast only works if GetUserAuthTokenAsync stored a callback of exactly this delegate
      // type; with any other type it yields null and invoking the callback throws
      // NullReferenceException.
      Action<sd.UserAuthTokenResponse, ResponseData> callback = token.Callback as Action<sd.UserAuthTokenResponse, ResponseData>;

      // Success requires both no error and no cancellation; a cancelled call with no error still
      // takes the failure branch.
      if (e.Error == null && !e.Cancelled)
      {
        sd.UserAuthTokenResponse result = new sd.UserAuthTokenResponse();
        result = ConversionHelper.Convert<UserAuthTokenResponse, sd.UserAuthTokenResponse>(e.Result);
        // ResponseData carries token.UserState, the caller's original state, not the
        // HarmonyWebUserState wrapper; on this branch its error is null and cancelled is false.
        callback(result, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
      else
      {
        // The logged value is the exception message when an error exists; when Error is null and
        // Cancelled is true, the fixed text "e.Cancelled was true" is logged instead.
        ClientSideLogger.Log(TargetOperation.get_authentication_token, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

        callback(null, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
    }

    void WebSecurityDirectorClient_LoginUserCompleted(object sender, LoginUserCompletedEventArgs e)
    {
      WebSecurityDirectorClient.LoginUserCompleted -= WebSecurityDirectorClient_LoginUserCompleted;

      HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
      Action<sd.LoginResponse, ResponseData> callback = token.Callback as Action<sd.LoginResponse, ResponseData>;

      if (e.Error == null && !e.Cancelled)
      {
        // Conversion runs only on the success branch, so e.Result is read only after the call has
        // completed without error or cancellation.
        sd.LoginResponse result = ConversionHelper.Convert<LoginResponse, sd.LoginResponse>(e.Result);
        callback(result, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
      else
      {
        // Uses the same operation tag as InitiateLogin failures, so the log entry alone does not
        // tell the two apart.
        ClientSideLogger.Log(TargetOperation.harmony_website_login_user_, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

        callback(null, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
    }

/// <summary>
/// Impersonation returns no data, so on success the callback receives only a ResponseData. On
/// failure it raises instead, and the callback is not invoked on that branch.
/// </summary>
private void AccountManagerClient_ImpersonateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
{
  WebSecurityDirectorClient.ImpersonateCompleted -= AccountManagerClient_ImpersonateCompleted;

  HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
  Action<ResponseData> callback = token.Callback as Action<ResponseData>;

  if (e.Error == null && !e.Cancelled)
    callback(new ResponseData(e.Cancelled, e.Error, token.UserState));
  else
  {
    ClientSideLogger.Log(TargetOperation.Impersonate, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
    // Errors and cancellations get the same error code; for a cancellation without an error, the
    // e.Error passed here is null.
    ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
  }
}

/// <summary>
/// Logs under the same tag as GetUserAuthToken, but where that handler calls back with null, this
/// one raises a data access exception and does not call back.
/// </summary>
void WebSecurityDirectorClient_GetAuthenticatedUserAuthTokenCompleted(object sender, GetAuthenticatedUserAuthTokenCompletedEventArgs e)
{
  WebSecurityDirectorClient.GetAuthenticatedUserAuthTokenCompleted -= WebSecurityDirectorClient_GetAuthenticatedUserAuthTokenCompleted;

  HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
  Action<sd.UserAuthTokenResponse, ResponseData> callback = token.Callback as Action<sd.UserAuthTokenResponse, ResponseData>;

  if (e.Error == null && !e.Cancelled)
  {
    sd.UserAuthTokenResponse result = new sd.UserAuthTokenResponse();
    result = ConversionHelper.Convert<UserAuthTokenResponse, sd.UserAuthTokenResponse>(e.Result);
    callback(result, new ResponseData(e.Cancelled, e.Error, token.UserState));
  }
  else
  {
    ClientSideLogger.Log(TargetOperation.get_authentication_token, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
    ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
  }
}

/// <summary>
/// Explicit interface implementation: callable only through an IWebSecurityDirector reference, not
/// through a WebSecurityDirector variable. The client call carries only the wrapped state.
/// </summary>
void IWebSecurityDirector.LogoutUserAsync(Action<ResponseData> callback, object userState)
{
  var state = new HarmonyWebUserState(userState, callback);
  WebSecurityDirectorClient.LogoutUserCompleted += state.HandlerFor<System.ComponentModel.AsyncCompletedEventArgs>(WebSecurityDirectorClient_LogoutUserCompleted, h => WebSecurityDirectorClient.LogoutUserCompleted -= h);
  WebSecurityDirectorClient.LogoutUserAsync(state);
}


/// <summary>
/// On failure or cancellation the failure is logged and a data access exception is raised, as for
/// impersonation; the callback runs only on success.
/// </summary>
void WebSecurityDirectorClient_LogoutUserCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
{
    WebSecurityDirectorClient.LogoutUserCompleted -= WebSecurityDirectorClient_LogoutUserCompleted;

    HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
    Action<ResponseData> callback = token.Callback as Action<ResponseData>;

    if (e.Error == null && !e.Cancelled)
        callback(new ResponseData(e.Cancelled, e.Error, token.UserState));
    else
    {
        ClientSideLogger.Log(TargetOperation.Logout, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
        ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
    }
}


    /// <summary>
    /// The token string is passed to the client unchanged. Completion goes to
    /// AccountManagerClient_ImpersonateCompleted, which despite its prefix is wired to this class's
    /// client's ImpersonateCompleted event.
    /// </summary>
    public void ImpersonateAsync(string token, Action<ResponseData> callback, object userState)
    {

      var state = new HarmonyWebUserState(userState, callback);
      WebSecurityDirectorClient.ImpersonateCompleted += state.HandlerFor<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_ImpersonateCompleted, h => WebSecurityDirectorClient.ImpersonateCompleted -= h);
      WebSecurityDirectorClient.ImpersonateAsync(token, state);
    }

    public void AuthorizeOnHouseholdAsync(sd.HouseholdRequest householdRequest, Action<sd.LoginResponse, ResponseData> callback, object userState)
    {

      var state = new HarmonyWebUserState(userState, callback);
      WebSecurityDirectorClient.AuthorizeOnHouseholdCompleted += state.HandlerFor<AuthorizeOnHouseholdCompletedEventArgs>(WebSecurityDirectorClient_AuthorizeOnHouseholdCompleted, h => WebSecurityDirectorClient.AuthorizeOnHouseholdCompleted -= h);
      // The request is converted from sd.HouseholdRequest to the client's own HouseholdRequest
      // before sending; the completion handler converts the reply the other way, into
      // sd.LoginResponse.
      WebSecurityDirectorClient.AuthorizeOnHouseholdAsync(ConversionHelper.Convert<sd.HouseholdRequest,HouseholdRequest>(householdRequest), state);
    }

    void WebSecurityDirectorClient_AuthorizeOnHouseholdCompleted(object sender, AuthorizeOnHouseholdCompletedEventArgs e)
    {
      WebSecurityDirectorClient.AuthorizeOnHouseholdCompleted -= WebSecurityDirectorClient_AuthorizeOnHouseholdCompleted;

      HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
      Action<sd.LoginResponse, ResponseData> callback = token.Callback as Action<sd.LoginResponse, ResponseData>;

      if (e.Error == null && !e.Cancelled)
      {
        sd.LoginResponse result = ConversionHelper.Convert<LoginResponse, sd.LoginResponse>(e.Result);
        callback(result, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
      else
      {
        ClientSideLogger.Log(TargetOperation.authenticate_and_authorize_user_on_household, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

        // A failed household authorization calls back with a null LoginResponse, the same contract
        // as LoginUserAsync.
        callback(null, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
    }

    /// <summary>
    /// Passes the four strings to the service unchanged; on success the callback gets the service's
    /// integer result as is, with no conversion step.
    /// </summary>
    public void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri, Action<int, ResponseData> callback, object userState)
    {

      var state = new HarmonyWebUserState(userState, callback);
      WebSecurityDirectorClient.SendPasswordResetMailCompleted += state.HandlerFor<SendPasswordResetMailCompletedEventArgs>(WebSecurityDirectorClient_SendPasswordResetMailCompleted, h => WebSecurityDirectorClient.SendPasswordResetMailCompleted -= h);
      WebSecurityDirectorClient.SendPasswordResetMailAsync(destination, documentUri, assetsUriBase, resetPageUri, state);
    }

    void WebSecurityDirectorClient_SendPasswordResetMailCompleted(object sender, SendPasswordResetMailCompletedEventArgs e)
    {
      WebSecurityDirectorClient.SendPasswordResetMailCompleted -= WebSecurityDirectorClient_SendPasswordResetMailCompleted;

      HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
      Action<int, ResponseData> callback = token.Callback as Action<int, ResponseData>;

      // e.Result is an int and is handed straight to the callback, unlike the handlers that
      // convert response objects.
      if (e.Error == null && !e.Cancelled)
        callback(e.Result, new ResponseData(e.Cancelled, e.Error, token.UserState));
      else
      {
        ClientSideLogger.Log(TargetOperation.SendPasswordResetMail, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });
        // A failure raises instead of calling back, so callers receive no int and no ResponseData
        // in that case.
        ExceptionHelper.RaiseDataAccessException(e.Error, CustomExceptions.CustomErrorCodes.HarmonyPlatformServiceCommunicationError);
      }
    }

    /// <summary>
    /// Has the same LoginResponse callback shape and null-on-failure behaviour as LoginUserAsync,
    /// but takes an email and a token instead of a password.
    /// </summary>
    public void InitiateLoginAsync(string email, string token, Action<sd.LoginResponse, ResponseData> callback, object userState)
    {

      var state = new HarmonyWebUserState(userState, callback);
      WebSecurityDirectorClient.InitiateLoginCompleted += state.HandlerFor<InitiateLoginCompletedEventArgs>(WebSecurityDirectorClient_InitiateLoginCompleted, h => WebSecurityDirectorClient.InitiateLoginCompleted -= h);
      WebSecurityDirectorClient.InitiateLoginAsync(email, token, state);
    }

    void WebSecurityDirectorClient_InitiateLoginCompleted(object sender, InitiateLoginCompletedEventArgs e)
    {
      WebSecurityDirectorClient.InitiateLoginCompleted -= WebSecurityDirectorClient_InitiateLoginCompleted;

      HarmonyWebUserState token = e.UserState as HarmonyWebUserState;
      // As in the other handlers, the callback must have been stored as Action<sd.LoginResponse,
      // ResponseData>, or this cast yields null.
      Action<sd.LoginResponse, ResponseData> callback = token.Callback as Action<sd.LoginResponse, ResponseData>;

      if (e.Error == null && !e.Cancelled)
      {
        sd.LoginResponse result = ConversionHelper.Convert<LoginResponse, sd.LoginResponse>(e.Result);
        callback(result, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
      else
      {
        // Logs under the login-user tag rather than a tag of its own, so initiate-login failures
        // appear as login failures.
        ClientSideLogger.Log(TargetOperation.harmony_website_login_user_, UserEventType.system_event, TargetType.HarmonyWebService, SubType.ServiceCallFailure,
                                    new NameValuePair { Name = "Service Exception", Value = e.Error != null ? e.Error.Message : "e.Cancelled was true" });

        callback(null, new ResponseData(e.Cancelled, e.Error, token.UserState));
      }
    }
    #endregion
  }
}
