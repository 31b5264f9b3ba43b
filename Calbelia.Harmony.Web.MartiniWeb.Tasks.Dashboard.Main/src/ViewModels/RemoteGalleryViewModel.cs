/*
 * Drives the screen that lists a user's remotes. It builds a de-duplicated list of active remotes
 * and a filtered account list from GlobalState.Accounts. It opens popups for license acceptance,
 * removal, end of life, certificate retirement and firmware upgrade, and sends a chosen account on
 * to the Dashboard. Activated resets shared GlobalState flags, subscribes to messages and
 * refreshes the lists. Remote_Selected may first re-enter itself after a support-policy check,
 * then resets flow state and loads account data. NavigateNext then either checks firmware versions
 * or navigates. Most results arrive in asynchronous callbacks that hop back through
 * SmartDispatcher before touching bound properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Access.Utils;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ProductManager;
using Calbelia.Harmony.Web.Data.Web.SecurityDirector;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.UIUtils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Newtonsoft.Json.Linq;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// View model behind the remote gallery view. The ViewModel base supplies RaisePropertyChanged,
    /// Navigate, State and SetStateValue. Nearly all data is read from and written to GlobalState,
    /// so the order in which these methods run matters more than the fields below. Members marked
    /// [Inject] are filled by Ninject after the constructor has run, so the constructor must not
    /// depend on them.
    /// </summary>
    public class RemoteGalleryViewModel : ViewModel
    {
        /// <summary>
        /// Name of the remote setting read in GetRemoteSettingsCompleted; its first value is
        /// converted to a bool and stored as martiniWeb/WifiConnected.
        /// </summary>
        private const string IS_WIFI_ENABLED = "IsWiFiEnabled";
        /// <summary>
        /// Stream name matched in webClient_UploadStringCompleted when the previewMode global value
        /// is 20 or less.
        /// </summary>
        private const string SUS_PREVIEW_STREAM = "preview";
        /// <summary>
        /// Stream name matched instead of SUS_PREVIEW_STREAM when previewMode is greater than 20.
        /// </summary>
        private const string SUS_PREVIEW_SITE_STREAM = "previewsite";
        /// <summary>
        /// Second stream name that also marks the user as a stream user, whichever preview name is
        /// in effect.
        /// </summary>
        private const string SUS_NEWUNITS_STREAM = "newunits";
        /// <summary>
        /// Backing list set through Accounts; assigning it also recomputes m_FilteredAccounts.
        /// </summary>
        private ObservableCollection<Account> m_Accounts;
        /// <summary>
        /// Derived only inside the Accounts setter; the FilteredAccounts setter never writes it.
        /// </summary>
        private ObservableCollection<Account> m_FilteredAccounts;
        /// <summary>
        /// Set by UpdateSettings when the account count reaches m_MaxRemotesPerAccount.
        /// </summary>
        private bool m_IsMaximumReached;
        private string m_WelcomeStatement;
        private bool m_ShowRemoteBtnOverlay;
        private bool m_ShowSHA1RetiredAlertPopUp;
        private string m_OliveEOLLinkWontWork;
        private bool m_ShowRemoveRemoteConfirmationPopup;
        private ObservableCollection<Remote> m_Remotes;
        private string m_MaximumRemotesAddedText;
        private string m_InstructionText;
        /// <summary>
        /// Read once in the constructor from /martiniWeb/maxRemotesPerAccount. It is used both for
        /// the instruction text and for the IsMaximumReached comparison.
        /// </summary>
        private int m_MaxRemotesPerAccount;
        /// <summary>
        /// Image path formed in the constructor by inserting the asset path into a resource format
        /// string.
        /// </summary>
        private string m_BgpatchImage;
        /// <summary>
        /// Created lazily, on first need, by GetRemoteFirmwareVersion or GetUserPreviewPreference,
        /// and then shared by both.
        /// </summary>
        private RemoteUpdateManager remoteUpdateManger;
        /// <summary>
        /// Token response parsed in GetAccessPolicyCompleted. Its refresh_token is passed to
        /// InitiateHubSync for every queued remote, so it must be set before SendRemoteSLASync
        /// runs; InitiateRemotesSync is only called after the parse.
        /// </summary>
        private LIPSignInResponse lipsignInResponse;
        /// <summary>
        /// Queue of Mode 3 remotes still waiting for the license-triggered hub sync. Its head is
        /// removed each time a sync completes.
        /// </summary>
        private ObservableCollection<Remote> m_Remotes_SLA_UpdateSync;
        /// <summary>
        /// Remote whose sync is in flight; hbusCommunicator_OnInitiateHubSyncCompleted removes this
        /// item from the queue.
        /// </summary>
        private Remote m_Current_Remotes_SLA_UpdateSync;
        /// <summary>
        /// Computed in Activated from the temp/HasOneAccountInNewUserState flag and the
        /// discontinued-product list.
        /// </summary>
        public bool hasOneAccountInNewUserState;
        FavoriteProfileController profileController;
        /// <summary>
        /// Lets the second pass through Remote_Selected skip the support-policy lookup. It is set
        /// in GetSupportPoliciesCompleted and cleared on the next pass.
        /// </summary>
        public bool DiscontinuedProductSupportPolicyCheckCompleted = false;
        /// <summary>
        /// Account kept across the asynchronous support-policy call. The EOL delete action and the
        /// re-entry into Remote_Selected both use it.
        /// </summary>
        public Account m_discontinuedProductAccount = null;
        /// <summary>
        /// Discontinued-product entry matching the selected account's skin. ShowEOLPopup uses it
        /// for the message path, the log name and the URLs.
        /// </summary>
        public DiscontinuedProduct m_discontinuedProduct = null;
        /// <summary>
        /// Filled through the out parameter of TryParseExact in GetRunTimeConfigCompleted. The
        /// popup text and the cancel handler compare DateTime.Now against it.
        /// </summary>
        private DateTime tlsDeprecationDate;

        /// <summary>
        /// Runs before injection, so it only touches GlobalState, resources and the task service
        /// locator.
        /// </summary>
        public RemoteGalleryViewModel()
        {
            try
            {
                // Calls a script function on the hosting page. The empty catch lets construction
                // go on when the page does not define it or no host page is available.
                HtmlPage.Window.Invoke("silverlightLoaded");
            }
            catch{}

            // Clears language-picker and sync-view state left by earlier flows; Activated and
            // Remote_Selected clear the same keys again.
            GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.None);
            GlobalState.SetValue<string>("martiniWeb/SyncView", null);

            UIHelper.HideRootBusy();

            // A missing key yields the int default, which UpdateSettings would then compare
            // against the account count.
            m_MaxRemotesPerAccount = GlobalState.GetValue<int>("/martiniWeb/maxRemotesPerAccount");
            // The resource string is a format with one placeholder, which is filled with the image
            // asset path.
            this.BgpatchImage = string.Format(Tasks_Dashboard_Main_RemoteGalleryView.BgpatchImage, GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath"));
            // Fetched here because [Inject] properties are not yet available inside the
            // constructor; the container may later replace this value.
            this.UserButtonMappingManager = TaskServiceLocator.Get<IWebUserButtonMappingManager>();

            this.MaximumRemotesAddedText = Tasks_Dashboard_Main_RemoteGalleryView.MaximumRemotesAddedText;
            // Fills the placeholder with the per-account maximum, so a maximum of 6 puts the
            // number 6 into the text.
            this.InstructionText = String.Format(Tasks_Dashboard_Main_RemoteGalleryView.InstructionText, this.m_MaxRemotesPerAccount);
        }

        #region Properties

        /// <summary>
        /// Each [Inject] property below is supplied by the Ninject container. All of them are first
        /// used in Activated or in later handlers.
        /// </summary>
        [Inject]
        public LoginController LoginController { get; set; }

        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        [Inject]
        public IWebUserButtonMappingManager UserButtonMappingManager { get; set; }

        [Inject]
        public IWebRemoteManager RemoteManager { get; set; }

        [Inject]
        public IWebContentManager ContentManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        [Inject]
        public IWebProductManager ProductManger { get; set; }

        [Inject]
        public IDiscoveryManager DiscoveryManager { get; set; }

        /// <summary>
        /// Assigning a list also rebuilds FilteredAccounts and raises change notifications for both
        /// properties. A null value leaves the previous filtered list in place but still raises the
        /// notifications.
        /// </summary>
        public ObservableCollection<Account> Accounts
        {
            get { return this.m_Accounts; }
            set
            {
                this.m_Accounts = value;
                if (this.m_Accounts != null)
                {
                    // An account is kept when its active remote's skin is not 113. An account with
                    // skin 113 is kept only when it has RemoteProperties and its remote name
                    // differs from the literal in the filter. For example, a skin-113 remote with
                    // a custom name stays in the list, while one with null properties or exactly
                    // that name is dropped.
                    this.m_FilteredAccounts = this.m_Accounts.Where(acc => (acc.ActiveRemote != null && acc.ActiveRemote.SkinId != 113) 
                                                                                || 
                                                                                (acc.ActiveRemote.SkinId == 113 && acc.ActiveRemote.RemoteProperties != null && acc.ActiveRemote.RemoteProperties.RemoteName != "Harmony Hub"))
                                                            .ToObservableCollection<Account>();
                }

                base.RaisePropertyChanged("Accounts");
                base.RaisePropertyChanged("FilteredAccounts");
            }
        }

        /// <summary>
        /// Views read the list that the Accounts setter computed. This setter only raises a
        /// notification; it never stores the value.
        /// </summary>
        public ObservableCollection<Account> FilteredAccounts
        {
            get { return this.m_FilteredAccounts; }
            set
            {
                 base.RaisePropertyChanged("FilteredAccounts");
            }
        }

        /// <summary>
        /// Bound flag recomputed by UpdateSettings each time the gallery refreshes.
        /// </summary>
        public bool IsMaximumReached
        {
            get { return this.m_IsMaximumReached; }
            set
            {
                this.m_IsMaximumReached = value;
                base.RaisePropertyChanged("IsMaximumReached");
            }
        }

        public string WelcomeStatement
        {
            get { return this.m_WelcomeStatement; }
            set
            {
                this.m_WelcomeStatement = value;
                base.RaisePropertyChanged("WelcomeStatement");
            }
        }

        public bool ShowRemoteBtnOverlay
        {
            get { return this.m_ShowRemoteBtnOverlay; }
            set
            {
                this.m_ShowRemoteBtnOverlay = value;
                base.RaisePropertyChanged("ShowRemoteBtnOverlay");
            }
        }

        /// <summary>
        /// Opened by Remote_Selected when the OliveEOLDate has passed for the chosen account. Both
        /// alert handlers close it.
        /// </summary>
        public bool ShowSHA1RetiredAlertPopUp
        {
            get { return this.m_ShowSHA1RetiredAlertPopUp; }
            set
            {
                this.m_ShowSHA1RetiredAlertPopUp = value;
                base.RaisePropertyChanged("ShowSHA1RetiredAlertPopUp");
            }
        }

        /// <summary>
        /// Alert text holding the formatted end-of-life date; Remote_Selected sets it just before
        /// opening the alert.
        /// </summary>
        public string OliveEOLLinkWontWork
        {
            get { return this.m_OliveEOLLinkWontWork; }
            set
            {
                this.m_OliveEOLLinkWontWork = value;
                base.RaisePropertyChanged("OliveEOLLinkWontWork");
            }
        }

        public bool ShowRemoveRemoteConfirmationPopup
        {
            get { return this.m_ShowRemoveRemoteConfirmationPopup; }
            set
            {
                this.m_ShowRemoveRemoteConfirmationPopup = value;
                base.RaisePropertyChanged("ShowRemoveRemoteConfirmationPopup");
            }
        }

        /// <summary>
        /// Gets the delete remote title text. (displayed in the popup)
        /// </summary>
        public string DeleteRemoteTitleText
        {
            // Recomputed on every read from GlobalState.Product. No change notification is raised,
            // so the popup shows whatever product is current when it binds.
            get { return String.Format(Tasks_Dashboard_Main_SettingsControl.DeleteRemoteTitleText, this.RemoteName); }
        }

        /// <summary>
        /// Gets the delete remote header text. (displayed in the popup)
        /// </summary>
        public string DeleteRemoteHeader
        {
            get { return String.Format(Tasks_Dashboard_Main_SettingsControl.DeleteRemoteHeader, this.RemoteName); }
        }

        /// <summary>
        /// Gets the delete confirmation title text.
        /// </summary>
        public string DeleteConfirmationTitleText
        {
            get { return String.Format(Tasks_Dashboard_Main_SettingsControl.DeleteConfirmationTitle, this.RemoteName); }
        }

        /// <summary>
        /// Gets the name of the remote (the display name of the current product).
        /// </summary>
        public string RemoteName
        {
            // Returns an empty string while no product is selected, so the delete texts then
            // format with an empty name.
            get
            {
                if (GlobalState.Product != null)
                {
                    return GlobalState.Product.DisplayName;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the background patch image.
        /// </summary>
        public string BgpatchImage 
        {
            get { return this.m_BgpatchImage; }
            set
            {
                this.m_BgpatchImage = value;
                base.RaisePropertyChanged("BgpatchImage");
            }
        }

        /// <summary>
        /// Rebuilt as a new collection by RefreshRemotesCollection. ShowLatestSLAPopup and
        /// InitiateRemotesSync read it.
        /// </summary>
        public ObservableCollection<Remote> Remotes
        {
            get { return this.m_Remotes; }
            set
            {
                this.m_Remotes = value;
                base.RaisePropertyChanged("Remotes");
            }
        }

        public string MaximumRemotesAddedText
        {
            get { return this.m_MaximumRemotesAddedText; }
            set
            {
                this.m_MaximumRemotesAddedText = value;
                base.RaisePropertyChanged("MaximumRemotesAddedText");
            }
        }

        public string InstructionText
        {
            get { return this.m_InstructionText; }
            set
            {
                this.m_InstructionText = value;
                base.RaisePropertyChanged("InstructionText");
            }
        }

        private bool m_IsUpdateSlaPopupOpen;
        /// <summary>
        /// Opened by ShowLatestSLAPopup. It is closed by every terminal path of the acceptance and
        /// sync chain: failure, error, or an empty sync queue.
        /// </summary>
        public bool IsUpdateSlaPopupOpen
        {
            get { return this.m_IsUpdateSlaPopupOpen; }
            set
            {
                this.m_IsUpdateSlaPopupOpen = value;
                base.RaisePropertyChanged("IsUpdateSlaPopupOpen");
            }
        }

        private bool m_ShowUpgradeFirmwarePopUp;

        /// <summary>
        /// Opened by GetRunTimeConfigCompleted once a deprecation date has been parsed. Both
        /// upgrade buttons close it.
        /// </summary>
        public bool ShowUpgradeFirmwarePopUp
        {
            get { return this.m_ShowUpgradeFirmwarePopUp; }
            set
            {
                this.m_ShowUpgradeFirmwarePopUp = value;
                base.RaisePropertyChanged("ShowUpgradeFirmwarePopUp");
            }
        }

        private string m_UpgradeFirmwareContent;

        /// <summary>
        /// Message chosen by SetUpgradeFirmwarePopUpContent, depending on whether the deprecation
        /// date has passed.
        /// </summary>
        public string UpgradeFirmwareContent
        {
            get { return this.m_UpgradeFirmwareContent; }
            set
            {
                this.m_UpgradeFirmwareContent = value;
                base.RaisePropertyChanged("UpgradeFirmwareContent");
            }
        }

        private string m_UpgradeFirmwareCancelText;

        /// <summary>
        /// Either the Cancel text or the Later text, picked together with UpgradeFirmwareContent.
        /// </summary>
        public string UpgradeFirmwareCancelText
        {
            get { return this.m_UpgradeFirmwareCancelText; }
            set
            {
                this.m_UpgradeFirmwareCancelText = value;
                base.RaisePropertyChanged("UpgradeFirmwareCancelText");
            }
        }

        private HBusCommunicator m_HBusCommunicator;

        public HBusCommunicator HBusCommunicator
        {
            // Built on first access around the injected RemoteCommunicator, so it must not be read
            // before injection. The single instance keeps the event handlers attached by
            // InitiateRemotesSync.
            get { return this.m_HBusCommunicator ?? (this.m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }

        private bool m_ShowEOLAlertPopup;

        public bool ShowEOLAlertPopup
        {
            get { return m_ShowEOLAlertPopup; }
            set { m_ShowEOLAlertPopup = value;
            base.RaisePropertyChanged("ShowEOLAlertPopup");
            }
        }

        /// <summary>
        /// A new client is created on each ShowEOLPopup call, each with its own completion handler.
        /// </summary>
        private System.Net.WebClient m_eol_Client;

        private string m_EOLContent;
        private SupportPolicy _currentSupportPolicy;

        public string EOLContent
        {
            get { return m_EOLContent; }
            set { m_EOLContent = value;
            base.RaisePropertyChanged("EOLContent");
            }
        }

        #endregion

        #region ViewModel Methods

        /// <summary>
        /// Occurs when this view becomes active.
        /// </summary>
        protected override void Activated()
        {
            // After a firmware upgrade, clears the legacy-version flag and goes straight on to the
            // Dashboard with the popup interaction state. None of the resets below run in that
            // case.
            if (this.State.Interaction.GetState<bool>("ReturnFromFirmwareUpgrade"))
            {
                GlobalState.SetValue("/martiniWeb/FramewareVersionIs312OrLess", false);
                Navigate("Dashboard", GetInteractionStateForDashboard());
            }
            else
            {
                // Clear the global mooseheadupgrade flag that is set during the Add a remote process. Once remote is being added, we are no longer doing a harmony link upgrade
                GlobalState.SetValue("martiniWeb/IsMooseHeadUpgradeFlow", false);
                // Clears the flow flags and per-service authorization flags that other setup flows
                // may have left, so the gallery always starts from a neutral state.
                GlobalState.SetValue("martiniWeb/AddNestFlow", false);
                GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
                GlobalState.SetValue<Device>("temp/DashboardSelectedDevice", null);
                GlobalState.SetValue("/temp/forceToWifi", WifiSetupRecoveryState.NotInRecovery);
                GlobalState.SetValue<bool>("/martiniWeb/NestAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/HueAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/SmartThingsAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/LutronAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/HoneywellAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/PEQAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/RheemAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/AugustAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/LifxAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/WemoAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/InsteonAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/QiviconAuthorized", false);
                GlobalState.SetValue<bool>("/martiniWeb/EcobeeAuthorized", false);
                GlobalState.SetValue("martiniWeb/PreviewDiscoveryConnectStatus", string.Empty);


                // SubscribeEvents unsubscribes first, so activating again does not register the
                // household handler twice.
                this.SubscribeEvents();

                UpdateGlobalStateValues();

                // Must run while GlobalState.Account is non-null, because it iterates that
                // account's devices.
                PruneStateOfHealedMultiCodeDevices();

                // These busy indicators are hidden later by UpdateSettings or by
                // LoginController_LoginCompleted.
                UIHelper.UpdateUIRootBusyStatus(LoadStatusLevel.Start);
                UIStateHelper.ShowTopMostBusy();

                // The flag is cleared before the request so the reload happens only once. Busy is
                // hidden on login completion. If a HouseholdRetreivedMessage is published, the
                // subscription above calls UpdateSettings.
                if(GlobalState.GetValue<bool>("/martiniWeb/isHouseholdRetrieveRequired"))
                {
                    GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", false);
                    this.LoginController.LoginCompleted += this.LoginController_LoginCompleted;
                    this.LoginController.UpdateAccountInfo(true);
                } 
                else
                {
                    UpdateSettings();
                }

                // Detaches before attaching so the unplug handler is attached exactly once,
                // however often the view is activated.
                this.UnHookDSEvents();
                this.HookDSEvents();
                
                // Publishes the injected communicator under a global key so code without injection
                // can reach it.
                GlobalState.SetValue<IRemoteCommunicator>("/martiniweb/rcommreference", this.RemoteCommunicator);
                GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.None);
                GlobalState.RemoteLanguage = null;
                GlobalState.SetValue<string>("martiniWeb/SyncView", null);

                // Installer credentials: open the requested remote.
                if (GlobalState.InstallerAuthorizeResponse != null && !GlobalState.GetValue<bool>("/martiniweb/InstallerDashboardLaunched") && !ShowLatestSLAPopup())
                {
                    // Reached only when ShowLatestSLAPopup returned false. If it opened the
                    // license popup instead, the same routing runs later in
                    // UpdateAccountPropertiesCompleted. Setting the flag first makes this routing
                    // happen once.
                    GlobalState.SetValue("/martiniweb/InstallerDashboardLaunched", true);
                    // An email without an account id starts the add-remote flow. An email with an
                    // account id opens that account directly. Without an email, nothing happens.
                    if (!string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.email) && string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.account_id))
                    {
                        HandleAddRemoteClick();
                    }
                    else if (!string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.email) && !string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.account_id))
                    {
                        // Matches by the string form of the numeric id, so an account_id of
                        // "12345" matches the account whose Id.Value prints as 12345. No match
                        // does nothing.
                        var account = GlobalState.Accounts.FirstOrDefault(acc => acc.Id != null && acc.Id.Value.ToString() == GlobalState.InstallerAuthorizeResponse.account_id);

                        if (account != null)
                        {
                            this.Remote_Selected(account);
                        }
                    }
                }
                if(GlobalState.GetValue<bool>("temp/HasOneAccountInNewUserState") == true)
                {
                    // True when there is no current account or active remote. Otherwise true
                    // unless the active remote's skin appears in DiscontinuedProducts.
                    hasOneAccountInNewUserState = (GlobalState.Account == null || GlobalState.Account.ActiveRemote == null) ? true : !GlobalState.DiscontinuedProducts.Any(x => x.SkinId == GlobalState.Account.ActiveRemote.SkinId);
                }
                else
                {
                    hasOneAccountInNewUserState = false;
                }
            }
        }

        private void LoginController_LoginCompleted(object sender, Library.Common.EventArgs<LoginCompletedResult> e)
        {
            // Detaches itself so the handler runs once for each UpdateAccountInfo request that
            // attached it.
            this.LoginController.LoginCompleted -= this.LoginController_LoginCompleted;
            UIStateHelper.HideBusy();
            UIStateHelper.HideTopMostBusy();
        }

        /// <summary>
        /// Resets the state of multi-code devices whose setup has since been healed.
        /// </summary>
        private static void PruneStateOfHealedMultiCodeDevices()
        {
            // A device with State other than 2, SetupState 3 and HealedSetupState 1 gets State 1
            // and SetupState 1. For example, State 1 with SetupState 3 and Healed 1 is reset,
            // while State 2 is left unchanged.
            foreach (var dev in GlobalState.Account.Devices)
            {
                if (dev.State != 2 && dev.SetupState == 3 && dev.HealedSetupState == 1)
                {
                    dev.State = 1; dev.SetupState = 1;
                }
            }
        }

        /// <summary>
        /// Paired with UnHookDSEvents; Activated calls the two in that order.
        /// </summary>
        private void HookDSEvents()
        {
            this.RemoteCommunicator.UnitUnPlugged += this.RemoteCommunicator_UnitUnPlugged;
        }

        private void UnHookDSEvents()
        {
            this.RemoteCommunicator.UnitUnPlugged -= this.RemoteCommunicator_UnitUnPlugged;
        }

        /// <summary>
        /// An unplugged unit clears the sync-conflict and just-synced marks on every stored remote
        /// state.
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            this.ResetRemotesStateInfo();
        }

        /// <summary>
        /// Occurs when this view loses focus and is no longer active.
        /// </summary>
        protected override void Deactivated()
        {
            // Removes the message subscription and the unplug handler so a hidden gallery no
            // longer reacts to them.
            this.UnSubscribeEvents();
            this.UnHookDSEvents();
            base.Deactivated();
        }

        /// <summary>
        /// Clears the pairing, stream, upgrade and automation state a previous flow may have left,
        /// then starts new-user setup. Activated also calls it for installer sessions that have no
        /// account id.
        /// </summary>
        public void HandleAddRemoteClick()
        {
            // Several of these keys are also reset in Remote_Selected. The two paths reset
            // overlapping sets of state before leaving the gallery.
            GlobalState.SetValue("/temp/hcRelogin", false);
            base.SetStateValue<UserWirelessInfo>(StateType.GlobalState, "/martiniWeb/userWirelessInfo", null);
            GlobalState.SetValue<bool>("/martiniWeb/account/IsReturningUserAddingRemote", true);
            GlobalState.SetValue("/martiniweb/syncProgressCompleted", false);
            GlobalState.SetValue<bool>("martiniWeb/WifiConnected", false);
            GlobalState.SetValue<string>("/martiniWeb/automationConfigResponse", null);
            GlobalState.SetValue<bool>("/martiniWeb/streamUser", false);
            GlobalState.SetValue<string>("/martiniWeb/streamName", string.Empty);
            GlobalState.SetValue<bool>("/martiniWeb/previewStreamAvailable", false);
            GlobalState.GlobalRemoteOriginalProductIdentifier = string.Empty;

            // start a new dictionary of scanned devices with zigbee/zwave/IP capabilities
            GlobalState.AccountAppDevicesWithFeatures = new Dictionary<DeviceId, ObservableCollection<DeviceFeature>>();
            GlobalState.InConnectHubForFWUpdateMode = false;
            GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.NotSet;
            GlobalState.CurrentRemoteProduct = null;
            GlobalState.RecommendedProduct = null;
            GlobalState.IsNewUserWithTouchTypePairing = false;
            GlobalState.SupportedCapabilityInPairing = -1;
            
            GlobalState.HomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.NonSupportedHomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.ZigbeeZWaveHomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.CurrentAutomationConfigData = new AutomationConfigData();

            Navigate("newUserSetup");
        }

        /// <summary>
        /// Returns true only when it opens the popup. That needs a non-empty Remotes list, a stored
        /// remote context whose latest agreement is not accepted, and at least one active remote
        /// with Mode above 0. For example, an active Mode 3 remote with LatestSLAAccepted false
        /// opens it; only Mode 0 remotes do not.
        /// </summary>
        public bool ShowLatestSLAPopup()
        {
            var rc = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
            if (Remotes != null && Remotes.Count > 0 && rc != null && !rc.LatestSLAAccepted)
            {
                if (Remotes.Any(x => x.IsActiveRemote && x.Mode > 0))
                {
                    this.IsUpdateSlaPopupOpen = true;
                    return true;
                }
            }
            return false;
        }

        public void HandleUpdateSlaAccept()
        {
            UIStateHelper.ShowBusy();
            // The UTC timestamp is stored on the account properties before the update is sent.
            // UpdateAccountPropertiesCompleted continues the chain.
            GlobalState.Account.Properties.LatestSLAAcceptedDate = DateTime.UtcNow;
            this.AccountManager.UpdateAccountPropertiesAsync(GlobalState.Account.Id, GlobalState.Account.Properties, this.UpdateAccountPropertiesCompleted, null);
        }

        /// <summary>
        /// Clears the new-user marker and tells the next page, through interaction state, that it
        /// was reached from the gallery.
        /// </summary>
        public void HandleContinueRemoteSetup()
        {
            GlobalState.SetValue("temp/HasOneAccountInNewUserState", false);
            IState state = StateFactory.GetStateInstance(StateType.InteractionState);
            state.SetState("temp/FromRemoteGallery", true);
            Navigate("continueSetup", state);
        }

        public void HandleDeleteCurrentRemote()
        {
            this.ShowRemoveRemoteConfirmationPopup = true;
        }

        /// <summary>
        /// The account id is passed both as the target and as the user state; RemoveAccountDetails
        /// reads it back from data.UserState.
        /// </summary>
        public void HandleConfirmDeleteCurrentRemote()
        {
            GlobalState.SetValue("temp/HasOneAccountInNewUserState", false);
            this.ShowRemoveRemoteConfirmationPopup = false;
            UIStateHelper.ShowBusy();
            AccountManager.RemoveAccountFromHousehold(GlobalState.Account.Id, RemoveAccountCallback, GlobalState.Account.Id);
        }

        /// <summary>
        /// Closes the confirmation without removing anything and hides the remote-button overlay.
        /// </summary>
        public void HandleSkipDeleteCurrentRemote()
        {
            this.ShowRemoveRemoteConfirmationPopup = false;
            this.ShowRemoteBtnOverlay = false;
        }

        /// <summary>
        /// The email is added only when there is a current account and DataConsent is set. The
        /// warranty flag is always added.
        /// </summary>
        private JObject GetLogObjectForHarmonyLinkRetirePopUp()
        {
            JObject jObject = new JObject();
            if (GlobalState.Account != null && GlobalState.DataConsent)
            {
                jObject.Add(new JProperty("Email :", GlobalState.Account.Email));
            }
            bool isProductUnderWarranty = GlobalState.IsProductUnderWarranty(GlobalState.Account);
            jObject.Add(new JProperty("Is the Product Under Warranty :", isProductUnderWarranty));

            return jObject;

        }

        /// <summary>
        /// Logs the choice, then hands over to the normal removal confirmation instead of deleting
        /// directly.
        /// </summary>
        public void HandleSHA1RetiredAlert_DeleteRemoteClick()
        {
            this.ShowSHA1RetiredAlertPopUp = false;
            var jObject = GetLogObjectForHarmonyLinkRetirePopUp();
            RestPlatformCommunicator.SubmitSetupEvent("Alert shown for existing Harmony Link in Gallery and remote delete triggerred", "setup", jObject);
            this.ShowRemoveRemoteConfirmationPopup = true;
        }

        public void HandleSHA1Retired_AlertCloseClick()
        {
            var jObject = GetLogObjectForHarmonyLinkRetirePopUp();
            RestPlatformCommunicator.SubmitSetupEvent("Alert shown for existing Harmony Link in Gallery and alert closed", "setup", jObject);
            this.ShowSHA1RetiredAlertPopUp = false;
        }

        /// <summary>
        /// Callback which is invoked when remove account is completed.
        /// </summary>
        private void RemoveAccountCallback(bool success, ResponseData data)
        {
            // Either way the account leaves the local list first. When the active-remote kind
            // check passes and an activity is the tuning default, the profile controller round
            // trip must finish before the gallery refreshes and busy is hidden.
            if (GlobalState.IsActiveRemoteHarmonyTouch() && GlobalState.Account.Activities.Any(a => a.IsTuningDefault == true))
            {
                RemoveAccountDetails(data);

                // Kept in a field so both profile callbacks can detach their handlers from the
                // same instance.
                profileController = (FavoriteProfileController)ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));

                //wire up event to get callback after profile controller completes the request
                profileController.OnUserProfileGetCompleted += profileController_OnUserProfileGetCompleted;
                profileController.GetUserProfile();
            }
            else
            {
                RemoveAccountDetails(data);

                RefreshRemoteGallery();

                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Re-navigates to the gallery itself. Unsubscribing here matters because the new
        /// activation subscribes again.
        /// </summary>
        private void RefreshRemoteGallery()
        {
            // Clears the sync-conflict marks on the active remote state so the next remote chosen
            // starts with fresh conflict handling.
            if (GlobalState.ActiveRemoteStateInfo != null)
            {
                GlobalState.ActiveRemoteStateInfo.SyncConflictHandled = false;
                GlobalState.ActiveRemoteStateInfo.SyncConflictCancelled = false;
            }

            base.SetStateValue<UserWirelessInfo>(StateType.GlobalState, "/martiniWeb/userWirelessInfo", null);
            GlobalState.SetValue("martiniWeb/PreviewDiscoveryFlow", false);
            GlobalState.SetValue("martiniWeb/PreviewDiscoveryConnectStatus", string.Empty);
            this.UnSubscribeEvents();
            this.UnHookDSEvents();

            if (GlobalState.DevicesFixedInActiveSession != null)
            {
                GlobalState.DevicesFixedInActiveSession.Clear();
            }
            Navigate("RemoteGallery");
        }

        /// <summary>
        /// Requires data.UserState to be the AccountId of an account still in GlobalState.Accounts;
        /// First throws when no account matches. The same collection is written back and an
        /// AccountListUpdatedMessage is published for other listeners.
        /// </summary>
        private static void RemoveAccountDetails(ResponseData data)
        {
            // Remove deleted account from account list in state for all remote gallery views
            ICollection<Account> accounts = GlobalState.Accounts;
            AccountId removedAccountId = data.UserState as AccountId;

            var accountToRemove = GlobalState.Accounts.Where(a => a.Id.Value == removedAccountId.Value).First();
            

            accounts.Remove(accountToRemove);
            GlobalState.Accounts = accounts;
            Library.Common.Messenger.Publish(new Library.Models.Messages.AccountListUpdatedMessage());
        }

        /// <summary>
        /// Skipped entirely in impersonated sessions. Otherwise it sends the event name with a
        /// typeOfMessage field.
        /// </summary>
        private void LogAnalytics(string name, string type)
        {
            if (GlobalState.GetValue<bool>("IsImpersonated")) return;

            JObject eventObj = new JObject();
            eventObj.Add(new JProperty("typeOfMessage", type));

            RestPlatformCommunicator.SubmitSetupEvent(name, "setup", eventObj);
        }

        /// <summary>
        /// If the controller has a selected device, the profile is updated and the refresh waits
        /// for the update callback. Otherwise the gallery refreshes now.
        /// </summary>
        void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            //unwire from Get profile completed event
            profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;

            //now attach to update profile completed
            if (this.profileController.m_SelectedDevice != null)
            {
                profileController.OnProfileUpdateCompleted += profileController_OnProfileUpdateCompleted;
                profileController.UpdateUserProfile();//now call update with that profile
            }
            else
            {
                RefreshRemoteGallery();

                UIStateHelper.HideBusy();
            }
        }

        void profileController_OnProfileUpdateCompleted(object sender, EventArgs e)
        {
            // The refresh and busy hiding are posted to the UI dispatcher, because they touch
            // navigation and bound state.
            Deployment.Current.Dispatcher.BeginInvoke(() => { RefreshRemoteGallery();   UIStateHelper.HideBusy(); });
        }

        /// <summary>
        /// On success the remote context is marked accepted. Installer sessions then repeat the
        /// routing that Activated skipped, and sessions with a sign-in response go on to request a
        /// cloud token. On failure the popup simply closes.
        /// </summary>
        protected void UpdateAccountPropertiesCompleted(ResponseData response)
        {
            UIStateHelper.HideBusy();

            if (response != null && response.Error == null && !response.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.AccountManager_UpdateAccountProperties, UserEventType.SUCCESS, TargetType.Account, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel: UpdateAccountPropertiesCompleted" });
                // Assumes the remote context that ShowLatestSLAPopup checked is still stored; a
                // missing entry would throw here.
                GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").LatestSLAAccepted = true;
                // In installer sessions the popup closes here. In the sign-in branch it stays open
                // until the sync chain ends.
                if (GlobalState.InstallerAuthorizeResponse != null)
                {
                    IsUpdateSlaPopupOpen = false;
                    if (GlobalState.InstallerAuthorizeResponse != null && !GlobalState.GetValue<bool>("/martiniweb/InstallerDashboardLaunched"))
                    {
                        GlobalState.SetValue("/martiniweb/InstallerDashboardLaunched", true);
                        if (!string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.email) &&
                            string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.account_id))
                        {
                            HandleAddRemoteClick();
                        }
                        else if (!string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.email) && !string.IsNullOrEmpty(GlobalState.InstallerAuthorizeResponse.account_id))
                        {
                            var account =
                                    GlobalState.Accounts.FirstOrDefault(
                                        acc =>
                                        acc.Id != null && acc.Id.Value.ToString() == GlobalState.InstallerAuthorizeResponse.account_id);
                            if (account != null)
                            {
                                this.Remote_Selected(account);
                            }
                        }
                    }
                }
                else if (GlobalState.LIPSignInResponse != null)
                {
                    // all values have been updated successfuly..
                    // now we can get the Token for the Remote.
                    GetAccessPolicy(null);
                }
                
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.AccountManager_UpdateAccountProperties, UserEventType.SUCCESS, TargetType.UserAccount, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel: UpdateAccountPropertiesCompleted failed" }, new NameValuePair { Name = "Response Exception", Value = response != null && response.Error != null ? response.Error.ToString() : string.Empty });
                IsUpdateSlaPopupOpen = false;
            }
        }

        /// <summary>
        /// Looks up the CloudApi/token service address, which stays empty if discovery lacks it. It
        /// then posts a password grant for local and remote scope, carrying the client id, the host
        /// part of the discovery service address, and the id and access tokens from the sign-in
        /// response. The callback travels as user state to GetAccessPolicyCompleted.
        /// </summary>
        public void GetAccessPolicy(Action callback)
        {
            UIStateHelper.ShowBusy();
            string relativeCallingUri = "CloudApi/token";
            ServiceDescription service;
            string uriForCommandPolicy = string.Empty;
            if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(relativeCallingUri, out service))
            {
                uriForCommandPolicy = service.Address.ToString();
            }
            ClientSideLogger.Log(TargetOperation.ServiceAddress_Discovered, UserEventType.SUCCESS, TargetType.AuthenticationSignInRest, SubType.Request, new NameValuePair { Name = "RemoteGalleryViewModel: GetAccessPolicy", Value = uriForCommandPolicy });

            // Only the host part of the discovery address is sent as the domain. An invalid or
            // missing address makes the Uri constructor throw.
            var host = new Uri(GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress")).Host;
            var clientId = GlobalState.GetValue<string>("martiniweb/CloudCliendId");
            JObject getPolicyRequest = new JObject();
            getPolicyRequest.Add(new JProperty("scope", "local,remote"));
            getPolicyRequest.Add(new JProperty("client_id", clientId));
            getPolicyRequest.Add(new JProperty("calbelia_domain", host));
            getPolicyRequest.Add(new JProperty("grant_type", "password"));
            getPolicyRequest.Add(new JProperty("id_token", GlobalState.LIPSignInResponse.id_token));
            getPolicyRequest.Add(new JProperty("access_token", GlobalState.LIPSignInResponse.access_token));
            this.RestPlatformCommunicator.Post(uriForCommandPolicy, string.Empty, getPolicyRequest.ToString(), GetAccessPolicyCompleted, callback);

        }

        /// <summary>
        /// Runs its work on the UI thread. On an OK status it parses the token response, invokes
        /// the callback with true when it is an Action&lt;bool&gt;, and starts the remote sync. Any
        /// other outcome closes the license popup.
        /// </summary>
        private void GetAccessPolicyCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                if (jsonResponseData != null && jsonResponseData.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var callback = jsonResponseData.UserState as Action<bool>;
                    this.lipsignInResponse = JSONParser.JsonToType<LIPSignInResponse>(jsonResponseData.Result.ToString());
                    
                    ClientSideLogger.Log(TargetOperation.ServiceAddress_Discovered, UserEventType.SUCCESS, TargetType.AuthenticationSignInRest, SubType.Request, new NameValuePair { Name = "RemoteGalleryViewModel: GetAccessPolicyCompleted" });
                    if(callback != null)
                    {
                        callback(true);
                    }
                    // Starts only after lipsignInResponse is assigned, because SendRemoteSLASync
                    // reads its refresh token.
                    this.InitiateRemotesSync();
                }
                else if(jsonResponseData != null && jsonResponseData.UserState != null)
                {
                    // Some Failures.
                    ClientSideLogger.Log(TargetOperation.ServiceAddress_Discovered, UserEventType.SUCCESS, TargetType.AuthenticationSignInRest, SubType.Request, new NameValuePair { Name = "RemoteGalleryViewModel: GetAccessPolicyCompleted Failed" });
                    // Reports failure to an Action<bool> callback, if one was passed, before
                    // closing the popup.
                    var callback = jsonResponseData.UserState as Action<bool>;
                    if (callback != null)
                    {
                        callback(false);
                    }
                    this.IsUpdateSlaPopupOpen = false;
                }
                else
                {
                    this.IsUpdateSlaPopupOpen = false;
                }
            });
        }

        /// <summary>
        /// Opens the agreement URL built from the asset path and the two-letter UI language code,
        /// such as "en" or "de".
        /// </summary>
        public void HandleUpdateSlaAgreementClick()
        {
            ExternalBrowserWindowOpener.Open(String.Format(Tasks_Dashboard_Main_RemoteGalleryView.UpdateSlaUrl, GlobalState.GetValue<string>("/martiniWeb/assetPath"), Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));
        }

        public void UpgradeFirmwareLearnMoreClick()
        {
            ExternalBrowserWindowOpener.Open(String.Format(Tasks_Dashboard_Main_RemoteGalleryView.UpgradeFirmwareLearnMoreUrl, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));
        }

        /// <summary>
        /// Queues every remote in Remotes with Mode 3 and syncs them one by one. With none queued,
        /// it clears IsOOH, hides busy and closes the popup.
        /// </summary>
        private void InitiateRemotesSync()
        {
            this.m_Remotes_SLA_UpdateSync = this.Remotes.Where(q => q.Mode == 3).ToObservableCollection();
            if (this.m_Remotes_SLA_UpdateSync != null && this.m_Remotes_SLA_UpdateSync.Count > 0)
            {
                // Handlers are attached on each call to the shared HBusCommunicator; completion
                // and error detach them separately.
                this.HBusCommunicator.OnInitiateHubSyncCompleted += this.hbusCommunicator_OnInitiateHubSyncCompleted;
                this.HBusCommunicator.OnError += this.HBusCommunicator_OnError;
                this.SendRemoteSLASync();
            }
            else
            {
                Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = false;
                UIStateHelper.HideBusy();
                IsUpdateSlaPopupOpen = false;
            }
        }

        /// <summary>
        /// Takes the queue head, switches RemoteCommunicator into IsOOH mode and sets its cloud
        /// URL. An empty queue ends the chain by clearing IsOOH, detaching the completion handler
        /// and closing the popup.
        /// </summary>
        public void SendRemoteSLASync()
        {
            if (this.m_Remotes_SLA_UpdateSync != null && this.m_Remotes_SLA_UpdateSync.Count > 0)
            {
                UIStateHelper.ShowBusy();
                this.m_Current_Remotes_SLA_UpdateSync = this.m_Remotes_SLA_UpdateSync[0];
                Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = true;
                ServiceDescription loginService;
                string cloudeUrl = string.Empty;
                string relativeCallingUri = "CloudApi/login";
                if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(relativeCallingUri, out loginService))
                {
                    cloudeUrl = loginService.Address.ToString();
                }
                // The connect URL is derived from the login service address by replacing its
                // "internal/login" segment with "cloudapi/connect". If the login service is not
                // discovered, the URL stays empty.
                cloudeUrl = cloudeUrl.Replace("internal/login", "cloudapi/connect");
                Engine.RemoteCommunicator.RemoteCommunicator.cloudeUrl = cloudeUrl;
                // Sends the queued remote, the refresh token from the access-policy response, and
                // the numeric argument 3000.
                this.HBusCommunicator.InitiateHubSync(this.m_Current_Remotes_SLA_UpdateSync, this.lipsignInResponse.refresh_token, 3000);
            }
            else
            {
                Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = false;
                this.HBusCommunicator.OnInitiateHubSyncCompleted -= this.hbusCommunicator_OnInitiateHubSyncCompleted;
                UIStateHelper.HideBusy();
                IsUpdateSlaPopupOpen = false;
            }
        }

        /// <summary>
        /// A single error ends the whole queue: the popup closes and IsOOH is cleared. Remotes
        /// still queued are not retried.
        /// </summary>
        private void HBusCommunicator_OnError(object sender, JsonPostResponseEventArgs<JsonPostResponseError> e)
        {
            this.HBusCommunicator.OnError -= this.HBusCommunicator_OnError;
            IsUpdateSlaPopupOpen = false;
            Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = false;
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Removes the finished remote, clears IsOOH and immediately starts the next one, which
        /// sets IsOOH again when one is left. The error code only affects what is logged, so a
        /// failed sync still advances the queue.
        /// </summary>
        private void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.UpdateWebSLA, UserEventType.SUCCESS, TargetType.AuthenticationSignInRest, SubType.Response, new NameValuePair { Name = "comment", Value = "RemoteGalleryViewModel:OnInitiateHubSyncCompleted" });
            UIStateHelper.HideBusy();
            if (this.m_Current_Remotes_SLA_UpdateSync != null && this.m_Remotes_SLA_UpdateSync != null && this.m_Remotes_SLA_UpdateSync.Count > 0)
            {
                this.m_Remotes_SLA_UpdateSync.Remove(this.m_Current_Remotes_SLA_UpdateSync);
            }
            Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = false;
            this.SendRemoteSLASync(); //always check for the next remote
            if (e.ErrorCode != 200)
            {
                ClientSideLogger.Log(TargetOperation.OnHubSyncFailed, UserEventType.SUCCESS, TargetType.AuthenticationSignInRest, SubType.Response, new NameValuePair { Name = "comment", Value = "RemoteGalleryViewModel:OnHubSyncFailed" }, new NameValuePair { Name = "Error", Value = e.ErrorCode.ToString() });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.AddRemote_StartSyncDiscovery, UserEventType.SUCCESS, TargetType.HC, SubType.Request, new NameValuePair { Name = "comment", Value = "RemoteGalleryViewModel: - " + "hbusCommunicator_OnInitiateHubSyncCompleted" }, new NameValuePair { Name = "log", Value = "RemoteId : " + (long)this.m_Current_Remotes_SLA_UpdateSync.Id.Value, IsPiiData = true });
            }
        }

        /// <summary>
        /// Main entry for opening an account. It may stop early three times: for an unsupported
        /// product, while the discontinued-product policy is fetched, or when the OliveEOLDate has
        /// passed. Otherwise it resets flow state, sets the account, requests tokens and settings,
        /// and loads device data, ending in GetHomeAutomationConfig.
        /// </summary>
        public void Remote_Selected(Account account)
        {
            // Unsupported products return before any state changes.
            if (GlobalState.IsUnsupportedProduct(account))
            {
                return;
            }
            // Check if current account remote is an old (legacy/discontinued) remote (such as Ultimate Advantage, Ultimate One)
            // If it is, Get the Support policies for that skin Id.
            if (!DiscontinuedProductSupportPolicyCheckCompleted && (GlobalState.DiscontinuedProducts.Any(x => x.SkinId == account.ActiveRemote.SkinId)))
            {
                // Remembers the account and product, then fetches the skin's support policies.
                // GetSupportPoliciesCompleted re-enters this method with
                // DiscontinuedProductSupportPolicyCheckCompleted set, which lets the second pass
                // continue.
                m_discontinuedProductAccount = account;
                m_discontinuedProduct = GlobalState.DiscontinuedProducts.Where(x => x.SkinId == m_discontinuedProductAccount.ActiveRemote.SkinId).FirstOrDefault();

                UIStateHelper.ShowBusy();
                ProductManger.GetSupportPolicies(m_discontinuedProductAccount.ActiveRemote.SkinId, GetSupportPoliciesCompleted);
                return;
            }
            else
            {
                // On the second pass, or for products that are not discontinued, the stored
                // account, product and flag are cleared so the next selection checks again.
                this.m_discontinuedProduct = null;
                this.m_discontinuedProductAccount = null;
                DiscontinuedProductSupportPolicyCheckCompleted = false;
            }

            // IsOOH is cleared when it or the installer flag is set but the account has no Mode 3
            // remote. Otherwise IsOOH takes the installer flag. For example, installer OOH with a
            // Mode 3 remote keeps it true; a non-installer keeps it false.
            if ((Engine.RemoteCommunicator.RemoteCommunicator.IsOOH  || GlobalState.GetValue<bool>("/martiniweb/InstallerOOH"))
                && !account.Remotes.Any(r => r.Mode == 3))
            {
                Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = false;
            }
            else
            {
                Engine.RemoteCommunicator.RemoteCommunicator.IsOOH = GlobalState.GetValue<bool>("/martiniweb/InstallerOOH");
            }

            // Resets the pairing, scan, mapping, selected-activity and stream state from earlier
            // flows; the stream keys are refilled by GetUserPreviewPreference.
            GlobalState.SetValue("/temp/hcRelogin", false);
            GlobalState.SetValue("temp/replacespriteflow", false);
            base.SetStateValue<UserWirelessInfo>(StateType.GlobalState, "/martiniWeb/userWirelessInfo", null);
            GlobalState.SetValue("martiniweb/scannedHCPairDevices", (List<Device>)null);
            GlobalState.SetValue("martiniweb/scannedHCOAuthDevices", (List<Device>)null);
            GlobalState.SetValue("martiniweb/scannedHEPairDevices", (List<Device>)null);
            GlobalState.SetValue("temp/GuidedAssignModeMapFlow", false);
            GlobalState.SetValue<bool>("/martiniWeb/account/IsReturningUserAddingRemote", false);
            GlobalState.SetValue<string>("/martiniWeb/automationConfigResponse", null);
            GlobalState.SetValue("temp/UserModeMappings", new List<UserModeMappingInfo>());
            GlobalState.SetValue<Activity>("/temp/selectedActivity", null);
            GlobalState.SetValue("/martiniWeb/streamUser", false);
            GlobalState.SetValue("/martiniWeb/streamName", string.Empty);
            GlobalState.SetValue<bool>("/martiniWeb/previewStreamAvailable", false);
            GlobalState.RecommendedProduct = null;
            GlobalState.IsNewUserWithTouchTypePairing = false;
            
            // Shown here and hidden by the OliveEOL branch, or later by the navigation and busy
            // handling further down the chain.
            UIStateHelper.ShowBusy();
            GlobalState.HomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.NonSupportedHomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.ZigbeeZWaveHomeAutomationDevices = new ObservableCollection<Device>();
            GlobalState.CurrentAutomationConfigData = new AutomationConfigData();

            // start a new dictionary of scanned devices with zigbee/zwave/IP capabilities
            GlobalState.AccountAppDevicesWithFeatures = new Dictionary<DeviceId, ObservableCollection<DeviceFeature>>();
            // Must precede everything below that reads GlobalState.Account, GlobalState.Product or
            // the active remote.
            this.SetAccount(account);

            // DateTime.MinValue means no date is stored. The alert only appears for an
            // IsOliveRemoteAccount account on or after the stored date.
            var livePreviewDeviceAccess = GlobalState.GetValue<DateTime>("/martiniWeb/OliveEOLDate");
            if (GlobalState.IsOliveRemoteAccount(account) && livePreviewDeviceAccess != DateTime.MinValue
                && DateTime.Now.Date >= livePreviewDeviceAccess)
            {
                // Formats the date as abbreviated month, day without padding and four-digit year
                // before placing it in the alert text.
                var date = livePreviewDeviceAccess.ToString("MMM d, yyyy");
                this.OliveEOLLinkWontWork = string.Format(CultureInfo.CurrentCulture, Tasks_Dashboard_Main_RemoteGalleryView.OliveEOLLinkWontWork, date);
                UIStateHelper.HideBusy();
                // Returns before the token request, device loading and navigation, so the user
                // stays on the gallery while the alert is open.
                this.ShowSHA1RetiredAlertPopUp = true;
                return;
            }

            // The result is stored under /martiniweb/AuthToken by
            // GetAuthenticatedUserAuthTokenCompleted, which writes an empty string on failure.
            GetAuthenticatedUserAuthToken();

            // Needs DevicesFixedInActiveSession to be non-null here, unlike RefreshRemoteGallery,
            // which checks it first.
            GlobalState.DevicesFixedInActiveSession.Clear();
            GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.None);
            GlobalState.RemoteLanguage = null;
            GlobalState.SetValue<string>("martiniWeb/SyncView", null);
            GlobalState.SetValue("/martiniWeb/IsDeviceFlowFromSync", false);
            GlobalState.SetValue<bool>("martiniWeb/WifiConnected", false);
            GlobalState.SetValue("/martiniWeb/isRemoteJustSelected", true);
            GlobalState.SetValue("temp/ispairedhub", false);
            GlobalState.SetValue("/martiniWeb/isprovisionedhub", false);
            GlobalState.IsCosmoUpgradedRMARemote = false;
            GlobalState.IsFirmwareUpdateRequired = false;
            GlobalState.IsRemoteDisconnected = false;
            GlobalState.SetValue<bool>("martiniWeb/IsIpDeviceScanFlowFromScanNowPopup", false);
            // IP Scan flow related state reset.
            GlobalState.SetValue<bool>("martiniWeb/IsIpDevicesScanFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsZDevicesScanFlow", false);

            GlobalState.GlobalRemoteOriginalProductIdentifier = string.Empty;
            GlobalState.InConnectHubForFWUpdateMode = false;
            GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.NotSet;
            GlobalState.CurrentRemoteProduct = null;
            GlobalState.SupportedCapabilityInPairing = -1;
            GlobalState.IsDiscontinuedProductExpandedShown = false;

            // Asks LoginController to refresh the remotes list for the account that SetAccount
            // just made current.
            this.LoginController.UpdateRemotes();

            // Copies the account's original product identifier onto the current product, which
            // SetAccount may have just replaced.
            if(GlobalState.Product != null && GlobalState.Account != null)
            {
                GlobalState.Product.OriginalProductIdentifier = GlobalState.Account.OriginalProductIdentifier;
            }          

            GlobalState.SetValue<bool>("/martiniweb/syncProgressCompleted", false);
            GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
            GlobalState.SetValue<bool>("martiniWeb/IsPairController", false);

            // Posted to the dispatcher, and only for the two remote kinds it checks. The settings
            // are handled in GetRemoteSettingsCompleted.
            Calbelia.Harmony.Web.Library.Common.SmartDispatcher.BeginInvoke(() =>
            {
                // Customizable background is supported by HTP or Molson..
                if (GlobalState.IsHarmonyTouchPlus() || GlobalState.IsActiveRemoteMolson())
                {
                    UserAccountDirector.GetRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id, this.GetRemoteSettingsCompleted, null);
                }
            });

            // For Preview discovery, If the selected User account remote skin does not support preview, No need of calling deeplink data.
            if (GlobalState.Product != null)
            {
                // Preview-stream status is requested only for products with one of the two
                // IR_Blaster_RF capabilities.
                if (GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v2)
                    || GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v1))
                {
                    GetUserPreviewPreference();
                }
            }

            // The sequence is lazy, so each Count and First call below filters the account's
            // devices again.
            var devicesWithMetadataNull = this.GetValidDevices(account);
            if ((devicesWithMetadataNull.Count() != 0) && (devicesWithMetadataNull.First().Manufacturer == null)) // We are checking only the first element because GetHouseHoldForAccount returns Manufacuterer in Devices property ! while GetDevice gets Manufacturer in Metadata property.
            {
                // This account has devices and no metadata properties.

                // Call GetHousehold for this account, to get the Metadata for those devices.
                LoginController.LoadDeviceData(account, new Action(GetHomeAutomationConfig));
            }
            else if (devicesWithMetadataNull.Count() == 0)
            {
                // This account does not have any devices.

                // Call GetHousehold for this account, to get the Devices with Metadata for those devices.
                LoginController.LoadDeviceData(account, new Action(GetHomeAutomationConfig));
            }
            else // This account has devices and Metadatas..
            {
                // Device data is already complete, so the config is fetched without reloading the
                // household.
                GetHomeAutomationConfig();
            }
            // Fetches the mode mappings for this remote kind; Remote_Selected reset
            // temp/UserModeMappings to an empty list above.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                GetModeMappings();
            }
        }

        /// <summary>
        /// The work is posted to the UI thread. An EOLDate on or before now marks the product
        /// unsupported and shows the EOL popup; an empty or blank date counts as supported. When
        /// supported, it sets the completion flag and calls Remote_Selected again with the stored
        /// account.
        /// </summary>
        public void GetSupportPoliciesCompleted(SupportPolicy supportPolicy, ResponseData responseData)
        {
            Calbelia.Harmony.Web.Library.Common.SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                bool isSupported = true;

                // ParseExact needs the exact "MMM dd, yyyy" pattern with invariant month names,
                // such as a three-letter month, a two-digit day and a four-digit year. Any other
                // non-blank format throws.
                if (!string.IsNullOrWhiteSpace(supportPolicy.EOLDate) && DateTime.ParseExact(supportPolicy.EOLDate, "MMM dd, yyyy", System.Globalization.CultureInfo.InvariantCulture) <= DateTime.Now)
                {
                    isSupported = false;
                }

                if (isSupported)
                {
                    this.DiscontinuedProductSupportPolicyCheckCompleted = true;
                    this.Remote_Selected(m_discontinuedProductAccount);
                }
                else
                {
                    ShowEOLPopup(supportPolicy);
                }
            });
        }

        /// <summary>
        /// Stores the policy for the download callback, builds the message URL and starts an
        /// asynchronous download. It also logs an analytics event named after the discontinued
        /// product.
        /// </summary>
        public void ShowEOLPopup(SupportPolicy supportPolicy)
        {
            _currentSupportPolicy = supportPolicy;

            #region download "Eol messaging" popup content
            string uriOfRestServices = "AppCompatability/DeLinkMessage";
            ServiceDescription eolMsgServices;
            string relativeURLOfEOLMsgServices = string.Empty;

            if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(uriOfRestServices, out eolMsgServices))
            {
                relativeURLOfEOLMsgServices = eolMsgServices.Address.ToString();
            }

            // The service address alone is only a base; the product's bucket path is appended to
            // form the full message location.
            relativeURLOfEOLMsgServices += m_discontinuedProduct.S3BucketPath_device_eol;
            // A fresh GUID in the query string makes each request URL distinct, so a cached
            // earlier response is not matched.
            relativeURLOfEOLMsgServices = relativeURLOfEOLMsgServices + "?guid=" + Guid.NewGuid();

            m_eol_Client = new System.Net.WebClient();
            m_eol_Client.DownloadStringCompleted += m_eol_Client_DownloadStringCompleted;
            m_eol_Client.DownloadStringAsync(new Uri(relativeURLOfEOLMsgServices));

            LogAnalytics(m_discontinuedProduct.LogName,"Existing User EOL");
            #endregion
        }

        /// <summary>
        /// A failed or empty download leaves an empty string. The popup still opens, with only
        /// whatever the token replacement produced.
        /// </summary>
        void m_eol_Client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {

            string stringData = string.Empty;
            if (e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                stringData = e.Result.ToString();
            }

            // Replaces the @date token with the policy's EOLDate, or with nothing when it is null,
            // and the @ccurl token with the product's MoreInfoUrl.
            stringData = stringData.Replace("@date", this._currentSupportPolicy.EOLDate != null ? this._currentSupportPolicy.EOLDate : "").Replace("@ccurl", m_discontinuedProduct.MoreInfoUrl);
            EOLContent = stringData;
            ShowEOLAlertPopup = true;
        }


        /// <summary>
        /// Removes the account stored by Remote_Selected, not GlobalState.Account, and reuses
        /// RemoveAccountCallback for the refresh.
        /// </summary>
        public void HandleEOL_DeleteClick()
        {
            this.ShowEOLAlertPopup = false;
            UIStateHelper.ShowBusy();
            AccountManager.RemoveAccountFromHousehold(m_discontinuedProductAccount.Id, RemoveAccountCallback, m_discontinuedProductAccount.Id);
        }

        public void HandleEOL_OkClick()
        {
            this.ShowEOLAlertPopup = false;
        }

        /// <summary>
        /// Opens the product's customer care URL, passed through String.Format with no arguments.
        /// </summary>
        public void HandleEOLAlertContentClick()
        {
            ExternalBrowserWindowOpener.Open(String.Format(m_discontinuedProduct.HarmonyCustomerCareUrl));
        }
        #region Deprecate TLS upgrade
        /// <summary>
        /// Builds the firmware-version URI, then sends a GET with the SUS key header through the
        /// client HTTP stack. GetRemoteFirmwareVersion_Completed continues. If building or sending
        /// throws, the error is only logged and the completion never runs.
        /// </summary>
        private void GetRemoteFirmwareVersion()
        {
            try
            {
                // Shares the lazily created manager with GetUserPreviewPreference.
                if (remoteUpdateManger == null)
                {
                    remoteUpdateManger = new RemoteUpdateManager(this.RemoteCommunicator, null,
                                                                    this.RemoteManager, null, null);
                }
                string remoteFirmwareVersionURI = remoteUpdateManger.GetRemoteFirmwareVersionURI();
                HttpWebRequest httpRequest = (HttpWebRequest)System.Net.Browser.WebRequestCreator.ClientHttp.Create(new Uri(remoteFirmwareVersionURI));
                httpRequest.Headers["Calbelia-SUS-Key"] = "<SUS_API_KEY>";
                httpRequest.Method = "GET";
                httpRequest.BeginGetResponse(
                    new AsyncCallback(GetRemoteFirmwareVersion_Completed), httpRequest);
            }
            catch (Exception ex)
            {
                ClientSideLogger.LogException(TargetOperation.Logging_Exception, UserEventType.SUCCESS,
                                                TargetType.Directory, SubType.Response, "RemoteGalleryViewModel", ex);

            }
        }

        /// <summary>
        /// Runs as the callback of the client HTTP stack, so UI work is posted through
        /// SmartDispatcher. Navigation to the Dashboard happens in finally unless a TLS upgrade
        /// check took over, so parse failures and exceptions still navigate.
        /// </summary>
        private void GetRemoteFirmwareVersion_Completed(IAsyncResult asyncResult)
        {
            string responseJsonContent = string.Empty;
            bool navigateToDashboard = true;

            try
            {
                HttpWebRequest request = (HttpWebRequest)asyncResult.AsyncState;
                // Resetting the flag first means it stays false unless the checks below set it.
                GlobalState.SetValue("/martiniWeb/FramewareVersionIs312OrLess", false);
                using (var response = request.EndGetResponse(asyncResult) as HttpWebResponse)
                {
                    using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        responseJsonContent = reader.ReadToEnd();
                    }
                }
                // The converter is expected to return a pair: the current firmware version, then
                // the previous version.
                var firmwareVersions = this.ContentManager.ConvertRemoteFirwareVersion(responseJsonContent);
                if (firmwareVersions != null)
                {
                    string currentVersion = firmwareVersions.Item1;
                    string prevVersion = firmwareVersions.Item2;
                    int major;
                    int minor;
                    int revision;
                    if (TryParseRemoteVersion(currentVersion, out major, out minor, out revision))
                    {
                        if (GlobalState.Product != null)
                        {
                            if (GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v2) || GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v1))
                            {
                                // Matches any current version of major 3 with minor 12 or less, or
                                // any major below 3; for example 3.11.9 matches and 3.13.0 does
                                // not. The flag is set only if the previous version had a major
                                // above 3, for example a current 3.12.1 after a previous 4.x.
                                if (currentVersion == "3.12.1" || major < 3 || (major == 3 && minor <= 12) || (major == 3 && minor == 12 && revision <= 1))
                                {
                                    int prevMajor;
                                    int prevMinor;
                                    int prevRevision;
                                    if (TryParseRemoteVersion(prevVersion, out prevMajor, out prevMinor, out prevRevision))
                                    {
                                        if (prevMajor > 3)
                                        {
                                            GlobalState.SetValue("/martiniWeb/FramewareVersionIs312OrLess", true);
                                        }
                                    }
                                }
                            }
                        }

                        // When an upgrade is required, navigation is suppressed here and decided
                        // by GetRunTimeConfigCompleted.
                        if (IsTlsRelatedFirmwareUpgradeRequired(major, minor, revision))
                        {
                            navigateToDashboard = false;
                            SmartDispatcher.BeginInvoke(() =>
                            {
                                this.DiscoveryManager.GetRunTimeConfig(GetRunTimeConfigCompleted);
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClientSideLogger.LogException(TargetOperation.Logging_Exception, UserEventType.SUCCESS,
                                                TargetType.Directory, SubType.Response, "RemoteGalleryViewModel", ex);
            }
            finally
            {
                if (navigateToDashboard)
                {
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        Navigate("Dashboard", GetInteractionStateForDashboard());
                    });
                }
            }
        }

        /// <summary>
        /// Applies only to an active remote in Mode 3. Versions below 4.14.123 need the upgrade:
        /// 3.9.0, 4.13.999 and 4.14.122 return true, while 4.14.123 and 5.0.0 return false.
        /// </summary>
        private bool IsTlsRelatedFirmwareUpgradeRequired(int currentMajor, int currentMinor, int currentRevision)
        {
            if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == 3)
            {
                if ((currentMajor < 4)
                    || (currentMajor == 4 && currentMinor < 14)
                    || (currentMajor == 4 && currentMinor == 14 && currentRevision < 123))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the "tls 1.1 deprecation date" entry under RuntimeConfig, using a fixed fallback
        /// string when it is absent, and parses it as dd-MM-yyyy. A parsed date fills and opens the
        /// upgrade popup and sets IsFirmwareUpgraded. A parse failure or request error goes to the
        /// Dashboard. Busy is hidden in every case.
        /// </summary>
        private void GetRunTimeConfigCompleted(string jsonResponse, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                if (ex == null)
                {
                    var jToken = JObject.Parse(jsonResponse);
                    var runTimeConfiProps = jToken["RuntimeConfig"];
                    var deprecationDateString = (runTimeConfiProps != null && runTimeConfiProps["tls 1.1 deprecation date"] != null) ?
                                                runTimeConfiProps["tls 1.1 deprecation date"].ToString() : "31-12-2018";
                    // Writes the parsed value straight into the tlsDeprecationDate field, which
                    // the popup content and the cancel handler read later.
                    if (DateTime.TryParseExact(deprecationDateString, "dd-MM-yyyy", null, DateTimeStyles.None, out this.tlsDeprecationDate))
                    {
                        this.SetUpgradeFirmwarePopUpContent();
                        GlobalState.SetValue<bool>("/martiniWeb/IsFirmwareUpgraded", true);
                        this.ShowUpgradeFirmwarePopUp = true;
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.Default, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "Unable to parse TLS deprecation date from RuntimeConfig" }, new NameValuePair { Name = "Decprecation Date", Value = deprecationDateString });
                        Navigate("Dashboard", GetInteractionStateForDashboard());
                    }
                }
                else
                {
                    Navigate("Dashboard", GetInteractionStateForDashboard());
                }
                UIStateHelper.HideBusy();
            });
        }

        /// <summary>
        /// Before the date, the text warns and offers Later; after it, a different text offers
        /// Cancel. The date is written with month names of the current UI culture.
        /// </summary>
        private void SetUpgradeFirmwarePopUpContent()
        {
            var isTlsDepreciationDateReached = DateTime.Now > this.tlsDeprecationDate;

            var productName = GlobalState.Product != null ? GlobalState.Product.DisplayName : string.Empty;
            var culture = Thread.CurrentThread.CurrentUICulture;
            var dateFormat = "MMMM d, yyyy";
            // en-US gets month-first ordering; every other culture gets a day, then the full month
            // name, then the year.
            if (culture.Name != "en-US")
            {
                dateFormat = "d MMMM yyyy";
            }
            var depreciationDate = this.tlsDeprecationDate.ToString(dateFormat, culture);

            if (isTlsDepreciationDateReached)
            {
                this.UpgradeFirmwareContent = string.Format(Tasks_Dashboard_Main_RemoteGalleryView.UpgradeFirmwareContentAfterTLSDepreciation, productName, depreciationDate);
                this.UpgradeFirmwareCancelText = Tasks_Dashboard_Main_RemoteGalleryView.CancelText;
            }
            else
            {
                this.UpgradeFirmwareContent = string.Format(Tasks_Dashboard_Main_RemoteGalleryView.UpgradeFirmwareContentBeforeTLSDepreciation, productName, depreciationDate);
                this.UpgradeFirmwareCancelText = Tasks_Dashboard_Main_RemoteGalleryView.LaterText;
            }
        }

        /// <summary>
        /// Once the deprecation date has passed, cancelling keeps the user on the gallery. Before
        /// that date, it continues to the Dashboard.
        /// </summary>
        public void HandleUpgradeFirmware_CancelClick()
        {
            this.ShowUpgradeFirmwarePopUp = false;
            if (DateTime.Now > this.tlsDeprecationDate)
            {
                return;
            }

            Navigate("Dashboard", GetInteractionStateForDashboard());
        }

        public void HandleUpgradeFirmware_UpdateNowClick()
        {
            this.ShowUpgradeFirmwarePopUp = false;

            // Products with IR_Blaster_RF_v1 go to HubSyncDecision; all others go to remoteSync.
            // Both receive the TLSDeprecatedAndHenceFirmwareUpgrade interaction flag.
            bool isRmaEligible = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v1);

            IState state = StateFactory.GetStateInstance(StateType.InteractionState);
            state.SetState("TLSDeprecatedAndHenceFirmwareUpgrade", true);

            if (isRmaEligible)
            {
                Navigate("HubSyncDecision", state);
            }
            else
            {
                Navigate("remoteSync", state);
            }
        }
        #endregion

        /// <summary>
        /// Returns true for any three-part dotted string, and outputs zeros otherwise. Each part
        /// that fails to parse becomes 0 while the result stays true: "4.15.206" gives 4, 15, 206;
        /// "4.15" gives false; "4.x.1" gives 4, 0, 1 and true.
        /// </summary>
        private bool TryParseRemoteVersion(string version, out int major, out int minor, out int revision)
        {
            bool result = false;
            major = 0;
            minor = 0;
            revision = 0;

            if (!string.IsNullOrEmpty(version))
            {
                var entries = version.Split('.');
                if (entries.Length == 3)
                {
                    int.TryParse(entries[0], out major);
                    int.TryParse(entries[1], out minor);
                    int.TryParse(entries[2], out revision);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs only when there is an active remote whose computed serial contains a hyphen and the
        /// account has an id. It uploads to the SUS stream-status URI, and
        /// webClient_UploadStringCompleted fills the stream keys.
        /// </summary>
        private void GetUserPreviewPreference()
        {
            Remote remote = null;

            remote = GlobalState.ActiveRemote;

            if (remote != null && remote.ComputedProductSerial.Contains("-") && GlobalState.Account.Id != null)
            {
                if (remoteUpdateManger == null)
                {
                    remoteUpdateManger = new RemoteUpdateManager(this.RemoteCommunicator, null,
                                                                    this.RemoteManager, null, null);
                }

                // Builds the URI from the firmware image type, the skin id and the computed
                // serial; the other two arguments are empty strings.
                var curStreamRequest = remoteUpdateManger.GetSUSStreamStatusURI(string.Empty, FirmwareImageType.Firmware, remote.SkinId.ToString(), remote.ComputedProductSerial, string.Empty);

                WebClient webClient = new System.Net.WebClient()
                { Headers = { ["Calbelia-SUS-Key"] = "<SUS_API_KEY>" } };

                webClient.UploadStringCompleted += webClient_UploadStringCompleted;
                webClient.UploadStringAsync(new Uri(curStreamRequest), "POST");
            }
        }

        /// <summary>
        /// Reading e.Result throws when the upload failed, and the catch then resets all three
        /// stream keys. previewMode decides which preview name counts. The user is a stream user
        /// when the current streams contain that name or SUS_NEWUNITS_STREAM, and the stream name
        /// stored is the first current stream.
        /// </summary>
        void webClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            try
            {
                var currentStreamsList = this.ContentManager.ConvertCurrentStreams(e.Result);

                var previewStreamName = GlobalState.GetValue<int>("/martiniWeb/previewMode") <= 20 ? SUS_PREVIEW_STREAM : SUS_PREVIEW_SITE_STREAM;
                GlobalState.SetValue("/martiniWeb/streamUser", (currentStreamsList != null && (currentStreamsList.Contains(previewStreamName) || currentStreamsList.Contains(SUS_NEWUNITS_STREAM))));
                if (GlobalState.GetValue<bool>("/martiniWeb/streamUser"))
                {
                    // Stores the first current stream, which may differ from the name that
                    // matched.
                    GlobalState.SetValue("/martiniWeb/streamName", currentStreamsList.FirstOrDefault());
                }

                var availableStreamsList = this.ContentManager.ConvertAvailableStreams(e.Result);

                // Preview counts as available when either the available or the current list
                // contains the preview name.
                bool is312PreviewAvailable = (availableStreamsList != null && availableStreamsList.Contains(previewStreamName)) || (currentStreamsList != null && currentStreamsList.Contains(previewStreamName));
                GlobalState.SetValue("/martiniWeb/previewStreamAvailable", is312PreviewAvailable);
            }
            catch
            {
                GlobalState.SetValue("/martiniWeb/streamUser", false);
                GlobalState.SetValue("/martiniWeb/streamName", string.Empty);
                GlobalState.SetValue("/martiniWeb/previewStreamAvailable", false);
            }
        }

        /// <summary>
        /// True only when the stream is offered in the available list and not already in the
        /// current list. For example, available ["preview"] with current [] gives true, and current
        /// ["preview"] gives false.
        /// </summary>
        private bool IsStream312Available(List<string> availableStreamList, List<string> currentStreamList, string streamName)
        {
            bool isAvailable = false;

            if (availableStreamList != null && availableStreamList.Contains(streamName))
            {   // Stream is available

                isAvailable = true;
            }
            if (currentStreamList != null && currentStreamList.Contains(streamName))
            {   // This remote has already updated, so should be polling
                isAvailable = false;
            }

            return isAvailable;
        }
        /// <summary>
        /// Calls the user button mapping manager to get the mode mappings.
        /// The results are stored in the GlobalState in GetUserModeMappingsCompleted.
        /// </summary>
        public void GetModeMappings()
        {
            UserButtonMappingManager.GetUserModeMappingsAsync(Convert.ToInt64(GlobalState.Account.Id.Value), GetUserModeMappingsCompleted, null);
        }

        /// <summary>
        /// Stores the retrieved mode mappings in the global state, so other views can use them.
        /// </summary>
        /// <param name="modeMapInfos">the retrieved mode mappings</param>
        /// <param name="data">the response data</param>
        protected void GetUserModeMappingsCompleted(ObservableCollection<UserModeMappingInfo> modeMapInfos, ResponseData data)
        {
            // A null result leaves the empty list that Remote_Selected stored.
            if (modeMapInfos != null)
            {
                GlobalState.SetValue("temp/UserModeMappings", modeMapInfos.ToList());
            }
        }

        /// <summary>
        /// Every navigation to the Dashboard from this view passes this state, which sets the
        /// firmware update popup flag to true.
        /// </summary>
        private IState GetInteractionStateForDashboard()
        {
            StateBase interactionState = new StateBase();
            interactionState.SetState<bool>("martiniWeb/Show312FirmwareUpdatePopUp", true);
            return interactionState;
        }

        /// <summary>
        /// Gets HomeAutomation configuration for the current account.
        /// If the current account has any zwave/zigbee devices, get the HomeAutomationConfig for those devices only.
        /// </summary>
        private void GetHomeAutomationConfig()
        {
            // Get HomeAutomation config for all the zigbee/zwave devices of the current account

            // If and only if the skin technologies support protocols.
            if(GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.SupportsHAProtocols))
            {
                // Posted to the dispatcher. The helper calls GetHomeAutomationConfigCompleted,
                // which continues to NavigateNext.
                Library.Common.SmartDispatcher.BeginInvoke(() =>
                {
                    AutomationConfigHelper.GetHomeAutomationConfigForCurrentAccount(ContentManager, GetHomeAutomationConfigCompleted);
                });
            }
            else
            {
                // Navigate to Dashboard
                NavigateNext();
            }

            
        }


        /// <summary>
        /// This method is called once the GetHomeAutomationConfig is completed and continues the navigation.
        /// </summary>
        /// <param name="updateSuccess"></param>
        public void GetHomeAutomationConfigCompleted(bool updateSuccess)
        {
            // updateSuccess is not checked, so navigation continues whether or not the config
            // update worked.
            ClientSideLogger.Log(TargetOperation.ServiceAddress_Discovered, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel: GetHomeAutomationConfigCompleted" });
            NavigateNext();
        }

        /// <summary>
        /// Last step of the selection chain. Either the firmware-version check decides the
        /// navigation, or the view goes straight to the Dashboard.
        /// </summary>
        private void NavigateNext()
        {
            if (IsRemoteFirmwareVersionRequired())
            {
                GetRemoteFirmwareVersion();
            }
            else
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    Navigate("Dashboard", GetInteractionStateForDashboard());
                });
            }
        }

        /// <summary>
        /// True for products with either IR_Blaster_RF capability, and separately for any active
        /// remote in Mode 3.
        /// </summary>
        private bool IsRemoteFirmwareVersionRequired()
        {
            bool retVal = false;

            if (GlobalState.Product != null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v2) || GlobalState.Product.HasCapability(SupportedCapability.IR_Blaster_RF_v1))
                {
                    retVal = true;
                }
            }

            if (GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == 3)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// One remote kind stores the whole settings object globally. Other kinds read only the
        /// IsWiFiEnabled setting, and that setting must be present or the lookup throws.
        /// </summary>
        protected void GetRemoteSettingsCompleted(RemoteSettings remoteSettings, ResponseData result)
        {
            ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel:GetRemoteSettings" });

            if (remoteSettings != null)
            {
                ObservableCollection<RemoteSetting> settings = remoteSettings.Settings;

                if (settings != null && settings.Count > 0)
                {
                    if (GlobalState.IsActiveRemoteMolson())
                    {
                        GlobalState.RemoteSettings = remoteSettings;
                    }
                    else
                    {
                        string value = settings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED).Values.FirstOrDefault();
                        // Convert.ToBoolean turns a null value into false and accepts "true" or
                        // "false" in any letter case.
                        GlobalState.SetValue<bool>("martiniWeb/WifiConnected", Convert.ToBoolean(value));
                        ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel:GetRemoteSettings --> isWifiConfigured = " + value });
                    }
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetRemoteSettings, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel : GetRemoteSettingsCompleted --> remoteSettings is null..!!!" });
            }
        }

        public void GetAuthenticatedUserAuthToken()
        {
            // Casts the account id to long for the security director call; the completion stores
            // the token globally.
            this.SecurityDirector.GetAuthenticatedUserAuthTokenAsync((long)GlobalState.Account.Id.Value, GetAuthenticatedUserAuthTokenCompleted, null);
        }

        private void GetAuthenticatedUserAuthTokenCompleted(UserAuthTokenResponse authToken, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.GetAccessToken_Authentication_User_Token, UserEventType.SUCCESS, TargetType.HC, SubType.Response, new NameValuePair { Name = "Comment", Value = "RemoteGalleryViewModel: GetAuthenticatedUserAuthTokenCompleted" });
            // An error or cancellation stores an empty string, so later readers see an empty token
            // rather than a stale one.
            if (responseData.Error == null && !responseData.Cancelled)
            {
                GlobalState.SetValue("/martiniweb/AuthToken", authToken.UserAuthToken);
            }
            else{
                GlobalState.SetValue("/martiniweb/AuthToken", string.Empty);
            }
        }

        /// <summary>
        /// Keeps only devices whose State equals the Installed or InUse value.
        /// </summary>
        private IEnumerable<Device> GetValidDevices(Account account)
        {
            return account.Devices.Where(
                d => d.State == (int)DeviceState.Installed ||
                     d.State == (int)DeviceState.InUse);
        }

        #region Event Hanlders

        public void HandleMyAccountClick()
        {
            // Installer sessions cannot open account pages. Users with a sign-in response go to
            // myAccount; all others go to the password page first.
            if (GlobalState.InstallerAuthorizeResponse != null)
            {
                return;
            }

            if (GlobalState.LIPSignInResponse != null)
            {
                Navigate("myAccount");
            }
            else
            {
                Navigate("PasswordAuth");
            }
        }

        public void HandleSupportClick()
        {
            // Pro customers get the in-app support page; everyone else gets the external support
            // page launched on the UI dispatcher.
            if (GlobalState.IsProCustomer())
            {
                this.Navigate("customerSupport");
            }
            else
            {
                Library.Common.SmartDispatcher.BeginInvoke(() =>
                {
                    LinkLauncher.LaunchSupportPage(true);                    
                });
            }
        }


        public void HandleSignOutCancelConfirmed()
        {
            ServiceLocator.GetInstance().Get<LoginController>().Logout(true);
        }

        /// <summary>
        /// Subscribed in SubscribeEvents. Each published household message rebuilds the gallery
        /// from GlobalState.Accounts.
        /// </summary>
        public void HandleHouseholdRetreivedMessage(HouseholdRetreivedMessage message)
        {
            UpdateSettings();
        }

        #endregion

        /// <summary>
        /// A null account changes nothing. Otherwise the account becomes current and its Devices
        /// list is replaced by EntertainmentDevices. The product is switched only when
        /// AccountProducts has an entry for the account's numeric id; if not, GlobalState.Product
        /// keeps its previous value.
        /// </summary>
        private void SetAccount(Account account)
        {
            if (account != null)
            {
                GlobalState.Account = account;

                if (GlobalState.Account != null)
                {
                    GlobalState.Account.Devices = GlobalState.Account.EntertainmentDevices;
                }
                // Stores the account id as a string under csAccountId.
                GlobalState.SetValue<string>("/martiniweb/csAccountId", GlobalState.Account.Id.Value.ToString());

                if (GlobalState.AccountProducts != null
                    && GlobalState.AccountProducts.ContainsKey(Convert.ToInt64(account.Id.Value)))
                {
                    GlobalState.Product = GlobalState.AccountProducts[Convert.ToInt64(account.Id.Value)];
                    GlobalState.RecommendedProductIdentifier = GlobalState.Product.ProductIdentifier;
                }
            }
        }

        /// <summary>
        /// Requires a current account with properties; the first name fills the welcome format
        /// string.
        /// </summary>
        private void SetWelComeStatement()
        {
            this.WelcomeStatement = string.Format(Tasks_Dashboard_Main_RemoteGalleryView.WelcomeText, GlobalState.Account.Properties.FirstName);
        }

        /// <summary>
        /// Collects each active remote once by Id and gives missing RemoteProperties an empty
        /// object. It numbers duplicate remotes, copies those numbers onto each account's active
        /// remote, assigns Accounts (which rebuilds the filtered list), and opens the license popup
        /// unless impersonated or in an installer session.
        /// </summary>
        private void RefreshRemotesCollection(IEnumerable<Account> accounts)
        {
            this.Remotes = new ObservableCollection<Remote>();
            
            foreach (var account in accounts)
            {
                foreach(var remote in account.Remotes)
                {
                    if(remote.IsActiveRemote)
                    {
                        if(remote.RemoteProperties == null)
                        {
                            remote.RemoteProperties = new RemoteProperties();
                        }

                        // Skips a remote whose Id is already in the list, so two accounts that
                        // share a remote add it only once.
                        if(!Remotes.Select(r => r.Id).Contains(remote.Id))
                        {
                            Remotes.Add(remote);
                        }
                    }
                }
            }
            // Must run before the copy below, which reads the DisplayIndex this call assigns.
            GenerateRemoteIndices(this.Remotes);
            // Assign Display Indices to the AccountList remote states..
            foreach (var account in accounts)
            {
                // Each account receives the index of the remote whose Id value equals its active
                // remote's; callers pass only accounts with an active remote.
                foreach (var remote in Remotes)
                {
                    if (account.ActiveRemote.Id.Value.Equals(remote.Id.Value))
                    {
                        account.ActiveRemote.DisplayIndex = remote.DisplayIndex;
                    }
                }

            }
            // Setting Accounts raises the notifications and applies the skin filter behind
            // FilteredAccounts.
            this.Accounts = new ObservableCollection<Account>(accounts.Where(a => a.ActiveRemote != null));
            if(!GlobalState.GetValue<bool>("IsImpersonated") && GlobalState.InstallerAuthorizeResponse == null)
            {
                this.ShowLatestSLAPopup();
            }
        }

        /// <summary>
        /// Goes through all the remotes and constructs a heirarchial display order
        /// for those remotes which refer to the same remote remote skin id.
        /// </summary>
        /// <param name="remotes"></param>
        public static void GenerateRemoteIndices(ICollection<Remote> remotes)
        {
            // Groups remotes by ConstructGroupingKey. Remotes in a group larger than one are
            // numbered 1, 2, 3 in list order, and lone remotes are reset to 0. For example, three
            // remotes with one key become 1, 2, 3, and a fourth with a unique key becomes 0.
            var indexedRemotes = remotes.GroupBy(r => ConstructGroupingKey(r)).Select(g => new { Key = g.Key, Items = g.ToList() }).ToList();

            // plus one them , for iterating through all those remotes which are repeated.
            foreach (var group in indexedRemotes.Where(g => g.Items.Count > 1))
            {
                int displayIndex = 1;
                foreach( var remote in group.Items)
                {
                    remote.DisplayIndex = displayIndex;
                    displayIndex++;
                }
            }

            // Reset the display order for those remotes who are unique
            foreach (var unRepeatedRemote in indexedRemotes.Where(g => g.Items.Count == 1))
            {
                foreach (var remote in unRepeatedRemote.Items)
                {
                    if (remote.DisplayIndex != 0)
                    {
                        remote.DisplayIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// constructs a unique id for a remote.
        /// </summary>
        /// <param name="remote"></param>
        /// <returns></returns>
        private static string ConstructGroupingKey(Remote remote)
        {
            // The key starts as the skin id. It is replaced by the original product identifier of
            // the global account whose active remote has this remote's Id, so remotes with
            // different skins can share a key.
            string id = remote.SkinId.ToString();
            
            Account account = GlobalState.Accounts.Where(acc => acc.ActiveRemote != null && acc.ActiveRemote.Id.Value.ToString() == remote.Id.Value.ToString()).FirstOrDefault();
            if(account != null)
            {
                id = account.OriginalProductIdentifier;
            }

            return id;
        }

        /// <summary>
        /// Rebuilds the remote list, state info and welcome text, then compares the account count
        /// with the maximum: with a maximum of 6, six accounts set IsMaximumReached. Busy
        /// indicators are hidden at the end.
        /// </summary>
        private void UpdateSettings()
        {
            this.RefreshRemotesCollection(GlobalState.Accounts.Where(a => a.ActiveRemote != null));
            this.RefreshRemoteStateInfo();
            this.SetWelComeStatement();
            this.IsMaximumReached = this.Accounts.Count >= m_MaxRemotesPerAccount;

            UIStateHelper.HideBusy();
            UIStateHelper.HideTopMostBusy();
        }


        /// <summary>
        /// Clears the replacement, guided, link-reset, sync and just-selected flags and the cached
        /// remote id list each time the gallery activates.
        /// </summary>
        private void UpdateGlobalStateValues()
        {
            GlobalState.SetValue("/martiniWeb/isReplacementFlow", false);
            GlobalState.SetValue("/martiniWeb/isGuided", false);
            GlobalState.SetValue("/martiniWeb/isResetHLinkFlow", false);
            GlobalState.SetValue("/martiniWeb/syncInProgess", false);
            GlobalState.SetValue("/martiniWeb/isRemoteJustSelected", false);
            GlobalState.SetValue("/martiniWeb/account/remotes", (ObservableCollection<long>)null);
        }


        /// <summary>
        /// Unsubscribing first keeps one subscription per view model, no matter how many times the
        /// view activates.
        /// </summary>
        private void SubscribeEvents()
        {
            this.UnSubscribeEvents();
            Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<Library.Models.Messages.HouseholdRetreivedMessage>(this.HandleHouseholdRetreivedMessage);
        }

        private void UnSubscribeEvents()
        {
            Calbelia.Harmony.Web.Library.Common.Messenger.Unsubscribe<Library.Models.Messages.HouseholdRetreivedMessage>(this.HandleHouseholdRetreivedMessage);
        }

        /// <summary>
        /// Starts from the stored RemotesStateInfo, or a new one, and adds an entry for every
        /// remote of every account that is not yet tracked. Existing entries keep their flags.
        /// </summary>
        private void RefreshRemoteStateInfo()
        {
            RemotesStateInfo remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");

            remotesStateInfo = remotesStateInfo ?? new RemotesStateInfo();

            foreach (var account in GlobalState.Accounts)
            {
                foreach (var remote in account.Remotes)
                {
                    if (!remotesStateInfo.Contains(remote.Id))
                    {
                        remotesStateInfo.Add(new RemoteStateInfo() { RemoteId = remote.Id });
                    }
                }
            }

            GlobalState.SetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo", remotesStateInfo);
        }

        /// <summary>
        /// Does nothing when no state info is stored. Otherwise it clears the conflict-handled and
        /// just-synced marks on every entry and stores the collection again.
        /// </summary>
        private void ResetRemotesStateInfo()
        {
            RemotesStateInfo remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");

            if (remotesStateInfo != null)
            {
                foreach (var remoteStateInfo in remotesStateInfo.GetAllRemoteStateInfo())
                {
                    remoteStateInfo.SyncConflictHandled = false;
                    remoteStateInfo.RemoteJustSynced = false;
                }

                GlobalState.SetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo", remotesStateInfo);
            }
        }

        #endregion
    }
}
