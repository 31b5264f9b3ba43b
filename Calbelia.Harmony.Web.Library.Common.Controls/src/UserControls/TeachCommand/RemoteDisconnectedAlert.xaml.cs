/*
 * Code-behind for a remote-disconnected alert whose constructor picks the header and instruction
 * texts from localized resources. It chooses by which XAML element pairs are visible and, in the
 * pairing case, by the identifier of the global product. A click on the cancel button is passed on
 * to listeners as the UserCancelled event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GlobalState = Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState;
using LocalizedStrings = Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.Resources;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand
{
    public partial class RemoteDisconnectedAlert : UserControl
    {
        public RemoteDisconnectedAlert()
        {
            InitializeComponent();

            // Runs once, after InitializeComponent, so it reads the visibilities set by the
            // markup; later visibility changes do not update the texts. Both elements of a pair
            // must be visible, and if neither pair is, no text is set.
            if (ConnectRemote.Visibility == Visibility.Visible && ConnectRemote_1.Visibility == Visibility.Visible)
            {
                ConnectRemotePopUp.HeaderText = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectRemoteTitle);
                Dialog_SubTitle.Text = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectRemoteInstructions);
            }
            else if (RemotePair.Visibility == Visibility.Visible && RemotePair_1.Visibility == Visibility.Visible)
            {
                // Each flag needs a non-null GlobalState.Product and an exact, case-sensitive
                // match of ProductIdentifier against its listed strings; with no product, every
                // flag is false and the generic texts are used.
                bool isIOSProvIdH665 = GlobalState.Product != null && "97.98".Equals(GlobalState.Product.ProductIdentifier);
                bool isIOSProvIdH700 = GlobalState.Product != null && "97".Equals(GlobalState.Product.ProductIdentifier);
                bool isIOSProvIdHomeHub = GlobalState.Product != null && ("97.98.101".Equals(GlobalState.Product.ProductIdentifier) || "97.101".Equals(GlobalState.Product.ProductIdentifier));
                bool isIOSProvIdHomeHubL2 = GlobalState.Product != null && ("106.107".Equals(GlobalState.Product.ProductIdentifier) || "106.109".Equals(GlobalState.Product.ProductIdentifier));
                bool isIOSProvIdHomeHubMultiDevice = GlobalState.Product != null && "106".Equals(GlobalState.Product.ProductIdentifier);

                // None of this group's identifiers overlaps the next branch's. For example,
                // identifier "106" takes this branch and builds the title from
                // ConnectHubTitleFormat with the product's DisplayName.
                if (isIOSProvIdH665 || isIOSProvIdH700 || isIOSProvIdHomeHubL2 || isIOSProvIdHomeHubMultiDevice)
                {
                    // Product is non-null here because every flag in the condition required it.
                    ConnectRemotePopUp.HeaderText = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectHubTitleFormat(GlobalState.Product.DisplayName));
                    Dialog_Title_HarmonyLink.Text = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectHubInstructionsFormat(GlobalState.Product.DisplayName));
                }
                else if (isIOSProvIdHomeHub)
                {
                    ConnectRemotePopUp.HeaderText = LocalizedStrings.RemoteDisconnectedAlert.ConnectHubHeader;
                    Dialog_Title_HarmonyLink.Text = LocalizedStrings.RemoteDisconnectedAlert.ConnectHubText;
                }
                else
                {
                    // Reached for any other identifier, or when Product is null.
                    ConnectRemotePopUp.HeaderText = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectHarmonyLinkTitle);
                    Dialog_Title_HarmonyLink.Text = String.Format(LocalizedStrings.RemoteDisconnectedAlert.ConnectHarmonyLinkInstructions);
                }
            }
        }

        #region Events

        public event EventHandler UserCancelled;

        protected void RaiseUserCancelled()
        {
            // The delegate is copied to a local first, so a handler unsubscribing between the null
            // check and the call cannot lead to invoking null.
            EventHandler handler = UserCancelled;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Wired from the XAML cancel button; it only raises UserCancelled and does not hide or
        /// close the control itself.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseUserCancelled();
        }
        #endregion
    }
}
