/*
 * Code-behind for a prompt that collects a missing alphanumeric value and hands Ok and Cancel to
 * its host as the OkClicked and CancelClicked events. The field gets focus on each load, and
 * keystrokes that TextValidator.IsValidAlphaNumericKey rejects are swallowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    public partial class PrivateDeviceInputMissingUserControl : GuidedContentUserControl
    {
        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        public PrivateDeviceInputMissingUserControl()
        {
            InitializeComponent();
            // Loaded is never unsubscribed, so focus returns to the field each time the control is
            // loaded.
            Loaded += (a,c) => FocusMissingInputField();
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            // Runs before OkClicked is raised, so whatever it updates is in place when handlers
            // run.
            MissingInputField.UpdateSource(true);
            if (null != OkClicked)
            {
                OkClicked(sender, new EventArgs());
                // Clearing happens only when a handler is attached; with no subscriber the typed
                // text stays.
                MissingInputField.Text = String.Empty;
            }
        }

        public void FocusMissingInputField()
        {
            MissingInputField.Focus();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            if (null != CancelClicked)
            {
                CancelClicked(sender, new EventArgs());
            }
        }

        private void MissingInputField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.OriginalSource is System.Windows.Controls.TextBox)
            {
                // Handled = true stops the key, so only keys the validator accepts reach the
                // TextBox; keys from any other source are left alone.
                e.Handled = !TextValidator.IsValidAlphaNumericKey(e.Key);
            }
        }

    }
}
