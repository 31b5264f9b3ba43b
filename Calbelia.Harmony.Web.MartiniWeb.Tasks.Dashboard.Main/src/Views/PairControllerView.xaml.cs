/*
 * Hosts the pairing step, passing its button clicks to a PairControllerViewModel and opening or
 * closing the named SkipPopupControl confirmation dialog. Skipping first disables Next and hides
 * both status texts, then opens that dialog. Its OK button closes the dialog and moves on through
 * NextClick. Try-again sets a GlobalState flag before handing over to the view model.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.Core.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
    using Calbelia.Harmony.Web.Library.Providers;

    public partial class PairControllerView : View
    {
        DispatcherTimer OverlayTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Every cast to PairControllerViewModel needs ViewModel to be of that type; otherwise 'as'
        /// yields null and the call throws. In the constructor that must already be true once
        /// InitializeComponent returns.
        /// </summary>
        public PairControllerView()
        {
            this.InitializeComponent();
            (this.ViewModel as PairControllerViewModel).IsBackButtonVisible = System.Windows.Visibility.Collapsed;
            (this.ViewModel as PairControllerViewModel).SetOverlayTimer();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as PairControllerViewModel).NextClick();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SkipForNowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as PairControllerViewModel).IsNextButtonEnabled = false;
            (this.ViewModel as PairControllerViewModel).ShowPairSuccessText = false;
            (this.ViewModel as PairControllerViewModel).ShowProgressText = false;

            // FindName looks the popup up by its XAML name; a missing or differently typed element
            // gives null and the dialog just isn't opened.
            PopupConfirmationControl skipPopupControl = this.FindName("SkipPopupControl") as PopupConfirmationControl;
            if (null != skipPopupControl)
            {
                skipPopupControl.OpenDialog();
            }
        }

        private void Close_TryAgain_Click(object sender, EventArgs e)
        {
            // Set before TryAgain runs, so anything TryAgain starts already sees the flag set.
            GlobalState.IsReplaceHubOverlayDisplay = true;
            (this.ViewModel as PairControllerViewModel).TryAgain();
        }

        private void okRemoteSyncErrorButton_Click(object sender, EventArgs e)
        {
            // This closes the same named popup that the skip handler opened, and NextClick still
            // runs when the lookup finds nothing.
            PopupConfirmationControl skipPopupControl = this.FindName("SkipPopupControl") as PopupConfirmationControl;
            if (null != skipPopupControl)
            {
                skipPopupControl.CloseDialog();
            }

            (this.ViewModel as PairControllerViewModel).NextClick();
        }
    }
}
