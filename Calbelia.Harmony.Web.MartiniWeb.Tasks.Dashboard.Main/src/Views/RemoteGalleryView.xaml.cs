/*
 * Shows the remote gallery and passes its clicks and hover events to a RemoteGalleryViewModel. The
 * only logic in the view is the hover dimming used when the view model reports one account in the
 * new-user state. Entering a supported remote's button sets ShowRemoteBtnOverlay and dims that
 * button to 0.2 opacity. Leaving clears the overlay and resets stackGrid's first child to full
 * opacity, unless the remove-remote confirmation popup is showing. Skipping the delete also resets
 * that first child before the view model is told. Every other handler is a plain forward with no
 * state kept in the view.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls;
    using Calbelia.Harmony.Web.Library.Providers;
    using System.Windows.Controls.Primitives;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public partial class RemoteGalleryView : View
    {
        /// <summary>
        /// Initializes a new instance of the RemoteGalleryView class.
        /// </summary>
        public RemoteGalleryView()
        {
            InitializeComponent();
        }

        public void Remote_Selected(object sender, System.EventArgs e)
        {
            // The clicked Button's DataContext carries the Account; a DataContext of another type
            // passes null on to the view model, and a sender that isn't a Button throws.
            Account account = (sender as Button).DataContext as Account;
            (this.ViewModel as RemoteGalleryViewModel).Remote_Selected(account);
        }

        public void HandleSkipDeleteCurrentRemote(object sender, EventArgs e)
        {
            // stackGrid's first child is taken as the current remote's button; with no children
            // nothing is reset and the view model is still called.
            var currentRemoteBtn = stackGrid.Children.FirstOrDefault();
            if (currentRemoteBtn != null)
            {
                (currentRemoteBtn as Button).IfNotNull(button => button.Opacity = 1.0);
            }
            (this.ViewModel as RemoteGalleryViewModel).HandleSkipDeleteCurrentRemote();
        }

        public void RemoteButton_MouseEnter(object sender, MouseEventArgs e)
        {

            // Both checks must pass: exactly the one-new-user-account case from the view model,
            // and an Account on the hovered button that GlobalState doesn't mark unsupported. The
            // sender must be a UIRemoteButton for the DataContext read, and it is used as a Button
            // for dimming.
            if ((this.ViewModel as RemoteGalleryViewModel).hasOneAccountInNewUserState && !GlobalState.IsUnsupportedProduct((sender as UIRemoteButton).DataContext as Account))
            {
                (this.ViewModel as RemoteGalleryViewModel).ShowRemoteBtnOverlay = true;

                //grey out the current remote button when mouse hover new user button in case there is only one account in new user state
                //because the currently remote selection would be disabled when mouse hover in new user button in this case
                (sender as Button).IfNotNull(button => button.Opacity = 0.2);
            }
        }

        public void RemoteButton_MouseLeave(object sender, MouseEventArgs e)
        {
            RemoteGalleryViewModel viewModel = (this.ViewModel as RemoteGalleryViewModel);
            // While the removal confirmation popup is shown, leaving the button changes nothing,
            // so the overlay and dimming stay in place. HandleSkipDeleteCurrentRemote resets the
            // opacity afterwards.
            if(viewModel.ShowRemoveRemoteConfirmationPopup == false && viewModel.hasOneAccountInNewUserState)
            {
                viewModel.ShowRemoteBtnOverlay = false;

                var currentRemoteBtn = stackGrid.Children.FirstOrDefault();
                if (currentRemoteBtn != null)
                {
                    (currentRemoteBtn as Button).IfNotNull(button => button.Opacity = 1.0);
                }
            }
        }

        /// <summary>
        /// From here on each handler forwards one XAML event to a view-model method and keeps no
        /// state in the view.
        /// </summary>
        private void HandleSignOutCancelConfirmed(object sender, EventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleSignOutCancelConfirmed();
        }

        private void HandleUpdateSlaClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleUpdateSlaAgreementClick();
        }

        private void HandleEOLAlertExpandedContentClick(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleEOLAlertContentClick();
        }

        private void UpgradeFirmwareLearnMore_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).UpgradeFirmwareLearnMoreClick();
        }

        private void ContinueRemoteSetupButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleContinueRemoteSetup();
        }

        /// <summary>
        /// Requesting the delete and confirming it go to two separate view-model calls, so nothing
        /// is held in the view between them.
        /// </summary>
        private void DeleteCurrentRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleDeleteCurrentRemote();
        }

        private void ConfirmDeleteRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleConfirmDeleteCurrentRemote();
        }

        private void UpdateSlaAcceptButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleUpdateSlaAccept();
        }

        /// <summary>
        /// The SHA1-retired alert, the EOL alert and the firmware prompt each get a pair of
        /// handlers for their two buttons.
        /// </summary>
        private void SHA1RetiredAlertDeleteRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleSHA1RetiredAlert_DeleteRemoteClick();
        }

        private void SHA1RetiredAlertCloseButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleSHA1Retired_AlertCloseClick();
        }

        private void EOLDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleEOL_DeleteClick();
        }

        private void EOLOkButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleEOL_OkClick();
        }

        private void UpgradeFirmwareUpdateNowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleUpgradeFirmware_UpdateNowClick();
        }

        private void UpgradeFirmwareCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleUpgradeFirmware_CancelClick();
        }

        /// <summary>
        /// The support and account links do no navigation here; the view model handles them.
        /// </summary>
        private void SupportLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleSupportClick();
        }

        private void MyAccountLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as RemoteGalleryViewModel).HandleMyAccountClick();
        }
    }
}
