/*
 * Alert control that plays a show storyboard when it loads and reports its closing through two
 * events. OK runs the hide storyboard and raises AlertDialogClosed when that storyboard completes,
 * while Cancel raises UserCancelled at once without animating.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand
{
    public partial class GetReadyToTeachAlert : UserControl
    {
        public event EventHandler AlertDialogClosed;
        public event EventHandler UserCancelled;
        public GetReadyToTeachAlert()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.HideHowToDialogStoryBoard.Begin();
            // Removing the handler before adding it keeps a single Completed subscription when OK
            // is clicked repeatedly, so AlertDialogClosed fires once per completion rather than
            // once per click.
            this.HideHowToDialogStoryBoard.Completed -= new EventHandler(HideHowToDialogStoryBoard_Completed);
            this.HideHowToDialogStoryBoard.Completed += new EventHandler(HideHowToDialogStoryBoard_Completed);
        }

        void HideHowToDialogStoryBoard_Completed(object sender, EventArgs e)
        {
            RaiseAlertDialogClosed();
        }

        private void RaiseAlertDialogClosed()
        {
            if (AlertDialogClosed != null)
            {
                AlertDialogClosed(this, new EventArgs());
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.ShowHowToDialogStoryBoard.Begin();
        }

        private void VideoTutorialLink_Click(object sender, RoutedEventArgs e)
        {
        }

        protected void RaiseUserCancelled()
        {
            // Copying the event to a local before the null check means a handler that unsubscribes
            // between the check and the call cannot cause a null invocation.
            var handler = UserCancelled;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseUserCancelled();
        }
    }
}
