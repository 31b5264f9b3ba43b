/*
 * Code-behind for a view with one text field and Cancel and Next buttons. It keeps focus on the
 * field, filters keystrokes through TextValidator, and passes both buttons to the
 * AddAMissingInputViewModel set as ViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddAMissingInputView : View
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AddAMissingInputView()
        {
            this.InitializeComponent();
        }

        #region IView
        public override void Activate(bool activate)
        {
            // Base activation runs first, then the field takes focus whether activate is true or
            // false.
            base.Activate(activate);
            // Always focus
            MissingInputField.Focus();
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Only allow alphanumeric keys into the missing input field
        /// </summary>
        private void MissingInputField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.OriginalSource is TextBox)
            {
                // Rejected keys are marked handled so the text box does not take them; key events
                // from anything other than a TextBox are left alone.
                e.Handled = !(TextValidator.IsValidAlphaNumericKey(e.Key));
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddAMissingInputViewModel).NavigateCancel();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddAMissingInputViewModel).NavigateNext();
        }
        #endregion Control Events

    }
}
