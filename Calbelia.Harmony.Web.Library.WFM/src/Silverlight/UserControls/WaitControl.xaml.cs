/*
 * Shows a busy overlay with a running animation and a wait cursor, and optionally a close image
 * the user can click to dismiss it. Start stores a completion callback, and Stop hides the overlay
 * and then runs it; both queue their UI changes through the Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    public partial class WaitControl : UserControl
    {
        /// <summary>
        /// Each Start call replaces this, and Stop invokes it.
        /// </summary>
        private Action callback;
        public WaitControl()
        {
            InitializeComponent();
        }

        public Border InnerBorder
        {
            get { return border; }
        }

        /// <summary>
        /// The callback is stored at once, before the queued UI work runs.
        /// </summary>
        public void Start(bool isClose = false, Action callback = null)
        {
            this.callback = callback;
            Dispatcher.BeginInvoke(() =>
                                            {
                                                RetrievalCircleAnimation.Begin();
                                                Visibility = Visibility.Visible;
                                                // Moves keyboard focus onto the overlay's
                                                // FocusGrabber element.
                                                FocusGrabber.Focus();
                                                Cursor = Cursors.Wait;
                                                if (isClose)
                                                {
                                                    closeImage.Visibility = Visibility.Visible;
                                                } else {
                                                    closeImage.Visibility = Visibility.Collapsed;
                                                }
                                            });
        }

        public void Stop()
        {
            Dispatcher.BeginInvoke(() =>
            {
                RetrievalCircleAnimation.Stop();
                Visibility = Visibility.Collapsed;
                Cursor = Cursors.Arrow;
                closeImage.Visibility = Visibility.Collapsed;
                // The callback is not cleared, so calling Stop again without a new Start runs it
                // again.
                if (callback != null) callback();
            });
        }

        private void closeImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the close image goes through Stop, so the stored callback runs just as it
            // does for a normal stop.
            Stop();            
        }
    }
}
