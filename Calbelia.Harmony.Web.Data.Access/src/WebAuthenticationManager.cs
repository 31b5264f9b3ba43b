/*
 * Wraps an injected authentication service client so callers can validate credentials, log in,
 * check login state and log out by passing a callback instead of handling service events. Each
 * public method packs the caller's callback and userState into a HarmonyWebUserState, subscribes a
 * completion handler to the matching client event, and starts the client's async call with that
 * state object. On completion the handler unpacks the state, calls the callback on success, and on
 * error or cancellation logs the failure and hands the error to ExceptionHelper. The only shared
 * state is the injected client, whose events every call subscribes to.
 */
namespace Calbelia.Harmony.Web.Data.Access
{
    using Calbelia.Harmony.Web.Data.Access.Utils;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
    using Ninject.Core;
    using System;
    using System.ComponentModel;

    public class WebAuthenticationManager : IWebAuthenticationManager
    {
        /// <summary>
        /// Ninject fills this property after construction. Every method dereferences it directly,
        /// so it must be set before any public method is called.
        /// </summary>
        [Inject]
        public IAuthenticationManagerClient AuthenticationManager { get; set; }

        public void ValidateUserAsync(string username, string password, string customCredential, Action<bool, ResponseData> callback, object userState)
        {
            // The state object travels through the service call as its userState and comes back as
            // e.UserState, which is how the completion handler finds this call's callback and the
            // caller's own userState.
            HarmonyWebUserState harmonyWebUserState = new HarmonyWebUserState(userState, callback);
            // The event gets the wrapper built by HandlerFor rather than the method itself.
            // HandlerFor receives the completion method and a lambda that removes the given
            // handler from ValidateUserCompleted.
            AuthenticationManager.ValidateUserCompleted += harmonyWebUserState.HandlerFor<ValidateUserCompletedEventArgs>(AuthenticationManager_ValidateUserCompleted, h => AuthenticationManager.ValidateUserCompleted -= h);
            AuthenticationManager.ValidateUserAsync(username, password, customCredential, harmonyWebUserState);
        }

        void AuthenticationManager_ValidateUserCompleted(object sender, ValidateUserCompletedEventArgs e)
        {
            // Each ValidateUserAsync call attaches its own wrapper, which removes itself on its own
            // completion; this detach is then a harmless no-op.
            AuthenticationManager.ValidateUserCompleted -= AuthenticationManager_ValidateUserCompleted;
            HarmonyWebUserState harmonyWebUserState = e.UserState as HarmonyWebUserState;
            // The cast only succeeds because ValidateUserAsync stored an Action<bool,
            // ResponseData>.
            var callback = harmonyWebUserState.Callback as Action<bool, ResponseData>;
            // Success requires both no error and no cancellation. The ResponseData then carries
            // Cancelled false, a null Error, and the userState the caller originally passed.
            if (e.Error == null && !e.Cancelled)
            {
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
            }
            else
            {
                // On failure the callback is not invoked. Instead the service error message is
                // logged under the user-validation operation, then the error goes to
                // ExceptionHelper with the GCoreServiceException code.
                ClientSideLogger.Log(TargetOperation.gCoreUserValidation, UserEventType.Error, TargetType.Server, SubType.Service,
                                             new NameValuePair{Name = "Service Exception",Value = e.Error.Message
                                             });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GCoreServiceException);
            }
        }

        public void LoginAsync(string username, string password, string customCredential, bool isPersistent, Action<bool, ResponseData> callback, object userState)
        {
            // Same pattern as ValidateUserAsync. Here isPersistent is forwarded to the service and
            // the wrapper is attached to LoginCompleted.
            HarmonyWebUserState harmonyWebUserState = new HarmonyWebUserState(userState, callback);
            AuthenticationManager.LoginCompleted += harmonyWebUserState.HandlerFor<LoginCompletedEventArgs>(AuthenticationManager_LoginCompleted, h => AuthenticationManager.LoginCompleted -= h);
            AuthenticationManager.LoginAsync(username, password, customCredential, isPersistent, harmonyWebUserState);
        }

        void AuthenticationManager_LoginCompleted(object sender, LoginCompletedEventArgs e)
        {
            AuthenticationManager.LoginCompleted -= AuthenticationManager_LoginCompleted;
            HarmonyWebUserState harmonyWebUserState = e.UserState as HarmonyWebUserState;
            var callback = harmonyWebUserState.Callback as Action<bool, ResponseData>;
            // The boolean passed to the callback is the service's login result. A false result
            // still counts as a completed call, not a failure.
            if (e.Error == null && !e.Cancelled)
            {
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
            }
            else
            {
                // Failures are logged under the user-login operation before being handed to
                // ExceptionHelper.
                ClientSideLogger.Log(TargetOperation.gCoreUserLogin, UserEventType.Error, TargetType.Server, SubType.Service,
                                             new NameValuePair{Name = "Service Exception",Value = e.Error.Message
                                             });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GCoreServiceException);
            }
        }

        public void IsLoggedInAsync(Action<bool, ResponseData> callback, object userState)
        {
            // There are no credentials to send; only the state wrapper goes to the service, and
            // the callback receives the service's logged-in flag.
            HarmonyWebUserState harmonyWebUserState = new HarmonyWebUserState(userState, callback);
            AuthenticationManager.IsLoggedInCompleted += harmonyWebUserState.HandlerFor<IsLoggedInCompletedEventArgs>(AuthenticationManager_IsLoggedInCompleted, h => AuthenticationManager.IsLoggedInCompleted -= h);
            AuthenticationManager.IsLoggedInAsync(harmonyWebUserState);
        }

        void AuthenticationManager_IsLoggedInCompleted(object sender, IsLoggedInCompletedEventArgs e)
        {
            AuthenticationManager.IsLoggedInCompleted -= AuthenticationManager_IsLoggedInCompleted;
            HarmonyWebUserState harmonyWebUserState = e.UserState as HarmonyWebUserState;
            var callback = harmonyWebUserState.Callback as Action<bool, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
            }
            else
            {
                // Failures are logged under the is-logged-in operation.
                ClientSideLogger.Log(TargetOperation.gCoreUserIsLoggedIn, UserEventType.Error, TargetType.Server, SubType.Service,
                                             new NameValuePair{Name = "Service Exception",Value = e.Error.Message
                                             });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GCoreServiceException);
            }
        }

        public void LogoutAsync(Action<ResponseData> callback, object userState)
        {
            // Unlike the other three calls, logout attaches its completion method directly without
            // a HandlerFor wrapper. That handler removes itself again when it runs.
            AuthenticationManager.LogoutCompleted += new EventHandler<AsyncCompletedEventArgs>(AuthenticationManager_LogoutCompleted);
            AuthenticationManager.LogoutAsync(new HarmonyWebUserState(userState, callback));
        }

        void AuthenticationManager_LogoutCompleted(object sender, AsyncCompletedEventArgs e)
        {
            AuthenticationManager.LogoutCompleted -= AuthenticationManager_LogoutCompleted;
            HarmonyWebUserState harmonyWebUserState = e.UserState as HarmonyWebUserState;
            // The logout callback takes only ResponseData, since the service returns no result
            // value.
            var callback = harmonyWebUserState.Callback as Action<ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                // Only on this path is a null callback checked. A caller may pass null to ignore
                // logout completion.
                if (callback != null) callback(new ResponseData(e.Cancelled, e.Error, harmonyWebUserState.UserState));
            }
            else
            {
                // Logout failures are logged under the logout operation and then passed to
                // ExceptionHelper like the other calls.
                ClientSideLogger.Log(TargetOperation.gCoreUserLogout, UserEventType.Error, TargetType.Server, SubType.Service,
                                             new NameValuePair{Name = "Service Exception",Value = e.Error.Message
                                             });
                ExceptionHelper.RaiseDataAccessException(e.Error, CustomErrorCodes.GCoreServiceException);
            }
        }
    }
}
