/*
 * Code-behind for the speaker-selection step of activity setup. A row checkbox click or a grid row
 * selection flips a speaker's IsSelected flag and reports that speaker to
 * AddActivitySpeakerSelectorUserControlModel. Each of these paths then rebuilds the model's
 * SelectedSpeakers from every AvailableSpeakers entry whose flag is true. Only the checkbox path
 * also recomputes NextButtonState. Pressing a volume slider passes its tagged speaker to
 * SpeakerVolumeUpdated and marks the mouse event handled. Every handler reaches the model through
 * the base ViewModel property.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.Silverlight.DataGrid;
using DataGridRowEventArgs = C1.Silverlight.DataGrid.DataGridRowEventArgs;
using DataGridRow = C1.Silverlight.DataGrid.DataGridRow;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.Library.Core.Controls;

using System.Linq;
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    public partial class AddActivitySpeakerSelectorUserControl : GuidedContentUserControl
    {
        /// <summary>
        /// Cast once in the constructor, and read only by the grid handler. The other handlers cast
        /// ViewModel again on each call.
        /// </summary>
        AddActivitySpeakerSelectorUserControlModel userControlModel;
        public Speaker currentSpeaker = null;
        /// <summary>
        /// Holds the row index the grid handler toggled most recently, starting at 0. It is changed
        /// only when a valid row was toggled.
        /// </summary>
        private int currentSelectedRowIndex = 0;


        public AddActivitySpeakerSelectorUserControl()
        {
            InitializeComponent();
            userControlModel = this.ViewModel as AddActivitySpeakerSelectorUserControlModel;
        }

        /// <summary>
        /// Check the Checkbox Selected
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>Boolean Flag True/False, or null when the sender is no checkbox</returns>
        private bool? IsCheckboxChecked(object sender)
        {
            // Returns null when the sender is not a CheckBox. An indeterminate checkbox, whose
            // IsChecked is null, counts as false.
            var checkbox = sender as CheckBox;

            return checkbox is CheckBox ? (bool?)(checkbox.IsChecked ?? false) : null;
        }

        /// <summary>
        /// The checked value is not used. SpeakerSelectionChanged runs before the sender test, and
        /// the test only decides whether the button state and the list are refreshed.
        /// </summary>
        private void ChkSpeaker_Click(object sender, RoutedEventArgs e)
        {
            var availableSpeakers = ((AddActivitySpeakerSelectorUserControlModel)this.ViewModel).AvailableSpeakers;

            (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).SpeakerSelectionChanged(((sender as CheckBox).Tag as Speaker));
            if (IsCheckboxChecked(sender) == null)
                return;

            // The Next button state comes only from the model's own requirement check, evaluated
            // before SelectedSpeakers is rebuilt below.
            SetNextButton(availableSpeakers);

            (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).SelectedSpeakers = (from Speaker in availableSpeakers
                                                                                               where Speaker.IsSelected == true
                                                                                               select Speaker).ToList();

                    
        }

        private void SetNextButton(ObservableCollection<Speaker> Speakers)
        {
            ((AddActivitySpeakerSelectorUserControlModel)this.ViewModel).NextButtonState = ((AddActivitySpeakerSelectorUserControlModel)this.ViewModel).DoesSelectedSpeakersMeetActivityRequirments()
                ? GuidedFlowCommandState.Enabled
                : GuidedFlowCommandState.Disabled;
        }

        #region Grid Events

        private void GrdSpeakerList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {

            UIStateHelper.ShowBusy();
            // The list is cleared first and then rebuilt from the IsSelected flags after any
            // toggle, so it never keeps stale entries.
            userControlModel.SelectedSpeakers.Clear();

            var availableSpeakers = ((AddActivitySpeakerSelectorUserControlModel)this.ViewModel).AvailableSpeakers;

            // Only the first row of the first added range is taken. If a selection adds several
            // rows, just one speaker is toggled.
            var dataGridCellsRange = e.AddedRanges != null && e.AddedRanges.Count() > 0 ? e.AddedRanges.FirstOrDefault() : null;

            DataGridRow dataGridRow = dataGridCellsRange != null ? dataGridCellsRange.Rows.FirstOrDefault() : null;

            // With no added row index is -1, so no speaker is toggled.
            var index = (dataGridRow != null) ? dataGridRow.Index : -1;
            bool isSpeakerSelected = false;

            // This placeholder is replaced whenever the index is valid. The null test below guards
            // against a null entry stored in the collection.
            Speaker selectedSpeaker = new Speaker();
            // Example with 5 speakers: row index 2 passes and flips speaker 2, for instance from
            // false to true. Index -1 or 5 fails, so nothing is toggled, but the list is still
            // rebuilt.
            if ((availableSpeakers != null) && availableSpeakers.Count > 0 && availableSpeakers.Count > index && index > -1)
            {
                isSpeakerSelected = availableSpeakers[index].IsSelected;
                availableSpeakers[index].IsSelected = !isSpeakerSelected;

                currentSelectedRowIndex = index;

                selectedSpeaker = availableSpeakers[index];

                if (selectedSpeaker != null)
                    (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).SpeakerSelectionChanged(selectedSpeaker);
            }

            (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).SelectedSpeakers = (from Speaker in availableSpeakers
                                                                                               where Speaker.IsSelected == true
                                                                                               select Speaker).ToList();

            // Refreshing the grid makes the flipped IsSelected values visible in the rows.
            RefreshDataGridUI();
            UIStateHelper.HideBusy();
        }

        private void dataGrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }

        private void RefreshDataGridUI()
        {
            if (GrdSpeakerList != null)
                GrdSpeakerList.Refresh();
        }

       

        #endregion

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Marking the release handled stops it from bubbling to the elements that contain the
        /// slider.
        /// </summary>
        private void slider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The volume update is reported on mouse press, not on ValueChanged. A Tag that is not a
        /// Speaker reaches SpeakerVolumeUpdated as null.
        /// </summary>
        private void slider_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            var slider = sender as Slider;
            if (slider != null)
                if (slider.Tag != null)
                    (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).SpeakerVolumeUpdated((slider.Tag as Speaker));

        }

        /// <summary>
        /// Forwards the link click unchanged to the model, which decides what enabling grouping
        /// notifications does.
        /// </summary>
        private void EnableGroupingNotificationLink_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AddActivitySpeakerSelectorUserControlModel).HandleEnableGroupingNotificationClick();
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }

    }
}
