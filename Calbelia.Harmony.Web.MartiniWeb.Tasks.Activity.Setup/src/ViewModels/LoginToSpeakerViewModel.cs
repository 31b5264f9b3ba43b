/*
 * Drives the screen where a user types a username and password to pair a speaker through
 * HBusCommunicator. When the state list changes, the speaker's name, uid, capability and
 * channel-refresh flag are read from interaction state; Activated then resets the form and formats
 * the texts from those values. Next validates the input, locks the form and calls FinishIPPair.
 * FinishIPPair subscribes a one-shot completion handler and sends the pairing request. That
 * handler either records success and closes, or re-enables the form with an error text. Close
 * resets the form, and NavigateBack writes the outcome flags into interaction state before it
 * navigates with "cancel".
 */
#region

using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Models.HBus;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    public class LoginToSpeakerViewModel : ViewModel
    {
        /// <summary>
        /// The response's "status" field is lowercased before it is compared with this value, so
        /// "Signed_In" and "SIGNED_IN" both count as signed in.
        /// </summary>
        public const string PairStatus_signedIn = "signed_in";

        public const string PaitStatus_signedOut = "signed_out";

        /// <summary>
        /// Interaction-state keys: SpeakerName, SpeakerUUID, SpeakerType and IsFromChannelRefresh
        /// are read when the state list changes. NavigatedToSpeakerLogin, IsPairSuccessful,
        /// IsExistingPair, IsSkip and SpeakerType are written by NavigateBack for the screen
        /// navigated to.
        /// </summary>
        public const string Nav_SpeakerName = "DefaultSpeakerName";
        public const string Nav_NavigatedToSpeakerLogin = "NavigatedToSpeakerLoginView";
        public const string Nav_SpeakerUUID = "SpeakerUUID";
        public const string Nav_IsCancelled = "IsCancelled";
        public const string Nav_SpeakerType = "SpeakerDeviceCapability";
        public const string Nav_IsExistingPair = "IsExistingPair";
        public const string Nav_IsPairSuccessful = "IsPairSuccessful";
        public const string Nav_IsSkip = "IsSkip";
        public const string Nav_IsFromChannelRefresh = "IsFromChannelRefresh";
        private DeviceCapabilityType speakerDeviceCapability;
        /// <summary>
        /// These outcome flags are set by the click and completion handlers and only leave the
        /// class through NavigateBack. IsExistingPair is true only when a status check finds the
        /// speaker already signed in.
        /// </summary>
        private bool IsPairSuccessful = false;
        private bool IsExistingPair = false;
        /// <summary>
        /// IsFromChannelRefresh comes from interaction state; when true, a status check that does
        /// not find the speaker signed in stops there instead of falling through to FinishIPPair.
        /// </summary>
        private bool IsFromChannelRefresh = false;
        private bool IsSkip = false;
        private DispatcherTimer _responsePollingTimer = null;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        private HBusCommunicator m_HBusCommunicator = null;

        public HBusCommunicator HBusCommunicator
        {
            // Created on first access and reused afterwards, so the handlers unsubscribe from the
            // same instance they subscribed to. RemoteCommunicator must already be injected before
            // the first access, because it is captured here.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }

        protected RemoteUpdateManager m_RemoteUpdateManager;

        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Built lazily from the injected services, with two constructor arguments passed
                // as null; the setter can replace it with another instance.
                return (m_RemoteUpdateManager ?? (m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null,
                                                                                                  WebRemoteManager, UserAccountDirector, null)));
            }
            set { m_RemoteUpdateManager = value; }
        }

        #region attributes
        private string currentSpeaker = string.Empty;
        private string speakerUid = string.Empty;
        #endregion

        #region ui binding

        private string m_ViewHeight;
        private string m_ViewWidth;
		
		private string m_HeaderText;

        private string m_CustomLoginInfoText;

        private string m_UnableConnectText;
        /// <summary>
        /// These fields are public, so writing them directly skips RaisePropertyChanged, and bound
        /// controls will not refresh; go through the properties instead.
        /// </summary>
        public string m_Username;

        public string m_Password;
        public string m_NextButtonText;

        public bool m_NestHouseListPopUp;

        public bool m_IsConnecting;

        /// <summary>
        /// Starts true, but InitializeOAuthSetup sets it to false right after ResetState set it to
        /// true.
        /// </summary>
        public bool m_CanNextButton = true;

        public bool m_LoginInfoEnabled;

        private bool m_IsLoginBlockVisible;

        public bool m_IsErrorConnection;

        /// <summary>
        /// Setters that compare first raise a change only when the value differs; HeaderText, the
        /// text properties and IsLoginBlockVisible raise on every assignment.
        /// </summary>
        public string ViewHeight
        {
            get { return m_ViewHeight; }
            set
            {
                if (m_ViewHeight != value)
                {
                    m_ViewHeight = value;
                    RaisePropertyChanged("ViewHeight");
                }
            }
        }

        public string ViewWidth
        {
            get { return m_ViewWidth; }
            set
            {
                if (m_ViewWidth != value)
                {
                    m_ViewWidth = value;

                    RaisePropertyChanged("ViewWidth");
                }
            }
        }
		
		public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string CustomLoginInfoText
        {
            get { return m_CustomLoginInfoText; }
            set { m_CustomLoginInfoText = value; RaisePropertyChanged("CustomLoginInfoText"); }
        }

        public string UnableConnectText
        {
            get { return m_UnableConnectText; }
            set { m_UnableConnectText = value; RaisePropertyChanged("UnableConnectText"); }
        }

        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; RaisePropertyChanged("Username"); }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; RaisePropertyChanged("Password"); }
        }

        public string NextButtonText
        {
            get { return m_NextButtonText; }
            set { m_NextButtonText = value; RaisePropertyChanged("NextButtonText"); }
        }

        public bool NestHouseListPopUp
        {
            get { return m_NestHouseListPopUp; }
            set { m_NestHouseListPopUp = value; RaisePropertyChanged("NestHouseListPopUp"); }
        }

        public bool IsConnecting
        {
            get { return m_IsConnecting; }
            set
            {
                if (m_IsConnecting != value)
                {
                    m_IsConnecting = value;
                    RaisePropertyChanged("IsConnecting");
                }
            }
        }

        public bool CanNextButton
        {
            get { return m_CanNextButton; }
            set
            {
                if (m_CanNextButton != value)
                {
                    m_CanNextButton = value;
                    RaisePropertyChanged("CanNextButton");
                }
            }
        }

        public bool LoginInfoEnabled
        {
            get { return m_LoginInfoEnabled; }
            set
            {
                if (m_LoginInfoEnabled != value)
                {
                    m_LoginInfoEnabled = value;
                    RaisePropertyChanged("LoginInfoEnabled");
                }
            }
        }

        public bool IsLoginBlockVisible
        {
            get { return m_IsLoginBlockVisible; }
            set
            {
                m_IsLoginBlockVisible = value;
                RaisePropertyChanged("IsLoginBlockVisible");
            }
        }

        public bool IsErrorConnection
        {
            get { return m_IsErrorConnection; }
            set
            {
                if (m_IsErrorConnection != value)
                {
                    m_IsErrorConnection = value;
                    RaisePropertyChanged("IsErrorConnection");
                }
            }
        }

        public string ConnectingText
        {
            get
            {
                // No change notification is raised for this property, so a binding shows whatever
                // currentSpeaker holds when it reads the value.
                return string.Format(Tasks_Activity_Setup_LoginToSpeakerView.ConnectingText, currentSpeaker);
            }
        }

        public bool IsPopupBlockerVisible
        {
            // The popup-blocker hint is shown only when the global "/martiniWeb/hostAppMode" flag
            // is false.
            get { return !GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"); }
        }
        #endregion

        #region events

        /// <summary>
        /// SetText runs after the reset and formats with currentSpeaker, which
        /// ReplaceActivityStoreFromInteractionState filled in when the state list changed.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            InitializeOAuthSetup();
            SetText();
        }

        private void InitializeOAuthSetup()
        {
            UpdateUIStates();
            ResetState();
            NextButtonText = Tasks_Activity_Setup_LoginToSpeakerView.LoginButtonText;
            // This overrides the true that ResetState just set. In this class Next is enabled
            // again only by ValidateCredentials, the FinishIPPair fallback and the pairing
            // completion handler.
            CanNextButton = false;       
        }

        private void UpdateUIStates()
        {
            ViewWidth = "700";
        }

        /// <summary>
        /// Returns the form to its empty, editable state: the username and password are cleared,
        /// the error and connecting flags are off, and input is enabled. Both activation and Close
        /// use it.
        /// </summary>
        private void ResetState()
        {
            // if the responses polling timer is still running, stop it.
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }

            NestHouseListPopUp = false;
            IsConnecting = false;
            IsErrorConnection = false;
            CanNextButton = true;
            Username = string.Empty;
            Password = string.Empty;
            LoginInfoEnabled = true;
            UpdateUIStates();
        }

        #endregion

        protected override void StateListChanged()
        {
            // The cached speaker fields are refreshed before base.StateListChanged runs, so they
            // already hold the new values when the base class continues.
            ReplaceActivityStoreFromInteractionState();
            base.StateListChanged();
        }

        private void ReplaceActivityStoreFromInteractionState()
        {

            currentSpeaker = GetStateValue<string>(StateType.InteractionState, Nav_SpeakerName);
            speakerUid = GetStateValue<string>(StateType.InteractionState, Nav_SpeakerUUID);
            speakerDeviceCapability = GetStateValue<DeviceCapabilityType>(StateType.InteractionState, Nav_SpeakerType);
            IsFromChannelRefresh = GetStateValue<bool>(StateType.InteractionState, Nav_IsFromChannelRefresh);
        }

        private void SetText()
        {
            HeaderText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.HeaderText, currentSpeaker);
            UnableConnectText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.UnableConnectText, currentSpeaker);
            CustomLoginInfoText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.CustomLoginInfo, currentSpeaker);
            // Only HEOS speakers get the extra sentence saying login is needed for favorites,
            // joined to the base text with a space.
            if (speakerDeviceCapability == DeviceCapabilityType.HEOS)
            {
                CustomLoginInfoText = CustomLoginInfoText + " " + string.Format(Tasks_Activity_Setup_LoginToSpeakerView.LoginRequiredForFavoritesText, currentSpeaker);
            }
        }

        public void HandleNextClick()
        {
            InvokeAuth();
        }

        /// <summary>
        /// ValidateCredentials stores its result in CanNextButton, so an empty username or password
        /// returns here without logging or sending anything. Otherwise the form is locked and the
        /// error text cleared while the request is in flight.
        /// </summary>
        private void InvokeAuth()
        {
            ValidateCredentials(Username, Password);
            if (!CanNextButton) { return; }
            ClientSideLogger.Log(TargetOperation.Auth_InvokeAuth_Start, UserEventType.Start, TargetType.SpeakerDevice, SubType.New, new NameValuePair
            { Name="comment",Value="AddHomeControl Device: InvokeOAuth Started"});

            LoginInfoEnabled = false;
            CanNextButton = false;
            IsConnecting = true;
            IsErrorConnection = false;
            UnableConnectText = string.Empty;
            NestHouseListPopUp = false;

            #region SignIn
            FinishIPPair();
            #endregion     
        }

        public void ValidateCredentials(string userName, string password)
        {
            // Count() goes through LINQ over the string's characters, so a null username or
            // password throws an ArgumentNullException. For example, "bob" with "" gives 3 > 0 but
            // 0 > 0 is false, so the result is false.
            CanNextButton = (userName.Count() > 0 && password.Count() > 0);
        }

        /// <summary>
        /// Cancel and Skip clear the same flags and differ only in IsSkip, which is how the next
        /// screen tells them apart through Nav_IsSkip.
        /// </summary>
        public void HandleCancelClick()
        {
            IsPairSuccessful = false;
            IsExistingPair = false;
            IsSkip = false;
            Close();
        }

        public void HandleSkipClick()
        {
            IsPairSuccessful = false;
            IsExistingPair = false;
            IsSkip = true;
            Close();
        }

        /// <summary>
        /// Leaves the outcome flags as they are, so whatever the completion handler recorded
        /// reaches NavigateBack.
        /// </summary>
        public void HandleFinishedOkClick()
        {
            Close();            
        }

        private void Close()
        {
            ResetState();

            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            
            NavigateBack();
        }

        #region Pair status
        /// <summary>
        /// RF hot mode is turned off only for products with HeosLocalCapability. The request is
        /// sent only when there is an active unit and no operation is in progress; otherwise the
        /// busy indicator is just hidden.
        /// </summary>
        private void CheckPairStatus()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.HeosLocalCapability))
            {
                HBusCommunicator.IsRFHotMode = false;
            } 
            else 
            {
                HBusCommunicator.IsRFHotMode = true;
            }

            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.BtnAccount_Click, UserEventType.Start, TargetType.SpeakerDevice, SubType.New, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel:CheckPairStatus" });

                // The handler is attached before the request goes out so the completion cannot be
                // missed, and the handler detaches itself so later checks do not run it twice.
                HBusCommunicator.OnIPPairStatusCompleted += HBusCommunicator_OnIPPairStatusCompleted;
                UIStateHelper.ShowBusy();
                HBusCommunicator.IPPairStatus(new IPPairStatusRequest() { uid = speakerUid });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.BtnAccount_Click, UserEventType.Start, TargetType.SpeakerDevice, SubType.New, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel: Error in CheckPairStatus" });
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Restores RF hot mode to true and detaches itself. A 200 response whose status is
        /// signed_in is recorded as an existing successful pair and closes the screen. Any other
        /// result falls through to FinishIPPair, unless the screen was opened from a channel
        /// refresh; in that case nothing further happens here.
        /// </summary>
        private void HBusCommunicator_OnIPPairStatusCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnIPPairStatusCompleted -= HBusCommunicator_OnIPPairStatusCompleted;

            UIStateHelper.HideBusy();
            ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel:HBusCommunicator_OnIPPairStatusCompleted" });
            if (e.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair{Name="comment",Value="LoginToSpeakerViewModel: Paired Status checked successsfully."});
                JToken value;
                JObject jsonObject = JObject.Parse(e.Data);

                if (jsonObject.TryGetValue("status", out value) && value.Value<string>().ToLower().Equals(PairStatus_signedIn))
                {
                    IsPairSuccessful = true;
                    IsExistingPair = true;
                    IsSkip = false;
                    Close();
                }
                else if (!IsFromChannelRefresh)
                {
                    FinishIPPair();
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel: HBusCommunicator_OnIPPairStatusCompleted" });
                if (!IsFromChannelRefresh)
                {
                    FinishIPPair();
                }
            }
        }

        #endregion

        #region HELPERS

        /// <summary>
        /// Uses the same RF hot mode switch and unit guard as CheckPairStatus. When there is no
        /// active unit or an operation is running, the form is unlocked, Next is enabled again and
        /// RF hot mode is set back to true, so the user can retry.
        /// </summary>
        private void FinishIPPair()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.HeosLocalCapability))
            {
                HBusCommunicator.IsRFHotMode = false;
            }
            else
            {
                HBusCommunicator.IsRFHotMode = true;
            }

            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                ClientSideLogger.Log(TargetOperation.BtnAccount_Click, UserEventType.Start, TargetType.SpeakerDevice, SubType.New, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel:FinishIPPair" });              
                HBusCommunicator.OnFinishIPPairCompleted += HBusCommunicator_OnFinishIPPairCompleted;
                GetFormattedPin();
                UIStateHelper.ShowBusy();
                // The request carries the uid read from interaction state and the typed username
                // and password as the pin.
                HBusCommunicator.SpeakerFinishIPPairing(new SpeakerIPPairRequest() { uid = speakerUid, pin = new SpeakerIPPairPin() { username = Username, password = Password } });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.BtnAccount_Click, UserEventType.Start, TargetType.SpeakerDevice, SubType.New, new NameValuePair { Name = "comment", Value = "LoginToSpeakerViewModel: Error in FinishIPPair" });
                HBusCommunicator.IsRFHotMode = true;
                LoginInfoEnabled = true;
                CanNextButton = true;
                IsConnecting = false;
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Detaches itself and unlocks the Next button before looking at the result. A 200 with
        /// status signed_in marks success and closes. A 200 with any other status is treated as
        /// wrong credentials and also submits a setup event. PAIRING_FAILED, UNKNOWN_UID and every
        /// other code show the error text and re-enable input. Only PAIRING_FAILED also clears
        /// IsSkip, and neither of those two branches touches IsExistingPair.
        /// </summary>
        private void HBusCommunicator_OnFinishIPPairCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnFinishIPPairCompleted -= HBusCommunicator_OnFinishIPPairCompleted;
            CanNextButton = true;
            IsConnecting = false;
            UIStateHelper.HideBusy();

            ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair{Name="comment",Value="LoginToSpeakerViewModel:HBusCommunicator_OnFinishIPPairCompleted"});

            if (e.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair{Name="comment",Value="LoginToSpeakerViewModel: Paired successsfully."});
                JToken value;
                JObject jsonObject = JObject.Parse(e.Data);
                
                if (jsonObject.TryGetValue("status", out value) && value.Value<string>().ToLower().Equals(PairStatus_signedIn))
                {
                    IsPairSuccessful = true;
                    Close();
                }
                else
                {
                    IsPairSuccessful = false;
                    IsExistingPair = false;
                    IsSkip = false;
                    LoginInfoEnabled = true;
                    IsErrorConnection = true;
                    UnableConnectText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.UnableConnectText, currentSpeaker);
                    LogWrongCredentialsData();
                }

            }
            else if (e.ErrorCode == HBusErrorCodes.PAIRING_FAILED)
            {
                ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair{Name="comment",Value="LoginToSpeakerViewModel: Pairing Failed."});

                IsPairSuccessful = false;
                IsSkip = false;
                LoginInfoEnabled = true;
                IsErrorConnection = true;
                UnableConnectText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.UnableConnectText, currentSpeaker);
            }
            else if (e.ErrorCode == HBusErrorCodes.UNKNOWN_UID)
            {
                ClientSideLogger.Log(TargetOperation.Auth_SpeakerOAuthAuthenticate_Result, UserEventType.Start, TargetType.SpeakerDevice, SubType.Unspecified, new NameValuePair{Name="comment",Value="LoginToSpeakerViewModel: Unknown Device in Pairing."});

                IsPairSuccessful = false;
                LoginInfoEnabled = true;
                IsErrorConnection = true;
                UnableConnectText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.UnableConnectText, currentSpeaker);
            }
            else
            {
                IsPairSuccessful = false;
                LoginInfoEnabled = true;
                IsErrorConnection = true;
                UnableConnectText = string.Format(Tasks_Activity_Setup_LoginToSpeakerView.UnableConnectText, currentSpeaker);
            }
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Sends a "login" setup event for "heos api" whose metadata names the source and a
        /// wrong-credentials failure reason; the credentials themselves are not included.
        /// </summary>
        private void LogWrongCredentialsData()
        {
            // Log failed login event.     
            var metadata = new JObject();
            metadata.Add(new JProperty("source", "device addition / favorite refresh"));
            metadata.Add(new JProperty("failurereason", "{Wrong credentials/invalid username}"));
            RestPlatformCommunicator.SubmitSetupEvent("login", "heos api", metadata);
        }

        /// <summary>
        /// Builds compact JSON without whitespace, for example username "a" and password "b" give
        /// {"username":"a","password":"b"}.
        /// </summary>
        private string GetFormattedPin()
        {
            string result = string.Empty;
            JObject jsonObject = new JObject();
            jsonObject.Add("username", Username);
            jsonObject.Add("password", Password);
			result = jsonObject.ToString(Newtonsoft.Json.Formatting.None);
            return result;
        }

        /// <summary>
        /// Marks the pairing as successful and closes without sending anything to the speaker.
        /// </summary>
        private void ByPassAuth()
        {
            IsPairSuccessful = true;
            Close();
        }

        private void NavigateBack()
        {
            // When the view is no longer open, nothing is written and no navigation happens, so
            // the outcome flags are dropped.
            if (!IsViewOpen) {return;}
            var state = StateFactory.GetStateInstance(StateType.InteractionState);
            state.SetState<bool>(Nav_NavigatedToSpeakerLogin, true);
            state.SetState<bool>(Nav_IsPairSuccessful, IsPairSuccessful);
            state.SetState<bool>(Nav_IsExistingPair, IsExistingPair);
            state.SetState<bool>(Nav_IsSkip, IsSkip);
            // The speaker type is always written back as HEOS, whatever capability was read from
            // interaction state.
            state.SetState<DeviceCapabilityType>(Nav_SpeakerType, DeviceCapabilityType.HEOS);
            UIStateHelper.HideBusy();
            // Navigation is queued through SmartDispatcher rather than run inline; every exit,
            // including success, uses the "cancel" transition, and the outcome travels in the
            // state object.
            SmartDispatcher.BeginInvoke(() => Navigate("cancel", state));                
        }

        #endregion
    }
}
