/*
 * Code-behind for a warning message control. It only relays its OK button click to whoever
 * subscribes to OkClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class RemoveInputWarningMessageUserControl : UserControl
    {
        public event EventHandler OkClicked;

        public RemoveInputWarningMessageUserControl()
        {
            InitializeComponent();
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            if (this.OkClicked != null)
            {
                // Subscribers receive the clicked element as the sender rather than this control,
                // along with empty event data.
                OkClicked(sender, new EventArgs());
            }
        }
    }
}
