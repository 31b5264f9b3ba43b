/*
 * Code-behind for a replace-remote instruction step. It passes Cancel, Next and the two RMA flow
 * choices straight to its view model and does no checks or navigation of its own. Each handler
 * casts ViewModel to ReplaceRemoteInstructionViewModel, so that type must be attached before any
 * button is clicked.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Calbelia.Harmony.Web.Library.Common.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;

    public partial class ReplaceRemoteInstructionView : View
    {
        DispatcherTimer OverlayTimer = new System.Windows.Threading.DispatcherTimer();

        public ReplaceRemoteInstructionView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Cancel goes to the view model directly, and no confirmation dialog is opened here.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceRemoteInstructionViewModel).HandleCancelAction();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceRemoteInstructionViewModel).HandleNextAction();
        }

        /// <summary>
        /// Allow and Block each call their own view model method, and what either choice leads to
        /// is decided there.
        /// </summary>
        private void AllowRMAFlowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceRemoteInstructionViewModel).HandleAllowRMAFlowClick();
        }

        private void BlockRMAFlowButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ReplaceRemoteInstructionViewModel).HandleBlockRMAFlowClick();
        }

    }
}
