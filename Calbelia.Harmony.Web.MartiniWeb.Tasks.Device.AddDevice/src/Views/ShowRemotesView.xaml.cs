/*
 * Lets the user pick an account from a list of remotes and checks whether that account's devices
 * fit the current product before moving on to confirmation. Remote_Selected puts the chosen
 * account and the migration flag into the shared GlobalState and then runs the limit check. The
 * check always logs an event and fills in the view model's ContainsDeviceText. Then, for the
 * Molson family and certain skin ids of the active remote, a device count above the product's
 * maximum sets IsDeviceLimitReachedForMolson instead of navigating.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public partial class ShowRemotesView : View
    {
        public  ObservableCollection<Remote> Remotes
        {
            get { return m_Remotes; }
            set { m_Remotes = value; }
        }
        private ObservableCollection<Remote> m_Remotes;

        public ObservableCollection<Account> Accounts
        {
            get { return m_Accounts; }
            set { m_Accounts = value; }
        }
        private ObservableCollection<Account> m_Accounts;

        public ShowRemotesView()
        {
            InitializeComponent();
        } 
        
        public override void Activate(bool activate)
        {
            base.Activate(activate);
        }

        protected override void Activating()
        {
            base.Activating();
        }

        public override void OnDeactivated()
        {
            base.OnDeactivated();
        }


        
        /// <summary>
        /// The chosen account comes from the DataContext of the button that was clicked; it and the
        /// migration flag are stored in GlobalState before the check, so they are in place by the
        /// time the check navigates.
        /// </summary>
        public void Remote_Selected(object sender, System.EventArgs e)
        {
            GlobalState.AssistMigrationType = true;
            Account acc = ((sender as Button).DataContext as Account);
            GlobalState.DisplayAccountInfo = new Account();
            GlobalState.DisplayAccountInfo = acc;
            MolsonDeviceLimitCheck(acc);
        }

        private void MolsonDeviceLimitCheck(Account acc)
        {
            // This entry is written on every selection, whether or not a limit is reached.
            ClientSideLogger.Log(TargetOperation.ShowRemotes, UserEventType.Browse, TargetType.MartiniWeb, SubType.None, 
                new NameValuePair { Name = "comment", Value = "ShowRemotesViewModel : Molson Family Device Limit Reached" });
            ((ShowRemotesViewModel)ViewModel).ContainsDeviceText = string.Format(AddDevice.Resources.ImportHarmonyDevicesAndActivities.ContainsDeviceText, acc.EntertainmentDevices.Count.ToString(), ModelNameUtil.RetrieveCurrentProductDisplayName(GlobalState.Account), GlobalState.Product.MaxDevicesPerAccount);
            // When the current account's original product is outside the Molson family, the step
            // goes straight to confirmation with no count check.
            if (GlobalState.ProductIdentifierToProductFamily(GlobalState.Account.OriginalProductIdentifier) == RemoteInfoConstants.ProductFamily.Molson)
            {
                // The three skin-id groups below apply the same test: only strictly more devices
                // than MaxDevicesPerAccount blocks the step. With a maximum of 8, an account with
                // 8 devices navigates and one with 9 sets the flag. A skin id that matches none of
                // the groups leaves the view where it is, with no flag and no navigation.
                if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("71") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("73"))
                {
                    // The count comes from the selected account, but the maximum comes from the
                    // current product, so the test asks whether the chosen account's devices fit
                    // this product.
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ShowRemotesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                        Navigate("Confirmation");
                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("72") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("74") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("75"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ShowRemotesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                        Navigate("Confirmation");

                }
                else if (GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("66") || GlobalState.Account.ActiveRemote.SkinId.ToString().Equals("69"))
                {
                    if (acc.EntertainmentDevices.Count > GlobalState.Product.MaxDevicesPerAccount)
                    {
                        ((ShowRemotesViewModel)ViewModel).IsDeviceLimitReachedForMolson = true;
                    }
                    else
                        Navigate("Confirmation");

                }
            }
            else
                Navigate("Confirmation");

        }

    }
}
