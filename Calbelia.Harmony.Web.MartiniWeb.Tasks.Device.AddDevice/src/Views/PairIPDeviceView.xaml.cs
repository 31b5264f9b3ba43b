/*
 * Relays the pairing page's input to PairIPDeviceViewModel: every PIN edit copies the text into
 * its Pin, Enter or Next asks it to go on, and Cancel asks it to cancel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class PairIPDeviceView : View
    {
        public PairIPDeviceView()
        {
            InitializeComponent();           
        }
        private void wtbPin_TextChanged(object sender, RoutedEventArgs e)
        {
            (ViewModel as PairIPDeviceViewModel).Pin = wtbPin.Text;   
        }

        private void wtbPin_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on an empty box is ignored, so the keyboard path only moves on once some PIN
            // has been typed.
            if (e.Key == Key.Enter && !string.IsNullOrEmpty(wtbPin.Text))
            {
                System.Windows.Data.BindingExpression binding = ((Control)sender).GetBindingExpression(TextBox.TextProperty);
                // A text box binding normally updates its source only when focus leaves, so the
                // source is pushed by hand before moving on; with no binding the step is skipped.
                if (binding != null)
                {
                    binding.UpdateSource();
                }
                (ViewModel as PairIPDeviceViewModel).HandleNextClick();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as PairIPDeviceViewModel).HandleCancelClick();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as PairIPDeviceViewModel).HandleNextClick();
        }
    }
}
