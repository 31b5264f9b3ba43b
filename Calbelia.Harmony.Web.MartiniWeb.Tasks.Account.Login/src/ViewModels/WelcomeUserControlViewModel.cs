using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    /// <summary>
    /// The welcome control's model: watches the remote being plugged in and tells the control when
    /// the plugged remote can't be set up here or is unplugged; a supported remote plugged is added
    /// to the account as its active remote, whose product is read, and Next is offered; opens the
    /// support pages of the discontinued-product alerts. As the welcome view's guided step, it tells
    /// the guided control's Next and Cancel to the view (OperationComplete).
    /// </summary>
    public class WelcomeUserControlViewModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        private string m_DeviceImageURLPath;

        private GuidedFlowCommandState m_NextButtonState;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        public event EventHandler OnMemberWebRemoteFound;

        public event EventHandler OnRemoteDetectErrorFound;

        public event EventHandler OnRemoteUnplugged;

        public event EventHandler<EventArgs<string>> OperationComplete;

        public GuidedFlowCommandState NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        public GuidedFlowCommandState PreviousButtonState { get; set; }

        public GuidedFlowCommandState CancelButtonState { get; set; }

        public void Next()
        {
            RaiseOperationComplete("Next");
        }

        public void Previous()
        {
            RaiseOperationComplete("Back");
        }

        public void Cancel()
        {
            RaiseOperationComplete("Cancel");
        }

        private void RaiseOperationComplete(string outcome)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>(outcome));
            }
        }

        public string DeviceImageURLPath
        {
            get { return m_DeviceImageURLPath; }
            set
            {
                m_DeviceImageURLPath = value;
                RaisePropertyChanged("DeviceImageURLPath");
            }
        }

        protected override void Activated()
        {
            base.Activated();
            // Next waits for the remote to be plugged in and added to the account.
            NextButtonState = GuidedFlowCommandState.Disabled;
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }

        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (e.Error != null || e.Unit == null)
            {
                Raise(OnRemoteDetectErrorFound);
            }
            else if (GlobalState.Account != null && GlobalState.IsUnsupportedProduct(GlobalState.Account))
            {
                // The account's remote is one that only the older member site sets up.
                Raise(OnMemberWebRemoteFound);
            }
            else if (GlobalState.IsWrongRemotePlugged(e.Unit))
            {
                Raise(OnRemoteDetectErrorFound);
            }
            else
            {
                AddRemote(e.Unit);
            }
        }

        /// <summary>
        /// Adds the plugged remote to the account, as the sync's pages do, then reads the account's
        /// remotes (the one added is its active remote) and its product, as the sign-in reads them.
        /// </summary>
        private void AddRemote(IUnit unit)
        {
            UIStateHelper.ShowBusy();
            new RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager).AddRemoteByMode(unit, (remoteId, added) =>
                AccountManager.GetMyAccountAsync((account, read) =>
                {
                    GlobalState.Account.Remotes = account.Remotes;
                    UserAccountDirector.GetHouseholdProductsAsync(new ObservableCollection<AccountId> { GlobalState.Account.Id }, (products, productsRead) =>
                    {
                        GlobalState.AccountProducts = products;
                        GlobalState.Product = products[Convert.ToInt64(GlobalState.Account.Id.Value)];
                        UIStateHelper.HideBusy();
                        NextButtonState = GuidedFlowCommandState.Enabled;
                    }, null);
                }, null));
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            Raise(OnRemoteUnplugged);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static DiscontinuedProduct DiscontinuedProduct
        {
            get
            {
                var remote = GlobalState.Account != null ? GlobalState.Account.ActiveRemote : null;
                return remote == null || GlobalState.DiscontinuedProducts == null ? null
                    : GlobalState.DiscontinuedProducts.FirstOrDefault(p => p.SkinId == remote.SkinId);
            }
        }

        /// <summary>
        /// Tag is the link clicked in the alert: "1" opens the product page, "2" and "3" customer
        /// care; with a free replacement each opens the replacement page.
        /// </summary>
        public void HandleDiscontinuedSupportAlertExpandedContentClick(string tag)
        {
            var product = DiscontinuedProduct;
            if (product == null)
            {
                return;
            }

            string url = tag == "1" ? product.GotoCalbeliaUrl : product.HarmonyCustomerCareUrl;
            if (product.OutOfWarrantyFreeReplacement)
            {
                url = product.MoreInfoUrl;
            }
            ExternalBrowserWindowOpener.Open(url);
        }

        public void HandleDiscontinuedSupportLearnMoreClicked()
        {
            var product = DiscontinuedProduct;
            if (product != null)
            {
                ExternalBrowserWindowOpener.Open(product.MoreInfoUrl);
            }
        }

        public void HandleEOLAlertContentClick()
        {
            var product = DiscontinuedProduct;
            if (product != null)
            {
                ExternalBrowserWindowOpener.Open(product.HarmonyCustomerCareUrl);
            }
        }
    }
}
