/*
 * Code-behind for a guided-content panel shown when a private device's input method is not listed.
 * Its OK button is relayed to subscribers through OkClicked, and its support button opens the
 * contact-us page through LinkLauncher.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class PrivateDeviceInputMethodNotListedUserControl : GuidedContentUserControl
    {
        public event EventHandler OkClicked;

        public PrivateDeviceInputMethodNotListedUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes along the clicked element as the sender, not this control. When nothing has
        /// subscribed to OkClicked, the click is ignored.
        /// </summary>
        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            if (this.OkClicked != null)
            {
                OkClicked(sender, new EventArgs());
            }
        }

        private void SupportButtonClicked(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchContactUsPage(true);
        }
    }
}
