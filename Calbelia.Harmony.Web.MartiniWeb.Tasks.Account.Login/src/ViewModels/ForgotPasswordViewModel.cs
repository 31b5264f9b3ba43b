/*
 * Runs a forgot-password screen with two ways to recover an account: by email and through a
 * connected remote. On the email route the entered address is checked, and then one of two
 * requests is made. The first fetches the account's password question and navigates "next". The
 * second sends a reset mail, and if that call returns a nonzero code it checks over HTTP whether
 * the address has a member account. The remote route starts on activation or when a unit
 * initializes: it gets an email from hub provisioning (none for legacy skins), runs a secure
 * handshake, searches for accounts tied to the remote, and logs in with the newest one through a
 * lazily created LoginController. Bound properties raise change notifications that drive the
 * status, the popups and the Next button, while asyncButtonReset carries the caller's callback
 * from a request to its completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using System.Net;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Analytics;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    ///<summary>
    /// View model for the forgot password view
    ///</summary>
    public class ForgotPasswordViewModel : ViewModel
    {
        /// <summary>
        /// True while the remote popup is shown, with its message chosen by PopupMessageType.
        /// UnitInitialized starts remote handling only when this is false, and the cancel and
        /// continue handlers navigate only when it is true.
        /// </summary>
        private bool m_ConnectRemotePopup;
        private ForgotPasswordViewModelState m_Status;
        private string m_ErrorMessage;
        private string m_EmailAddress;
        private bool m_IsResetLinkSent;
        private bool m_IsNextButtonEnabled;
        private bool m_IsMemberAccountPopup;
        /// <summary>
        /// Within this class it is raised only through RaiseEmailAddressNotFound.
        /// </summary>
        public event EventHandler<EventArgs> EmailAddressNotFound;

        /// <summary>
        /// Starts as NotSupportedRemote, the same value HandleClickHere and HandleInfoPopupOkClick
        /// set it back to.
        /// </summary>
        private ForgotPasswordPopupMessageType m_PopupMessageType= ForgotPasswordPopupMessageType.NotSupportedRemote;

        /// <summary>
        /// m_HbusCommunicator
        /// </summary>
        private HBusCommunicator m_HbusCommunicator;

        /// <summary>
        /// Starts as a no-op so Deactivated and the completion paths can call it before any
        /// request. ExtractCallbackFromUserState replaces it with the callback given to
        /// GetPasswordQuestion or SendPasswordResetMail.
        /// </summary>
        private Action asyncButtonReset = () => { };

        /// <summary>
        /// Gets or sets the web user account director to use the rest APIs.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        /// <summary>
        /// Gets or sets the account manager to use the rest APIs.
        /// </summary>
        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        /// <summary>
        /// Gets or sets the Security director to use to the rest APIs.
        /// </summary>
        [Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }

        /// <summary>
        /// Gets or sets the Rest Platform communicator
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Gets the product names supported to display on the E-mail account not found popup.
        /// </summary>
        public string RemoteNames
        {
            get
            {
                // A null or empty global value becomes an empty string, so the Replace below never
                // runs on null.
                var remotesList = string.IsNullOrEmpty(GlobalState.GetValue<string>("/temp/InfoForAccountController"))
                                     ? string.Empty
                                     : GlobalState.GetValue<string>("/temp/InfoForAccountController");

                var siteNames = string.IsNullOrEmpty(GlobalState.GetValue<string>("/temp/InfoForAccountControllerRemotesSite")) ? string.Empty : GlobalState.GetValue<string>("/temp/InfoForAccountControllerRemotesSite");

                // Fills the product info template with the remote list and the site names; '~'
                // separators in the list become commas, so "A~B" is shown as "A,B".
                return string.Format(Tasks_Account_Login_LoginView.ProductInfoText, remotesList.Replace('~', ','), siteNames);
            }
        }

        /// <summary>
        /// Gets or Sets the popup message type.
        /// </summary>
        public ForgotPasswordPopupMessageType PopupMessageType
        {
            get
            {
                return m_PopupMessageType;
            }
            set
            {
                m_PopupMessageType= value;
                RaisePropertyChanged("PopupMessageType");
            }
        }

        /// <summary>
        /// Gets or sets the remote popup for message invocation.
        /// </summary>
        public bool ConnectRemotePopup
        {
            get
            {
                return m_ConnectRemotePopup;
            }
            set
            {
                m_ConnectRemotePopup = value;
                RaisePropertyChanged("ConnectRemotePopup");
            }
        }
        /// <summary>
        /// Gets or sets the status of the forgot password process.
        /// </summary>
        public ForgotPasswordViewModelState Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                // Notifies only on a real change, so setting the same state twice raises nothing.
                if (m_Status != value)
                {
                    m_Status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Gets or sets the error message from the last action performed.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }
            set
            {
                if (m_ErrorMessage != value)
                {
                    m_ErrorMessage = value;
                    RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the user email entered in the UI.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return m_EmailAddress;
            }
            set
            {
                // Runs before the equality check, so the Next button state is recomputed even when
                // the assigned value equals the current one.
                CheckNextButtonEnabled(value);
                if (m_EmailAddress != value)
                {
                    m_EmailAddress = value;
                    RaisePropertyChanged("EmailAddress");
                }
            }
        }

        /// <summary>
        /// It sets the confirmation text by filling the place-holder {0}
        /// </summary>
        public string ForgotPasswordConfirmationText
        {
            get
            {
               return string.Format(Tasks_Account_Login_ForgotPasswordView.ForgotPasswordConfirmationText, EmailAddress);
            }
        }

        /// <summary>
        /// Gets or sets the flag value to indicate whether reset link sent or not.
        /// </summary>
        public bool IsResetLinkSent
        {
            get
            {
                return m_IsResetLinkSent;
            }
            set
            {
                m_IsResetLinkSent = value;
                RaisePropertyChanged("IsResetLinkSent");
            }
        }

        /// <summary>
        /// Gets or sets the flag value to change the enabled state of the Next Button in the UI.
        /// </summary>
        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the flag value to indicate whether Popup is MemberWebsite popup or not.
        /// </summary>
        public bool IsMemberAccountPopup
        {
            get
            {
                return m_IsMemberAccountPopup;
            }
            set
            {
                m_IsMemberAccountPopup = value;
                RaisePropertyChanged("IsMemberAccountPopup");
            }
        }

        /// <summary>
        /// The view state has changed. Tracks the access to the view.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            try
            {
                // Analytics failures are swallowed, so tracking cannot stop the view from opening.
                GoogleAnalyticsTracker.TrackEvent("ForgotPasswordAccess", "ForgotPasswordView", "ForgotPassword view accessed from MH");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Invoked once deactivated.
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            // Detaching the unit events first keeps a hidden view from reacting to remotes. The
            // resets then clear the form for the next activation, and asyncButtonReset hands
            // control back to whoever started the last request.
            UnSubscribeEvents();
            EmailAddress = string.Empty;
            ErrorMessage = string.Empty;
            Status = ForgotPasswordViewModelState.None;
            asyncButtonReset();
        }

        /// <summary>
        /// Invokes a call to GetPasswordQuestion to retrieve the password question corresponding to the email address.
        /// </summary>
        /// <param name="callback">The Callback action</param>
        public void GetPasswordQuestion(Action callback)
        {
            // Clearing first means a message from an earlier attempt does not stay on screen
            // during a new one.
            ErrorMessage = string.Empty;
            if (IsValidEmailAddress(EmailAddress))
            {
                // The callback goes inside the request's user state; GetPasswordQuestionCompleted
                // reads it back into asyncButtonReset.
                var callbackAction = new HarmonyWebUserState(null, callback);
                AccountManager.GetPasswordQuestionAsync(EmailAddress, GetPasswordQuestionCompleted, callbackAction);
            }
            else
            {
                // Validation only rejects null or empty text. Because no async call will follow,
                // the busy indicator is hidden and the callback runs directly.
                Status = ForgotPasswordViewModelState.InvalidEmailAddress;
                UIStateHelper.HideBusy();
                callback();
            }
        }

        /// <summary>
        /// Invokes a call to SendPasswordResetMail to send a link to the user to reset the password.
        /// </summary>
        /// <param name="callback">The Callback action</param>
        public void SendPasswordResetMail(Action callback)
        {
            ErrorMessage = string.Empty;
            if (IsValidEmailAddress(EmailAddress))
            {               
               try
               {
                   // As with the view-access event, any tracking failure is swallowed so the reset
                   // request still goes out.
                   GoogleAnalyticsTracker.TrackEvent("ForgotPasswordAccess", "ForgotPasswordView", "ForgotPassword Email Triggered");
               }
               catch
               {
               }
                // The links are built from global URI templates. MobileDocumentUri takes the base
                // URI and the two-letter UI language (for example "en").
                // MobilePasswordResetPageUri takes the base URI, bucket, language and discovery
                // service address, in that order.
                string locale = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                string baseUri = GlobalState.GetValue<string>("/martiniweb/MobileBaseUri");
                string returnUrl = string.Format(GlobalState.GetValue<string>("/martiniweb/MobileDocumentUri"), baseUri, locale);
                string resetLinkBaseUri = string.Format(GlobalState.GetValue<string>("/martiniweb/MobilePasswordResetPageUri"), baseUri, GlobalState.GetValue<string>("/martiniweb/MobileBucket"), locale, GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"));

                var callbackAction = new HarmonyWebUserState(null, callback);
                // The callback travels in the user state and is recovered by
                // SendPasswordResetMailCompleted.
                SecurityDirector.SendPasswordResetMailAsync(EmailAddress, returnUrl, baseUri, resetLinkBaseUri, SendPasswordResetMailCompleted, callbackAction);
            }
            else
            {
                Status = ForgotPasswordViewModelState.InvalidEmailAddress;
                UIStateHelper.HideBusy();
                callback();
            }
        }

        /// <summary>
        /// Invoked when the GetPasswordQuestion call is completed.
        /// </summary>
        /// <param name="result">Contains the web response for the get password question call</param>
        /// <param name="responseData">Contains the response data for the async call</param>
        protected void GetPasswordQuestionCompleted(GetPasswordQuestionResult result, ResponseData responseData)
        {
            // Recovers the caller's callback before any branch, so asyncButtonReset calls below go
            // back to the caller of this request. If the user state carries no callback, the
            // earlier action is kept.
            ExtractCallbackFromUserState(responseData);
            bool requestSucceeded = false;
            // Only a non-null, error-free and uncancelled response is examined; anything else
            // falls through to the error report below.
            if (responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                if (result != null && result.Status == GetPasswordQuestionResultStatus.Success)
                {
                    Status = ForgotPasswordViewModelState.Success;
                    requestSucceeded = true;
                    var state = new StateBase();
                    state.SetState("ForgottenPasswordEmailAddress", EmailAddress);
                    // The server returns a question key, which SecurityQuestionsProvider turns
                    // into question text; the next view receives it along with the email.
                    state.SetState("ForgottenPasswordSecurityQuestion", SecurityQuestionsProvider.GetQuestionFromKey(result.PasswordQuestion));
                    Navigate("next", state);
                }
                else if (result != null && result.Status == GetPasswordQuestionResultStatus.UnknownEmailAddress)
                {
                    // An unknown address counts as a handled outcome, so no global error is
                    // raised; the view reacts to the status instead.
                    requestSucceeded = true;
                    Status = ForgotPasswordViewModelState.UnknownEmailAddress;
                    UIStateHelper.HideBusy();
                    asyncButtonReset();
                }
            }

            // Reached for failed or cancelled responses and for any result status other than the
            // two above. A response without an Error gets a generic InvalidOperationException.
            if (!requestSucceeded)
            {
                var error = responseData.Error ?? new InvalidOperationException("Unknown error occured while trying to retrieve your account information");
                RaiseGlobalEvent(error);
            }
        }

        /// <summary>
        /// Invoked when the SendPasswordResetMail call is completed.
        /// </summary>
        /// <param name="result">Envelope for the web response to the SendPasswordResetMail call</param>
        /// <param name="responseData">Contains the response data for the async call</param>
        protected void SendPasswordResetMailCompleted(int result, ResponseData responseData)
        {
            ExtractCallbackFromUserState(responseData);
            var requestSucceeded = false;
            if (responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                requestSucceeded = true;
                // Zero means the mail went out. Any other code starts a member-account lookup
                // through IsValidMemberWebUser, which sets the final status itself when its
                // download completes.
                if (result != 0)
                {
                   IsValidMemberWebUser();
               }
                else
                {
                    Status = ForgotPasswordViewModelState.Success;
                    UIStateHelper.HideBusy();
                    IsResetLinkSent = true;
                    asyncButtonReset();
                }
            }
            if (!requestSucceeded)
            {
                // Unlike the password-question path, this path hides the busy indicator before
                // raising the error.
                var error = responseData.Error ?? new InvalidOperationException("Unknown error occured while trying to retrieve your account information");
                UIStateHelper.HideBusy();
                RaiseGlobalEvent(error);
            }
        }


        /// <summary>
        /// Gets or sets the remote communicator.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Activated.
        /// </summary>
        protected override void Activated()
        {             
            // The login id is copied in before base activation. This pre-fills the address and,
            // through the setter, enables Next when the id is not empty.
            EmailAddress = GlobalState.GetValue<string>("martiniWeb/LOGIN_ID");
            base.Activated();

            // A unit already connected when the view opens is handled at once; later connections
            // arrive through UnitInitialized, which is subscribed afterwards.
            if (RemoteCommunicator.ActiveUnit != null)
            {
                HandleConnectedRemote();
            }
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            // Paired with UnSubscribeEvents in Deactivated: each activation adds one subscription
            // and each deactivation removes it.
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        #region UnSubscribeEvents

        private void UnSubscribeEvents()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// RemoteCommunicator_UnitUnPlugged.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Unplugging cancels queued deferred work and drops the cached HBus wrapper, so a
            // reconnect builds a fresh one.
            DeferredExecutionManager.CancelAllDeferredActions();
            m_HbusCommunicator = null;
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// RemoteCommunicator_UnitInitialized.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RemotePluggedEventArgs</param>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // Builds a diagnostic log entry. Skin and firmware are added only when a unit is
            // present, and the error message and stack trace only when initialization reported an
            // error.
            var nvp = new List<NameValuePair>
                      {
                          new NameValuePair()
                          {
                              Name = "comment",
                              Value = "SetupOverviewModel: UnitInitialized"
                          }
                      };
            if (e.Unit != null)
            {
                nvp.Add(new NameValuePair() { Name = "SkinId", Value = e.Unit.Skin });
                nvp.Add(new NameValuePair() { Name = "FW Ver", Value = e.Unit.FirmwareVersion });
            }

            if (e.Error != null)
            {
                nvp.Add(new NameValuePair() { Name = "Message", Value = e.Error.Message });
                nvp.Add(new NameValuePair() { Name = "StackTrace", Value = e.Error.StackTrace });
            }

            ClientSideLogger.Log(TargetOperation.CONNECT_REMOTE, UserEventType.MARTINI_LOG, TargetType.Web, SubType.ERROR, nvp.ToArray());

            // While a popup is already showing, a new initialization does not restart the remote
            // flow underneath it.
            if (!ConnectRemotePopup)
            {
                HandleConnectedRemote();
            }
       }

        #endregion

        private HBusCommunicator HBusCommunicator
        {
            get
            {
                // Lazily wraps the current RemoteCommunicator; RemoteCommunicator_UnitUnPlugged
                // nulls the field to force a rebuild.
                if (m_HbusCommunicator == null)
                {
                    m_HbusCommunicator = new HBusCommunicator(RemoteCommunicator);
                }

                return m_HbusCommunicator;
            }
        }

        /// <summary>
        /// HandleConnectedRemote.
        /// </summary>
        protected void HandleConnectedRemote()
        {
            // A unit that matches IsHarmonyPro2400 only gets an analytics event: no busy indicator
            // is shown and no lookup starts.
            if (IsHarmonyPro2400())
            {
                RestPlatformCommunicator.SubmitSetupEvent("HarmonyPro2400RemoteSetup blocked", "ForgotPassword", null, "analytic");
            }

            else
            {
                UIStateHelper.ShowBusy();
                // Without an active unit or skin there is nothing to identify, so the busy
                // indicator just shown is hidden again.
                if (RemoteCommunicator.ActiveUnit == null || RemoteCommunicator.ActiveUnit.Skin == null)
                {
                    UIStateHelper.HideBusy();
                    return;
                }

                // Legacy skins go straight to the handshake with null user state. Other units
                // first ask the hub for provisioning info, and its handler continues with the
                // provisioned email.
                if (GlobalState.IsLegacyRemote(RemoteCommunicator.ActiveUnit.Skin))
                {
                    AccountManager.SecureControllerHandshakeAsync(NextHandshakeSeed(), SecureControllerHandshakeAsync_Completed, null);
                }
                else
                {
                    // The handler removes itself when it runs, so each call here adds one
                    // subscription that fires once.
                    HBusCommunicator.OnGetHubProvisionInfoCompleted += RemoteCommunicator_GetProvisionInfoCompleted;
                    HBusCommunicator.IsRFHotMode = false;
                    HBusCommunicator.GetHubProvisionInfo();
                }
            }
        }

        /// <summary>
        /// Creates the seed for the secure controller handshake in the range [0, int.MaxValue).
        /// </summary>
        /// <returns>The seed value</returns>
        private static int NextHandshakeSeed()
        {
            // Four random bytes are read as an Int32. Masking with int.MaxValue clears the sign
            // bit, giving 0..int.MaxValue, and the modulo folds int.MaxValue itself to 0. For
            // example, bytes FF FF FF FF read as -1, the mask gives 2147483647, and the modulo
            // gives 0.
            var bytes = new byte[4];
            new RNGCryptoServiceProvider().GetBytes(bytes);
            return (BitConverter.ToInt32(bytes, 0) & int.MaxValue) % int.MaxValue;
        }

        #region HarmonyPro2400
        /// <summary>
        /// IsHarmonyPro2400
        /// </summary>
        /// <returns></returns>
        private bool IsHarmonyPro2400()
        {
            // Returns true only when the active unit's skin equals "115" or "116"
            // (case-insensitive); with no communicator or unit it returns false.
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
            {
                var skinId = RemoteCommunicator.ActiveUnit.Skin;

                return string.Equals(skinId, "115", StringComparison.OrdinalIgnoreCase) ||
                       string.Equals(skinId, "116", StringComparison.OrdinalIgnoreCase);

            }
            return false;
        }
        #endregion

        private void RemoteCommunicator_GetProvisionInfoCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            // Logged before the handler detaches, so every provisioning reply is recorded whatever
            // it contains.
            ClientSideLogger.Log(TargetOperation.DISCOVERY, UserEventType.MARTINI_LOG, TargetType.HubInBox, SubType.SUCCESS, new NameValuePair() { Name = "Comment", Value = "ForgotPasswordViewModel: RemoteCommunicator_GetProvisionInfoCompleted" });
            HBusCommunicator.OnGetHubProvisionInfoCompleted -= RemoteCommunicator_GetProvisionInfoCompleted;
            // Continues only when the reply has provisioning data with an email; that email goes
            // in the handshake's user state to SecureControllerHandshakeAsync_Completed.
            if (e != null && e.Data != null && e.Data.Email != null)
            {
                AccountManager.SecureControllerHandshakeAsync(NextHandshakeSeed(), SecureControllerHandshakeAsync_Completed, e.Data.Email);
            }
            else
            {
                UIStateHelper.HideBusy();
                InvokeEmailNotFoundPoup();
            }
        }

        /// <summary>
        /// SecureControllerHandshakeAsync_Completed.
        /// </summary>
        /// <param name="challenge">byte[]</param>
        /// <param name="responseData">ResponseData</param>
        protected void SecureControllerHandshakeAsync_Completed(byte[] challenge, ResponseData responseData)
        {
            // The unit may have been unplugged while the handshake ran. Without it there is no
            // remote id to search with, so the email-not-found popup is shown.
            if (RemoteCommunicator.ActiveUnit == null || RemoteCommunicator.ActiveUnit.Skin == null)
            {
                UIStateHelper.HideBusy();                                 
                InvokeEmailNotFoundPoup();
                return;
            }                   

            // The email is whatever user state the handshake was started with: the provisioned
            // email on the hub path, null on the legacy path.
            string email = (string)responseData.UserState;
            string remoteId = RemoteCommunicator.ActiveUnit.Guid;
            // Searches using the remote's Guid, the email and the server's challenge, and passes
            // the email on again as user state.
            WebUserAccountDirector.SecureSearchUserAsync(remoteId, email, challenge, SecureSearchUserAsync_Completed, email);

        }

        /// <summary>
        /// SecureSearchUserAsync_Completed.
        /// </summary>
        /// <param name="s">SearchResult</param>
        /// <param name="responseData">ResponseData</param>
        protected void SecureSearchUserAsync_Completed(SearchResult s, ResponseData responseData)
        {
            // Records the search outcome; Status is the result's error code, or empty when no
            // result came back.
            ClientSideLogger.Log(TargetOperation.REMOTE_UPDATE_PREREQ, UserEventType.MARTINI_LOG, TargetType.Web, SubType.SUCCESS,
               new[]
                  {
                      new NameValuePair(){Name="comment", Value="ForgotPasswordViewModel:Completed"},
                      new NameValuePair(){Name="Status", Value = s != null ? s.ErrorCode.ToString() : string.Empty}
                  });
            // Error codes are checked in order: "5003" and "1002" open the email-not-found popup,
            // and "5002" and "5005" open the hub-found popup. Each of these hides the busy
            // indicator and stops the flow.
            if (s != null && s.ErrorCode == "5003")
            {
                UIStateHelper.HideBusy();
                InvokeEmailNotFoundPoup();
                return;
            }

            if (s != null && (s.ErrorCode == "5002" || s.ErrorCode == "5005"))
            {
                UIStateHelper.HideBusy();
                InvokeHubFoundPoup();
                return;
            }

            if (s != null && s.ErrorCode == "1002")
            {
                UIStateHelper.HideBusy();
                InvokeEmailNotFoundPoup();
                return;
            }
            // A missing result or an empty account list also ends at the email-not-found popup
            // instead of a login attempt.
            if (s == null || s.Accounts == null || s.Accounts.Count == 0)
            {
                UIStateHelper.HideBusy();
                InvokeEmailNotFoundPoup();
                return;
            }
            // With several accounts, the one with the latest CreateDate wins: of two accounts
            // created in different years, the later one is used. Login starts with that account's
            // email and the search's token.
            var account = s.Accounts.OrderByDescending(aa => aa.CreateDate).First();
            SecurityDirector.InitiateLoginAsync(account.Properties.Email, s.Token, SecurityDirector_InitiateLoginCompleted, null);
        }

        /// <summary>
        /// SecurityDirector_InitiateLoginCompleted.
        /// </summary>
        /// <param name="response">LoginResponse</param>
        /// <param name="data">ResponseData</param>
        protected void SecurityDirector_InitiateLoginCompleted(Calbelia.Harmony.Web.Data.Web.SecurityDirector.LoginResponse response, ResponseData data)
        {
            bool receiveSuccessful = false;
            // A failed or cancelled login only hides the busy indicator; no error is raised and no
            // popup is shown.
            if (data.Error == null && !data.Cancelled)
            {
                receiveSuccessful = true;
            }

            if (receiveSuccessful == false)
            {
                UIStateHelper.HideBusy();
                return;
            }
            try
            {
                GoogleAnalyticsTracker.TrackEvent("ForgotPasswordAccess", "ForgotPasswordView", "ForgotPassword Used With Remote Successfully");
            }
            catch
            {
            }
            // In host-app mode the web access timer is set up before the login continues.
            if (GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
            {
                SetupWebAccessTimer();
            }

            // Created once and reused; its LoginCompleted handler ends this flow.
            CreateLoginController();

            // The id sent to the page is the account id when data consent is given, and the global
            // tracking id otherwise.
            var authId = GlobalState.DataConsent ? response.AccountId : GlobalState.GATrackingAccountId;

            // Calls the page's setEmail script function, then stores the auth token and the page
            // cookies in global state before the controller processes the response.
            HtmlPage.Window.Invoke("setEmail", response.Email, authId);
            GlobalState.SetValue("/martiniweb/AuthToken", response.AuthToken);
            GlobalState.SetValue("/martiniweb/HarmonyAuth", HtmlPage.Document.Cookies);

            LoginController.LoginWithResponse(response, data);
        }

        public LoginController LoginController { get; set; }

        private void CreateLoginController()
        {
            if (LoginController == null)
            {
                // Resolved from the service locator only while unset. Subscribing inside this
                // check attaches LoginCompleted once, so its handler runs once per login.
                LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
                LoginController.LoginCompleted += LoginController_LoginCompleted;
            }
        }

        private void LoginController_LoginCompleted(object sender, EventArgs<LoginCompletedResult> e)
        {
            UIStateHelper.HideBusy();
            GlobalState.SetValue("martiniWeb/SuccessLoginHelp", true);
            // Navigation is queued through SmartDispatcher rather than run inline from the
            // completion handler.
            SmartDispatcher.BeginInvoke(() => Navigate("cancel"));
        }

        #region WEB ACCESS TIMER
        private void SetupWebAccessTimer()
        {
            // Any failure to resolve or configure the timer is swallowed, so the login is not
            // affected.
            try
            {
                WebDispatcherTimer t = ServiceLocator.GetInstance().Get<WebDispatcherTimer>();
                if (t != null)
                {
                    // Stopping first also detaches timer_Elapsed, so repeated setups leave the
                    // handler attached once before the interval of 3 hours 50 minutes is set.
                    StopWebAccessTimer();
                    t.Interval = new TimeSpan(3, 50, 0);
                    t.Elapsed += timer_Elapsed;
                }
            }
            catch
            {
            }
        }

        private void StopWebAccessTimer()
        {
            try
            {

                WebDispatcherTimer t = ServiceLocator.GetInstance().Get<WebDispatcherTimer>();
                if (t != null)
                {
                    // Detaches before stopping, so a timer reused elsewhere no longer calls into
                    // this view model.
                    t.Elapsed -= timer_Elapsed;
                    t.Stop();
                }
            }
            catch
            {
            }
        }

        #endregion WEB ACCESS TIMER

        private void timer_Elapsed(object sender, EventArgs e)
        {
            // Stopping and detaching first means this handler fires once; then a
            // SessionTimeoutException is thrown from the timer callback.
            StopWebAccessTimer();

            throw new SessionTimeoutException();
        }

        /// <summary>
        /// IsValidMemberWebUser.
        /// </summary>
        private void IsValidMemberWebUser()
        {   
            // Asks a platform service on the authentication endpoint's host whether the entered
            // address has a member account. The username is escaped, and a null EmailAddress is
            // sent as an empty string.
            ClientSideLogger.Log(TargetOperation.FORGOT_ACCOUNT, UserEventType.MARTINI_LOG, TargetType.None, SubType.INFO, new NameValuePair() { Name = "comment", Value = "ForgotPasswordViewModel : CheckValidMemberWebUser" });
            string baseUri = HarmonyPlatformServices.Instance.AuthenticationServiceClient.Endpoint.Address.Uri.Host;
            var remoteUri = new Uri(@"http://" + baseUri + @"/EasyZapperPlatform/InternalEasyZapperManager.svc/json/CheckEasyZapperAccount?username=" + Uri.EscapeDataString(EmailAddress ?? string.Empty) + @"&password=" + string.Empty, UriKind.Absolute);
            var wb = new WebClient();
            wb.DownloadStringCompleted += wb_DownloadStringCompleted;
            // Only a failure to start the download is caught here; request failures arrive in
            // wb_DownloadStringCompleted as e.Error. In both cases the address is treated as
            // unknown.
            try
            {
                wb.DownloadStringAsync(remoteUri);
            }
            catch (Exception)
            {
                Status = ForgotPasswordViewModelState.UnknownEmailAddress;
                UIStateHelper.HideBusy();
                asyncButtonReset();
            }

        }
        /// <summary>
        /// wb_DownloadStringCompleted.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DownloadStringCompletedEventArgs</param>
        private void wb_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                UIStateHelper.HideBusy();
                asyncButtonReset();
                // The body is parsed with Convert.ToBoolean: "true" in any case opens the
                // member-account popup and clears Status, while "false" marks the address unknown.
                if (Convert.ToBoolean(e.Result))
                {
                    IsMemberAccountPopup = true;
                    Status = ForgotPasswordViewModelState.None;

                }
                else
                {
                    IsMemberAccountPopup = false;
                    Status = ForgotPasswordViewModelState.UnknownEmailAddress;
                }
            }
            else
            {
                Status = ForgotPasswordViewModelState.UnknownEmailAddress;
                UIStateHelper.HideBusy();
                asyncButtonReset();
            }
        }

        /// <summary>
        /// HandleMemWebCancel.
        /// </summary>
        /// <param name="sender">HandleMemWebCancel</param>
        /// <param name="e">EventArgs</param>
        public void HandleMemWebCancel(object sender, EventArgs e)
        {
            // The member-account popup closes in every case. The view leaves with "cancel" only if
            // the remote popup was open, and that popup is closed too.
            IsMemberAccountPopup = false;
            if (this.ConnectRemotePopup)
            {
                this.ConnectRemotePopup = false;
                this.Navigate ( "cancel");
            }
        }

        /// <summary>
        /// HandleContinue.
        /// </summary>
        /// <param name="sender">HandleContinue</param>
        /// <param name="e">EventArgs</param>
        public void HandleContinue(object sender, EventArgs e)
        {
            // Like HandleMemWebCancel, but it navigates with a RETURNFROMREMOTELOGIN flag so the
            // next view can tell that the user came back from the remote route.
            IsMemberAccountPopup = false;
            if(this.ConnectRemotePopup)
            {
                this.ConnectRemotePopup = false;
                IState state = new StateBase();
                state.SetState("RETURNFROMREMOTELOGIN", true);
                this.Navigate("cancel", state);
            }
        }

        private void ExtractCallbackFromUserState(ResponseData responseData)
        {
            // Replaces asyncButtonReset only when a callback is present. The user state is cast to
            // HarmonyWebUserState, so any non-null user state reaching this method must be of that
            // type.
            if (responseData != null && responseData.UserState != null && ((HarmonyWebUserState)responseData.UserState).Callback != null)
            {
                asyncButtonReset = (Action)((HarmonyWebUserState)responseData.UserState).Callback;
            }
        }

        /// <summary>
        /// Raises the get email address not found.
        /// </summary>
        /// <param name="eventArgs">the event args</param>
        protected void RaiseEmailAddressNotFound(EventArgs eventArgs)
        {
            // With no subscribers the call does nothing.
            if (EmailAddressNotFound != null)
            {
                EmailAddressNotFound(this, eventArgs);
            }
        }

        /// <summary>
        /// Returns whether the entered email is of valid format or not.
        /// </summary>
        /// <param name="email">The input string</param>
        /// <returns>True if valid format; false otherwise</returns>
        protected bool IsValidEmailAddress(string email)
        {
            // Any non-empty string passes, so "a" is accepted; only null and "" fail.
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The Email text box enables the Next button when entered with a valid email.
        /// </summary>
        /// <param name="email">contains the email text</param>
        private void CheckNextButtonEnabled(string email)
        {
            // Enables Next for any non-empty text. Disabling only happens when the button is
            // currently enabled, which avoids a repeated change notification.
            if (!string.IsNullOrEmpty(email) && email.Length > 0)
            {
                IsNextButtonEnabled = true;                
            }
            else
            {
                if (IsNextButtonEnabled)
                    IsNextButtonEnabled = false;
            }
        }

        /// <summary>
        /// Click on member web link.
        /// </summary>
        public void HandleClickHere()
        {
            // Opens the remote popup with the default not-supported message.
            PopupMessageType = ForgotPasswordPopupMessageType.NotSupportedRemote;
            ConnectRemotePopup = true;          
        }

        /// <summary>
        /// Ok Click of remote connect msgs.
        /// </summary>
        public void HandleInfoPopupOkClick()
        {
            // Closing the popup also resets its type to the default before leaving the view with
            // "cancel".
            ConnectRemotePopup = false;
            PopupMessageType = ForgotPasswordPopupMessageType.NotSupportedRemote;
            this.Navigate("cancel");       
        }

        /// <summary>
        /// Invoke clickHere button .
        /// </summary>
        public void HandleClickMWHere()
        {
            // Only shows the member-account popup; HandleMemWebCancel or HandleContinue close it.
            IsMemberAccountPopup = true; 
        }

        /// <summary>
        /// Invoke Email configuration not found popup.
        /// </summary>
        public void InvokeEmailNotFoundPoup()
        {
            // The type is set before the popup opens, so the view already has the right message
            // when ConnectRemotePopup changes.
            PopupMessageType = ForgotPasswordPopupMessageType.EmailConfigurationNotFound;
            ConnectRemotePopup = true;
        }

        /// <summary>
        /// Invoke hub is tied to Harmony account popup.
        /// </summary>
        public void InvokeHubFoundPoup()
        {
            // Used for search codes "5002" and "5005"; the message type is set before the popup
            // opens, as in InvokeEmailNotFoundPoup.
            PopupMessageType = ForgotPasswordPopupMessageType.HubAndHCDeviceFoundInAccount;
            ConnectRemotePopup = true;
        }
    }
}
