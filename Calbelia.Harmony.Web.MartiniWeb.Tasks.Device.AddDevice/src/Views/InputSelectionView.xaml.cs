/*
 * Code-behind for the add-device input-selection step that passes the list selection and the Next,
 * Previous and Cancel buttons to the view model. Cancel first opens a confirmation control, and
 * the view model's cancel handling runs only when that control raises its confirmed event.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class InputSelectionView : View
    {
        public InputSelectionView()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        void RadioButtonListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Opacity zero hides the prompt but keeps its layout space.
            SelectToProceed.Opacity = 0;
            // the picked item's Tag is the input method (Discrete, UniDirectionalToggle or BiDirectionalToggle)
            var item = ((ListBox)sender).SelectedItem as FrameworkElement;
            Model.SelectedItem = item;
            // When the selection is cleared, item is null, so both SelectedItem and SelectedValue
            // become null.
            Model.SelectedValue = item == null ? null : item.Tag;
        }

        InputSelectionViewModel Model
        {
            // A hard cast, so this throws InvalidCastException if ViewModel is another type.
            get { return (InputSelectionViewModel)ViewModel; }
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleNextAction();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandlePreviousAction();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            Model.HandleCancelAction();
        }
    }
}
