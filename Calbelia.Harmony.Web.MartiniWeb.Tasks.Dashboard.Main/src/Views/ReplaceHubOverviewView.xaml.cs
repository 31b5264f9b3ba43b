/*
 * Holds the replace-hub overview, passing each choice to a ReplaceHubOverviewViewModel. Cancel is
 * confirmed through CancelConfirmControl before HandleCancelAction runs. The RMA allow and block
 * buttons, the alert OK and Next each map to their own handler. The device buttons share two
 * targets: the touch and ultimate-remote buttons both call NavigateReplaceUltimateRemote, and the
 * ultimate-hub and hub buttons both call NavigateReplacehub.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    public partial class ReplaceHubOverviewView : View
    {        
        /// <summary>
        /// Initializes a new instance of the ReplaceHubOverviewView class.
        /// </summary>
        public ReplaceHubOverviewView()
        {
            InitializeComponent();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).HandleCancelAction();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling is two steps: this opens the dialog, and CancelConfirmed above does the
            // work.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).HandleNextButtonClicked();
        }

        private void AllowRMAFlowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).HandleAllowRMAFlowClick();
        }

        private void BlockRMAFlowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).HandleBlockRMAFlowClick();
        }

        private void AlertOkButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).HandleOKButtonClicked();
        }

        private void ReplaceRemoteButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).NavigateReplaceRemote();
        }
        private void ReplaceUltimateButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).NavigateReplaceUltimateRemote();
        }
        private void ReplaceUltimateHubButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).NavigateReplacehub();
        }
     
        /// <summary>
        /// The same call as ReplaceUltimateButton_Click, so both buttons lead to one view-model
        /// path.
        /// </summary>
        private void ReplaceTouchButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceHubOverviewViewModel).NavigateReplaceUltimateRemote();
        }

        private void ReplaceHubButton_Click(object sender, RoutedEventArgs e)
        {
            // Of the two handlers that call NavigateReplacehub, only this one shows the busy
            // indicator first, so it is already visible while navigation starts. Nothing in this
            // view hides it again.
            UIStateHelper.ShowBusy();
            (this.ViewModel as ReplaceHubOverviewViewModel).NavigateReplacehub();
        }

    }
}
