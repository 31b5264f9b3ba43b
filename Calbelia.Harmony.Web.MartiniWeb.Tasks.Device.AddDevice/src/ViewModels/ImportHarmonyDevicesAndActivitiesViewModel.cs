/*
 * Imports devices and activities from another account into the signed-in account. Activated logs
 * the visit, raises OnMigrateCompleted if an earlier import already set the done flag in global
 * state, picks singular or plural remote text, then raises OnUpdateAccountInfoCompleted.
 * ImportDeviceActivities sends a migration request. On Success, the callback asks the
 * LoginController to reload account info, and its LoginCompleted handler hides the busy indicator,
 * sets the done flag and navigates away. The done flag is shared, through one state key, by that
 * handler, HandleOkButtonClick and later activations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;
using MigrateHarmonyPlatformDevicesAndActivitiesResponse = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
    using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
    using MigrateHarmonyPlatformDevicesAndActivitiesRequest = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest;
    using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
    using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
    using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;
    /// <summary>
    /// View model for importing devices and activities from another account into the signed-in
    /// account.
    /// </summary>
    public class ImportHarmonyDevicesAndActivitiesViewModel : ViewModel
    {
        /// <summary>
        /// Ninject fills the [Inject] properties only after the constructor has run, so the
        /// constructor cannot use WebUserAccountDirector.
        /// </summary>
        public ImportHarmonyDevicesAndActivitiesViewModel()
        {

        }

        /// <summary>
        /// Receives the migration request from ImportDeviceActivities, which passes a null state
        /// object with it.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        /// <summary>
        /// Raised with null event args at the end of every Activated call, after RemoteText has
        /// been assigned, so listeners see the new text.
        /// </summary>
        public event EventHandler<EventArgs> OnUpdateAccountInfoCompleted;

        /// <summary>
        /// Not injected; it is fetched from the service locator the first time a migration
        /// succeeds.
        /// </summary>
        private LoginController LoginController { get; set; }

        /// <summary>
        /// Raised only from Activated, with null event args, and only when the done flag is already
        /// true in global state.
        /// </summary>
        public event EventHandler<EventArgs> OnMigrateCompleted; 

        private ObservableCollection<Account> m_Accounts;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same collection is
        /// assigned again.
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
                RaisePropertyChanged("Accounts");
            }
        }

        private bool m_IsDeviceLimitReachedForMolson;
        /// <summary>
        /// Drives the device limit dialog; OK and Cancel both clear it, but only OK also marks the
        /// import done and leaves the page.
        /// </summary>
        public bool IsDeviceLimitReachedForMolson
        {
            get
            {
                return m_IsDeviceLimitReachedForMolson;
            }

            set
            {
                m_IsDeviceLimitReachedForMolson = value;
                RaisePropertyChanged("IsDeviceLimitReachedForMolson");
            }
        }

        private bool m_IsRemoteDeactivatePopup;
        /// <summary>
        /// Cleared by RemoteDeactivatePopupOkButtonClick; no other shown member sets it.
        /// </summary>
        public bool IsRemoteDeactivatePopup
        {
            get
            {
                return m_IsRemoteDeactivatePopup;
            }

            set
            {
                m_IsRemoteDeactivatePopup = value;
                RaisePropertyChanged("IsRemoteDeactivatePopup");
            }
        }

        private bool m_RemoteStatus;
        public bool RemoteStatus
        {
            get
            {
                return m_RemoteStatus;
            }

            set
            {
                m_RemoteStatus = value;
                RaisePropertyChanged("RemoteStatus");
            }
        }

        private bool m_HasRemotes;
        public bool HasRemotes
        {
            get
            {
                return m_HasRemotes;
            }

            set
            {
                m_HasRemotes = value;
                RaisePropertyChanged("HasRemotes");
            }
        }

        private string m_RemoteText;
        /// <summary>
        /// Activated assigns either the singular or the plural resource text here on every
        /// activation.
        /// </summary>
        public string RemoteText
        {
            get
            {
                return this.m_RemoteText;
            }
            set
            {
                this.m_RemoteText = value;
                RaisePropertyChanged("RemoteText");
            }
        }

        private string m_ContainsDeviceText;
        public string ContainsDeviceText
        {
            get
            {
                return this.m_ContainsDeviceText;
            }
            set
            {
                this.m_ContainsDeviceText = value;
                RaisePropertyChanged("ContainsDeviceText");
            }
        }

        private bool m_IsErrorOccuredDuringGet;
        public bool IsErrorOccuredDuringGet
        {
            get
            {
                return this.m_IsErrorOccuredDuringGet;
            }
            set
            {
                this.m_IsErrorOccuredDuringGet = value;
                RaisePropertyChanged("IsErrorOccuredDuringGet");
            }
        }

        private bool m_IsErrorOccuredDuringMigrate;
        public bool IsErrorOccuredDuringMigrate
        {
            get
            {
                return this.m_IsErrorOccuredDuringMigrate;
            }
            set
            {
                this.m_IsErrorOccuredDuringMigrate = value;
                RaisePropertyChanged("IsErrorOccuredDuringMigrate");
            }
        }

        protected override void Activated()
        {
            base.Activated();

            // Logging comes before the done-flag check, so every activation is recorded, including
            // ones that end the page at once.
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.HarmonyAssistSetup, UserEventType.Operation, TargetType.RemoteEdit, SubType.Generic,
                new NameValuePair { Name = "comment", Value = "ImportHarmonyDevicesAndActivitiesViewModel : New Assist Activated" });
            // If an import already finished in this session, listeners are told at once so the
            // page can move on.
            if (GetStateValue<bool>(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone") && OnMigrateCompleted != null)
            {
                OnMigrateCompleted(this, null);
            }

            // Only accounts whose active remote has a recorded sync date are counted as having a
            // remote.
            ObservableCollection<Account> activeRemoteAccounts = new ObservableCollection<Account>(
                     new ObservableCollection<Account>(
                        GlobalState.Accounts.Where(a => a.ActiveRemote != null))
                     .Where(a => !string.IsNullOrEmpty(a.ActiveRemote.LastSyncDate)));

            // The singular text is used only for exactly one remote; zero or several use the
            // plural text.
            if (activeRemoteAccounts.Count == 1)
                RemoteText = Resources.ImportHarmonyDevicesAndActivities.RemoteText;
            else
            {
                // For example, if one account has no active remote and another has an empty
                // LastSyncDate, the count is zero and this plural text is shown.
                RemoteText = Resources.ImportHarmonyDevicesAndActivities.RemotesText;
            }
            // Raised whether or not OnMigrateCompleted fired above, so both events can reach
            // listeners in the same activation.
            if (OnUpdateAccountInfoCompleted != null)
            {
                OnUpdateAccountInfoCompleted(this, null);
            }
        }
        /// <summary>
        /// Builds a migration request that carries every device with an id from the chosen account.
        /// </summary>
        public void ImportDeviceActivities(Account Account)
        {
            // This busy indicator is hidden only in LoginController_LoginCompleted or
            // HandleOkButtonClick.
            UIStateHelper.ShowBusy();
            Account sourceAccount = Account;
            // The dictionary gets a single entry keyed by the source account, even though its type
            // allows several accounts.
            IDictionary<AccountId, IList<DeviceId>> sourceAccountIdDeviceIdsCollection = new Dictionary<AccountId, IList<DeviceId>>();
            List<DeviceId> deviceIdList = new List<DeviceId>();
            // An account with three devices, one of them with a null Id, gives a list of two ids;
            // an account with no devices gives an empty list, and the request is still sent.
            foreach (Data.Web.Device Device in sourceAccount.Devices)
            {
                // Devices without an id cannot be referenced by the server and are left out.
                if (Device.Id != null)
                    deviceIdList.Add(Device.Id);
            }

            // The same source id is used both as the dictionary key and as sourceAccountId below.
            sourceAccountIdDeviceIdsCollection.Add(Account.Id, deviceIdList);

            MigrateHarmonyPlatformDevicesAndActivitiesRequest request;

            // The target is the signed-in account from global state, while the household id comes
            // from the source account.
            request = new MigrateHarmonyPlatformDevicesAndActivitiesRequest()
            {
                sourceAccountIdDeviceIdsCollection = sourceAccountIdDeviceIdsCollection,
                sourceAccountId = Account.Id,
                targetAccountId = GlobalState.Account.Id,
                targetHouseholdId = Account.HouseholdId
            };

            this.WebUserAccountDirector.MigrateDevicesAndActivitiesAsync(request, MigrateDeviceAndActivitiesCompleted, null);
        }

        /// <summary>
        /// Only response.Status decides what happens next; the ResponseData argument is not read.
        /// </summary>
        public void MigrateDeviceAndActivitiesCompleted(MigrateHarmonyPlatformDevicesAndActivitiesResponse response, ResponseData data)
        {
            // For any status other than Success nothing happens, so the busy indicator stays
            // visible.
            if (response.Status == Data.HarmonyPlatform.UserAccountDirector.Status.Success)
            {
                // Getting the LoginController
                if (LoginController == null)
                {
                    // The controller is resolved once and reused on later imports.
                    LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
                }
                // Removing before adding keeps exactly one handler, so repeated imports do not
                // navigate more than once.
                LoginController.LoginCompleted -= LoginController_LoginCompleted;
                LoginController.LoginCompleted += LoginController_LoginCompleted;
                // Account info is reloaded so the imported devices appear before leaving the page.
                LoginController.UpdateAccountInfo(false);
            }
      
        }

        /// <summary>
        /// Runs when the account info reload finishes; the login result in e is not read.
        /// </summary>
        void LoginController_LoginCompleted(object sender, Library.Common.EventArgs<Library.Models.LoginCompletedResult> e)
        {
            // Hides the indicator shown when ImportDeviceActivities started the request.
            UIStateHelper.HideBusy();
            // This flag makes a later activation raise OnMigrateCompleted.
            SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
                    // The "cancel" route is used to leave the page after a successful import, the
                    // same route HandleCancelAction uses.
                    Navigate("cancel");
          
        }

        /// <summary>
        /// Closing this popup changes no state.
        /// </summary>
        public void HandleMemberWebPopupClosed()
        {
        }

        /// <summary>
        /// Closing this popup changes no state.
        /// </summary>
        public void HandleMyharmonyPopupClosed()
        {
        }

        /// <summary>
        /// Handles OK on the device limit dialog.
        /// </summary>
        public void HandleOkButtonClick()
        {
            // The busy indicator may still be showing from ImportDeviceActivities, so it is hidden
            // before leaving.
            UIStateHelper.HideBusy();
            IsDeviceLimitReachedForMolson = false;
            // Sets the device-page navigation flag and clears DisplayAccountInfo in global state
            // before the page navigates away.
            GlobalState.IsNavigationToDevicePageSet = true;
            GlobalState.DisplayAccountInfo = null;
            // Closing the device limit dialog also marks the import as done and leaves the page.
            SetStateValue(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
                    Navigate("cancel");
        }

        /// <summary>
        /// Only hides the dialog; the done flag is not set and the page stays where it is.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            IsDeviceLimitReachedForMolson = false;
        }

        public void RemoteDeactivatePopupOkButtonClick()
        {
            IsRemoteDeactivatePopup = false;
        }

        public void HandleCancelAction()
        {
            Navigate("cancel");
        }

        /// <summary>
        /// Holder for a list of accounts and a has-remotes flag, with its own change notification
        /// because it does not derive from ViewModel.
        /// </summary>
        public class RemoteInfo
        {
            private ObservableCollection<Account> m_Accounts;
            /// <summary>
            /// Same pattern as the outer Accounts property, but it raises this class's own
            /// PropertyChanged event.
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
                    RaisePropertyChanged("Accounts");
                }
            }

            private bool m_HasRemotes;
            public bool HasRemotes
            {
                get
                {
                    return m_HasRemotes;
                }

                set
                {
                    m_HasRemotes = value;
                    RaisePropertyChanged("HasRemotes");
                }
            }

            /// <summary>
            /// Handlers get the changed property name; the setters raise it on every assignment
            /// without comparing old and new values.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            protected virtual void RaisePropertyChanged(string propertyName)
            {

                // Copying the handler first keeps a subscriber that detaches between the check and
                // the call from causing a null call.
                System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged; if (handler != null)
                {
                    // The sender is this RemoteInfo instance, not the enclosing view model.
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }

            }

        }
    }
}
