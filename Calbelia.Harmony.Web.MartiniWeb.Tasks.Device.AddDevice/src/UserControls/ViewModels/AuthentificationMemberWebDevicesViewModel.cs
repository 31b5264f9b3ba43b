/*
 * Imports remotes, devices and activities from another account into the signed-in one. An import
 * click sends a migrate request with the entered email and password. On success the result lists
 * are held until a HouseholdRetreivedMessage arrives; then they are copied into the shared
 * MemberWebDevices holder and a summary view is published. Any other outcome checks the
 * credentials with an auth-token call and may go on to authorize on the other household, load its
 * accounts and fetch each account's activities, counting replies down before raising
 * OnAccountInfoRetrieved. Four visibility flags, always set together through SetStackVisibility,
 * pick the panel the view shows, and GlobalState carries accounts and results across views.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.AccountManager;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Data.Web.SecurityDirector;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using MigrateEasyZapperAccountResponse = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateEasyZapperAccountResponse;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
    using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
    using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;
    /// <summary>
    /// Holds the state of one import attempt. The service calls report back through callbacks that
    /// write into these fields and into GlobalState rather than returning values.
    /// </summary>
    public class AuthentificationMemberWebDevicesViewModel : ViewModel
    {
        private string m_Email = string.Empty;
        private string m_Password = string.Empty;
        /// <summary>
        /// Starts true so the login panel is the one shown before any import begins.
        /// </summary>
        private bool isLogin = true;
        /// <summary>
        /// Number of migratable accounts whose activity replies are still awaited.
        /// GetHouseHoldCompleted sets it before sending the requests and GetActivitiesCompleted
        /// lowers it, ending the wait when it reaches zero.
        /// </summary>
        private int accountCounter;
        private bool isWaiting = false;
        private bool isValidLogin = false;
        private bool isMultiRemote = false;
        private bool isSingleRemote = false;
        private bool isSummary = false;
        private string m_MultiRemoteTitle;
        private string m_SingleRemoteTitle;
        private ObservableCollection<Account> m_Accounts;
        /// <summary>
        /// Activated puts the same text back each time the view is shown, so a leftover message
        /// from an earlier attempt is replaced.
        /// </summary>
        private string m_ImportText = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.RetrievingRemotes;
        /// <summary>
        /// These four public lists are replaced as a whole by the migrate response's lists on
        /// success rather than filled item by item. HouseholdRetreived later hands the same
        /// instances on to MemberWebDevices.
        /// </summary>
        public ObservableCollection<DeviceDescription> DiscardedDevices = new ObservableCollection<DeviceDescription>();
        public ObservableCollection<DeviceDescription> MigratedDevices = new ObservableCollection<DeviceDescription>();
        public ObservableCollection<ActivityDescription> DiscardedActivities = new ObservableCollection<ActivityDescription>();
        public ObservableCollection<ActivityDescription> MigratedActivities = new ObservableCollection<ActivityDescription>();
        /// <summary>
        /// Unit from the successful migrate response, kept until HouseholdRetreived passes it on.
        /// </summary>
        private UnitDescription UserUnit;
        
        public AuthentificationMemberWebDevicesViewModel()
        {
        }

        /// <summary>
        /// Raised with null event args, either once the last activity reply has arrived or for an
        /// account that gets no activity request.
        /// </summary>
        public event System.EventHandler<EventArgs> OnAccountInfoRetrieved;

        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                m_Email = string.IsNullOrEmpty(value) ? value : value.Trim();
                RaisePropertyChanged("Email");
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
                RaisePropertyChanged("Password");
            }
        }
        public bool IsWaiting
        {
            get
            {
                return isWaiting;
            }
            set
            {
                isWaiting = value;
                RaisePropertyChanged("IsWaiting");
                // Every assignment raises one of the two actions, even when the value does not
                // change. Because SetStackVisibility always assigns IsWaiting, each call to it
                // fires either OnImportStarted or OnImportCompleted.
                if (isWaiting)
                {
                    if (this.OnImportStarted != null)
                    {
                        this.OnImportStarted();
                    }
                }
                else
                {
                    if (this.OnImportCompleted != null)
                    {
                        this.OnImportCompleted();
                    }
                }
            }
        }
        /// <summary>
        /// Plain public delegates set by the owner of the view model; both are checked for null
        /// before being invoked.
        /// </summary>
        public System.Action OnImportStarted;
        public System.Action OnImportCompleted;
        public bool IsLogin
        {
            get
            {
                return isLogin;
            }
            set
            {
                isLogin = value;
                RaisePropertyChanged("IsLogin");
            }
        }
        public bool IsValidLogin
        {
            get
            {
                return isValidLogin;
            }
            set
            {
                isValidLogin = value;
                RaisePropertyChanged("IsValidLogin");
            }
        }
        public bool IsMultiRemote
        {
            get
            {
                return isMultiRemote;
            }
            set
            {
                isMultiRemote = value;
                RaisePropertyChanged("IsMultiRemote");
            }
        }
        public bool IsSingleRemote
        {
            get
            {
                return isSingleRemote;
            }
            set
            {
                isSingleRemote = value;
                RaisePropertyChanged("IsSingleRemote");
            }
        }
        public bool IsSummary
        {
            get
            {
                return isSummary;
            }
            set
            {
                isSummary = value;
                RaisePropertyChanged("IsSummary");
            }
        }
        public string MultiRemoteTitle
        {
            get
            {
                return m_MultiRemoteTitle;
            }
            set
            {
                m_MultiRemoteTitle = value;
                RaisePropertyChanged("MultiRemoteTitle");
            }
        }
        public string SingleRemoteTitle
        {
            get
            {
                return m_SingleRemoteTitle;
            }
            set
            {
                m_SingleRemoteTitle = value;
                RaisePropertyChanged("SingleRemoteTitle");
            }
        }
        public ObservableCollection<Account> Accounts
        {
            get
            {
                return m_Accounts;
            }
            set
            {
                m_Accounts = value;
                RaisePropertyChanged("Accounts");
            }
        }
        public string ImportText
        {
            get
            {
                return m_ImportText;
            }
            set
            {
                m_ImportText = value;
                RaisePropertyChanged("ImportText");
            }
        }
        /// <summary>
        /// Filled by Ninject property injection. The handlers below call these directors without
        /// null checks, so the view model has to be built through the container before any of them
        /// runs.
        /// </summary>
        [Ninject.Core.Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }
        [Ninject.Core.Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }
        [Ninject.Core.Inject]
        public IWebAccountManager WebAccountManager { get; set; }
        /// <summary>
        /// Resolved from the service locator on first use by whichever handler needs it.
        /// </summary>
        private LoginController LoginController { get; set; }

        /// <summary>
        /// The titles embed the current account's remote name and email, so they are rebuilt
        /// whenever the state list changes.
        /// </summary>
        protected override void StateListChanged()
        {
            ResolveTitles();
        }

        protected override void Activated()
        {
            base.Activated();
            Status = string.Empty;
            ImportText = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.RetrievingRemotes;
        }

        public void NoRemotesAction()
        {
            // Returns to the login panel with the no-remotes message, ready for another email.
            Status = Resources.MyharmonyAuthenticationView.NoRemotesText;
            SetStackVisibility(true, false, false, false);
            ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
        }

        public void NavigateAction()
        {
            Library.Common.Messenger.Publish(new CloseSignInPopup());
            Navigate("ShowRemotes");
        }

        /// <summary>
        /// Closes the sign-in popup, marks the migration as assisted and shows the confirmation
        /// view.
        /// </summary>
        public void SingleAccountInfoNavigationConfirmation()
        {
            Library.Common.Messenger.Publish(new CloseSignInPopup());
            MartiniWeb.Common.State.GlobalState.AssistMigrationType = true;

            // Takes the first migratable account; when GetHouseHoldCompleted left the list empty,
            // this is null.
            MartiniWeb.Common.State.GlobalState.DisplayAccountInfo = GlobalState.MigratableAccounts.FirstOrDefault();
            this.Navigate("Confirmation");
        }

        protected void ResolveTitles()
        {
            MultiRemoteTitle = string.Format(Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.ErrorMessageMultiRemote, GlobalState.GetRemoteName(GlobalState.Account));
            // The single-remote title takes two arguments, the remote name and the account email,
            // so GlobalState.Account must be set when the state list changes.
            SingleRemoteTitle = string.Format(Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.ErrorMessage3, GlobalState.GetRemoteName(GlobalState.Account), GlobalState.Account.Email);
        }

        public void HandleImportClick()
        {
            // The email is recorded before the waiting check, so even a click that is ignored
            // stores it.
            MartiniWeb.Common.State.GlobalState.SetValue<string>("/martiniweb/ImportEmailId", Email);
            // A click while a request is pending does nothing, which keeps two migrate calls from
            // racing on the same fields.
            if (isWaiting)
            {
                return;
            }
            this.SetStackVisibility(false, true, false, false);
            // Results from an earlier import are cleared first, so a failed attempt cannot leave
            // the summary showing stale devices.
            MemberWebDevicesInitialize();
            var migrateReq = new Data.Web.UserAccountDirector.MigrateEasyZapperAccountRequest() { SourceAccountUserName = this.Email, SourceAccountPassword = this.Password, TargetAccountId = Convert.ToInt64(MartiniWeb.Common.State.GlobalState.Account.Id.Value) };
            this.WebUserAccountDirector.MigrateEasyZapperAccountAsync(migrateReq, MemberWebMigrateCallBack, null);
        }

        public void HandleLogout()
        {
            if (LoginController == null)
            {
                // Resolved lazily; MemberWebMigrateCallBack and GetHouseHoldCompleted may already
                // have set it.
                LoginController = (LoginController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(LoginController));
            }
            this.LoginController.Logout(true);
        }

        /// <summary>
        /// Clears the entered credentials and message, goes back to the login panel and closes only
        /// the info part of the popup.
        /// </summary>
        public void HandleMultiRemoteOk()
        {
            Status = string.Empty;
            Email = string.Empty;
            Password = string.Empty;

            SetStackVisibility(true, false, false, false);
            ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            Library.Common.Messenger.Publish(new ClosePopup() { CloseOnlyInfoMode = true });
        }

        /// <summary>
        /// Completion of the migrate request. A null response is a server error; only
        /// AccountMigrationStatus.Success takes the summary path, and every other status goes on to
        /// the credential check.
        /// </summary>
        public void MemberWebMigrateCallBack(MigrateEasyZapperAccountResponse response, ResponseData data)
        {
            if (null == response)
            {
                this.Status = Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.ServerError;
                this.SetStackVisibility(true, false, false, false);
                ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            }
            else
            {
                // Set before the status is examined, so the copying text also shows while the
                // credential check runs.
                this.ImportText = Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.CopyingText;
                if (response.AccountMigrationStatus == AccountMigrationStatus.Success)
                {
                    this.DiscardedDevices = response.DiscardedDevicesField;
                    this.MigratedDevices = response.MigratedDevicesField;
                    this.MigratedActivities = response.MigratedActivitiesField;
                    this.DiscardedActivities = response.DiscardedActivitiesField;
                    this.UserUnit = response.Unit;
                    
                    // Removing the handler before adding it keeps repeated successful imports from
                    // registering HouseholdRetreived more than once.
                    Library.Common.Messenger.Unsubscribe<HouseholdRetreivedMessage>(HouseholdRetreived);
                    Library.Common.Messenger.Subscribe<HouseholdRetreivedMessage>(HouseholdRetreived);
                    LoginController = (LoginController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(LoginController));
                    // The summary waits for a HouseholdRetreivedMessage, which the subscription
                    // above catches; the view stays in the waiting panel until then.
                    this.LoginController.UpdateAccountInfo(false);
                }
                else
                {
                    // Any non-success status leads to a credential check. Its completion handler
                    // chooses between the multi-remote panel, the info summary and the household
                    // path.
                    this.SecurityDirector.GetUserAuthTokenAsync(Email, Password, SecurityDirector_GetUserAuthTokenCompleted, null);
                }
            }
        }

        #region Added for Zapper to MartiniWeb Migration

        /// <summary>
        /// Fallback path: authorizes on the other household with the entered credentials. It
        /// refuses when the entered email matches the signed-in account's email.
        /// </summary>
        public void MigrateMyharmonyAccountWithDevicesAndActivities()
        {
            ImportText = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.RetrievingRemotes;
            SetStackVisibility(false, true, false, false);

            // Keeps the signed-in user's accounts that have an active remote and at least one
            // device. The count only chooses which same-email message to show.
            var accounts = new ObservableCollection<Account>(new ObservableCollection<Account>(GlobalState.Accounts.Where(a => a.ActiveRemote != null)).Where(a => a.Devices.Count > 0));
            int engagedAccountCount = 0;
            engagedAccountCount = accounts.Count;
            if (!Email.ToLower().Equals(GlobalState.AccountEmail.ToLower()))
            {
                Data.Web.SecurityDirector.HouseholdRequest householdRequest = new Data.Web.SecurityDirector.HouseholdRequest();
                householdRequest.userName = Email;
                householdRequest.password = Password;

                // The try only covers exceptions thrown while starting the call; failures in the
                // reply reach AccountAuthorizationCompleted instead.
                try
                {
                    ClientSideLogger.Log(TargetOperation.MigrateDevices,
                         UserEventType.Service,
                         TargetType.WebRequest,
                         SubType.Click,
                         new NameValuePair { Name = "comment", Value = "MyharmonyAuthenticationUserControlViewModel : AuthorizeOnHousehold" });

                    SecurityDirector.AuthorizeOnHouseholdAsync(householdRequest, AccountAuthorizationCompleted, null);
                }
                catch (Exception)
                {
                    Status = Resources.MyharmonyAuthenticationView.LoginError;
                    SetStackVisibility(true, false, false, false);
                    ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
                }
            }
            else
            {
                // With no engaged accounts the user gets the no-remotes wording; otherwise the
                // plain same-email error.
                if (engagedAccountCount == 0)
                {
                    Status = Resources.MyharmonyAuthenticationView.SameEmailNoRemotesErrorMessage;
                }
                else
                {
                    Status = Resources.MyharmonyAuthenticationView.SameEmailError;
                }
                SetStackVisibility(true, false, false, false);
                ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            }
        }

        /// <summary>
        /// Completion of the household authorization. A null response and a locked-out account each
        /// return to the login panel with their own message.
        /// </summary>
        public void AccountAuthorizationCompleted(Data.Web.SecurityDirector.LoginResponse response, ResponseData data)
        {
            ClientSideLogger.Log(TargetOperation.MigrateDevices,
              UserEventType.Service,
              TargetType.WebRequest,
              SubType.Success,
              new NameValuePair { Name = "comment", Value = "MyharmonyAuthenticationUserControlViewModel : AuthorizeOnHouseholdCompleted" });

            if (response == null)
            {
                Status = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.ServerError;
                SetStackVisibility(true, false, false, false);
                ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
                return;
            }
            else
            {
                if (response != null && response.IsLockedOut)
                {
                    Status = Resources.MyharmonyAuthenticationView.AccountLocked;
                    SetStackVisibility(true, false, false, false);
                    ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
                    return;
                }
                else
                {
                    // Only a positive account id goes on to load the household. A zero or negative
                    // id makes no further call, and nothing here changes the panel.
                    if (Convert.ToInt32(response.AccountId) > 0)
                    {
                        Data.Web.AccountManager.AccountHouseholdRequest householdRequest = new Data.Web.AccountManager.AccountHouseholdRequest();
                        householdRequest.accountId = Convert.ToInt64(response.AccountId);
                        ClientSideLogger.Log(TargetOperation.MigrateDevices,
                                      UserEventType.Service,
                                      TargetType.Account,
                                      SubType.Click,
                                      new NameValuePair { Name = "comment", Value = "MyharmonyAuthenticationUserControlViewModel : GetHouseholdAsync" });
                        WebAccountManager.GetHouseHoldAsync(householdRequest, GetHouseHoldCompleted, null);
                    }
                }
            }
        }

        /// <summary>
        /// Completion of the household load. It filters the household's accounts, publishes the
        /// migratable ones through GlobalState and starts one activity request per account.
        /// </summary>
        public void GetHouseHoldCompleted(Household houseHold, ResponseData data)
        {
            ClientSideLogger.Log(TargetOperation.MigrateDevices,
                         UserEventType.Service,
                         TargetType.Account,
                         SubType.Click,
                         new NameValuePair { Name = "comment", Value = "MyharmonyAuthenticationUserControlViewModel : GetHouseHoldAsyncCompleted" });



            if (houseHold != null)
            {
                //Add the selected accounts that has remotes.
                Accounts = new ObservableCollection<Account>(houseHold.Accounts.Where(a => a.ActiveRemote != null && a.ProductIdentifier != null && !a.ProductIdentifier.Contains("113")));
                // Each kept account starts with an empty activity list, so AddActivitiesToState
                // fills it only with what the replies bring.
                foreach (var account in Accounts)
                {
                    account.Activities = new ObservableCollection<Activity>();
                    GlobalState.UpdateConfigVersionAliasOriginalProductIdentifier(account);
                }
                // Only accounts with devices become migratable.
                // SingleAccountInfoNavigationConfirmation and AddActivitiesToState both read this
                // shared list.
                GlobalState.MigratableAccounts = new ObservableCollection<Account>(Accounts.Where(a => a.Devices.Count > 0));

                if (this.LoginController == null)
                {
                    LoginController = (LoginController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(LoginController));
                }

                // An account qualifies for an activity request when it has at least one device or
                // a synced remote.
                Func<Account, bool> InActiveAccountIdentifer = new Func<Account, bool>(accounts => (accounts.Devices != null && accounts.Devices.Count > 0) || accounts.HasSyncedRemote);
                // Set before any request is sent. With three migratable accounts the counter
                // starts at 3, and the third successful reply brings it to 0 and ends the wait.
                accountCounter = GlobalState.MigratableAccounts.Count;
                //Get Account's Activities
                foreach (var account in GlobalState.MigratableAccounts)
                {
                    bool accountIdentifierResult = InActiveAccountIdentifer(account);
                    if (accountIdentifierResult)
                    {
                        try
                        {
                            // An exception thrown while starting the call is swallowed, and that
                            // account's reply never lowers the counter.
                            this.WebUserAccountDirector.SimpleGetActivitiesAsync(account.Id, GetActivitiesCompleted, null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Accounts without a request get an empty list and raise the event at
                        // once.
                        account.Activities = new ObservableCollection<Activity>();
                        if (this.OnAccountInfoRetrieved != null)
                        {
                            OnAccountInfoRetrieved(this, null);
                        }
                    }
                }

                // Engaged Remotes
                if (GlobalState.MigratableAccounts.Count == 0)
                {
                    // No migratable accounts means no activity requests were sent, so the view
                    // returns to login with the no-remotes message.
                    Status = Resources.MyharmonyAuthenticationView.NoRemotesText;
                    ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
                    SetStackVisibility(true, false, false, false);
                }
            }
            else
            {
                // A null household is reported as a login error rather than a server error.
                Status = Resources.MyharmonyAuthenticationView.LoginError;
                SetStackVisibility(true, false, false, false);
                ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            }
        }

        /// <summary>
        /// Merges fetched activities into the migratable accounts that own them. Each activity is
        /// matched against every account by AccountId.
        /// </summary>
        private void AddActivitiesToState(ObservableCollection<Activity> activities)
        {
            foreach (var activity in activities)
            {
                foreach (var account in GlobalState.MigratableAccounts)
                {
                    // Accounts whose list was never created get an empty one, so the lookup below
                    // cannot hit null.
                    if (account.Activities == null)
                    {
                        account.Activities = new ObservableCollection<Activity>();
                    }

                    if (activity.AccountId.Equals(account.Id))
                    {
                        // An activity with the same ActivityId replaces the older one. For
                        // example, if activity 5 is already present, the old entry is removed and
                        // the new one is appended at the end, so no id appears twice.
                        var existingActivity = account.Activities.FirstOrDefault(a => a.ActivityId == activity.ActivityId);
                        if (existingActivity != null)
                        {
                            account.Activities.Remove(existingActivity);
                        }
                        account.Activities.Add(activity);
                    }
                }
            }
        }

        /// <summary>
        /// Only replies that are non-null, not cancelled and without an error are merged and lower
        /// the counter; other replies change nothing.
        /// </summary>
        protected void GetActivitiesCompleted(ObservableCollection<Activity> activities, ResponseData response)
        {
            if (activities != null && response != null && !response.Cancelled && response.Error == null)
            {
                AddActivitiesToState(activities);
                accountCounter--;
                if (accountCounter == 0)
                {
                    // The last reply returns the view to the login panel and tells listeners the
                    // account information is complete.
                    SetStackVisibility(true, false, false, false);
                    if (this.OnAccountInfoRetrieved != null)
                    {
                        OnAccountInfoRetrieved(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Completion of the credential check after a migration that did not succeed. A null result
        /// means the credentials failed.
        /// </summary>
        protected void SecurityDirector_GetUserAuthTokenCompleted(Data.Web.SecurityDirector.UserAuthTokenResponse result, ResponseData responseData)
        {
            if (result != null)
            {
                // Applies when the signed-in user has more than one account, or when the entered
                // email matches the signed-in account's email, ignoring case.
                if (GlobalState.Accounts.Count > 1 || string.Equals(GlobalState.Account.Email, Email, StringComparison.OrdinalIgnoreCase))
                {
                    // Without the GetFavoriteColor capability the multi-remote panel is shown
                    // instead of migrating.
                    if (!GlobalState.Product.HasCapability(Data.Web.SupportedCapability.GetFavoriteColor, false))
                    {
                        Status = string.Empty;
                        SetStackVisibility(false, false, true, false);
                        return;
                    }

                    MigrateMyharmonyAccountWithDevicesAndActivities();
                }
                else
                {
                    if (!GlobalState.Product.HasCapability(Data.Web.SupportedCapability.GetFavoriteColor, false))
                    {
                        Status = string.Empty;
                        // A single account under another email on a product without the capability
                        // gets the info summary view instead of migration.
                        Messenger.Publish(new EditSummary(new MemberWebInfoUserControl()));
                    }
                    else
                    {
                        MigrateMyharmonyAccountWithDevicesAndActivities();
                    }
                }
            }
            else
            {
                Status = Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.LoginError;
                SetStackVisibility(true, false, false, false);
                ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
            }
        }
        #endregion

        // Used to initialize all the migrated and discarded devices and activities from the previous migration of the same /other account for the same email.
        private void MemberWebDevicesInitialize()
        {
            MemberWebDevices.MigratedDevices = new ObservableCollection<DeviceDescription>();
            MemberWebDevices.DiscardedDevices = new ObservableCollection<DeviceDescription>();
            MemberWebDevices.MigratedActivities = new ObservableCollection<ActivityDescription>();
            MemberWebDevices.DiscardedActivities = new ObservableCollection<ActivityDescription>();
            MemberWebDevices.UserUnit = new UnitDescription();
            // The stored counts are zeroed together with the lists, so GlobalState and
            // MemberWebDevices agree before a new import starts.
            GlobalState.MemberWebDevices_MigratedActivitiesCount = 0;
            GlobalState.MemberWebDevices_DiscardedActivitiesCount = 0;
        }

        /// <summary>
        /// Runs once the household message arrives after a successful migrate. It publishes the
        /// held results, clears the credentials and opens the import summary.
        /// </summary>
        public void HouseholdRetreived(HouseholdRetreivedMessage msg)
        {
            MemberWebDevices.MigratedDevices = MigratedDevices;
            MemberWebDevices.DiscardedDevices = DiscardedDevices;
            MemberWebDevices.MigratedActivities = MigratedActivities;
            MemberWebDevices.DiscardedActivities = DiscardedActivities;
            MemberWebDevices.UserUnit = UserUnit;
            // The counts are read from the lists just handed over, so they match what the summary
            // shows.
            GlobalState.MemberWebDevices_MigratedActivitiesCount = this.MigratedActivities.Count;
            GlobalState.MemberWebDevices_DiscardedActivitiesCount = this.DiscardedActivities.Count;
            this.Email = string.Empty;
            this.Password = string.Empty;
            Status = string.Empty;
            IsSummary = true;
            // Setting IsWaiting to false fires OnImportCompleted.
            IsWaiting = false;
            Library.Common.Messenger.Publish(new EditSummary(new SummaryMemeberWebImportDevicesUserControl()));
        }

        protected override void Deactivated()
        {
            // Dropping the subscription here means a message that arrives after the view is left
            // no longer opens the summary.
            Library.Common.Messenger.Unsubscribe<HouseholdRetreivedMessage>(HouseholdRetreived);
            base.Deactivated();
        }
        
        private string m_status = String.Empty;
        public string Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Clears the password and message but keeps the email, so the field stays filled when the
        /// view returns.
        /// </summary>
        public void CloseView()
        {
            this.Password = string.Empty;
            this.Status = string.Empty;
            this.ImportText = Resources.MyharmonyAuthenticationView.SearchingAccountsText;
        }

        public void HandleEmailTextModified(object sender, Library.Common.TextModifiedEventArgs e)
        {
            // Only a MagicTextBox sender changes IsValidLogin; any other sender is ignored.
            Library.Core.Controls.MagicTextBox emailTextBox = sender as Library.Core.Controls.MagicTextBox;
            if (emailTextBox != null)
            {
                this.IsValidLogin = !string.IsNullOrEmpty(emailTextBox.Text);
            }
        }

        /// <summary>
        /// Sets all four panel flags in one step. For example (true, false, false, false) shows
        /// login, (false, true, false, false) shows waiting and (false, false, true, false) shows
        /// the multi-remote panel.
        /// </summary>
        public void SetStackVisibility(bool isLogin, bool isWaiting, bool isMultiRemote, bool isSingleRemote)
        {
            this.IsLogin = isLogin;
            this.IsWaiting = isWaiting;
            this.IsMultiRemote = isMultiRemote;
            this.IsSingleRemote = isSingleRemote;
            // Login validity is recomputed from the stored email, since callers such as
            // HandleMultiRemoteOk may have cleared it just before.
            this.IsValidLogin = !string.IsNullOrEmpty(this.Email);
        }
    }
}
