/*
 * Passes the user's actions on the power-and-reset step of the add-device flow to a
 * PowerAndResetViewModel. Loading, Next and Previous go straight to the view model, and a list
 * selection is copied into its SelectedItem and SelectedValue. Cancel takes two steps: the button
 * only opens a confirmation control, and the view model hears of it only when that control raises
 * CancelConfirmed.
 */
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.Core.Controls;
using System.Windows.Controls;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class PowerAndResetView : View
    {      
       
        public PowerAndResetView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every handler goes through this cast, so the view must be given a
        /// PowerAndResetViewModel; any other view model makes the cast throw InvalidCastException.
        /// </summary>
        private PowerAndResetViewModel Model
        {
            get { return (PowerAndResetViewModel)ViewModel; }
        }

        /// <summary>
        /// The answer whether the device returns to one input (its Tag: true or false) is handed
        /// on to the view model; the input it returns to is picked in the list, bound.
        /// </summary>
        private void ReturnSameInputList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection, or an item that is not a FrameworkElement, gives null here, and
            // the view model then gets null for both the item and the value.
            var item = ((ListBox)sender).SelectedItem as System.Windows.FrameworkElement;
            Model.SelectedItem = item;
            Model.SelectedValue = item == null ? null : item.Tag;
        }

        private void LayoutRoot_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Model.LoadedEvent();
        }

        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Model.HandleNextClick();
        }

        private void PreviousButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Model.HandlePreviousClick();
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Cancelling is not passed on yet; the user must confirm in this dialog first.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            Model.HandleCancelConfirmed();
        }

    }
}
