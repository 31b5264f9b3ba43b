/*
 * Code-behind for a wizard page where the user picks how a device's inputs are chosen, before
 * moving on or cancelling. Selection changes are pushed into the view model, and Next and Previous
 * go straight to it. Cancel takes two steps: the button only opens a confirmation control, and
 * only that control's confirmed event reaches the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddPrivateDeviceInputView : View
    {
        /// <summary>
        /// The radio lists' choice (its Tag: Discrete, Toggle, OnScreenMenu or NotListedHere) and the buttons are
        /// handed on to the view model.
        /// </summary>
        public AddPrivateDeviceInputView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the base ViewModel, so a view model of any other type throws InvalidCastException
        /// on first use.
        /// </summary>
        AddPrivateDeviceInputViewModel Model
        {
            get { return (AddPrivateDeviceInputViewModel)ViewModel; }
        }

        private void RadioButtonListControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = ((ListBox)sender).SelectedItem as FrameworkElement;
            Model.SelectedItem = item;
            // When there is no selection, or the item is not a FrameworkElement, both SelectedItem
            // and SelectedValue are set to null.
            Model.SelectedValue = item == null ? null : item.Tag;
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleNextClick();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            Model.HandleBackClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model is not told here; it only hears of the cancel through
            // CancelConfirmed.
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            Model.HandleCancelConfirmed();
        }
    }
}
