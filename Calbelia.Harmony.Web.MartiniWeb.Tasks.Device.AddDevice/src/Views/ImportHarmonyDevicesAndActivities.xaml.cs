/*
 * Lists the accounts whose active remotes can be imported, as a carousel, and hosts the popups
 * used to sign in and import from other sources. The constructor builds the first account list
 * from GlobalState. When the view model raises OnUpdateAccountInfoCompleted, the view asks
 * LoginController to refresh account info. On success, RefreshRemotesCollection recomputes remote
 * display indices, Accounts and the carousel items. Activate wires messenger handlers, view-model
 * events and callbacks on the two authentication view models, and OnDeactivated detaches the
 * view-model events and two of the three messenger subscriptions. Choosing a carousel item either
 * sets a popup flag on the view model or navigates to "Confirmation", while migration completion
 * and popup-close messages navigate to "cancel".
 */
#pragma warning disable 108// Disable "::member name hides inherited member; use new keyword" warning in generated InitializeComponent() code
#pragma warning disable 109// Ignore warning caused by warnings being disbaled.

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
	#region Resharper Namespace Definitions
	
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Media.Animation;
	using C1.Silverlight.DataGrid;
	using Calbelia.Harmony.Web.Data.Web;
	using Calbelia.Harmony.Web.Library.Common;
	using Calbelia.Harmony.Web.Library.Common.Controls;
	using Calbelia.Harmony.Web.Library.Core.Controls;
	using Calbelia.Harmony.Web.Library.Models;
	using Calbelia.Harmony.Web.Library.WFM;
	using Calbelia.Harmony.Web.Library.WFM.Core.State;
	using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
	using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
	using Calbelia.Harmony.Web.MartiniWeb.Common.State;
	using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
	using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
	using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;
	using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
	using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

	#endregion

	public class ImportHarmonyDevicesAndActivities : View
	{
	    /// <summary>
	    /// Backing store for Accounts. It is replaced by a new collection in the constructor and in
	    /// RefreshRemotesCollection rather than edited in place.
	    /// </summary>
	    private ObservableCollection<Account> m_Accounts;

	    /// <summary>
	    /// Distinct active remotes, each held once by Id value, rebuilt from scratch on every
	    /// RefreshRemotesCollection call.
	    /// </summary>
	    private ObservableCollection<Remote> m_Remotes;

        /// <summary>
        /// These fields are assigned by InitializeComponent from the named elements of the XAML and
        /// are null until it has run.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBlock RemoteSectionTitle;
        internal System.Windows.Controls.StackPanel RemoteInfoBorder;
        internal Calbelia.Harmony.Web.Library.Common.Controls.CarouselContentControl RemoteSection;
        internal Library.Core.Controls.MemberWebPopup MemberWebAssist;
        internal MartiniWeb.Tasks.Device.AddDevice.UserControls.AuthentificationMemberWebDevicesView AuthentificationMemberWebDevicesView;
        internal Library.Core.Controls.MemberWebPopup MyharmonyAssist;
        internal Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.MyharmonyAuthenticationUserControl MyharmonyAuthenticationUserControl;
        internal Library.Core.Controls.PopupConfirmationControl DeviceLimitMessageDisplayPopup;
        internal System.Windows.Controls.Button OkButton;
        internal System.Windows.Controls.Button CancelButton;
        internal Library.Core.Controls.PopupConfirmationControl RemoteDeactivatePopup;
        internal System.Windows.Controls.Button RemoteDeactivatePopupOkButton;
        /// <summary>
        /// Set by InitializeComponent so that LoadComponent and the field lookups run at most once
        /// per instance.
        /// </summary>
        private bool _contentLoaded;

        #region Constructor

        /// <summary>
		/// Initializes a new instance of the ImportHarmonyDevicesAndActivities class.
		/// </summary>
		public ImportHarmonyDevicesAndActivities()
		{
			// Must run before RemoteInfoBorder is used below, since that field is only assigned
			// here.
			this.InitializeComponent();

            // The cast throws if ViewModel is of another type; a null ViewModel gives a null vm,
            // and the next line then throws.
            var vm = (ImportHarmonyDevicesAndActivitiesViewModel)this.ViewModel;

            // Removing before adding leaves at most one subscription of this handler, so wiring it
            // again in Activate does not make one update trigger two refreshes.
            vm.OnUpdateAccountInfoCompleted -= ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted;
            vm.OnUpdateAccountInfoCompleted += ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted;

            // Only accounts that have an active remote are candidates for import.
            var accounts = new ObservableCollection<Account>(GlobalState.Accounts.Where(a => a.ActiveRemote != null));

            // Default filter: keep candidates that have at least one device.
            m_Accounts = new ObservableCollection<Account>(accounts.Where(a => a.Devices.Count > 0));

            // With the Product capability the device filter is replaced, not combined. The list
            // becomes every candidate except the current GlobalState.Account, compared as Int64,
            // and accounts with a null Id are dropped. If the current account's Id is null the
            // list is empty. Example: candidates 5 and 9 with current account 9 leave only 5, even
            // if 5 has no devices.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.Product, false))
            {
                m_Accounts = new ObservableCollection<Account>(accounts.Where(a => a.Id != null && GlobalState.Account.Id != null && Convert.ToInt64(a.Id.Value) != Convert.ToInt64(GlobalState.Account.Id.Value)));
            }

            // The remote section is shown only when at least one account survives the filtering
            // above.
            if (Accounts.Count > 0)
            {
                RemoteInfoBorder.Visibility = Visibility.Visible;
            }
            else
            {
                RemoteInfoBorder.Visibility = Visibility.Collapsed;
            }
        }
		#endregion Constructor

        /// <summary>
        /// Detaches itself on its first run and does nothing else.
        /// </summary>
        private void ImportHarmonyDevicesAndActivities_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= ImportHarmonyDevicesAndActivities_Unloaded;
        }

        /// <summary>
        /// On activation the handlers below are attached; on deactivation only base.Activate runs,
        /// and the detaching happens in OnDeactivated.
        /// </summary>
        public override void Activate(bool activate)
        {
            // Attached again before the view model's Activated raises the event, since OnDeactivated
            // detaches it.
            if (activate)
            {
                var vm = (ImportHarmonyDevicesAndActivitiesViewModel)this.ViewModel;
                vm.OnUpdateAccountInfoCompleted -= ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted;
                vm.OnUpdateAccountInfoCompleted += ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted;
            }
            // The base call sits between the two blocks, so the update-info handler is attached
            // before it and the messenger and migrate subscriptions after it.
            base.Activate(activate);
            if (activate)
            {
                // Unsubscribe then Subscribe keeps one subscription per message type across
                // repeated activations.
                Messenger.Unsubscribe<EditSummary>(HandleOpenSummary);
                Messenger.Subscribe<EditSummary>(HandleOpenSummary);

                Messenger.Unsubscribe<ClosePopup>(HandleClosePopup);
                Messenger.Subscribe<ClosePopup>(HandleClosePopup);

                // This subscription is not removed by OnDeactivated, which removes only the
                // EditSummary and ClosePopup handlers.
                Messenger.Unsubscribe<CloseSignInPopup>(HandleCloseSignInPopup);
                Messenger.Subscribe<CloseSignInPopup>(HandleCloseSignInPopup);

                var vm = (ImportHarmonyDevicesAndActivitiesViewModel)this.ViewModel;

                vm.OnMigrateCompleted -= ImportHarmonyDevicesAndActivities_OnMigrateCompleted;
                vm.OnMigrateCompleted += ImportHarmonyDevicesAndActivities_OnMigrateCompleted;

                // The as-cast yields null when the control's ViewModel is of another type, and
                // then none of the callbacks below are set.
                var importAuthViewModel = ((AuthentificationMemberWebDevicesView)this.AuthentificationMemberWebDevicesView).ViewModel as AuthentificationMemberWebDevicesViewModel;
                if (importAuthViewModel != null)
                {
                    // The callbacks are assigned, not added, so each activation replaces the
                    // previous ones. While an import runs, the popup cannot be closed.
                    importAuthViewModel.OnImportStarted = () =>
                                                              {
                                                                  MemberWebAssist.AllowClose = false;
                                                                  importAuthViewModel.Status = "";
                                                              };

                    importAuthViewModel.OnImportCompleted = () =>
                                                                {
                                                                    // Closing is allowed again only when the import left
                                                                    // a non-empty Status. With an empty Status,
                                                                    // AllowClose stays false.
                                                                    if (importAuthViewModel.Status != string.Empty)
                                                                    {
                                                                        MemberWebAssist.AllowClose = true;
                                                                    }
                                                                };

                    MemberWebAssist.Closed -= (obj, e) => { };
                    // Closing the popup clears the typed credentials and status, so the next
                    // opening starts blank.
                    MemberWebAssist.Closed += (obj, e) =>
                                                  {
                                                      importAuthViewModel.Password = "";
                                                      importAuthViewModel.Email = "";
                                                      importAuthViewModel.Status = "";
                                                  };
                }

                // Same wiring as above for the MyharmonyAssist popup and its authentication view
                // model.
                var importAuthMHViewModel = ((MyharmonyAuthenticationUserControl)this.MyharmonyAuthenticationUserControl).ViewModel as MyharmonyAuthenticationUserControlViewModel;
                if (importAuthMHViewModel != null)
                {
                    importAuthMHViewModel.OnImportStarted = () =>
                    {
                        MyharmonyAssist.AllowClose = false;
                        importAuthMHViewModel.Status = "";
                    };

                    // After any completed import, MyharmonyAssist can be closed again.
                    importAuthMHViewModel.OnImportCompleted = () =>
                    {
                        if (importAuthMHViewModel.Status != string.Empty
                             || importAuthMHViewModel.Status == string.Empty
                           )
                        {
                            MyharmonyAssist.AllowClose = true;
                        }

                    };

                    MyharmonyAssist.Closed -= (obj, e) => { };
                    // Clears credentials and status when MyharmonyAssist closes.
                    MyharmonyAssist.Closed += (obj, e) =>
                                                  {
                                                      importAuthMHViewModel.Password = "";
                                                      importAuthMHViewModel.Email = "";
                                                      importAuthMHViewModel.Status = "";
                                                  };
                }
            }
        }

        /// <summary>
        /// Both popups are closed before leaving the page through the "cancel" route.
        /// </summary>
        private void ImportHarmonyDevicesAndActivities_OnMigrateCompleted(object sender, EventArgs e)
        {
            CloseMyharmonyPopup();
            Navigate("cancel");
        }

        /// <summary>
        /// Shows a summary or info content in MemberWebAssist. When the message carries both, Info
        /// wins and Sum is ignored.
        /// </summary>
        public void HandleOpenSummary(EditSummary obj)
        {
            // This finds the same element as the MemberWebAssist field; a null result would throw
            // on the next line.
            var memberPopup = FindName("MemberWebAssist") as MemberWebPopup;
            memberPopup.HeaderText = Tasks_Device_AddDevice_MemberWebDevicesSummaryPage.TitleDevicesAndActivities;

            double nSummaryWidth = 700;

            memberPopup.Width = nSummaryWidth;

            // The height grows by 150 on every Info message and is reset to 630 only by an
            // info-mode ClosePopup. Example: 630 followed by two Info messages gives 930.
            if (obj.Info != null)
            {
                // Extend the height of the Member Web Popup by 150 pixels if in Info mode
                memberPopup.Height += 150;

                memberPopup.Content = obj.Info;
            }
            else
            {
                memberPopup.Content = obj.Sum;
            }

            // Both branches open the dialog. Only when the message carries content are the popups
            // closed first, which also closes MemberWebAssist itself before it reopens with the
            // new content.
            if (obj.Sum != null || obj.Info != null)
            {
                CloseMyharmonyPopup();
                memberPopup.OpenDialog();
            }
            else
            {
                memberPopup.OpenDialog();
            }

            // Set after opening, so the popup stays open until code closes it, for example
            // HandleClosePopup.
            memberPopup.AllowClose = false;
        }

        /// <summary>
        /// An info-only close restores the sign-in view and stays on this page. Any other close
        /// records completion in global state and leaves the page.
        /// </summary>
        public void HandleClosePopup(ClosePopup obj)
        {
            if (obj.CloseOnlyInfoMode)
            {
                MemberWebAssist.Width = (double)700;
                MemberWebAssist.Height = (double)630;
                // Replaces the summary or info content with a new sign-in view at the 700 by 630
                // size, undoing the height growth from HandleOpenSummary.
                MemberWebAssist.Content = new AuthentificationMemberWebDevicesView();
                CloseDiscrepancyPopup();

                return;
            }

            //look like this is the last stop. mark the entry
            base.ViewModel.SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
            // The state flag is written before the popup closes and navigation runs.
            CloseDiscrepancyPopup();

            Navigate("cancel");
        }

        public void HandleCloseSignInPopup(CloseSignInPopup obj)
        {
            CloseMyharmonyPopup();
        }

        /// <summary>
        /// Closes both popups, each only if it is currently visible, so calling it when neither is
        /// open does nothing.
        /// </summary>
        private void CloseMyharmonyPopup()
        {
            var myharmonyPopup = FindName("MyharmonyAssist") as MemberWebPopup;

            if (myharmonyPopup != null && myharmonyPopup.Visibility == Visibility.Visible)
            {
                myharmonyPopup.CloseDialog();
            }

            var memberWebPopup = FindName("MemberWebAssist") as MemberWebPopup;

            if (memberWebPopup != null && memberWebPopup.Visibility == Visibility.Visible)
            {
                memberWebPopup.CloseDialog();
            }
        }

        /// <summary>
        /// Unlike CloseMyharmonyPopup, this leaves MyharmonyAssist untouched.
        /// </summary>
        private void CloseDiscrepancyPopup()
        {

            var memberPopup = FindName("MemberWebAssist") as MemberWebPopup;

            if (memberPopup != null && memberPopup.Visibility == Visibility.Visible)
            {
                memberPopup.CloseDialog();
            }
        }

        /// <summary>
        /// Starts an account refresh whose result arrives through LoginCompleted. The busy
        /// indicator shown here is hidden in LoginController_LoginCompleted.
        /// </summary>
        private void ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted(object sender, EventArgs e)
        {
            UIStateHelper.ShowBusy();

            if (LoginController == null)
            {
                // The controller is resolved from ServiceLocator once per view instance and reused
                // afterwards.
                LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            }

            // Remove-then-add keeps one LoginCompleted subscription however many updates are
            // requested.
            LoginController.LoginCompleted -= LoginController_LoginCompleted;
            LoginController.LoginCompleted += LoginController_LoginCompleted;

            LoginController.UpdateAccountInfo(false);
        }

        /// <summary>
        /// The busy indicator is hidden whatever the outcome. On error nothing is refreshed and the
        /// carousel keeps its previous items.
        /// </summary>
        private void LoginController_LoginCompleted(object sender, Library.Common.EventArgs<LoginCompletedResult> e)
        {
            UIStateHelper.HideBusy();

            //success
            if (e.Value.Error == null)
            {
                // The accounts passed on all have an active remote, which RefreshRemotesCollection
                // relies on when it reads ActiveRemote.Id.
                RefreshRemotesCollection(new ObservableCollection<Account>(GlobalState.Accounts.Where(a => a.ActiveRemote != null)));
            }
        }

        /// <summary>
        /// Gets or sets the LoginController
        /// </summary>
        private LoginController LoginController { get; set; }

        /// <summary>
        /// Plain property over m_Accounts that raises no change notification.
        /// </summary>
        public ObservableCollection<Account> Accounts
        {
            get
            {
                return m_Accounts;
            }
            set 
            {
                m_Accounts = value;
            }

        }

        /// <summary>
        /// Gets or sets Remotes
        /// </summary>
        public ObservableCollection<Remote> Remotes
        {
            get
            {
                return m_Remotes;
            }
            set
            {
                m_Remotes = value;
            }
        }

        /// <summary>
        /// Rebuilds the distinct active remotes, numbers duplicates through GenerateRemoteIndices,
        /// copies those numbers onto each account's ActiveRemote, then refilters the accounts and
        /// refills the carousel. Every account passed in needs a non-null ActiveRemote with an Id,
        /// because the copy loop reads them.
        /// </summary>
        public void RefreshRemotesCollection(ObservableCollection<Account> accounts)
        {
            int lastAccountPostionsCount = 0;

            m_Remotes = new ObservableCollection<Remote>();

            foreach (var act in accounts)
            {
                foreach (var remote in act.Remotes)
                {
                    if (remote.IsActiveRemote == true)
                    {
                        // A missing RemoteProperties is filled with an empty instance on the
                        // shared remote object itself, not on a copy.
                        if (remote.RemoteProperties == null)
                        {
                            remote.RemoteProperties = new RemoteProperties();
                        }
                        // Deduplicates by Id: a remote listed under two accounts is added once,
                        // and the first occurrence wins.
                        if (!m_Remotes.Select(r => r.Id).Contains(remote.Id))
                        {
                            m_Remotes.Add(remote);
                        }
                    }
                }
            }

            // Indices are computed on the distinct set, so one remote is never numbered twice.
            GenerateRemoteIndices(m_Remotes);

            // Matches each account's ActiveRemote to an entry in m_Remotes by Id value and copies
            // its DisplayIndex, so the object the account carries gets the index even when it is a
            // separate instance.
            foreach (var ac in accounts)
            {
                foreach (var re in this.m_Remotes)
                {
                    if (ac.ActiveRemote.Id.Value.Equals(re.Id.Value))
                    {
                        ac.ActiveRemote.DisplayIndex = re.DisplayIndex;
                    }
                }
            }

            var accountsToBeDisplayed = new ObservableCollection<Account>(accounts.Where(a => a.ActiveRemote != null));
            // This count is taken before the filters below, so it can be positive while Accounts
            // ends up empty.
            lastAccountPostionsCount = accountsToBeDisplayed.Count;

            // Same filters as the constructor: without the capability, accounts with devices; with
            // it, every account except the current one.
            if (lastAccountPostionsCount == 0)
            {
                this.Accounts = new ObservableCollection<Account>();
            }
            else if (GlobalState.IsHCCapabilitySupported(SupportedCapability.Product, false))
            {
                this.Accounts = new ObservableCollection<Account>(accountsToBeDisplayed.Where(a => a.Id != null && GlobalState.Account.Id != null && Convert.ToInt64(a.Id.Value) != Convert.ToInt64(GlobalState.Account.Id.Value)));
            }
            else
            {
                this.Accounts = new ObservableCollection<Account>(accountsToBeDisplayed.Where(a => a.Devices.Count > 0));
            }

            // The carousel is cleared and refilled in the order of Accounts.
            RemoteSection.CarouselItems.Clear();

            foreach (var act in this.Accounts)
            {
                RemoteSection.CarouselItems.Add(act);
            }

            this.RemoteSectionTitle.Visibility = (RemoteSection.CarouselItems.Count > 0 ? Visibility.Visible : Visibility.Collapsed);

            // Selects carousel position 1 whenever some account had an active remote, even if the
            // filters then left the carousel empty.
            if (lastAccountPostionsCount > 0)
            {
                RemoteSection.HandleMouseClick(1);
            }

            // Hides the busy indicator again, after LoginController_LoginCompleted has already
            // hidden it.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Numbers remotes that share a grouping key 1, 2, 3 and so on in collection order, and
        /// resets remotes alone in their group to 0. Example: remotes A, B and C with keys k1, k1
        /// and k2 end with A=1, B=2 and C=0.
        /// </summary>
        public static void GenerateRemoteIndices(ICollection<Remote> remotes)
        {
            // GroupBy keeps the order in which elements appear within each group, so numbering
            // follows their order in remotes.
            List<Grouping<string, List<Remote>>> remotesGrouping = remotes.GroupBy<Remote, string>(r => ConstructGroupingKey(r)).Select(g => new Grouping<string, List<Remote>>(g.Key, g.ToList())).ToList();

            // Set DisplayIndex for remotes in groups with more than one remote
            foreach (Grouping<string, List<Remote>> g in remotesGrouping.Where(g => g.Items.Count > 1))
            {
                int i = 1;
                foreach (Remote r in g.Items)
                {
                    r.DisplayIndex = i;
                    i++;
                }
            }

            // Reset DisplayIndex for remotes in group with only one remote
            // This is required in the case where a remote may have a DisplayIndex but now no longer needs it.
            foreach (Grouping<string, List<Remote>> g in remotesGrouping.Where(g => g.Items.Count == 1))
            {
                foreach (Remote r in g.Items)
                {
                    if (r.DisplayIndex != 0)
                    {
                        r.DisplayIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The key is the SkinId text, unless some account in GlobalState has this remote as its
        /// active remote by matching Id text; then it is that account's OriginalProductIdentifier.
        /// </summary>
        private static string ConstructGroupingKey(Remote remote)
        {
            var key = remote.SkinId.ToString();
            // When several accounts match, the first one in GlobalState.Accounts supplies the key.
            var account = GlobalState.Accounts.Where(acc => acc.ActiveRemote != null && acc.ActiveRemote.Id.Value.ToString() == remote.Id.Value.ToString()).FirstOrDefault();

            if (account != null)
            {
                key = account.OriginalProductIdentifier;
            }

            return key;
        }

        /// <summary>
        /// The sender must be a Button whose DataContext is an Account. A non-Button sender makes
        /// the as-cast null, and DataContext then throws.
        /// </summary>
        public void Remote_Selected(object sender, EventArgs e)
        {
            Account selectedAccount = ((sender as Button)).DataContext as Account;

            // Only accounts with a positive Id pass; Convert.ToInt32 throws if the value does not
            // fit in an Int32.
            if (selectedAccount != null && selectedAccount.Id != null && (Convert.ToInt32(selectedAccount.Id.Value) > 0))
            {
                // An active remote with SkinId 113 stops here: only IsRemoteDeactivatePopup is
                // set, with no navigation and no change to DisplayAccountInfo.
                if (selectedAccount.ActiveRemote != null && selectedAccount.ActiveRemote.SkinId == 113)
                {
                    ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).IsRemoteDeactivatePopup = true;
                    return;
                }

                GlobalState.DisplayAccountInfo = new Account();
                // Set before the limit check, so it holds the selection even when the limit popup
                // is raised instead of navigating.
                GlobalState.DisplayAccountInfo = selectedAccount;

                MolsonDeviceLimitCheck(selectedAccount);
                
            }
        }

        /// <summary>
        /// Logs the click, formats ContainsDeviceText, and then either sets
        /// IsDeviceLimitReachedForMolson or navigates. The family and skin id come from the current
        /// GlobalState.Account, while the device count comes from the selected account.
        /// </summary>
        private void MolsonDeviceLimitCheck(Account acc)
        {
            ClientSideLogger.Log(TargetOperation.Mask, UserEventType.Click, TargetType.Button, SubType.Xml, new NameValuePair { Name = "comment", Value = "ImportHarmonyDevicesAndActivitiesViewModel : Molson Family Device Limit Reached" });

            ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).ContainsDeviceText = string.Format(AddDevice.Resources.ImportHarmonyDevicesAndActivities.ContainsDeviceText,
                                                                                                        acc.EntertainmentDevices.Count.ToString(),
                                                                                                        ModelNameUtil.RetrieveCurrentProductDisplayName(GlobalState.Account),
                                                                                                        GlobalState.Product.MaxDevicesPerAccount);

            // Only the Molson product family is checked against the device limit. For every
            // pair of skin ids below, a count strictly above MaxDevicesPerAccount raises the limit
            // popup, while an equal count proceeds. A skin id in that family that is not listed
            // neither navigates nor raises the flag.
            if (GlobalState.ProductIdentifierToProductFamily(GlobalState.Account.OriginalProductIdentifier) == RemoteInfoConstants.ProductFamily.Molson)
            {
                // The four branches apply the same test and differ only in which skin ids they
                // match, compared as text. Example: with MaxDevicesPerAccount 15, a selected
                // account with 16 entertainment devices sets the flag.
                if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("71") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("73"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                    {
                        Navigate("Confirmation");
                    }
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("72") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("74"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                    {
                        Navigate("Confirmation");
                    }
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("66") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("69"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                    {
                        Navigate("Confirmation");
                    }
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("75"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ImportHarmonyDevicesAndActivitiesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                    {
                        Navigate("Confirmation");
                    }
                }
            }
            else
            {
                // Accounts outside the checked family go to confirmation with no device count
                // test.
                Navigate("Confirmation");
            }
        }

	    /// <summary>
	    /// Adds nothing beyond the base behaviour.
	    /// </summary>
	    protected override void Activating()
	    {
            base.Activating();
	    }

        /// <summary>
        /// The base runs first; then the view-model events and two messenger handlers wired in the
        /// constructor and in Activate are removed.
        /// </summary>
        public override void OnDeactivated()
        {
            base.OnDeactivated();

            var vm = (ImportHarmonyDevicesAndActivitiesViewModel)this.ViewModel;

            vm.OnUpdateAccountInfoCompleted  -= ImportHarmonyDevicesAndActivities_OnUpdateAccountInfoCompleted;
            vm.OnMigrateCompleted            -= ImportHarmonyDevicesAndActivities_OnMigrateCompleted;

            Messenger.Unsubscribe<EditSummary>(HandleOpenSummary);
            Messenger.Unsubscribe<ClosePopup>(HandleClosePopup);
        }

        /// <summary>
        /// Logs the click and opens MemberWebAssist; the current view itself is left as it is.
        /// </summary>
        public void CloseCurrentViewAndOpenMemberWebPopup(object sender, EventArgs e)
        {
             ClientSideLogger.Log(TargetOperation.Mask, UserEventType.Click, TargetType.Button, SubType.Xml, new NameValuePair { Name = "comment", Value = "ImportHarmonyDevicesAndActivities : MemberWeb Assist Opened" });

             MemberWebAssist.OpenDialog();
        }

        /// <summary>
        /// Logs the click and opens MyharmonyAssist.
        /// </summary>
        public void CloseCurrentViewAndOpenMyHarmonyAssistPopup(object sender, EventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.Mask, UserEventType.Click, TargetType.Button, SubType.Xml, new NameValuePair { Name = "comment", Value = "ImportHarmonyDevicesAndActivities : MyHarmony Assist Opened" });

            MyharmonyAssist.OpenDialog();
	    }

        /// <summary>
        /// Puts the MyHarmony sign-in control back into its login state with the waiting state off.
        /// If the control's ViewModel is of another type, nothing is changed.
        /// </summary>
        private void MyharmonyAssist_Closed(object sender, EventArgs e)
        {
            var importAuthMHViewModel = ((MyharmonyAuthenticationUserControl)this.MyharmonyAuthenticationUserControl).ViewModel as MyharmonyAuthenticationUserControlViewModel;

            if (importAuthMHViewModel != null)
            {
               importAuthMHViewModel.IsLogin = true;
               importAuthMHViewModel.IsWaiting = false;
            }
        }	


        ///////////////////////////////////////////
        #region Layout code block for file ImportHarmonyDevicesAndActivities.xaml
        /// <summary>
        ///  Initializes the xaml in this file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Web.MartiniWeb.Tasks.Device.AddDevice;component/Views/ImportHarmonyDevicesAndActi" +
                    "vities.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.RemoteSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("RemoteSectionTitle")));
            this.RemoteInfoBorder = ((System.Windows.Controls.StackPanel)(this.FindName("RemoteInfoBorder")));
            this.RemoteSection = ((Calbelia.Harmony.Web.Library.Common.Controls.CarouselContentControl)(this.FindName("RemoteSection")));
            this.MemberWebAssist = ((Library.Core.Controls.MemberWebPopup)(this.FindName("MemberWebAssist")));
            this.AuthentificationMemberWebDevicesView = ((MartiniWeb.Tasks.Device.AddDevice.UserControls.AuthentificationMemberWebDevicesView)(this.FindName("AuthentificationMemberWebDevicesView")));
            this.MyharmonyAssist = ((Library.Core.Controls.MemberWebPopup)(this.FindName("MyharmonyAssist")));
            this.MyharmonyAuthenticationUserControl = ((Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.MyharmonyAuthenticationUserControl)(this.FindName("MyharmonyAuthenticationUserControl")));
            this.DeviceLimitMessageDisplayPopup = ((Library.Core.Controls.PopupConfirmationControl)(this.FindName("DeviceLimitMessageDisplayPopup")));
            this.OkButton = ((System.Windows.Controls.Button)(this.FindName("OkButton")));
            this.CancelButton = ((System.Windows.Controls.Button)(this.FindName("CancelButton")));
            this.RemoteDeactivatePopup = ((Library.Core.Controls.PopupConfirmationControl)(this.FindName("RemoteDeactivatePopup")));
            this.RemoteDeactivatePopupOkButton = ((System.Windows.Controls.Button)(this.FindName("RemoteDeactivatePopupOkButton")));
        }
        #endregion
        ///////////////////////////////////////////
	}
}
