/*
 * Lists the active remotes found across the migratable accounts and can move one account's devices
 * and activities into the signed-in account. On activation it gathers each account's active
 * remotes once per Id, numbers the remotes that share a grouping key, copies those numbers onto
 * each account's active remote, and exposes the accounts as RemoteCollection.
 * ImportDeviceActivities starts an asynchronous migration. On success its callback asks a
 * LoginController to reload account info, and that controller's LoginCompleted handler hides the
 * busy indicator, sets the global 'temp/IsHarmonyDevicesAndActivitiesDone' flag and navigates with
 * 'cancel'. When a later activation finds that flag set, the screen navigates 'cancel' straight
 * away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using System.Windows;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    public class ShowRemotesViewModel : ViewModel
    {

        #region IWebUserAccountDirector 

        /// <summary>
        /// Set by Ninject property injection. ImportDeviceActivities calls it without a null check,
        /// so it has to be set before that call.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        #endregion
        #region private fields
        /// <summary>
        /// Rebuilt on every activation and holds at most one remote per Id.
        /// </summary>
        private ObservableCollection<Remote> m_Remotes;
        private bool m_IsDeviceLimitReachedForMolson;
        private ObservableCollection<Account> m_RemoteCollection;
        private string m_ContainsDeviceText;

        /// <summary>
        /// Resolved from the service locator on the first successful migration and reused by later
        /// callbacks.
        /// </summary>
        private LoginController LoginController { get; set; }
        #endregion

        #region Public properties
        public ObservableCollection<Remote> Remotes
        {
            get { return m_Remotes; }
            set
            {
                m_Remotes = value;
                RaisePropertyChanged("Remotes");
            }
        }

        public ObservableCollection<Account> RemoteCollection
        {
            get { return m_RemoteCollection; }
            set
            {
                m_RemoteCollection = value;
                RaisePropertyChanged("RemoteCollection");
            }
        }

        public bool IsDeviceLimitReachedForMolson
        {
            get { return m_IsDeviceLimitReachedForMolson; }
            set
            {
                m_IsDeviceLimitReachedForMolson = value;
                RaisePropertyChanged("IsDeviceLimitReachedForMolson");
            }
        }

        public string ContainsDeviceText
        {
            get { return m_ContainsDeviceText; }
            set
            {
                m_ContainsDeviceText = value;
                RaisePropertyChanged("ContainsDeviceText");
            }
        }
        #endregion

        #region Public methods

        public void HandleCancelAction()
        {
            Navigate("cancel");
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Runs each time the screen becomes active, so the remote list and indices are rebuilt
        /// from the current GlobalState every time.
        /// </summary>
        protected override void Activated()
        {

            base.Activated();

            //BL: if cancel button is pressed just exit.
            if (GetStateValue<bool>(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone"))
            {
                // The flag is set when a migration finishes or OK is clicked, so finding it here
                // means the flow is already over.
                Navigate("cancel");
            }

            // Assigning through the property replaces any list from an earlier activation and
            // notifies the view.
            Remotes = new ObservableCollection<Remote>();

            //I hate to do that! loop through all accounts and all ther remote and populate the Remote dictionary with all the remotes.
            foreach (Account acc in GlobalState.MigratableAccounts)
            {
                foreach (Remote remote in acc.Remotes)
                {

                    //BL: only show the ACTIVE remotes for now
                    if (remote.IsActiveRemote)
                    {
                        // Gives every listed remote a non-null RemoteProperties before it is
                        // shown.
                        if(remote.RemoteProperties == null)
                            remote.RemoteProperties = new RemoteProperties();

                        // One remote can appear under several accounts. Only its first occurrence
                        // by Id is kept, so accounts A and B that both list remote 7 give one
                        // entry.
                        if (!Remotes.Select(r => r.Id).Contains(remote.Id))
                        {
                            Remotes.Add(remote);
                        }
                    }
                }
            }

            // Indices are assigned only after the list is complete, because grouping needs every
            // remote at once.
            GenerateRemoteIndices(Remotes);

            // Copies each DisplayIndex onto the account's ActiveRemote when the Id values match.
            // The ActiveRemote need not be the same object as the one in Remotes.
            foreach (Account acc in GlobalState.MigratableAccounts)
            {
                foreach (Remote remote in Remotes)
                {
                    if (acc.ActiveRemote != null && acc.ActiveRemote.Id.Value.Equals(remote.Id.Value))
                        acc.ActiveRemote.DisplayIndex = remote.DisplayIndex;
                }
            }

            if (GlobalState.MigratableAccounts != null)
            {
                RemoteCollection = GlobalState.MigratableAccounts;
            }

        }
        /// <summary>
        /// Groups remotes by ConstructGroupingKey. Each group of two or more is numbered 1, 2, 3 in
        /// collection order, and a single-remote group gets 0, meaning no number is shown. For
        /// example, R1 and R2 with key "X" and R3 with key "Y" give R1=1, R2=2 and R3=0. The method
        /// is static but reads GlobalState through the key function.
        /// </summary>
        public static void GenerateRemoteIndices(ICollection<Remote> remotes)
        { 
            //Group the remotes based on associated Account KeyName. We need this group becasue we must ignore these remotes
            //from showing their index - the rule.
            var groupedRemotes = remotes.GroupBy(r => ConstructGroupingKey(r)).Select(g=> new { Key = g.Key,Items = g.ToList()}).ToList();

            //Those group which has more than 1 remotes - dispaly an index as number - starting from 1.
            foreach (var group in groupedRemotes.Where(g => g.Items.Count > 1))
            {
                // The counter restarts for each group, so numbering never runs on across groups.
                int remoteIndex = 1;
                foreach (var remote in group.Items)
                {
                    remote.DisplayIndex = remoteIndex;
                    remoteIndex++;
                }
            }

            //Those group which has only 1 remotes - dispaly a blank index so the result is only skin and nothing else.
            foreach (var group in groupedRemotes.Where(g => g.Items.Count == 1))
            {
                foreach (var remote in group.Items)
                {
                    if (remote.DisplayIndex != 0)
                    {
                        remote.DisplayIndex = 0;
                    }
                }
            }
        }

        //Returns a grouping key represented by the Account product name. This can group remotes that belong to same associated Account.
        private static string ConstructGroupingKey(Remote remote)
        {
            // The key defaults to the remote's skin id as text. If an account's active remote has
            // the same Id value (compared as strings), the first such account's
            // OriginalProductIdentifier is used instead.
            var productIdentifier = remote.SkinId.ToString();
            var matchingAccount = GlobalState.MigratableAccounts.Where(acc => acc.ActiveRemote != null && acc.ActiveRemote.Id.Value.ToString() == remote.Id.Value.ToString()).FirstOrDefault();
            if (matchingAccount != null)
                productIdentifier = matchingAccount.OriginalProductIdentifier;
            return productIdentifier;
        }

        /// <summary>
        /// Shows the busy indicator, then requests that every device of the given account be moved
        /// to GlobalState.Account and its household. The indicator is hidden either in the failure
        /// branch of the callback or after the account reload completes.
        /// </summary>
        public void ImportDeviceActivities(Account Account)
        {
            UIStateHelper.ShowBusy();

                //MH: Assuming there is only 1 guest account
                Account guestAccount = Account;
                // Holds exactly one entry: the source account's Id mapped to the Ids of all its
                // devices.
                IDictionary<AccountId, IList<DeviceId>> sourceAccountIdDeviceIdsCollection = new Dictionary<AccountId, IList<DeviceId>>();
                var deviceIds = new List<DeviceId>();
                foreach (var device in guestAccount.Devices)
                {
                    deviceIds.Add(device.Id);
                }
                sourceAccountIdDeviceIdsCollection.Add(guestAccount.Id, deviceIds);

                var request = new MigrateHarmonyPlatformDevicesAndActivitiesRequest
                {
                    sourceAccountIdDeviceIdsCollection = sourceAccountIdDeviceIdsCollection,
                    sourceAccountId = Account.Id,
                    targetAccountId = GlobalState.Account.Id,
                    targetHouseholdId = GlobalState.Account.HouseholdId
                };
             // MigrateDeviceAndActivitiesCompleted receives the response, and no user state is
             // passed.
             WebUserAccountDirector.MigrateDevicesAndActivitiesAsync(request,MigrateDeviceAndActivitiesCompleted,null);
       
        }


        /// <summary>
        /// Any status other than Success only hides the busy indicator and leaves the screen where
        /// it is.
        /// </summary>
        public void MigrateDeviceAndActivitiesCompleted(MigrateHarmonyPlatformDevicesAndActivitiesResponse response, ResponseData data)
        {
            //MH: If Success, then reload the account info
            if (response.Status == Data.HarmonyPlatform.UserAccountDirector.Status.Success)
            {
                if (LoginController == null)
                {
                    LoginController = (LoginController)Library.WFM.Silverlight.Data.ServiceLocator.GetInstance().Get(typeof(LoginController));
                }
                // Detaching before attaching keeps the handler from being added twice across
                // repeated migrations, which would run the navigation twice.
                LoginController.LoginCompleted -= new EventHandler<Library.Common.EventArgs<LoginCompletedResult>>(LoginController_LoginCompleted);
                LoginController.LoginCompleted += new EventHandler<Library.Common.EventArgs<LoginCompletedResult>>(LoginController_LoginCompleted);
                LoginController.UpdateAccountInfo(false);
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        private void LoginController_LoginCompleted(object sender, Library.Common.EventArgs<LoginCompletedResult> e)
        {
            UIStateHelper.HideBusy();           
            // Marks the flow as done, so any later activation of this screen exits immediately.
            SetStateValue<bool>(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);            
            Navigate("cancel");

        }

        /// <summary>
        /// Ends the flow without migrating. It clears the limit flag, asks for navigation to the
        /// device page, drops DisplayAccountInfo, marks the flow done, and leaves through 'cancel'.
        /// </summary>
        public void HandleOkButtonClick() 
        { 
            UIStateHelper.HideBusy();
            IsDeviceLimitReachedForMolson = false;
            GlobalState.IsNavigationToDevicePageSet = true;
            GlobalState.DisplayAccountInfo = null;
            SetStateValue<bool>(StateType.GlobalState, "temp/IsHarmonyDevicesAndActivitiesDone", true);
            Navigate("cancel");
        }

        /// <summary>
        /// Only dismisses the device-limit state and stays on the screen.
        /// </summary>
        public void HandleCancelButtonClick() { IsDeviceLimitReachedForMolson = false; }
#endregion
    }

}
