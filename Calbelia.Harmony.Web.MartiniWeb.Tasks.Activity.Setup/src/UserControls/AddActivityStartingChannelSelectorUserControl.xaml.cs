/*
 * Code-behind for a guided-flow step where the user picks one starting channel from a grid of
 * DeviceStation items. A grid selection flags exactly one station with isSelected, clears the flag
 * on all others, stores that station as the view model's SelectedChannel and redraws the grid. A
 * radio button click recomputes the Next button state from the view model's requirement check,
 * then sets SelectedChannel to the first flagged station.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.Silverlight.DataGrid;
using DataGridRowEventArgs = C1.Silverlight.DataGrid.DataGridRowEventArgs;
using DataGridRow = C1.Silverlight.DataGrid.DataGridRow;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    public partial class AddActivityStartingChannelSelectorUserControl : Web.Library.WFM.Silverlight.UserControls.GuidedContentUserControl
    {
        #region Properties
        /// <summary>
        /// Cached once after InitializeComponent; the selection handler uses it to clear
        /// SelectedChannel before re-picking.
        /// </summary>
        private AddActivityStartingChannelSelectorUserControlModel userControlModel;
        /// <summary>
        /// Set to the grid row index of the last selection that passed the range check.
        /// </summary>
        private int currentSelectedRowIndex;
        #endregion

        #region C'tor
        public AddActivityStartingChannelSelectorUserControl()
        {
            InitializeComponent();
            // The as-cast gives null if ViewModel is not this model type.
            userControlModel = ViewModel as AddActivityStartingChannelSelectorUserControlModel;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the sender is not a RadioButton, otherwise its IsChecked with an
        /// indeterminate state read as false; callers only test HasValue to tell whether the sender
        /// was a radio button.
        /// </summary>
        private bool? IsCheckboxChecked(object sender)
        {
            RadioButton channelbox = sender as RadioButton;
            if (channelbox == null)
            {
                return null;
            }
            return (bool)channelbox.IsChecked.GetValueOrDefault(); 

        }
     #endregion

        #region EventHandlers

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as AddActivityStartingChannelSelectorUserControlModel).HandleRefreshClicked();
        }

        private void rdBtnChannel_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<DeviceStation> channels = ((AddActivityStartingChannelSelectorUserControlModel)ViewModel).AvailableChannels;
            // Clicks from anything other than a radio button change nothing.
            if (!IsCheckboxChecked(sender).HasValue)
                return;

            // The Next button state is taken from the view model's check before SelectedChannel is
            // reassigned below.
            SetNextButton(channels);

            (ViewModel as AddActivityStartingChannelSelectorUserControlModel).SelectedChannel
            = channels.Where(channel => channel.isSelected).FirstOrDefault();
        }

        /// <summary>
        /// Maps the view model's requirement check to Enabled or Unavailable.
        /// </summary>
        private void SetNextButton(ObservableCollection<DeviceStation> zones)
        {
            ((AddActivityStartingChannelSelectorUserControlModel)ViewModel).NextButtonState
                = ((AddActivityStartingChannelSelectorUserControlModel)ViewModel).DoesSelectedchannelsMeetActivityRequirments() ? Web.Library.WFM.Core.Views.GuidedFlowCommandState.Enabled :
                                                                                            Web.Library.WFM.Core.Views.GuidedFlowCommandState.Unavailable;
        }

        private void GrdChannelList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            UIStateHelper.ShowBusy();
            // Cleared first so a selection with no usable row leaves no channel chosen.
            userControlModel.SelectedChannel = null;
            ObservableCollection<DeviceStation> channels = ((AddActivityStartingChannelSelectorUserControlModel)ViewModel).AvailableChannels;

            // Only the first added range and its first row count; with no added range the row
            // index becomes -1.
            DataGridCellsRange range = e.AddedRanges !=null ? e.AddedRanges.FirstOrDefault() as DataGridCellsRange :null;

            DataGridRow dgrow = range != null ? range.Rows.FirstOrDefault() : null;
            int currentSelectedRow = dgrow != null ? dgrow.Index : -1;

            DeviceStation selecteddevice = null;
            // Accepts only indexes 0 through Count-1, so with 3 channels row 3 or -1 selects
            // nothing.
            if ((channels != null) && (channels.Count > 0) && (channels.Count > currentSelectedRow) && (currentSelectedRow > -1))
            {
                currentSelectedRowIndex = currentSelectedRow;
                selecteddevice = channels[currentSelectedRow];
                selecteddevice.isSelected = true;
                // Keeps exactly one station flagged, the one matching the clicked row.
                foreach (var channel in channels )
                {
                    if (channel != selecteddevice)
                    {
                        channel.isSelected = false;
                    }
                }     
            }
            (ViewModel as AddActivityStartingChannelSelectorUserControlModel).SelectedChannel = selecteddevice != null ? selecteddevice : null;
          
            // Redraws the grid so it reflects the changed isSelected flags.
            RefreshDataGridUI();
            UIStateHelper.HideBusy();
        }

        private void dataGrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }
       
        private void RefreshDataGridUI()
        {
            if (this.GrdChannelList != null)
            {
                this.GrdChannelList.Refresh();
            }
        }
        #endregion
    }
}
