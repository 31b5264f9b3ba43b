using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    /// <summary>
    /// This user control allows the user to manually search for a device manufacturer and model.
    /// </summary>
    public partial class ModelSearchUserControl : GuidedContentUserControl
    {
        /// <summary>Constructor</summary>
        public ModelSearchUserControl()
        {
            InitializeComponent();
            this.Loaded += this.ModelSearch_Loaded;
        }
        /// <summary>Initializes the user control fields in the view after it has finished loading</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void ModelSearch_Loaded(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ModelSearchUserControlModel).ManufacturerListPopulated += this.ModelSearchView_ManufacturerListPopulated;
            (this.ViewModel as ModelSearchUserControlModel).BlockUI += this.ModelSearchView_BlockUI;
            (this.ViewModel as ModelSearchUserControlModel).ReleaseUI += this.ModelSearchView_ReleaseUI;

            // The handler unsubscribes itself, so the view model events are attached only once
            // even if the control is loaded again.
            this.Loaded -= this.ModelSearch_Loaded;
            // This runs on Loaded because the template children, including the popup, must exist
            // before the visual tree is searched.
            this.AllowButtonClickOnAutoCompleteOpen(this.AutoCompleteManufacturer);
            this.AutoCompleteManufacturer.KeyUp += this.AutoCompleteManufacturer_KeyUp;
            AutoCompleteManufacturer.Focus();
        }

        private void AutoCompleteManufacturer_KeyUp(object sender, KeyEventArgs e)
        {
            // Only key events raised by the inner TextBox are handled; other sources pass through
            // unchanged.
            if (e.OriginalSource is TextBox)
            {
                // The inner TextBox text is copied to the AutoCompleteBox Text property whenever
                // they differ, so both always hold the same value after a key is released.
                if ((e.OriginalSource as TextBox).Text != (sender as AutoCompleteBox).Text)
                {
                    (sender as AutoCompleteBox).SetValue(AutoCompleteBox.TextProperty, (e.OriginalSource as TextBox).Text);
                }
            }
        }

        /// <summary>Suspends UI changes</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        void ModelSearchView_BlockUI(object sender, EventArgs e)
        {
            UIStateHelper.SuspendUI();
        }

        /// <summary>Resumes UI changes</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        void ModelSearchView_ReleaseUI(object sender, EventArgs e)
        {
            // The UI is resumed before ActionCompleted is called on the Add button, so the busy
            // indicator does not keep blocking the UI.
            UIStateHelper.ResumeUI();

            //// Sequencing is important and causes the BusyIndicator to not block the UI.
            //// Hence the UI is actually released after the action is completed.
            ButtonAdd.ActionCompleted();
        }

        public void RefreshAndFocusAutoCompleteManufacturer()
        {
            // The drop-down is opened before the box takes focus.
            this.AutoCompleteManufacturer.IsDropDownOpen = true;
            this.AutoCompleteManufacturer.Focus();
        }
        /// <summary>
        /// Hides the canvas inside the popup of the auto complete box.
        /// </summary>
        /// <param name="element">The element</param>
        private void AllowButtonClickOnAutoCompleteOpen(FrameworkElement element)
        {
            // Only the first Popup found in the element's children is changed.
            List<FrameworkElement> completePop = new List<FrameworkElement>();
            element.GetChildrenOfType(typeof(Popup), completePop);

            if (completePop.Count > 0)
            {
                Popup autoComPop = (Popup)completePop.First();
                if (autoComPop.Child != null)
                {
                    Canvas popupCanvas = autoComPop.Child as Canvas;
                    if (popupCanvas != null)
                    {
                        // This assumes the popup canvas has at least one child; with no children,
                        // the indexer throws.
                        Canvas autoComCanvas = (Canvas)popupCanvas.Children[0];

                        if (autoComCanvas != null)
                        {
                            // Collapsing this canvas lets clicks reach the buttons beneath the
                            // open suggestion list.
                            autoComCanvas.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling stops the AutoCompleteBox from filtering on its own; the list is filled by
        /// the view model, which raises ManufacturerListPopulated when done.
        /// </summary>
        private void AutoCompleteManufacturer_Populating(object sender, PopulatingEventArgs e)
        {
            e.Cancel = true;
            // While this global flag is set, no manufacturer search is started, so the suggestion
            // list is never refreshed.
            if (!(bool)GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                (this.ViewModel as ModelSearchUserControlModel).SearchManufacturers(e.Parameter);
            }
        }

        /// <summary>Event handler to mark the completion of searching the list of manufacturers.</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void ModelSearchView_ManufacturerListPopulated(object sender, EventArgs e)
        {
            // PopulateComplete must follow every real search, or the box stays waiting and shows
            // no suggestions.
            this.AutoCompleteManufacturer.PopulateComplete();
        }

        /// <summary>Event handler to handle key down events on the manufacturer auto complete text box</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void AutoCompleteManufacturer_KeyDown(object sender, KeyEventArgs e)
        {
            // While a controllable speaker is present, every key press is swallowed, so the
            // manufacturer cannot be edited.
            if((this.ViewModel as ModelSearchUserControlModel).IsControllableSpeakerPresent)
            {
                e.Handled = true;
                return;
            }
            // Keys are swallowed once the text reaches 50 characters. This includes deletion keys,
            // so at 50 characters the text can no longer be shortened by typing.
            if (this.AutoCompleteManufacturer.Text.Length >= 50)
            {
                e.Handled = true;
            }
        }

        /// <summary>Event handler to handle the on key down events on the model magic textbox</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void ModelTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, focus moves to the Add button before the view model advances, so the model
            // text box loses focus first.
            if (e.Key == Key.Enter)
            {
                this.ButtonAdd.Focus();
                (this.ViewModel as ModelSearchUserControlModel).Next();
            }
        }
        /// <summary>
        /// A computer is added through its own page, in the add device flow.
        /// </summary>
        private void ButtonAddComputer_Click(object sender, RoutedEventArgs e)
        {
            GlobalState.SetValue("/martiniWeb/isAddDeviceAddComputerFlow", true);
            (this.ViewModel as ModelSearchUserControlModel).Navigate("addComputer");
        }
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ModelSearchUserControlModel).Cancel();
        }
        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as ModelSearchUserControlModel).Next();
        }
        /// <summary>
        /// Every text change is pushed straight to the view model, so it always holds the current
        /// model text.
        /// </summary>
        private void ModelTextBox_TextModified(object sender, TextModifiedEventArgs e)
        {
            (this.ViewModel as ModelSearchUserControlModel).SelectedDeviceModel = this.ModelTextBox.Text;
        }

        public void ShowMaxDeviceLimitReachedAlerPopUp()
        {
            (this.ViewModel as ModelSearchUserControlModel).IsMaxDeviceLimitReachedAlertPopupOpen = true;
        }
        /// <summary>
        /// Passes the OK click of the max device limit alert on to the view model.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void MaxDeviceLimitReachedAlertPopupOkButton_Click(object sender, EventArgs e)
        {
            (this.ViewModel as ModelSearchUserControlModel).MaxDeviceLimitReachedAlertPopupOkButton_Click();
        }
    }
}
