namespace Calbelia.Harmony.Web.Data.Access
{
    using System;
    using System.ServiceModel;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Data.Access.Utils;
    using Ninject.Core;


    /// <summary>
    /// Every public method touches AccountManagerClient on its first line, so a call made before
    /// injection has set the property fails with a NullReferenceException. No constructor is shown,
    /// and both injected properties start out null.
    /// </summary>
    public class WebAccountManager : IWebAccountManager
    {

        /******************************************************************************  
         *  injectable properties
         *  should be populated using Ninject at project level
         *  these will be initialized by Injection after the constructor has been called
         *****************************************************************************/
        [Inject]
        public IAccountManagerClient AccountManagerClient { get; set; }

        /// <summary>
        /// Reset is called inside each logged starter, just after its Started entry. The unlogged
        /// starters (Ping, SecureUpdateAccountProperties, GetMyHousehold, GetHouseHold,
        /// GetRemoteContext, RemoveAccountFromHousehold, UpdateMyHousehold,
        /// SecureControllerHandshake and SecureRenameUser) never touch the timer.
        /// </summary>
        [Inject]
        public Calbelia.Harmony.Web.Data.Access.WebDispatcherTimer AccessTimer { get; set; }

       
        // Number of ping calls started whose completion has not yet been handled.
        private int pendingPingCount;

        // This method is used to check the connectivity to the micro service
        public void PingAsync(System.Action<ResponseData> callback, object userState)
        {
            // Only the call that moves the count from 0 to 1 attaches the handler. For example,
            // with two overlapping pings the first raises the count to 1 and attaches it, and the
            // second raises it to 2 and attaches nothing. The first completion then drops the
            // count to 1 and keeps the handler, and the second drops it to 0 and detaches it, so
            // each completion runs the handler exactly once.
            if (System.Threading.Interlocked.Increment(ref pendingPingCount) == 1)
                AccountManagerClient.PingCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.PingCompletedEventArgs>(AccountManagerClient_PingCompleted);
            // The HarmonyWebUserState pairs the caller's userState with its callback, so the
            // single shared handler can route each completion by e.UserState rather than by any
            // field on this class.
            AccountManagerClient.PingAsync(new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Handles every ping completion while it is attached. On success it calls the caller's
        /// callback. On error it logs and raises, so the callback is not called.
        /// </summary>
        private void AccountManagerClient_PingCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.PingCompletedEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method. A single handler stays attached while pings overlap, and is detached once
            // the last pending ping completes.
            if (System.Threading.Interlocked.Decrement(ref pendingPingCount) == 0)
                AccountManagerClient.PingCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.PingCompletedEventArgs>(AccountManagerClient_PingCompleted);
            // e.UserState is the HarmonyWebUserState built by the starter. The 'as' casts give
            // null instead of throwing if the object, or the stored delegate, has a different
            // type.
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The delegate type here must match the one PingAsync stored, Action<ResponseData>;
            // any other type would leave callback null.
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            // Success means no error and no cancellation. The callback then gets a ResponseData
            // holding a false cancel flag, a null error and the caller's original userState.
            if (e.Error == null && !e.Cancelled)
            {
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // This is the only handler that logs against the MicroService target. The error
            // message is recorded first, and then ExceptionHelper is given the error with the
            // UnknownError code.
            ClientSideLogger.Log(TargetOperation.Ping, UserEventType.ServiceCall, TargetType.MicroService, SubType.Completed, new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Update Password Question And Answer informaiton
        public void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer, System.Action<bool, ResponseData> callback, object userState)
        {
            // The handler is subscribed before the call starts, so the completion can't arrive
            // with nothing attached. The handler removes this subscription again as its first
            // step.
            AccountManagerClient.UpdatePasswordQuestionAndAnswerCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordQuestionAndAnswerCompletedEventArgs>(AccountManagerClient_UpdatePasswordQuestionAndAnswerCompleted);
            // Logging and the timer reset are wrapped together, so a failure in either is only
            // written as an Error entry and the service call below still goes out. If Log throws,
            // Reset is skipped for this call.
            try
            {
                // Only the new question is logged here; the password and the new answer stay out
                // of the entry.
                ClientSideLogger.Log(TargetOperation.UpdatePasswordQuestionAndAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordQuestionAndAnswer" },
                                    new NameValuePair { Name = "newPasswordQuestion", Value = newPasswordQuestion }
                                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.UpdatePasswordQuestionAndAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordQuestionAndAnswer;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // The three strings go to the client unchanged, and the service's bool result comes
            // back only through the handler below.
            AccountManagerClient.UpdatePasswordQuestionAndAnswerAsync(password, newPasswordQuestion, newPasswordAnswer, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes UpdatePasswordQuestionAndAnswer. On success the service's own bool result is
        /// passed straight to the callback; on error the handler logs and raises instead of calling
        /// back.
        /// </summary>
        private void AccountManagerClient_UpdatePasswordQuestionAndAnswerCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordQuestionAndAnswerCompletedEventArgs e)
        {
            // Detaching first means a later call to UpdatePasswordQuestionAndAnswerAsync attaches
            // a fresh subscription, rather than adding a second one alongside this one.
            AccountManagerClient.UpdatePasswordQuestionAndAnswerCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordQuestionAndAnswerCompletedEventArgs>(AccountManagerClient_UpdatePasswordQuestionAndAnswerCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The callback was stored as Action<bool, ResponseData> by the starter, and the cast
            // must use that same type to recover it.
            Action<bool, ResponseData> callback = state.Callback as Action<bool, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // Only the error message is logged, tagged with the completed-operation comment,
            // before the exception is raised.
            ClientSideLogger.Log(TargetOperation.UpdatePasswordQuestionAndAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordQuestionAndAnswerCompleted" },
                new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Update password informaiton by old password
        public void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SocialIdentity socialIdentity, System.Action<bool, ResponseData> callback, object userState)
        {
            // This follows the same subscribe, log, reset and call order as the
            // question-and-answer update. Only the tag is logged; the email and both passwords are
            // not.
            AccountManagerClient.UpdatePasswordByOldPasswordCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByOldPasswordCompletedEventArgs>(AccountManagerClient_UpdatePasswordByOldPasswordCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.UpdatePasswordByOldPassword, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByOldPassword" }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.UpdatePasswordByOldPassword, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByOldPassword;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // socialIdentity is already the platform type and is forwarded without conversion,
            // together with the three strings.
            AccountManagerClient.UpdatePasswordByOldPasswordAsync(email, oldPassword, newPassword, socialIdentity, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Unlike most handlers in this class, this one does not raise on failure. The caller
        /// always hears back, either with the service's bool or with false.
        /// </summary>
        private void AccountManagerClient_UpdatePasswordByOldPasswordCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByOldPasswordCompletedEventArgs e)
        {
            // The handler is removed before any branch runs, so it is gone whether the call
            // succeeded, failed or was cancelled.
            AccountManagerClient.UpdatePasswordByOldPasswordCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByOldPasswordCompletedEventArgs>(AccountManagerClient_UpdatePasswordByOldPasswordCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<bool, ResponseData> callback = state.Callback as Action<bool, ResponseData>;
            if (e.Error == null && !e.Cancelled && callback != null)
            {
                // successful password update
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // The failure is logged before the callback runs, so the log entry exists even if the
            // callback itself throws.
            ClientSideLogger.Log(TargetOperation.UpdatePasswordByOldPassword, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByOldPasswordCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error == null ? string.Empty : e.Error.Message });

            // The success branch passes the service's own bool, while this branch always passes
            // false. A false value alone therefore can't tell a failed call from a service answer
            // of false; the ResponseData error and cancel flag can.
            callback(false, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        // Update password informaiton by answer
        public void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer, System.Action<bool, ResponseData> callback, object userState)
        {
            // Follows the same subscribe, log, reset and call order as the other password updates.
            // The email, the new password and the answer are all left out of the log entry.
            AccountManagerClient.UpdatePasswordByPasswordAnswerCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByPasswordAnswerCompletedEventArgs>(AccountManagerClient_UpdatePasswordByPasswordAnswerCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.UpdatePasswordByPasswordAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByPasswordAnswer" }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.UpdatePasswordByPasswordAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByPasswordAnswer;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // The three strings go to the client as given, and the bool result returns through the
            // handler below.
            AccountManagerClient.UpdatePasswordByPasswordAnswerAsync(email, password, passwordAnswer, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes UpdatePasswordByPasswordAnswer. It behaves like the old-password handler on
        /// success, but on error it logs and raises instead of calling back with false.
        /// </summary>
        private void AccountManagerClient_UpdatePasswordByPasswordAnswerCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByPasswordAnswerCompletedEventArgs e)
        {
            AccountManagerClient.UpdatePasswordByPasswordAnswerCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdatePasswordByPasswordAnswerCompletedEventArgs>(AccountManagerClient_UpdatePasswordByPasswordAnswerCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<bool, ResponseData> callback = state.Callback as Action<bool, ResponseData>;
            // Besides success, this branch also requires a callback to be present before invoking
            // it.
            if (e.Error == null && !e.Cancelled && callback != null)
            {
                // successful password update
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // Logs the error message under the UpdatePasswordByPasswordAnswer operation before
            // handing the error to ExceptionHelper.
            ClientSideLogger.Log(TargetOperation.UpdatePasswordByPasswordAnswer, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdatePasswordByPasswordAnswerCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Get My Account information
        public void GetMyAccountAsync(System.Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData> callback, object userState)
        {
            // Takes no input besides the callback and userState. The account arrives only through
            // the handler, already converted to the web-layer Account.
            AccountManagerClient.GetMyAccountCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyAccountCompletedEventArgs>(AccountManagerClient_GetMyAccountCompleted);
            try
            {
                // Only the fixed tag is logged, because no arguments exist to record.
                ClientSideLogger.Log(TargetOperation.GetMyAccount, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                                    new NameValuePair { Name = "comment", Value = "AccountManager:GetMyAccount" }
                                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.GetMyAccount, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetMyAccount;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            
            // The client call returns at once; the result is delivered later through the
            // GetMyAccountCompleted event.
            AccountManagerClient.GetMyAccountAsync(new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes GetMyAccount. It converts the platform Account in e.Result to the web Account
        /// before calling back, and raises on error.
        /// </summary>
        private void AccountManagerClient_GetMyAccountCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyAccountCompletedEventArgs e)
        {

            // The handler is detached before the result is read, so each GetMyAccountAsync call
            // needs its own subscription.
            AccountManagerClient.GetMyAccountCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyAccountCompletedEventArgs>(AccountManagerClient_GetMyAccountCompleted);

            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Get My Account succeeded
                // load the result account to return
                var account = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Account, Calbelia.Harmony.Web.Data.Web.Account>(e.Result);
                // account is e.Result converted by ConversionHelper, whose first type argument is
                // the source type and whose second is the target type. Here the conversion goes
                // from the platform Account to the web Account.
                callback(account, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // On error the callback is skipped entirely; the caller learns of the failure only
            // through the exception raised next.
            ClientSideLogger.Log(TargetOperation.GetMyAccount, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetMyAccountCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Update an account properties
        public void SecureUpdateAccountPropertiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId accountId, Calbelia.Harmony.Web.Data.Web.AccountProperties accountProperties, byte[] challenge, Action<ResponseData> callback, object userState)
        {
            // This starter neither logs nor resets the timer. The accountId is already the
            // platform type, while the web AccountProperties is converted below; the challenge
            // bytes are forwarded unchanged.
            AccountManagerClient.SecureUpdateAccountPropertiesCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_SecureUpdateAccountPropertiesCompleted);
            // The web AccountProperties is converted to the platform type, because the client call
            // accepts only that type.
            var accountProps = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountProperties, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountProperties>(accountProperties);
            AccountManagerClient.SecureUpdateAccountPropertiesAsync(accountId, accountProps, challenge, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes SecureUpdateAccountProperties. There is no result to convert, so the callback
        /// gets only a ResponseData. The args are the plain AsyncCompletedEventArgs, which carry no
        /// Result.
        /// </summary>
        private void AccountManagerClient_SecureUpdateAccountPropertiesCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AccountManagerClient.SecureUpdateAccountPropertiesCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_SecureUpdateAccountPropertiesCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            // The callback was stored as Action<ResponseData>, and the cast has to name that same
            // type.
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Update My Account succeeded
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // The failure is logged under UpdateMyAccountProperties with that operation's comment
            // tag, then raised as a data-access exception.
            ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyAccountPropertiesCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Update an account properties
        public void UpdateAccountPropertiesAsync(Calbelia.Harmony.Web.Data.Web.AccountId accountId, Calbelia.Harmony.Web.Data.Web.AccountProperties accountProperties, Action<ResponseData> callback, object userState)
        {
            // The properties are converted before the logging block, while the web AccountId is
            // converted only after it, just before the client call.
            AccountManagerClient.UpdateAccountPropertiesCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_UpdateAccountPropertiesCompleted);
            // accountProps is the platform copy of the properties that is sent to the service; the
            // log below reads from the original web object.
            var accountProps = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountProperties, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountProperties>(accountProperties);
            try
            {
                // FirstName, LastName and ZipCode carry IsPiiData = true, while CountryType and
                // the comment tag do not.
                ClientSideLogger.Log(TargetOperation.UpdateAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateAccountProperties" },
                    new NameValuePair { Name = "CountryType", Value = accountProperties.CountryType.ToString() },
                    new NameValuePair { Name = "FirstName", Value = accountProperties.FirstName, IsPiiData = true },
                    new NameValuePair { Name = "LastName", Value = accountProperties.LastName, IsPiiData = true },
                    new NameValuePair { Name = "ZipCode", Value = accountProperties.ZipCode, IsPiiData = true }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                // This catch logs under UpdateMyAccountProperties and records e.ToString(), which
                // includes the exception type and stack trace, not only the message.
                ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateAccountProperties;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.ToString() });
            }

            // The web AccountId becomes the platform AccountId here, because the client call
            // accepts only the platform type.
            var accountId2 = Web.ConversionHelper.Convert<Data.Web.AccountId, Data.HarmonyPlatform.AccountManager.AccountId>(accountId);
            // Both arguments are now platform types; the caller's callback and userState travel
            // inside the HarmonyWebUserState.
            AccountManagerClient.UpdateAccountPropertiesAsync(accountId2, accountProps, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes UpdateAccountProperties. Like the secure variant it receives plain
        /// AsyncCompletedEventArgs, so on success it reports only the ResponseData.
        /// </summary>
        private void AccountManagerClient_UpdateAccountPropertiesCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AccountManagerClient.UpdateAccountPropertiesCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_UpdateAccountPropertiesCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            // Success calls back once and returns before any logging.
            if (e.Error == null && !e.Cancelled)
            {
                // Update My Account succeeded
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // The failure is logged with the UpdateMyAccountProperties operation and its comment
            // tag, recording e.Error.Message.
            ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyAccountPropertiesCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
            callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
        }
        // Updtae My Account informaiton
        public void UpdateMyAccountPropertiesAsync(Calbelia.Harmony.Web.Data.Web.AccountProperties accountProperties, Action<ResponseData> callback, object userState)
        {
            // Unlike UpdateAccountPropertiesAsync, this variant takes no account id; the client
            // call receives only the converted properties.
            AccountManagerClient.UpdateMyAccountPropertiesCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_UpdateMyAccountPropertiesCompleted);

            // The properties are converted before the try block, so the platform copy exists
            // before any logging runs.
            var accountProps = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountProperties, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountProperties>(accountProperties);
            try
            {
                // Logs the same fields as UpdateAccountPropertiesAsync, with the same IsPiiData
                // flags on the name and zip code.
                ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyAccountProperties" },
                    new NameValuePair { Name = "CountryType", Value = accountProperties.CountryType.ToString() },
                    new NameValuePair { Name = "FirstName", Value = accountProperties.FirstName, IsPiiData = true },
                    new NameValuePair { Name = "LastName", Value = accountProperties.LastName, IsPiiData = true },
                    new NameValuePair { Name = "ZipCode", Value = accountProperties.ZipCode, IsPiiData = true }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyAccountProperties;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }

            // Only the converted properties and the wrapped callback state are sent; nothing
            // identifies an account in this call.
            AccountManagerClient.UpdateMyAccountPropertiesAsync(accountProps, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes UpdateMyAccountProperties. A failure is reported back through the callback
        /// instead of being raised, so the caller gets a ResponseData in both outcomes.
        /// </summary>
        private void AccountManagerClient_UpdateMyAccountPropertiesCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AccountManagerClient.UpdateMyAccountPropertiesCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_UpdateMyAccountPropertiesCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Update My Account succeeded
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // Logs e.Error.ToString(), the full exception text, where most handlers here log only
            // e.Error.Message.
            ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyAccountPropertiesCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.ToString() });

            // The same ResponseData shape as on success is used, but it now carries the error or
            // the cancel flag for the caller to inspect.
            callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

        // Gets user password question
        public void GetPasswordQuestionAsync(string email, System.Action<Calbelia.Harmony.Web.Data.Web.GetPasswordQuestionResult, ResponseData> callback, object userState)
        {
            // The email is not logged, only the fixed tag.
            AccountManagerClient.GetPasswordQuestionCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetPasswordQuestionCompletedEventArgs>(AccountManagerClient_GetPasswordQuestionCompleted);
            try
            {
                ClientSideLogger.Log(TargetOperation.GetPasswordQuestion, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetPasswordQuestion" }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.GetPasswordQuestion, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetPasswordQuestion;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // The email goes to the client unchanged; the question comes back through the handler
            // as the web GetPasswordQuestionResult.
            AccountManagerClient.GetPasswordQuestionAsync(email, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes GetPasswordQuestion. It converts the platform result to the web result type
        /// and calls back on success, and raises on error.
        /// </summary>
        private void AccountManagerClient_GetPasswordQuestionCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetPasswordQuestionCompletedEventArgs e)
        {
            AccountManagerClient.GetPasswordQuestionCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetPasswordQuestionCompletedEventArgs>(AccountManagerClient_GetPasswordQuestionCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.GetPasswordQuestionResult, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.GetPasswordQuestionResult, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Get password question succeeded
                // load the result question to return
                var result = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetPasswordQuestionResult, Calbelia.Harmony.Web.Data.Web.GetPasswordQuestionResult>(e.Result);
                // result is the converted web-layer copy of e.Result, and it is what the caller
                // receives alongside the ResponseData.
                callback(result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // On error no result is produced and the callback is not called; the error message is
            // logged and then raised.
            ClientSideLogger.Log(TargetOperation.GetPasswordQuestion, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetPasswordQuestionCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Start setup session
        public void StartSetupSessionAsync(string accountId, string clientId, string type, System.Action<ResponseData> callback, object userState)
        {
            // Starts a setup session for the given account, client id and type strings, after the
            // usual subscribe, log and reset steps.
            AccountManagerClient.StartSetupSessionCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.StartSetupSessionCompletedEventArgs>(AccountManagerClient_StartSetupSessionCompleted);
            try
            {
                // accountId carries IsPiiData = true, while clientId and type are logged as plain
                // values.
                ClientSideLogger.Log(TargetOperation.StartSetupSession, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:StartSetupSessionAsync" },
                    new NameValuePair { Name = "accountId", Value = accountId, IsPiiData = true },
                    new NameValuePair { Name = "clientId", Value = clientId },
                    new NameValuePair { Name = "type", Value = type }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.StartSetupSession, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:StartSetupSessionAsync;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // All three ids are strings and go to the client unconverted.
            AccountManagerClient.StartSetupSessionAsync(accountId, clientId, type, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes StartSetupSession. No result is read from the args, so on success the caller
        /// receives only a ResponseData.
        /// </summary>
        private void AccountManagerClient_StartSetupSessionCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.StartSetupSessionCompletedEventArgs e)
        {
            AccountManagerClient.StartSetupSessionCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.StartSetupSessionCompletedEventArgs>(AccountManagerClient_StartSetupSessionCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // This is the only success branch here that tolerates a missing callback: with a
                // null callback it returns without notifying anyone.
                if (callback != null)
                {
                    callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                }
                return;
            }
            // A failure still raises through ExceptionHelper after logging, whether or not a
            // callback was supplied.
            ClientSideLogger.Log(TargetOperation.StartSetupSession, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:StartSetupSessionCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }


        // Add Setup Rating
        public void AddSetupRatingAsync(byte rating, string comment, Calbelia.Harmony.Web.Data.Web.SetupRatingCommentCategoryType commentCategory, System.Action<ResponseData> callback, object userState)
        {
            // The handler type is the plain AsyncCompletedEventArgs, because the rating call
            // returns no value.
            AccountManagerClient.AddSetupRatingCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_AddSetupRatingCompleted);
            try
            {
                // The entry carries two pairs named "comment": the fixed tag first and then the
                // user's own comment text.
                ClientSideLogger.Log(TargetOperation.AddSetupRating, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:AddSetupRatingAsync" },
                    new NameValuePair { Name = "rating", Value = rating.ToString() },
                    new NameValuePair { Name = "comment", Value = comment },
                    new NameValuePair { Name = "CommenCategory", Value = commentCategory.ToString() }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.AddSetupRating, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:AddSetupRatingAsync;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }
            // The category is converted from the web enum to the platform enum inline, while
            // rating and comment pass through as given.
            AccountManagerClient.AddSetupRatingAsync(
                rating,
                comment,
                Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.SetupRatingCommentCategoryType, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SetupRatingCommentCategoryType>(commentCategory),
                new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes AddSetupRating. On success it calls back with only a ResponseData; on error it
        /// logs and raises.
        /// </summary>
        private void AccountManagerClient_AddSetupRatingCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            AccountManagerClient.AddSetupRatingCompleted -= new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(AccountManagerClient_AddSetupRatingCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<ResponseData> callback = state.Callback as Action<ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                callback(new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // Logs the service error message under AddSetupRating before raising with the
            // UnknownError code.
            ClientSideLogger.Log(TargetOperation.AddSetupRating, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:AddSetupRatingCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        /// <summary>
        /// Takes no input besides the callback and userState. The account the service returns is
        /// converted to the web Account in the handler.
        /// </summary>
        public void CreateNewAccountInMyHouseholdAsync(System.Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData> callback, object userState)
        {
            AccountManagerClient.CreateNewAccountInMyHouseholdCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.CreateNewAccountInMyHouseholdCompletedEventArgs>(AccountManagerClient_CreateNewAccountInMyHouseholdCompleted);
            
            try
            {
                // Logs under the CreateNewAccountForHouseHold operation, then resets the timer as
                // the other logged starters do.
                ClientSideLogger.Log(TargetOperation.CreateNewAccountForHouseHold, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Started,
                    new NameValuePair { Name = "comment", Value = "AccountManager:CreateNewAccountForHouseHold" }
                );
                this.AccessTimer.Reset();
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.CreateNewAccountForHouseHold, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Error,
                    new NameValuePair { Name = "comment", Value = "AccountManager:CreateNewAccountForHouseHold;Log" },
                    new NameValuePair { Name = "Exception Message", Value = e.Message });
            }

            // Only the wrapped callback state is sent; the service decides the new account's
            // details.
            AccountManagerClient.CreateNewAccountInMyHouseholdAsync(new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes CreateNewAccountInMyHousehold. It converts the returned platform Account with
        /// the same conversion as GetMyAccount.
        /// </summary>
        private void AccountManagerClient_CreateNewAccountInMyHouseholdCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.CreateNewAccountInMyHouseholdCompletedEventArgs e)
        {
            AccountManagerClient.CreateNewAccountInMyHouseholdCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.CreateNewAccountInMyHouseholdCompletedEventArgs>(AccountManagerClient_CreateNewAccountInMyHouseholdCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.Account, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // load the result account to return
                var account = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Account, Calbelia.Harmony.Web.Data.Web.Account>(e.Result);
                // The caller gets the converted account and a ResponseData with no error.
                callback(account, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // This failure entry uses the GetMyAccount operation value, with its own
            // CreateNewAccountInHouseholdCompleted comment tag.
            ClientSideLogger.Log(TargetOperation.GetMyAccount, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:CreateNewAccountInHouseholdCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Get My Household information
        public void GetMyHousehold(System.Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData> callback, object userState)
        {
            // Despite the missing Async suffix, this method only starts the call and returns
            // before the household arrives. No logging or timer reset happens here.
            AccountManagerClient.GetMyHouseholdCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyHouseholdCompletedEventArgs>(AccountManagerClient_GetMyHouseholdCompleted);
            AccountManagerClient.GetMyHouseholdAsync(new HarmonyWebUserState(userState, callback));
        }


        /// <summary>
        /// Completes GetMyHousehold. It converts the platform Household to the web DeviceManager
        /// Household before calling back.
        /// </summary>
        private void AccountManagerClient_GetMyHouseholdCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyHouseholdCompletedEventArgs e)
        {
            AccountManagerClient.GetMyHouseholdCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetMyHouseholdCompletedEventArgs>(AccountManagerClient_GetMyHouseholdCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Get My Household succeeded
                // load the result house hold to return
                var householdObj = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Household, Calbelia.Harmony.Web.Data.Web.DeviceManager.Household>(e.Result);
                // householdObj is the web-layer household, and it is the only payload the callback
                // receives.
                callback(householdObj, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // Logs the failure under the GetMyAccount operation value, tagged
            // GetMyHouseholdCompleted, and then raises.
            ClientSideLogger.Log(TargetOperation.GetMyAccount, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetMyHouseholdCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Get Household information
        public void GetHouseHoldAsync(Calbelia.Harmony.Web.Data.Web.AccountManager.AccountHouseholdRequest accountHouseholdRequest, System.Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData> callback, object userState)
        {
            // Unlike GetMyHousehold, this call takes a request object that selects the household;
            // it is converted from the web type to the platform type below.
            AccountManagerClient.GetHouseholdCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetHouseholdCompletedEventArgs>(AccountManagerClient_GetHouseholdCompleted);
            var accountHouseholdReq = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountManager.AccountHouseholdRequest, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountHouseholdRequest>(accountHouseholdRequest);
            AccountManagerClient.GetHouseholdAsync(accountHouseholdReq, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes GetHousehold. It produces the same web Household type as GetMyHousehold, so
        /// both can feed the same callback shape.
        /// </summary>
        private void AccountManagerClient_GetHouseholdCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetHouseholdCompletedEventArgs e)
        {
            AccountManagerClient.GetHouseholdCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetHouseholdCompletedEventArgs>(AccountManagerClient_GetHouseholdCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.DeviceManager.Household, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Get House hold succeeded
                // load the result household to return
                var household = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Household, Calbelia.Harmony.Web.Data.Web.DeviceManager.Household>(e.Result);
                // The converted household and a clean ResponseData go to the caller.
                callback(household, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // The failure is logged under GetHouseholdRemote before the exception is raised.
            ClientSideLogger.Log(TargetOperation.GetHouseholdRemote, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetHouseholdCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Get Remote Context information
        private void AccountManagerClient_GetRemoteContextCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetRemoteContextCompletedEventArgs e)
        {
            // This is the handler for GetRemoteContextAsync below, which attaches it. It is
            // declared before its starter but follows the same detach, recover, convert and
            // call-back order.
            AccountManagerClient.GetRemoteContextCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetRemoteContextCompletedEventArgs>(AccountManagerClient_GetRemoteContextCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<Calbelia.Harmony.Web.Data.Web.RemoteContext, ResponseData> callback = state.Callback as Action<Calbelia.Harmony.Web.Data.Web.RemoteContext, ResponseData>;

            if (e.Error == null && !e.Cancelled)
            {
                // Get Remote Context succeeded
                // load the result Remote Context to return
                var remoteContext = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteContext, Calbelia.Harmony.Web.Data.Web.RemoteContext>(e.Result);
                // remoteContext is the platform RemoteContext converted to the web RemoteContext,
                // and it is passed to the callback together with the ResponseData.
                callback(remoteContext, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            // Logs the error under GetRemoteContextRemote, then raises with the UnknownError code;
            // the callback is not called.
            ClientSideLogger.Log(TargetOperation.GetRemoteContextRemote, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:GetRemoteContextCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        /// <summary>
        /// Starts a remote-context lookup for remoteId, with no logging or timer reset.
        /// </summary>
        public void GetRemoteContextAsync(string remoteId, System.Action<Calbelia.Harmony.Web.Data.Web.RemoteContext, ResponseData> callback, object userState)
        {
            AccountManagerClient.GetRemoteContextCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GetRemoteContextCompletedEventArgs>(AccountManagerClient_GetRemoteContextCompleted);
            // remoteId goes to the client as a plain string; the converted context comes back
            // through the handler above.
            AccountManagerClient.GetRemoteContextAsync(remoteId, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// This handler is public, so outside code can call it directly; it expects e.UserState to
        /// hold a HarmonyWebUserState with an Action&lt;bool, ResponseData&gt;.
        /// </summary>
        public void AccountManagerClient_RemoveAccountFromHouseholdCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoveAccountFromHouseholdCompletedEventArgs e)
        {
            AccountManagerClient.RemoveAccountFromHouseholdCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoveAccountFromHouseholdCompletedEventArgs>(AccountManagerClient_RemoveAccountFromHouseholdCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<bool, ResponseData> callback = state.Callback as Action<bool, ResponseData>;
            if (e.Error == null && !e.Cancelled)
            {
                // The result of the removal is not read from the args; success always reports
                // true.
                callback(true, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            ClientSideLogger.Log(TargetOperation.AccountRemoveFromHousehold, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                           new NameValuePair { Name = "comment", Value = "AccountManager:RemoveAccountFromHouseholdCompleted" },
                           new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            // A failure never produces false for the caller; the exception is raised instead.
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Remove Account From Household informaiton asynchronously
        public void RemoveAccountFromHousehold(Calbelia.Harmony.Web.Data.Web.AccountId accountId, System.Action<bool, ResponseData> callback, object userState)
        {
            // Attaches the public handler above, then converts the web AccountId to the platform
            // AccountId; nothing is logged.
            AccountManagerClient.RemoveAccountFromHouseholdCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoveAccountFromHouseholdCompletedEventArgs>(AccountManagerClient_RemoveAccountFromHouseholdCompleted);
            var accountIdObj = Web.ConversionHelper.Convert<Calbelia.Harmony.Web.Data.Web.AccountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId>(accountId);
            // The converted id and the wrapped callback state are all the service receives.
            AccountManagerClient.RemoveAccountFromHouseholdAsync(accountIdObj, new HarmonyWebUserState(userState, callback));
        }


        // Updtae Household informaiton asynchronously

        public void UpdateMyHouseholdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Household household, System.Action<bool, ResponseData> callback, object userState)
        {
            // The household is already the platform type, so it goes out without conversion,
            // unlike the households that GetMyHousehold and GetHouseHoldAsync return converted.
            AccountManagerClient.UpdateMyHouseholdCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdateMyHouseholdCompletedEventArgs>(AccountManagerClient_UpdateMyHouseholdCompleted);
            AccountManagerClient.UpdateMyHouseholdAsync(household, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes UpdateMyHousehold. On success it passes the service's bool result to the
        /// callback; on error it logs and raises.
        /// </summary>
        private void AccountManagerClient_UpdateMyHouseholdCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdateMyHouseholdCompletedEventArgs e)
        {
            AccountManagerClient.UpdateMyHouseholdCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.UpdateMyHouseholdCompletedEventArgs>(AccountManagerClient_UpdateMyHouseholdCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<bool, ResponseData> callback = state.Callback as Action<bool, ResponseData>;

            // As in the password handlers, the callback must also be present for this branch to
            // call it.
            if (e.Error == null && !e.Cancelled && callback != null)
            {
                // Update My Household succeeded
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // Logs the failure under UpdateMyHousehold with the service error message.
            ClientSideLogger.Log(TargetOperation.UpdateMyHousehold, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:UpdateMyHouseholdCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Secure Controller Handshake Async
        public void SecureControllerHandshakeAsync(long nonce, System.Action<byte[], ResponseData> callback, object userState)
        {
            // The nonce is sent as given; the handler later returns only the challenge bytes from
            // the service's result.
            AccountManagerClient.SecureControllerHandshakeCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureControllerHandshakeCompletedEventArgs>(AccountManagerClient_SecureControllerHandshakeCompleted);
            AccountManagerClient.SecureControllerHandshakeAsync(nonce, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// This public handler completes SecureControllerHandshake. It unwraps e.Result before
        /// calling back, so the caller never sees the full result object.
        /// </summary>
        public void AccountManagerClient_SecureControllerHandshakeCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureControllerHandshakeCompletedEventArgs e)
        {
            AccountManagerClient.SecureControllerHandshakeCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureControllerHandshakeCompletedEventArgs>(AccountManagerClient_SecureControllerHandshakeCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<byte[], ResponseData> callback = state.Callback as Action<byte[], ResponseData>;

            // Only the Challenge field of the result reaches the caller. It is a byte[], the same
            // type as the challenge argument of SecureUpdateAccountPropertiesAsync and
            // SecureRenameUserAsync.
            if (e.Error == null && !e.Cancelled && callback != null)
            {
                // Handshake succeeded
                callback(e.Result.Challenge, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }

            // Logs the handshake error message and then raises, so a failed handshake never
            // reaches the callback.
            ClientSideLogger.Log(TargetOperation.SecureControllerHandshake, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:SecureControllerHandshakeCompleted" },
                    new NameValuePair { Name = "Service Exception", Value = e.Error.Message });
            ExceptionHelper.RaiseDataAccessException(e.Error, Library.Common.CustomExceptions.CustomErrorCodes.UnknownError);
        }

        // Secure Rename User Async        
        public void SecureRenameUserAsync(long accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.CreateAccountRequest accountDetails, byte[] challenge, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SocialIdentity socialIdentity, System.Action<int, ResponseData> callback, object userState)
        {
            // No logging or timer reset here. The account id is a raw long, and the account
            // details, challenge and social identity are all forwarded as given.
            AccountManagerClient.SecureRenameUserCompleted += new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureRenameUserCompletedEventArgs>(AccountManagerClient_SecureRenameUserCompleted);

            // The int result is delivered later through the handler, wrapped with the caller's
            // userState.
            AccountManagerClient.SecureRenameUserAsync(accountId, accountDetails, challenge, socialIdentity, new HarmonyWebUserState(userState, callback));
        }

        /// <summary>
        /// Completes SecureRenameUser. On success it passes the service's int result; on failure it
        /// still calls back, but with a fixed value.
        /// </summary>
        public void AccountManagerClient_SecureRenameUserCompleted(object sender, global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureRenameUserCompletedEventArgs e)
        {
            AccountManagerClient.SecureRenameUserCompleted -= new EventHandler<global::Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SecureRenameUserCompletedEventArgs>(AccountManagerClient_SecureRenameUserCompleted);
            HarmonyWebUserState state = e.UserState as HarmonyWebUserState;
            Action<int, ResponseData> callback = state.Callback as Action<int, ResponseData>;

            // Success forwards e.Result as-is, without conversion, since it is a plain int.
            if (e.Error == null && !e.Cancelled)
            {
                // Rename succeeded
                callback(e.Result, new ResponseData(e.Cancelled, e.Error, state.UserState));
                return;
            }
            
            // The entry is logged under the UpdateMyAccountProperties operation with the
            // SecureRenameUserCompleted tag. The conditional keeps a cancelled call, whose error
            // is null, from being dereferenced.
            ClientSideLogger.Log(TargetOperation.UpdateMyAccountProperties, UserEventType.ServiceCall, TargetType.AccountManager, SubType.Completed,
                    new NameValuePair { Name = "comment", Value = "AccountManager:SecureRenameUserCompleted" },
                    new NameValuePair { Name = "Service Exception", Value =  e.Error == null ? string.Empty : e.Error.Message });
             // Failure is not raised: the callback receives the fixed value 5010 in place of
             // e.Result, along with a ResponseData carrying the error or the cancel flag.
             callback(5010, new ResponseData(e.Cancelled, e.Error, state.UserState));
        }

    }
}
