/*
 * Backs the Silverlight sign-in screen. It handles e-mail and password login, social OAuth
 * sign-in, creation of new accounts, the terms-of-use and reset-password detours, and the choice
 * of the screen to open after sign-in. StateListChanged fills the languages, the saved credentials
 * and the countries, and creates the LoginController. That controller's LoginCompleted event runs
 * LoginController_LoginCompleted and then ProceedLogin, which reads the accounts in GlobalState
 * and raises this class's LoginCompleted event with a destination key. Social sign-in opens the
 * provider page and then polls the server every five seconds. Every step of one attempt uses the
 * same state id. Polling ends when an auth code, a denial or the poll limit arrives. Accepting or
 * declining the terms arrives as Messenger messages, and the login resumes through flags that
 * Activated reads. Most network callbacks move back to the UI thread through SmartDispatcher
 * before they change bound properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using Ninject.Core;
using System.Windows.Browser;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.UserAccount;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages;
using Login_Resources = Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks_Account_Login_LoginView;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using System.Windows.Threading;

using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Messenger = Calbelia.Harmony.Web.Library.Common.Messenger;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// Bindable state for the login, registration and social sign-in views. Each property raises
    /// change notification under a literal name, so renaming a property means changing the string
    /// passed to RaisePropertyChanged as well.
    /// </summary>
    public class LoginViewModel : ViewModel
    {
        /// <summary>
        /// Ninject sets these injected properties after the object is constructed, so the
        /// constructor must not use them.
        /// </summary>
        [Inject]  public IWebContentManager ContentManager { get; set; }
        [Inject] public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        [Inject] public IWebSecurityDirector SecurityDirector { get; set; }
        /// <summary>
        /// Carries a destination key to the host view. The key is "home", a route resolved by
        /// NavigationController, "MemberWebAccount", or an empty string when sign-in did not
        /// succeed.
        /// </summary>
        public event EventHandler<EventArgs<string>> LoginCompleted;
        private string m_Email;
        private bool m_RememberMe;
        private bool m_loginSuccessful;
        private bool m_IsLoginErrorInfoOpen;
        private string m_LoginErrorInfo1;
        private string m_LoginErrorInfo2;
        private bool m_IsConnectingTextVisible;
        private bool m_IsLoginResetPwdInfoOpen;
        /// <summary>
        /// Shown with the reset-password popup. SendPasswordResetMailCompleted clears it once the
        /// mail request succeeds.
        /// </summary>
        private bool m_ShowSendEmailLink = false;
        /// <summary>
        /// Set by HandleAcceptedTerms. Activated reads it and clears it so that the interrupted
        /// login resumes once, when the view comes back.
        /// </summary>
        private bool m_SLAAcceptFlow;
        /// <summary>
        /// Set when social sign-in reports an error code that is not handled directly. It makes
        /// accepting the terms retry the social login instead of only recording acceptance.
        /// </summary>
        private bool m_Lip401ErrorFlow;
        /// <summary>
        /// True after a completion reported the terms of use as not yet accepted.
        /// HandleLoginResetPwdInfoClose then opens the terms page instead of calling ProceedLogin.
        /// </summary>
        private bool m_TermsOfUseAccepted;
        /// <summary>
        /// Only Authenticate sets this, so credentials are saved for typed logins and not for
        /// social logins or for the automatic login after creating an account. It is cleared after
        /// every completion.
        /// </summary>
        private bool m_SaveSettingsOnLogin;



        /// <summary>
        /// Opened when provisioning fails while Wi-Fi is connected. HandleTryAgainClicked and
        /// HandleCancelClicked close it.
        /// </summary>
        private bool m_IsErrorDialogOpen;

        /// <summary>
        /// Filled by StateListChanged from the pipe-separated language list in global state. It
        /// stays empty when that state value is missing.
        /// </summary>
        private CultureInfo[] m_Languages;
        private CultureInfo m_SelectedLanguage;
        private string m_LoginFailText;
        private bool m_AllowUserLogin;
        /// <summary>
        /// Starts as an empty string rather than null, so the empty-credential check in
        /// Authenticate and the JSON body in ProceedLogin see a value.
        /// </summary>
        private string m_Password = "";

        private bool m_IsMemberAccountPopup;
        //for new account creation.
        private string m_FirstName;
        private string m_LastName;
        private string m_NewEmail;
        private string m_NewPassword;
        private string m_ConfirmPassword;


        private string m_RegisterFailText;
        private bool m_IsTermsOfUseChecked;
        private bool m_IsSendEmailChecked;
        private bool m_IsDataConsentChecked;

        /// <summary>
        /// Null until StateListChanged runs. Countries, ClearCreateNewAccount and the default
        /// selection depend on it.
        /// </summary>
        private List<Country> m_Countries;
        private Country m_SelectedCountry;

        /// <summary>
        /// Created only on the provisioning path of ProceedLogin. HandleTryAgainClicked reuses it
        /// to run the Wi-Fi check again.
        /// </summary>
        private ProvisionController provisionControler;

        /// <summary>
        /// A new timer is created on every HandleLaunchOAuthSignIn. Each tick stops it, and the
        /// poll callback starts it again while the poll should continue.
        /// </summary>
        private DispatcherTimer _responsePollingTimer;
        /// <summary>
        /// Makes sure only one poll answer with an auth code starts the social login. Polls that
        /// answer after success go to the final stop branch.
        /// </summary>
        private bool _pollSuccess;
        /// <summary>
        /// Read by CurrentProviderDisplayName and sent as the provider query value.
        /// HandleLaunchOAuthSignIn replaces it.
        /// </summary>
        private string _currentProvider = "google";
        /// <summary>
        /// Destination resolved in ProceedLogin. It is kept so that
        /// provisionControler_AccountProductsCompleted can raise it once provisioning ends.
        /// </summary>
        private string destination = string.Empty;
        /// <summary>
        /// Identifies one social sign-in attempt. The same id goes to LaunchOAuth, to every poll,
        /// to ProceedWithLIPLogin and to ClearSocialState.
        /// </summary>
        private string _stateId = string.Empty;
        private string _authCode = string.Empty;
        private int _pollTimeOutCounter;
        /// <summary>
        /// With the five-second interval, 72 polls give up after about six minutes (72 × 5 s = 360
        /// s), plus the time the requests themselves take.
        /// </summary>
        private int _maxPollTimeOutCounter = 72;
        public LoginViewModel()
        {
            LoginSuccessful = false;

            // Calls the hosting page's script function to signal that the plug-in is ready. The
            // empty catch keeps construction going when the page has no such function or the HTML
            // bridge is not available.
            try
            {
                ((ScriptObject)HtmlPage.Window).Invoke("silverlightLoaded", new string[0]);
            }
            catch
            { }

            // Terms decisions come from the terms page as messages, so this view model learns
            // about them even while another view is active.
            Messenger.Subscribe<AcceptedTerms>(HandleAcceptedTerms);
            Messenger.Subscribe<DeclinedTerms>(HandleDeclinedTerms);
        }

        private void CreateLoginController()
        {
            // Resolved from the service locator instead of being injected. The completion handler
            // is attached here once, and the null check in StateListChanged prevents a second
            // subscription.
            LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            LoginController.LoginCompleted += LoginController_LoginCompleted;
        }

        /// <summary>
        /// Runs when the view model receives its state. It prepares everything the login form binds
        /// to and enables the login button last.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            IsConnectingTextVisible = false;

            // The controller must exist before SelectedLanguage is set further down, because the
            // setter reads LoginController.DocumentUri.
            if (LoginController == null)
            {
                CreateLoginController();
            }

            List<CultureInfo> languages = new List<CultureInfo>();
            string defaultLcData = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/defaultLanguages");
            if (defaultLcData != null)
            {
                // For example, "en-US|de-DE" gives two cultures. Any code that CultureInfo rejects
                // is skipped by the empty catch instead of aborting the list.
                string[] cultureCodes = defaultLcData.Split('|');
                for (int i = 0; i < cultureCodes.Length; i++)
                {
                    try
                    {
                        languages.Add(new CultureInfo(cultureCodes[i]));
                    }
                    catch { }
                }
            }
            m_Languages = languages.ToArray();

            var setting = Settings.Load();

            // RememberMe is read before Password so the saved password is restored only for users
            // who asked to be remembered.
            RememberMe = setting.RememberMe;

            Email = setting.Email;

            if (RememberMe)
            {
                Password = setting.Password;
            }

            // The saved choice is used when it is in the list, otherwise the current UI culture
            // when it is, otherwise the first entry. If the result differs from the current UI
            // culture, the SelectedLanguage setter saves it and reloads the page.
            if (m_Languages != null && m_Languages.Length > 0)
            {
                if (!String.IsNullOrEmpty ( setting.UserSelectedLanguage ))
                {
                    var selectedLanguage = new CultureInfo(setting.UserSelectedLanguage);
                    SelectedLanguage = m_Languages.Contains(selectedLanguage) ? selectedLanguage : m_Languages [0];
                }
                else
                {
                    var currentLanguage = CultureInfo.CurrentUICulture;
                    SelectedLanguage = m_Languages.Contains(currentLanguage) ? currentLanguage : m_Languages[0];
                }
            }

            // The first supported country is preselected for the registration form. An empty or
            // null list leaves SelectedCountry unset.
            m_Countries = CountryProvider.GetSupportedCountries();
            this.RaisePropertyChanged("Countries");
            if ( m_Countries != null && m_Countries.Count > 0)
            {
                SelectedCountry = Countries[0];
            }

            AllowUserLogin = true;
        }

        /// <summary>
        /// Never returns an empty array. When no languages were loaded, it stores and returns a
        /// single en-US entry, which the view can bind to.
        /// </summary>
        public CultureInfo[] Languages
        {
            get
            {
                if (m_Languages == null || m_Languages.Length == 0)
                {
                    m_Languages = new CultureInfo[] { new CultureInfo ( "en-US" ) };
                }
                return m_Languages;
            }
        }

        /// <summary>
        /// Falls back to the current UI culture until a language is chosen.
        /// </summary>
        public CultureInfo SelectedLanguage
        {
            get
            {
                if (m_SelectedLanguage == null)
                {
                    m_SelectedLanguage = CultureInfo.CurrentUICulture;
                }
                return m_SelectedLanguage;
            }
            // The value must not be null, because its name is read at once. The name is compared
            // with the current UI culture, ignoring case. A different culture is saved as
            // UserSelectedLanguage and the page is reloaded with a cl parameter. The same culture
            // is saved as both Language and UserSelectedLanguage and no reload happens.
            set
            {
                m_SelectedLanguage = value;
                if (string.Compare(m_SelectedLanguage.ToString(), CultureInfo.CurrentUICulture.ToString(), StringComparison.OrdinalIgnoreCase) != 0)
                {
#pragma warning disable 618
                    var setting = Settings.Load();
                    setting.UserSelectedLanguage = m_SelectedLanguage.ToString();
                    setting.Save();

                    this.RaisePropertyChanged("SelectedLanguage");

                    //Raise & redirect culture changed event to browser
                    var rootPath = string.IsNullOrEmpty(LoginController.DocumentUri.Query) ? LoginController.DocumentUri.OriginalString : LoginController.DocumentUri.OriginalString.Replace(LoginController.DocumentUri.Query, string.Empty);

                    var redirectUri = new Uri(rootPath + "?cl=" + m_SelectedLanguage, UriKind.Absolute);
                    try
                    {
                        // Keeps the hostApp marker when the current page carries a non-empty one.
                        // Any failure reading the query string leaves the plain cl redirect in
                        // place.
                        if (HtmlPage.Document.QueryString.ContainsKey("hostApp"))
                        {
                            if (!string.IsNullOrEmpty(HtmlPage.Document.QueryString["hostApp"].ToString()))
                            {
                                redirectUri = new Uri(rootPath + "?hostApp=1&cl=" + m_SelectedLanguage, UriKind.Absolute);
                            }
                        }
                    }
                    catch { }
                    // Navigating the current window loads the page again, so the new culture
                    // applies from the start of the next load.
                    HtmlPage.Window.Navigate(redirectUri);
#pragma warning restore 618
                }
                else
                {
                    var setting = Settings.Load();
                    setting.Language = m_SelectedLanguage.ToString();
                    setting.UserSelectedLanguage = m_SelectedLanguage.ToString();
                    setting.Save();

                    this.RaisePropertyChanged("SelectedLanguage");
                }
            }
        }

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// The provider is matched without regard to case against the three known names. Any other
        /// value, such as the "signout" passed by Activated, gets the combined label naming all
        /// three.
        /// </summary>
        public string CurrentProviderDisplayName
        {
            get
            {
                if (_currentProvider.ToLower() == "amazon")
                    return "Amazon";
                else if (_currentProvider.ToLower() == "google")
                    return "Google";
                else if (_currentProvider.ToLower() == "facebook")
                    return "Facebook";

                return "Facebook / Google / Amazon";
            }
        }
        /// <summary>
        /// Recomputed on every read because the provider can change between social sign-in
        /// attempts.
        /// </summary>
        public string LoginResetPwdInfo_Info1
        {
            get
            {
                return string.Format(Login_Resources.LoginResetPwdInfo_Info1, CurrentProviderDisplayName);
            }
        }
        public bool IsLoginResetPwdInfoOpen
        {
            get
            {
                return m_IsLoginResetPwdInfoOpen;
            }
            set
            {
                m_IsLoginResetPwdInfoOpen = value;
                this.RaisePropertyChanged("IsLoginResetPwdInfoOpen");
            }
        }

        public bool IsLoginErrorInfoOpen
        {
            get
            {
                return m_IsLoginErrorInfoOpen;
            }
            set
            {
                m_IsLoginErrorInfoOpen = value;
                this.RaisePropertyChanged("IsLoginErrorInfoOpen");
            }
        }
        public bool ShowSendEmailLink
        {
            get
            {
                return m_ShowSendEmailLink;
            }
            set
            {
                m_ShowSendEmailLink = value;
                this.RaisePropertyChanged("ShowSendEmailLink");
            }
        }
        public string ConnectingSocialText
        {
            get
            {
                return string.Format(Login_Resources.ConnectionSocialText, CurrentProviderDisplayName);
            }
        }
        /// <summary>
        /// Also raises the provider-dependent texts, because HandleLaunchOAuthSignIn changes
        /// _currentProvider just before it shows the connecting text.
        /// </summary>
        public bool IsConnectingTextVisible
        {
            get { return m_IsConnectingTextVisible; }
            set
            {
                m_IsConnectingTextVisible = value;
                this.RaisePropertyChanged("CurrentProviderDisplayName");
                this.RaisePropertyChanged("ConnectingSocialText");
                this.RaisePropertyChanged("IsConnectingTextVisible");
            }
        }
        public string LoginErrorInfo1
        {
            get
            {
                return m_LoginErrorInfo1;
            }
            set
            {
                m_LoginErrorInfo1 = value;
                this.RaisePropertyChanged("LoginErrorInfo1");
            }
        }
        public string LoginErrorInfo2
        {
            get
            {
                return m_LoginErrorInfo2;
            }
            set
            {
                m_LoginErrorInfo2 = value;
                this.RaisePropertyChanged("LoginErrorInfo2");
            }
        }
        public bool LoginSuccessful
        {
            get
            {
                return m_loginSuccessful;
            }
            set
            {
                m_loginSuccessful = value;
                this.RaisePropertyChanged("LoginSuccessful");
            }
        }

        public string LoginFailText
        {
            get
            {
                return m_LoginFailText;
            }
            set
            {
                // Raises notifications only on a real change. Setting the same failure text twice
                // does not notify the view again.
                if (m_LoginFailText != value)
                {
                    m_LoginFailText = value;
                    this.RaisePropertyChanged("LoginFailText");
                    this.RaisePropertyChanged("ErrorTextFontSize");
                }
            }
        }

        /// <summary>
        /// Fixed value. It is re-raised with the failure texts so bindings on it refresh together
        /// with them.
        /// </summary>
        public string ErrorTextFontSize
        {
            get
            {
                return "10";
            }
        }
        
        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                m_Email = String.IsNullOrEmpty ( value ) ? value : value.Trim();
                this.RaisePropertyChanged("Email");
                this.RaisePropertyChanged("WatermarkEMailText");
            }
        }

        /// <summary>
        /// Empty while an address is present, so the hint text disappears as soon as the user
        /// types.
        /// </summary>
        public string WatermarkEMailText
        {
            get
            {
                if (!String.IsNullOrEmpty(Email))
                {
                    return "";
                }
                return Login_Resources.EmailIdTBText;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        public bool AllowUserLogin
        {
            get
            {
                return m_AllowUserLogin;
            }
            set
            {
                m_AllowUserLogin = value;
                this.RaisePropertyChanged("AllowUserLogin");
            }
        }

        public bool RememberMe
        {
            get
            {
                return m_RememberMe;
            }
            set
            {
                m_RememberMe = value;
                this.RaisePropertyChanged("RememberMe");
            }
        }

        public bool AutoLogin
        {
            get;
            set;
        }

        public bool AccountCreatedLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the account and product from global state on every call. It is false when there is
        /// no product. When a product exists, the account must be present too, because the device
        /// count reads it without a null check. For example, with a maximum of 6, five valid
        /// devices plus one pending removal count as 6 and give true.
        /// </summary>
        public bool IsAtMaxDeviceCapacity
        {
            get
            {
                var account = GetStateValue<Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
                var product = GetStateValue<Calbelia.Harmony.Web.Data.Web.Product>(StateType.GlobalState, "/martiniWeb/product");
                return product != null && GetValidDevicesCount(account) >= product.MaxDevicesPerAccount;
            }
        }

        /// <summary>
        /// Devices pending removal still count toward the limit, together with valid ones.
        /// </summary>
        private static int GetValidDevicesCount(Data.Web.Account account)
        {
            return account.EntertainmentDevices.Count(dv => dv.State == (int)DeviceState.DeviceStateValid || dv.State == (int)DeviceState.DeviceStatePendingRemove);
        }
        public bool IsErrorDialogOpen
        {
            get
            {
                return m_IsErrorDialogOpen;
            }
            set
            {
                m_IsErrorDialogOpen = value;
                this.RaisePropertyChanged("IsErrorDialogOpen");
            }
        }

        public bool IsMemberAccountPopup
        {
            get
            {
                return m_IsMemberAccountPopup;
            }
            set
            {
                m_IsMemberAccountPopup = value;
                this.RaisePropertyChanged("IsMemberAccountPopup");
            }
        }

        #region Create new account related methods and properties.
        #region Create new account properties
        public string FirstName
        {
            get
            {
                return m_FirstName;
            }
            set
            {
                m_FirstName = value;
                this.RaisePropertyChanged("FirstName");
                this.RaisePropertyChanged("WatermarkFirstNameText");
            }
        }

        /// <summary>
        /// The same watermark pattern is used for each registration field: the label text shows
        /// only while the field is empty.
        /// </summary>
        public string WatermarkFirstNameText
        {
            get
            {
                if (!String.IsNullOrEmpty(FirstName))
                {
                    return "";
                }
                return Login_Resources.FirstNameTBText;
            }
        }

        public string LastName
        {
            get
            {
                return m_LastName;
            }
            set
            {
                m_LastName = value;
                this.RaisePropertyChanged("LastName");
                this.RaisePropertyChanged("WatermarkLastNameText");
            }
        }

        public string WatermarkLastNameText
        {
            get
            {
                if (!String.IsNullOrEmpty(LastName))
                {
                    return "";
                }
                return Login_Resources.LastNameTBText;
            }
        }

        public string NewEmail
        {
            get
            {
                return m_NewEmail;
            }
            set
            {
                // Trimmed like Email, so the address that validation sees and the server receives
                // has no surrounding spaces.
                m_NewEmail = String.IsNullOrEmpty ( value ) ? value : value.Trim();
                this.RaisePropertyChanged("NewEmail");
                this.RaisePropertyChanged("WatermarkNewEMailText");
            }
        }

        public string WatermarkNewEMailText
        {
            get
            {
                if (!String.IsNullOrEmpty(NewEmail))
                {
                    return "";
                }
                return Login_Resources.EmailIdTBText;
            }
        }

        public string NewPassword
        {
            get
            {
                return m_NewPassword;
            }
            set
            {
                m_NewPassword = value;
                this.RaisePropertyChanged("NewPassword");
            }
        }

        public string ConfirmPassword
        {
            get
            {
                return m_ConfirmPassword;
            }
            set
            {
                m_ConfirmPassword = value;
                this.RaisePropertyChanged("ConfirmPassword");
            }
        }

        /// <summary>
        /// Unlike LoginFailText, this always raises notifications, even when the text does not
        /// change.
        /// </summary>
        public string RegisterFailText
        {
            get
            {
                return m_RegisterFailText;
            }
            set
            {
                m_RegisterFailText = value;
                this.RaisePropertyChanged("RegisterFailText");
                this.RaisePropertyChanged("ErrorTextFontSize");
            }
        }

        public string SLATermsCheck
        {
            get
            {
                // The terms-of-use and privacy link labels are put into the resource sentence as
                // its two format arguments.
                return string.Format(Login_Resources.SLATermsCheck, Login_Resources.TermsOfUseText, Login_Resources.PrivatePolicyText);
            }
        }

        public bool IsTermsOfUseChecked
        {
            get
            {
                return m_IsTermsOfUseChecked;
            }
            set
            {
                m_IsTermsOfUseChecked = value;
                this.RaisePropertyChanged("IsTermsOfUseChecked");
            }
        }

        public bool IsSendEmailChecked
        {
            get
            {
                return m_IsSendEmailChecked;
            }
            set
            {
                m_IsSendEmailChecked = value;
                this.RaisePropertyChanged("IsSendEmailChecked");
            }
        }

        public bool IsDataConsentChecked
        {
            get
            {
                return m_IsDataConsentChecked;
            }
            set
            {
                m_IsDataConsentChecked = value;
                this.RaisePropertyChanged("IsDataConsentChecked");
            }
        }

        public List<Country> Countries
        {
            get
            {
                return m_Countries;
            }
        }

        public Country SelectedCountry
        {
            get
            {
                return m_SelectedCountry;
            }
            set
            {
                m_SelectedCountry = value;
                this.RaisePropertyChanged("SelectedCountry");
            }
        }

        #endregion

        /// <summary>
        /// Builds a URL from a resource template, the global asset path and the two-letter UI
        /// language, such as "en". Keys other than "_terms" and "_privacy" give an empty string.
        /// </summary>
        public string GetLink(string key)
        {
            string url = string.Empty;
            switch (key)
            {
                case "_terms":
                    url = string.Format(Login_Resources.TermsUrl, Web.MartiniWeb.Common.State.GlobalState.GetValue<string>("/martiniWeb/assetPath"), Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                    break;
                case "_privacy":
                    url = string.Format(Login_Resources.PrivacyUrl, Web.MartiniWeb.Common.State.GlobalState.GetValue<string>("/martiniWeb/assetPath"), Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                    break;
            }
            return url;
        }

        public void OpenPopupBrowserWindow(string windowKey)
        {
            ExternalBrowserWindowOpener.Open(GetLink(windowKey));
        }

        /// <summary>
        /// The busy indicator is shown first. When validation fails, the busy indicator is hidden
        /// and the message appears. On success, CreateAccountFail is passed as the callback for
        /// every server outcome, including success. SelectedCountry must be set, because its Code
        /// is read.
        /// </summary>
        public void CreateNewAccount()
        {
            UIStateHelper.ShowBusy();
            string createAccountMessage = validateForNewAccount();
            if (string.IsNullOrWhiteSpace(createAccountMessage))
            {
                this.RegisterFailText = string.Empty;
                LoginController.CreateAccount(this.FirstName, this.LastName, this.NewEmail, this.NewPassword, this.IsSendEmailChecked, this.IsDataConsentChecked, this.SelectedCountry.Code, CreateAccountFail);
            }
            else
            {
                UIStateHelper.HideBusy();
                UIStateHelper.ResumeUI();
                this.RegisterFailText = createAccountMessage;
            }
        }

        /// <summary>
        /// Runs on the UI thread and always clears the busy state before anything else. A result
        /// longer than 10 characters counts as a created account and starts a login with the new
        /// credentials, which continues in LoginController_LoginCompleted. A short result
        /// containing "409", such as "409", shows the email-exists message. Any other short result
        /// shows the server error. When data or Result is missing or an error is set, only the
        /// error is logged and RegisterFailText is left unchanged.
        /// </summary>
        public void CreateAccountFail(JsonResponseData data, Exception error)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                UIStateHelper.ResumeUI();
                if (data != null && data.Result != null && error == null)
                {
                    //Call login controller login when account is created
                    if (data.Result.ToString().Length > 10)
                    {
                        LoginController.Login(NewEmail, NewPassword, false);
                    }
                    else
                    {
                        if (data.Result != null && data.Result.ToString().Contains("409"))
                        {
                            this.RegisterFailText = Login_Resources.emailexist;
                        }
                        else
                        {
                            this.RegisterFailText = Login_Resources.serverError;
                        }
                        if (error != null)
                        {
                            ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                                new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: CreateAccountFail" }, new NameValuePair { Name = "Error", Value = error.Message ?? string.Empty } });
                        }
                    }
                }
                else
                {
                    if (error != null)
                    {
                        ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                            new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: CreateAccountFail" }, new NameValuePair { Name = "Error", Value = error.Message ?? string.Empty } });
                    }
                }

            });
        }

        /// <summary>
        /// Returns the first message that applies, or an empty string when the form is valid. The
        /// checks run in this order: first name, last name, e-mail present, e-mail pattern, both
        /// passwords present, passwords equal, length at least 8.
        /// </summary>
        public string validateForNewAccount()
        {
            if (string.IsNullOrWhiteSpace(this.FirstName))
            {
                return string.Format(Login_Resources.Required, Login_Resources.FirstNameLabelText);
            }
            else if (string.IsNullOrWhiteSpace(this.LastName))
            {
                return string.Format(Login_Resources.Required, Login_Resources.LastNameLabelText);
            }
            else if (string.IsNullOrWhiteSpace(this.NewEmail))
            {
                return Login_Resources.LoginErrorInfo_Title;
            }
            else
            {
                Regex reEmail = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
                string email_pattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
                if (!Regex.IsMatch(NewEmail, email_pattern, RegexOptions.IgnoreCase))
                {
                    return Login_Resources.InvalidEmail;
                }
            }
            if (string.IsNullOrWhiteSpace(this.NewPassword) ||
                string.IsNullOrWhiteSpace(this.ConfirmPassword))
            {
                return string.Format(Login_Resources.Required, Login_Resources.PasswordLabelText + "/" + Login_Resources.ConfirmPasswordLabelText);
            }
            else if (!string.Equals(this.NewPassword, this.ConfirmPassword))
            {
                return Login_Resources.PasswordMatchError;
            }
            else if (this.NewPassword.Length < 8 || this.ConfirmPassword.Length < 8)
            {
                return Login_Resources.PasswordLengthError;
            }

            return string.Empty;
        }

        /// <summary>
        /// Resets the registration form. Countries must hold at least one entry, because the first
        /// one is reselected.
        /// </summary>
        public void ClearCreateNewAccount()
        {
            this.FirstName = "";
            this.LastName = "";
            this.NewEmail = "";
            this.SelectedCountry = Countries[0];
            this.NewPassword = "";
            this.ConfirmPassword = "";
            this.IsSendEmailChecked = false;
            this.IsTermsOfUseChecked = false;
            this.IsDataConsentChecked = false;
            this.RegisterFailText = "";
        }
        #endregion

        [Inject]
        public IWebAuthenticationManager AuthenticationManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        public LoginController LoginController { get; set; }

        private object m_DeviceGetLock = new object();
        private Dictionary<DeviceId, Device> m_DeviceRemaining = new Dictionary<DeviceId, Device>();
        private ObservableCollection<Device> m_devices = new ObservableCollection<Device>();

        /// <summary>
        /// Only when both fields are empty does it fail at once, with no server call, raising an
        /// empty destination. If only one is empty, as with a filled e-mail and an empty password,
        /// it still goes to the server, and the answer comes back through
        /// LoginController_LoginCompleted.
        /// </summary>
        public virtual void Authenticate()
        {
            UIStateHelper.ShowBusy();
            if (String.IsNullOrEmpty(Email) && String.IsNullOrEmpty(Password))
            {
                UIStateHelper.ResumeUI();
                LoginSuccessful = false;
                AllowUserLogin = true;
                UIStateHelper.HideBusy();
                LoginFailText = Login_Resources.ALIncorrectLogin;
                RaiseLoginCompleted(new EventArgs<string>(""));
            }
            else
            {
                // Must be set before Login so the completion handler knows to save the
                // credentials.
                m_SaveSettingsOnLogin = true;
                LoginController.Login(Email, Password, RememberMe);
            }
        }

        /// <summary>
        /// Keeps the e-mail, and with remember-me the password, where InitialViewModel and
        /// StateListChanged read them on the next start.
        /// </summary>
        private void SaveSettings()
        {
            var setting = Settings.Load();
            setting.Email = Email;
            setting.RememberMe = RememberMe;
            // Without remember-me, the stored password is overwritten with an empty string, so a
            // password saved earlier does not remain.
            setting.Password = RememberMe ? Password : string.Empty;
            setting.Save();
        }

        /// <summary>
        /// Shared completion path for typed, social and post-registration logins. It first detaches
        /// the social-error handler and clears the social state for _stateId. Terms reported as not
        /// accepted set m_TermsOfUseAccepted. The reset-password case opens its popup and returns
        /// before ProceedLogin. Closing that popup continues in HandleLoginResetPwdInfoClose.
        /// Otherwise, unaccepted terms go straight to the terms page.
        /// </summary>
        private void LoginController_LoginCompleted(object sender, EventArgs<LoginCompletedResult> e)
        {
            LoginSuccessful = false;

            LoginController.ErrorOccuredInLIP -= LoginController_ErrorOccuredInLIP;

            LoginController.ClearSocialState(_stateId);

            if (e.Value.TermsOfUseAccepted.HasValue)
            {
                if (!e.Value.TermsOfUseAccepted.Value)
                {
                    m_TermsOfUseAccepted = true;
                }
            }

            if (e.Value.LIPResetPassword)
            {
                UIStateHelper.HideBusy();
                this.ShowSendEmailLink = true;
                this.IsLoginResetPwdInfoOpen = true;
            }
            else if (e.Value.TermsOfUseAccepted.HasValue)
            {
                if (!e.Value.TermsOfUseAccepted.Value)
                {
                    UIStateHelper.HideBusy();
                    Navigate("goSLA");
                    return;
                }
            }

            // Success requires the success flag, no error and no cancellation. Only then are the
            // settings saved, and only for logins started by Authenticate.
            if (e.Value.Success && e.Value.Error == null && !e.Value.Cancelled)
            {
                LoginSuccessful = true;
                if (m_SaveSettingsOnLogin)
                {
                    SaveSettings();
                }
            }
            m_SaveSettingsOnLogin = false;

            // The lockout message takes priority. Every other failure shows the generic
            // incorrect-login text.
            if (!LoginSuccessful)
            {
                if (e.Value.IsLockedOut)
                {
                    LoginFailText = Login_Resources.ALAccountLocked; //"This account has been locked due to too many invalid login attempts. Please reset your password or wait 30 minutes for auto-recovery";
                }
                else
                {
                    LoginFailText = Login_Resources.ALIncorrectLogin; // "Incorrect email address or password";
                }
            }

            // even login unsuccessful wait for LIP reset password
            if (e.Value.LIPResetPassword)
            {
                UIStateHelper.HideBusy();
                this.ShowSendEmailLink = true;
                this.IsLoginResetPwdInfoOpen = true;
                return;
            }
            else if (e.Value.LIPResetPassword)
            {
                UIStateHelper.HideBusy();
                this.ShowSendEmailLink = true;
                this.IsLoginResetPwdInfoOpen = true;
                return;
            }

            // Runs after failures too. ProceedLogin then takes its member-web check path instead
            // of navigating.
            ProceedLogin();
        }

        /// <summary>
        /// Chooses where the user goes after a login attempt by looking at GlobalState.Accounts and
        /// their remotes. Each branch either raises LoginCompleted, navigates directly, starts
        /// provisioning, or posts a member-web check whose callback reports the result.
        /// </summary>
        private void ProceedLogin()
        {
            IsConnectingTextVisible = false;

            UIStateHelper.ShowBusy();

            // hasMultipleAccounts means more than one account has an active remote. The
            // conditional operator binds last, so hasOnlyNonSetupAccount is true only when exactly
            // one account has an active remote and some account has a remote with a LastSyncDate.
            bool hasMultipleAccounts = GlobalState.Accounts != null && GlobalState.Accounts.Count(a => a.ActiveRemote != null) > 1;
            bool hasOnlyNonSetupAccount = GlobalState.Accounts != null && GlobalState.Accounts.Count(a => a.ActiveRemote != null) == 1 ? GlobalState.Accounts.FirstOrDefault(a => a.Remotes != null && a.Remotes.Any(r => !String.IsNullOrEmpty(r.LastSyncDate))) != null : false;
            // The && operators bind before ||. Guided mode is set when no account qualifies as
            // multiple, synced or non-setup, or when there is exactly one account whose setup
            // session has type 1.
            if (!hasMultipleAccounts && !HasSynchronizedRemote() && !hasOnlyNonSetupAccount || HasOneAccountInNewUserState())
            {
                // Set isGuided to true when no active account (i.e., an active
                // account is newly created) or the account is new.
                GlobalState.SetValue<bool>("/martiniWeb/isGuided", true);
                this.State[StateType.GlobalState].SetState<bool>("/martiniWeb/isReplacementFlow", false);
            }

            // Goes home after success when the single active account has a synced remote, or when
            // several active accounts all have unsynced active remotes, as long as the user is not
            // new. The keyboard-account check alone also leads home, and it turns guided mode off.
            if ((LoginSuccessful &&
                ((hasOnlyNonSetupAccount || (hasMultipleAccounts && GlobalState.Accounts.All(a => a.ActiveRemote != null && String.IsNullOrEmpty(a.ActiveRemote.LastSyncDate))))
                && !HasOneAccountInNewUserState())) || HasOneKeyboardAccountInWifiConfiguredState())
            {
                if (HasOneKeyboardAccountInWifiConfiguredState())
                {
                    GlobalState.SetValue<bool>("/martiniWeb/isGuided", false);
                }

                RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");

                // The usage event is sent only when the current account has a household id.
                if (GlobalState.Account?.HouseholdId != null)
                {
                    RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login");
                }

                RaiseLoginCompleted(new EventArgs<string>("home"));
            }
            else
            {
                // One non-removed account with remotes, in setup type 1 or with an unsynced active
                // remote, navigates home directly instead of raising LoginCompleted. The temp flag
                // marks this case in global state.
                if (HasOneAccountInNonSetUpState())
                {
                    RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");
                    if (GlobalState.Account?.HouseholdId != null)
                    {
                        RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login");
                    }
                    GlobalState.SetValue<bool>("temp/HasOneAccountInNewUserState", true);
                    GlobalState.SetValue<bool>("/martiniWeb/isGuided", false);
                    Navigate("home");
                    return;
                }
                else
                {
                    if (LoginSuccessful)
                    {
                        // A resolved "home" counts as a returning setup for analytics. Any other
                        // route counts as the start of guided setup.
                        destination = NavigationController.ResolveNavigation(this, "login");
                        if ( destination.Equals ( "home" ))
                        {
                            RestPlatformCommunicator.SubmitSetupEvent("start return setup", "setup", null, "analytic");
                            if (GlobalState.Account?.HouseholdId != null)
                            {
                                RestPlatformCommunicator.SubmitSetupEvent("mhusagelog", "usage", null, "login");
                            }
                        }
                        else
                        {
                            RestPlatformCommunicator.SubmitSetupEvent("start guided setup", "setup", null, "analytic");
                        }

                        // Guided routes to "name" or "setupOverview" start provisioning only when
                        // the product has both listed capabilities and an active unit exists. The
                        // method then returns, and provisionControler_AccountProductsCompleted
                        // raises the stored destination.
                        if (destination.Equals("name") || destination.Equals("setupOverview"))
                        {
                            if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                            {
                                if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product.HasCapability(SupportedCapability.EC15470, false))
                                {
                                    if (this.RemoteCommunicator.ActiveUnit != null)
                                    {
                                        if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product.HasCapability(SupportedCapability.HubWiFi, false))
                                        {
                                            this.provisionControler = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
                                            this.provisionControler.State = this.State;
                                            this.provisionControler.ProvisionCompleted += provisionControler_AccountProductsCompleted;
                                            this.provisionControler.CheckWifiStatusAndAddRemoteToAccount();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        RaiseLoginCompleted(new EventArgs<string>(destination));
                    }
                    else
                    {
                        try
                        {
                            string memberWebTestLoginUserUri = HtmlPage.Document.DocumentUri.AbsoluteUri.Remove(
                                HtmlPage.Document.DocumentUri.AbsoluteUri.ToLower().IndexOf("account/harmonyconfig")) + "Home/TestMWLoginUser";

                            // Null credentials are sent as empty strings, so the JSON body always
                            // has both properties.
                            var credentials = new JObject(new JProperty("username", Email ?? string.Empty), new JProperty("password", Password ?? string.Empty));
                            this.RestPlatformCommunicator.Post(memberWebTestLoginUserUri, null, credentials.ToString(Newtonsoft.Json.Formatting.None), ServiceType.Member, TestMWLoginUserCompleted, null);
                        }
                        catch
                        {
                            // Resets the form to a failed, retryable state and reports an empty
                            // destination.
                            UIStateHelper.ResumeUI();
                            LoginSuccessful = false;
                            AllowUserLogin = true;
                            UIStateHelper.HideBusy();
                            RaiseLoginCompleted(new EventArgs<string>(""));
                        }
                    }
                }
            }
        }

        public void HandleLoginErrorInfoClose()
        {
            this.IsLoginErrorInfoOpen = false;
        }
        /// <summary>
        /// Continues a login that was paused for the reset-password popup. It goes to the terms
        /// page when terms were reported as unaccepted, otherwise it goes on with ProceedLogin.
        /// </summary>
        public void HandleLoginResetPwdInfoClose()
        {
            this.IsLoginResetPwdInfoOpen = false;
            if (m_TermsOfUseAccepted)
            {
                UIStateHelper.HideBusy();
                Navigate("goSLA");
            }
            else
            {
                ProceedLogin();
            }
        }

        /// <summary>
        /// Runs after a failed login and always leaves the form in a failed, retryable state. Only
        /// an OK response whose JSON "Result" is true raises "MemberWebAccount" and opens the
        /// member-account popup. Every other outcome, including a null Result or a parse or cast
        /// exception, is logged and raises an empty destination.
        /// </summary>
        protected void TestMWLoginUserCompleted(JsonResponseData result, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                                new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: TestLoginCompleted" } });

            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.ResumeUI();
                LoginSuccessful = false;
                AllowUserLogin = true;
                UIStateHelper.HideBusy();

                try
                {
                    if (result != null && !string.IsNullOrEmpty(result.Result.ToString()) && result.StatusCode == HttpStatusCode.OK)
                    {
                        JObject jobj = JObject.Parse(result.Result.ToString());

                        JValue resultVal = (JValue) jobj["Result"];
                        JValue tokenVal = (JValue)jobj["Token"];

                        if (resultVal.Value != null && (bool)resultVal.Value)
                        {
                            // Member Web account existed - hide "Create a Member Web Account" checkbox
                            ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                                new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: TestLoginCompleted" }, new NameValuePair { Name = "MemberWebAccountTry", Value = "True" } });

                            RaiseLoginCompleted(new EventArgs<string>("MemberWebAccount"));
                            
                            this.IsMemberAccountPopup = true;
                        }
                        else
                        {
                            RaiseLoginCompleted(new EventArgs<string>(""));
                        }
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                                    new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: TestLoginCompleted failed" }, new NameValuePair { Name = "Exception", Value = ex != null ? ex.ToString() : string.Empty }, new NameValuePair { Name = "Response Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty } });

                        RaiseLoginCompleted(new EventArgs<string>(""));
                    }
                }
                catch (Exception vEx)
                {
                    ClientSideLogger.Log(TargetOperation.Tasks_Account_Login_CreateAccountFail, UserEventType.LogUnexpectedInformation, TargetType.SensitivePoint, SubType.CreateAccount,
                                    new[] { new NameValuePair { Name = "Comment", Value = "LoginViewModel: TestLoginCompleted exception" }, new NameValuePair { Name = "Code Exception", Value = vEx != null ? vEx.ToString() : string.Empty }, new NameValuePair { Name = "Response Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty } });

                    RaiseLoginCompleted(new EventArgs<string>(""));
                }
            }
            );
        }

        /// <summary>
        /// True when the account whose OriginalProductIdentifier is "97.101" has a setup session
        /// with a client. The accounts list may be null, which gives false.
        /// </summary>
        private bool HasOneKeyboardAccountInWifiConfiguredState()
        {
            if (GlobalState.Accounts != null)
            {
                Data.Web.Account keyboardAccount = GlobalState.Accounts.Where((acc) => acc.OriginalProductIdentifier != null && acc.OriginalProductIdentifier.Equals("97.101")).FirstOrDefault();

                return keyboardAccount != null && keyboardAccount.SetupSession != null && keyboardAccount.SetupSession.Client != null;
            }
            return false;
        }

        /// <summary>
        /// Requires exactly one account in total, and setup session type 1 on that account.
        /// </summary>
        private bool HasOneAccountInNewUserState()
        {
            if (GlobalState.Accounts != null && GlobalState.Accounts.Count == 1 && GlobalState.Accounts.FirstOrDefault().SetupSession != null &&
                GlobalState.Accounts.FirstOrDefault().SetupSession.Type == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts only non-removed accounts that have remotes. Exactly one must qualify, so two
        /// such accounts give false. That account then passes with setup type 1 or with an active
        /// remote that has never synced.
        /// </summary>
        private bool HasOneAccountInNonSetUpState()
        {
            bool result = false;
            if (GlobalState.Accounts != null)
            { 
                if (GlobalState.Accounts.Count(this.IsNonRemovedAccountWithRemotes) == 1)
                {
                    Data.Web.Account account = GlobalState.Accounts.First(this.IsNonRemovedAccountWithRemotes);
                    result = account.SetupSession != null && account.SetupSession.Type == 1;
                    if (!result && account.ActiveRemote != null && String.IsNullOrEmpty(account.ActiveRemote.LastSyncDate))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        private bool IsNonRemovedAccountWithRemotes(Data.Web.Account account)
        {
            return !account.IsRemoved && account.Remotes != null && account.Remotes.Count > 0;
        }

        /// <summary>
        /// Resumes a flow that was interrupted by another view. The help flag forces a successful
        /// ProceedLogin and is cleared first so it fires once. After terms are accepted,
        /// ProceedLogin runs only outside the social-error flow, because there the retried social
        /// login finishes through LoginController_LoginCompleted. After a remote login returns,
        /// social sign-in starts with the "signout" provider.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            if (GlobalState.GetValue<bool>("martiniWeb/SuccessLoginHelp")) // Help => we are in login mode
            {
                GlobalState.SetValue<bool>("martiniWeb/SuccessLoginHelp", false);
                LoginSuccessful = true;
                ProceedLogin();
                return;
            }

            if (m_SLAAcceptFlow)
            {
                m_SLAAcceptFlow = false;
                UIStateHelper.ShowBusy();
                if (!m_Lip401ErrorFlow)
                {
                    m_Lip401ErrorFlow = false;
                    ProceedLogin();
                }
            }
            else if (this.State[StateType.GlobalState].GetState<bool>("RETURNFROMREMOTELOGIN"))
            {
                UIStateHelper.ShowBusy();

                HandleLaunchOAuthSignIn("signout");
            }
        }


        protected override void Deactivated()
        {
            // Hides the busy indicator so it does not stay over the next view.
            UIStateHelper.HideBusy();
            base.Deactivated();
        }

        /// <summary>
        /// On success, marks the account as provisioned and raises the stored destination. On
        /// failure with Wi-Fi not connected, it still raises the destination. On failure while
        /// Wi-Fi is connected, it opens the error dialog, where the user can try again or cancel.
        /// </summary>
        private void provisionControler_AccountProductsCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            if (e.Success)
            {
                this.State[StateType.GlobalState].SetState<bool>("/martiniWeb/isProvisioned", true);
                RaiseLoginCompleted(new EventArgs<string>(this.destination));
            }
            else
            {
                if (!e.WifiConnected)
                {
                    RaiseLoginCompleted(new EventArgs<string>(this.destination));
                }
                else
                {
                    this.IsErrorDialogOpen = true;
                }
            }
        }

        public void CultureUpdated()
        {
            this.RaisePropertyChanged("WatermarkEMailText");
        }

        protected void RaiseLoginCompleted(EventArgs<string> args)
        {
            // Nothing happens when the host has no subscriber.
            if (this.LoginCompleted != null)
            {
                this.LoginCompleted(this, args);
            }
        }

        public void Logout()
        {
            LoginController.Logout(true);
        }
        #region SSO related methods

        /// <summary>
        /// The busy indicator gets StopPollingTimer as its stop action. The state id is the host
        /// without the ".remotesetup.example" suffix, then "_WebOAuth_", then a new GUID; for
        /// example, host "abc.remotesetup.example" gives "abc_WebOAuth_&lt;guid&gt;". On a Mac
        /// outside host-app mode, the page's OpenAuthPage script opens the provider page. Otherwise
        /// it opens in a new browser window.
        /// </summary>
        public void HandleLaunchOAuthSignIn(string provider)
        {
            UIStateHelper.ShowBusywithStop(StopPollingTimer);
            
            Uri harmonyConfig = HtmlPage.Document.DocumentUri;

            _currentProvider = provider;

            _stateId = string.Format("{0}_WebOAuth_{1}", harmonyConfig.Host.Replace(".remotesetup.example", ""), Guid.NewGuid().ToString());

            _pollSuccess = false;

            IsConnectingTextVisible = true;

            string url = harmonyConfig.Scheme + "://" + harmonyConfig.Host + "/martiniweb/account/LaunchOAuth?provider=" + _currentProvider + "&state=" + _stateId ;

            if (new OsPlatformResolver().IsMac &&
                !GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
            {
                ((ScriptObject)HtmlPage.Window).Invoke("OpenAuthPage", new object[] { url });
            }
            else
            {
                HtmlPage.Window.Navigate(new Uri(url), "_blank");
            }
            // Each launch resets the poll budget and creates a fresh five-second timer, which
            // first fires five seconds after the provider page opens.
            _pollTimeOutCounter = 0;
            _responsePollingTimer = new DispatcherTimer();
            _responsePollingTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
            _responsePollingTimer.Tick += new EventHandler(responsePollingTimer_Tick);
            _responsePollingTimer.Start();
        }
        private void StopPollingTimer()
        {
            _responsePollingTimer.Stop();
        }
        private void responsePollingTimer_Tick(object sender, EventArgs e)
        {
            // Stopped before the request so only one poll is in flight. OAuthPollCheckCompleted
            // decides whether to start the timer again.
            _responsePollingTimer.Stop();

            Uri harmonyConfig = HtmlPage.Document.DocumentUri;

            string pollUri = harmonyConfig.Scheme + "://" + harmonyConfig.Host + "/martiniweb/account/PollOAuthCompletion?provider=" + _currentProvider;

            // The state id is posted as the body, so the server can match this poll to the attempt
            // started by LaunchOAuth.
            RestPlatformCommunicator.Post(pollUri, string.Empty, _stateId, OAuthPollCheckCompleted, null);
        }
        /// <summary>
        /// The timeout check and the restart are queued to the dispatcher in that order, so the
        /// restart sees the updated count. On the 72nd answer, the count reaches 72, polling stops
        /// and the busy indicator hides, and a pending answer no longer restarts the timer. Answers
        /// are read as text: "pending" keeps polling, "access_denied" shows the error popup, and
        /// any other non-empty text is the auth code.
        /// </summary>
        private void OAuthPollCheckCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                _pollTimeOutCounter++;
                if (_pollTimeOutCounter >= _maxPollTimeOutCounter)
                {
                    _responsePollingTimer.Stop();
                    LoginController.ClearSocialState(_stateId);
                    IsConnectingTextVisible = false;
                    UIStateHelper.HideBusy();
                }
            });

            // A null Result is handled here as still pending, so the later branches never see it.
            if (jsonResponseData.Result == null || jsonResponseData.Result.ToString().ToLower().Contains("pending"))
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (_pollTimeOutCounter < _maxPollTimeOutCounter)
                    {
                        _responsePollingTimer.Start();
                    }
                });

                return;
            }
            else if (jsonResponseData.Result == null || jsonResponseData.Result.ToString().ToLower().Contains("access_denied"))
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    _responsePollingTimer.Stop();
                    UIStateHelper.HideBusy();
                    IsConnectingTextVisible = false;

                    IsLoginErrorInfoOpen = true; 
                    LoginErrorInfo1 = String.Format(Login_Resources.LoginErrorInfo_AccessDenied, CurrentProviderDisplayName);
                    LoginErrorInfo2 = string.Empty;
                });

                return;
            }

            else if (jsonResponseData.Result.ToString().Length > 0 && !_pollSuccess)
            {
                // Set at once on the callback thread, before the queued work runs, so a later
                // answer cannot start a second login.
                _pollSuccess = true;

                SmartDispatcher.BeginInvoke(() =>
                {
                    _responsePollingTimer.Stop();
                    // Drops the first and last character of the result text, so a 7-character
                    // result gives the middle 5 as the code.
                    _authCode = jsonResponseData.Result.ToString().Remove(0, 1);
                    _authCode = _authCode.Remove(_authCode.Length - 1);

                    SmartDispatcher.BeginInvoke(() =>
                    {
                        // Detached before attaching so repeated attempts leave only one
                        // subscription.
                        LoginController.ErrorOccuredInLIP -= LoginController_ErrorOccuredInLIP;
                        LoginController.ErrorOccuredInLIP += LoginController_ErrorOccuredInLIP;

                        LoginController.ProceedWithLIPLogin(_authCode, "lids", _stateId, true, null, eSgmtFlag: true, hasSignInAuthAlreadyCompleted: false);
                    });
                });

                return;
            }

            // Reached by an empty answer or any answer after success. It ends the attempt and
            // clears its social state.
            _responsePollingTimer.Stop();
            LoginController.ClearSocialState(_stateId);
            IsConnectingTextVisible = false;
            UIStateHelper.HideBusy();
        }
        /// <summary>
        /// Handles a social sign-in error once, because it detaches itself first. "412" shows the
        /// phone-number message and clears the attempt. "ResetPasswordExistingUser" opens the reset
        /// popup. "UnknownError" only hides the busy indicator. Any other code marks the
        /// social-error flow and opens the terms page.
        /// </summary>
        private void LoginController_ErrorOccuredInLIP(object sender, LIPErrorEventArgs e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                LoginController.ErrorOccuredInLIP -= LoginController_ErrorOccuredInLIP;
                IsConnectingTextVisible = false;

                if (e.ErrorCode == "412")
                {
                    _responsePollingTimer.Stop();
                    
                    UIStateHelper.HideBusy();

                    IsLoginErrorInfoOpen = true;
                    LoginErrorInfo1 = Login_Resources.LoginErrorInfo_phonenumber2;
                    LoginErrorInfo2 = string.Empty;
                    LoginController.ClearSocialState(_stateId);
                }
                else if (e.ErrorCode == "ResetPasswordExistingUser")
                {
                    UIStateHelper.HideBusy();
                    this.ShowSendEmailLink = true;
                    this.IsLoginResetPwdInfoOpen = true;
                }
                else if (e.ErrorCode == "UnknownError")
                {
                    UIStateHelper.HideBusy();
                }
                else
                {
                    m_Lip401ErrorFlow = true;
                    //execution comes inside if the SLA is not accepted - since the SLA request came from code.
                    Navigate("goSLA");
                }
            });
        }

        /// <summary>
        /// Sets the flag that Activated uses to resume. In the social-error flow, the social login
        /// is retried, and its result arrives in LoginController_LoginCompleted. Otherwise the
        /// login is marked successful and the acceptance is sent through UpdateToUAcceptedFlag.
        /// </summary>
        public void HandleAcceptedTerms(AcceptedTerms acceptedTerms)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                m_SLAAcceptFlow = true;

                if (m_Lip401ErrorFlow)
                {
                    LoginController.ProceedWithLIPLogin("lids", _currentProvider, _stateId, false, null, eSgmtFlag: false, hasSignInAuthAlreadyCompleted: false); // will retry Login in LoginController_LoginComplete
                }
                else
                {
                    LoginSuccessful = true;
                    LoginController.UpdateToUAcceptedFlag(null);
                }
            });
        }

        /// <summary>
        /// Ends the attempt. It clears the social state and both sign-in responses, and resets the
        /// controller's _loginCompletedRaised flag.
        /// </summary>
        public void HandleDeclinedTerms(DeclinedTerms declinedTerms)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                LoginController.ClearSocialState(_stateId);

                GlobalState.HPSignInResponse = null;
                GlobalState.LIPSignInResponse = null;
                LoginController._loginCompletedRaised = false;

                UIStateHelper.HideBusy();
            });
        }

        /// <summary>
        /// The dialog is opened only from provisioning completion, so provisionControler already
        /// exists when this runs.
        /// </summary>
        public void HandleTryAgainClicked()
        {
            this.IsErrorDialogOpen = false;
            // add Hub to remotes, sync, and search device
            this.provisionControler.CheckWifiStatusAndAddRemoteToAccount();
        }

        public void HandleCancelClicked()
        {
            this.IsErrorDialogOpen = false;

            // Sets DoNotLogin in global state before logging out.
            var stateDat = StateFactory.GetStateInstance(StateType.GlobalState, null);
            stateDat.SetState<bool>("DoNotLogin", true);

            LoginController.Logout(true);
        }
        #endregion
        #region LIP password reset methods
        public void Login_ResetPassword_SendEmail_Click()
        {
            LoginController.GetLIPUserInfo(GetLIPUserInfoCompleted);
        }

        /// <summary>
        /// A null response does nothing, and the busy indicator stays as it was. An empty e-mail
        /// hides the busy indicator. Otherwise both links are built from global-state format
        /// templates: the notification URL from the return URL and the two-letter UI language, and
        /// the reset link from the return URL, bucket, language and discovery address.
        /// </summary>
        public void GetLIPUserInfoCompleted(LIPUserInfo response)
        {
            if (response != null)
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (!string.IsNullOrEmpty(response.email))
                    {
                        UIStateHelper.ShowBusy();

                        var country = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

                        var bucket = GlobalState.GetValue <string>("/martiniweb/MobileBucket");

                        var returnUrl = GlobalState.GetValue<string>("/martiniweb/MobileBaseUri");

                        var mobileResetNotificationUrl = string.Format(GlobalState.GetValue<string>("/martiniweb/MobileDocumentUri")
                                                                        , returnUrl, country);

                        var passwordLink = string.Format(GlobalState.GetValue<string>("/martiniweb/MobilePasswordResetPageUri")
                                                                        , returnUrl
                                                                        , bucket
                                                                        , country
                                                                        , GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"));

                        SecurityDirector.SendPasswordResetMailAsync(response.email, mobileResetNotificationUrl, returnUrl, passwordLink, SendPasswordResetMailCompleted, null);
                    }
                    else
                    {
                        UIStateHelper.HideBusy();
                    }
                });
            }
        }

        /// <summary>
        /// Hides the send-email link only when the request finished with no error and no
        /// cancellation. The busy indicator hides in every case.
        /// </summary>
        protected void SendPasswordResetMailCompleted(int result, ResponseData responseData)
        {
            if (responseData != null && responseData.Error == null && !responseData.Cancelled)
            {
                this.ShowSendEmailLink = false;
            }
            UIStateHelper.HideBusy();
        }

        #endregion

        /// <summary>
        /// True when the current account has at least one remote with a non-empty LastSyncDate.
        /// </summary>
        private bool HasSynchronizedRemote()
        {
            bool symcResult = false;

            if (GlobalState.Account != null)
            {
                var remotes = GlobalState.Account.Remotes;
                if (remotes != null && remotes.Count > 0)
                {
                    var firstSyncedRemote = remotes.FirstOrDefault((remote) => !String.IsNullOrEmpty(remote.LastSyncDate));
                    if (firstSyncedRemote != null)
                    {
                        symcResult = true;
                    }
                }
            }

            return symcResult;
        }

        /// <summary>
        /// Opens the resource link in a new browser window and leaves the login page as it is.
        /// </summary>
        public void HandleClickHere(object sender, EventArgs e)
        {
            var uri = new Uri(Login_Resources.DifferentRemoteLink);
            HtmlPage.Window.Navigate(uri, "_blank");
        }

        public void HandleMemWebCancel(object sender, EventArgs e)
        {
            this.IsMemberAccountPopup = false;
        }
    }
}
