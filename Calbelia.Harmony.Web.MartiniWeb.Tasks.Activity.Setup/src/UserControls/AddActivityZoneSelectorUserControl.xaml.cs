/*
 * Code-behind for a guided step that picks zones from a grid, where the zone with DeviceId 0 acts
 * as an entry covering all zones. Checkbox clicks and grid selections both change IsIncluded under
 * the same rules: toggling the all entry includes or excludes every zone, including the last
 * missing zone includes all, and excluding another zone clears the all entry. After each change
 * the included zones are copied into a new SelectedZones list on the view model. Checkbox clicks
 * also update the Next button state, and grid selections redraw the grid.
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
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls
{
    public partial class AddActivityZoneSelectorUserControl : Web.Library.WFM.Silverlight.UserControls.GuidedContentUserControl
    {
        #region Properties
        private AddActivityZoneSelectorUserControlModel userControlModel;
        public Zone currentZone;
        /// <summary>
        /// Set to the grid row index of the last selection that passed the range check.
        /// </summary>
        private int currentSelectedRowIndex;
        #endregion

        #region C'tor
        public AddActivityZoneSelectorUserControl()
        {
            InitializeComponent();
            userControlModel = ViewModel as AddActivityZoneSelectorUserControlModel;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the sender is not a CheckBox, otherwise its IsChecked with an
        /// indeterminate state read as false.
        /// </summary>
        private bool? IsCheckboxChecked(object sender)
        {
            CheckBox zonebox = sender as CheckBox;
            if (zonebox == null)
            {
                return null;
            }
            return (bool)zonebox.IsChecked.GetValueOrDefault();

        }

        /// <summary>
        /// Applies the all-zones rules for a checkbox whose Tag holds its Zone; senders that are
        /// not checkboxes or have an indeterminate state are ignored.
        /// </summary>
        void SelectAllZones(object sender)
        {
            CheckBox zonebox = sender as CheckBox;
            if (zonebox == null)
            {
                return;
            }
            if (zonebox != null)
            {
                if (zonebox.IsChecked.HasValue)
                {
                    Zone zone = zonebox.Tag as Zone;
                    ObservableCollection<Zone> zones = ((AddActivityZoneSelectorUserControlModel)ViewModel).AvailableZones;
                    // DeviceId 0 marks the all entry: its checkbox state is copied onto every
                    // zone.
                    if (zone != null && zone.DeviceId == 0)
                    {
                        if (zonebox.IsChecked.Value)
                        {
                            zones.ToList().ForEach(x => x.IsIncluded = true);
                        }
                        else
                        {
                            zones.ToList().ForEach(x => x.IsIncluded = false);
                        }
                    }
                    else if (zone != null && zone.DeviceId != 0)
                    {
                        if (zonebox.IsChecked.Value)
                        {
                            // If all zones but one are included, for example 3 of 4, every zone is
                            // included, which also covers the all entry; the early return keeps
                            // the line below from clearing it again.
                            if (zones.Count(x => x.IsIncluded) == zones.Count - 1)
                            {
                                zones.ToList().ForEach(x => x.IsIncluded = true);
                                return;
                            }
                        }
                        // Any other change to a regular zone clears the all entry, since not every
                        // zone is included any more.
                        zones.First(x => x.DeviceId == 0).IsIncluded = false;
                    }
                }
            }
        }


        #endregion
        #region Event Handlers



        /// <summary>
        /// Non-checkbox senders return before anything changes; the all-zones rules run before the
        /// Next state and SelectedZones are derived from IsIncluded.
        /// </summary>
        private void ChkZone_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Zone> zones = ((AddActivityZoneSelectorUserControlModel)ViewModel).AvailableZones;

            if (!IsCheckboxChecked(sender).HasValue)
                return;
            SelectAllZones(sender);

            SetNextButton(zones);

            (ViewModel as AddActivityZoneSelectorUserControlModel).SelectedZones
            = zones.Where(zone => zone.IsIncluded).ToList();
        }

        /// <summary>
        /// Maps the view model's requirement check to Enabled or Unavailable.
        /// </summary>
        private void SetNextButton(ObservableCollection<Zone> zones)
        {
            ((AddActivityZoneSelectorUserControlModel)ViewModel).NextButtonState
                = ((AddActivityZoneSelectorUserControlModel)ViewModel).DoesSelectedZonesMeetActivityRequirments() ? Web.Library.WFM.Core.Views.GuidedFlowCommandState.Enabled :
                                                                                            Web.Library.WFM.Core.Views.GuidedFlowCommandState.Unavailable;
        }

        private void GrdZoneList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            UIStateHelper.ShowBusy();
            // Clears the existing list; a new list of included zones replaces it after the
            // toggling below.
            userControlModel.SelectedZones.Clear();
            ObservableCollection<Zone> zones = ((AddActivityZoneSelectorUserControlModel)ViewModel).AvailableZones;

            // Only the first added range and its first row count; with no added range the row
            // index becomes -1.
            DataGridCellsRange range = e.AddedRanges != null ? e.AddedRanges.FirstOrDefault() as DataGridCellsRange : null;

            DataGridRow dgrow = range != null ? range.Rows.FirstOrDefault() : null;
            int currentSelectedRow = dgrow != null ? dgrow.Index : -1;

            bool previousSelection = false;
            Zone allZone = new Zone();
            // Accepts only indexes 0 through Count-1; anything else leaves inclusion unchanged.
            if ((zones != null) && (zones.Count > 0) && (zones.Count > currentSelectedRow) && (currentSelectedRow > -1))
            {
                previousSelection = zones[currentSelectedRow].IsIncluded;
                // Selecting a row flips its inclusion, so selecting an included zone excludes it.
                zones[currentSelectedRow].IsIncluded = !previousSelection;
                currentSelectedRowIndex = currentSelectedRow;
                allZone = zones[currentSelectedRow]; 
                if (allZone != null)
                {
                    // The flipped zone's DeviceId and new state decide which all-zones rule
                    // applies.
                    if (allZone.DeviceId == 0 && allZone.IsIncluded)
                    {
                        zones.ToList().ForEach(x => x.IsIncluded = true);
                    }
                    else if (allZone.DeviceId == 0 && !allZone.IsIncluded)
                    {
                        zones.ToList().ForEach(x => x.IsIncluded = false);
                    }
                    else if (allZone.DeviceId != 0 && allZone.IsIncluded)
                    {
                        // With 4 zones, if this makes 3 included, the remaining one is included
                        // too.
                        if (zones.Count(zone => zone.IsIncluded)  == zones.Count - 1)
                        {
                            zones.ToList().ForEach(x => x.IsIncluded = true);
                        }
                    }
                    else if (allZone.DeviceId != 0 && !allZone.IsIncluded)
                    {                       
                            zones.First(x => x.DeviceId == 0).IsIncluded = false;                        
                    }
                }
                
                
            }
            (ViewModel as AddActivityZoneSelectorUserControlModel).SelectedZones = zones.Where(zone => zone.IsIncluded).ToList();
            // Redraws the grid so the new IsIncluded values show.
            RefreshDataGridUI();
            UIStateHelper.HideBusy();
        }

        private void dataGrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }
       
        private void RefreshDataGridUI()
        {
            if (this.GrdZoneList != null)
            {
                this.GrdZoneList.Refresh();
            }
        }
        #endregion
    }
}
