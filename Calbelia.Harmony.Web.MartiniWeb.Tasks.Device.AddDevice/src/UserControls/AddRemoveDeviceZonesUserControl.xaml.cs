/*
 * Backs a grid of ZoneGlobalDevice items in which the user ticks zones, renames them in place and,
 * in delete mode, asks to remove a device. Row clicks and check boxes flip each zone's IsChecked,
 * keep the select-all box in step and then notify the view model through IsSelectionChanged. Names
 * are validated on every keystroke, and each zone's IsValidated flag decides whether the Next
 * button stays enabled and whether rows may leave or enter edit mode. Ok and Cancel go straight to
 * the view model, and the select-all box is unticked whenever it loads and when the control
 * unloads.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Common;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views;
    using C1.Silverlight.DataGrid;

    /// <summary>
    /// Help for binding zone to the device.
    /// </summary>
    public partial class AddRemoveDeviceZonesUserControl : StatefulUserControl
    {
        /// <summary>
        /// The current zone.
        /// </summary>
        public Zone currentZone;

        /// <summary>
        /// Casts the base ViewModel and yields null for any other view model type, so the handlers
        /// that dereference it need an AddRemoveDeviceZonesUserControlModel to be set.
        /// </summary>
        private AddRemoveDeviceZonesUserControlModel ViewModelObject
        {
            get { return this.ViewModel as AddRemoveDeviceZonesUserControlModel; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddRemoveDeviceZonesUserControl" /> class.
        /// </summary>
        public AddRemoveDeviceZonesUserControl()
        {
            this.InitializeComponent();
        }

        private void DeviceSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ChkZone_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Image_Failed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        private void GrdZoneList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // A row clicked ticks or unticks its zone, as its check box does.
            DataGridCellsRange range = e.AddedRanges != null ? e.AddedRanges.FirstOrDefault() as DataGridCellsRange : null;
            // Only the first added range and its first row are used; when no range or row was
            // added, zone stays null and the selection change does nothing.
            var row = range != null ? range.Rows.FirstOrDefault() : null;
            ZoneGlobalDevice zone = row != null ? row.DataItem as ZoneGlobalDevice : null;
            if (zone != null)
            {
                zone.IsChecked = !zone.IsChecked;
                this.ViewModelObject.IsSelectionChanged();
                // Redraws the grid after the zone's data has changed.
                this.RefreshDataGridUI();
            }
        }

        private void RefreshDataGridUI()
        {
            // Does nothing while the named grid field is still null.
            if (this.GrdZoneList != null)
            {
                this.GrdZoneList.Refresh();
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleNextClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewModelObject.HandleCancelClick();
        }

        private void chkAllDevice_Click(object sender, RoutedEventArgs e)
        {
            // IsCheckboxChecked returns null only when the sender is not a CheckBox, so the
            // handler leaves early for any other sender.
            bool? @checked = this.IsCheckboxChecked(sender);
            if (!@checked.HasValue)
            {
                return;
            }

            // Only an ObservableCollection<ZoneGlobalDevice> source is updated; for other source
            // types no zone changes, but IsSelectionChanged is still called.
            var items = this.GrdZoneList.ItemsSource as ObservableCollection<ZoneGlobalDevice>;
            if (items != null)
            {
                foreach (var zone in items)
                {
                    zone.IsChecked = @checked.Value;
                }
            }

            this.ViewModelObject.IsSelectionChanged();
        }

        private void chkDevice_Click(object sender, RoutedEventArgs e)
        {
            bool? @checked = this.IsCheckboxChecked(sender);
            if (!@checked.HasValue)
            {
                return;
            }

            // Unticking any single zone also unticks the select-all box.
            if (this.chkAllDevice != null && !@checked.Value)
            {
                this.chkAllDevice.IsChecked = false;
            }

            if (this.chkAllDevice != null)
            {
                // Select-all is ticked when every zone in AvailableZones is ticked, e.g. 3 of 3
                // ticked sets it while 2 of 3 leaves it as it was; an empty list gives 0 == 0 and
                // also ticks it.
                if (this.ViewModelObject.AvailableZones.Count(zone => zone.IsChecked) == this.ViewModelObject.AvailableZones.Count)
                {
                    this.chkAllDevice.IsChecked = true;
                }
            }

            this.ViewModelObject.IsSelectionChanged();
        }

        private bool? IsCheckboxChecked(object sender)
        {
            var checkbox = sender as CheckBox;
            // A CheckBox maps to true only when IsChecked is true, so an indeterminate (null)
            // state counts as false.
            return checkbox == null ? null : new bool?(checkbox != null && checkbox.IsChecked.HasValue && checkbox.IsChecked.Value);
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the grid closes editing on every row only when all names are valid; if any
            // zone holds an invalid name, no row changes.
            if (this.ViewModelObject.AvailableZones.All(zone => zone.IsValidated))
            {
                this.ViewModelObject.AvailableZones.ToList().ForEach(zone => zone.IsEdit = false);
            }
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image image = sender as Image;
            ZoneGlobalDevice zoneContext = image.DataContext as ZoneGlobalDevice;
            // Outside delete mode the image toggles in-place renaming: valid rows leave edit mode
            // first, and the clicked row flips only if no zone holds an invalid name. With two
            // zones, one invalid, the valid one closes and nothing opens.
            if (this.ViewModelObject.CurrentMode != ZoneMode.DeleteMode)
            {
                foreach (var zone in this.ViewModelObject.AvailableZones)
                {
                    if (zone.IsValidated)
                    {
                        zone.IsEdit = false;
                    }
                }

                if (!this.ViewModelObject.AvailableZones.Any(zone =>zone.IsValidated == false))
                {
                    zoneContext.IsEdit = !zoneContext.IsEdit;
                }
            }
            else
            {
                var removeDeviceZonesView = this.ParentView as AddRemoveDeviceZonesView;
                if (removeDeviceZonesView != null)
                {
                    // The zone's Id is matched against DeviceId in GlobalState.Devices; First
                    // throws InvalidOperationException when no device matches.
                    removeDeviceZonesView.RemoveDeviceConfirmPopup.ViewModelObject.SelectedDevice = GlobalState.Devices.First(dev => dev.DeviceId == zoneContext.Id);
                    removeDeviceZonesView.RemoveDeviceConfirmPopup.OpenDialog();
                }
            }

            // Marks the click as handled so the event does not bubble further to parent handlers.
            e.Handled = true;
        }

        private void NameTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox currentTextBox = sender as TextBox;
            if (currentTextBox != null)
            {
                ZoneGlobalDevice zone = currentTextBox.DataContext as ZoneGlobalDevice;
                if (zone != null)
                {
                    // The flag only satisfies the out parameter. An invalid name leaves the row in
                    // edit mode when focus is lost.
                    int flag = -1;
                    if (this.ValidateZoneName((sender as TextBox).Text, out flag))
                    {
                        zone.IsEdit = false;
                        zone.IsValidated = true;
                    }
                }
            }
        }

        private void NameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox currentTextBox = sender as TextBox;
            if (currentTextBox != null)
            {
                ZoneGlobalDevice zone = currentTextBox.DataContext as ZoneGlobalDevice;
                if (zone != null)
                {
                    int errorFlag = -1;
                    // Valid text is written to zone.Name only here, so an invalid entry never
                    // reaches the model and the last valid name stays.
                    if (this.ValidateZoneName((sender as TextBox).Text, out errorFlag))
                    {
                        zone.Name = currentTextBox.Text;
                        currentTextBox.ClearValidationError();
                        zone.IsValidated = true;
                        ViewModelObject.SetNextButtonState();
                    }
                    else
                    {
                        zone.IsValidated = false;
                        currentTextBox.SetValidation(this.ValidationErrorMessage(errorFlag));
                        currentTextBox.RaiseValidationError();
                        // Any invalid name disables Next at once.
                        ViewModelObject.NextButtonState = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order and the first failure sets the flag: 1 for blank or whitespace-only
        /// text, 2 for any listed character, 3 for a trimmed, case-insensitive match with an
        /// activity name in GlobalState.Account. For example, " TV_Room" fails with 2 before the
        /// activity names are checked.
        /// </summary>
        private bool ValidateZoneName(string name, out int errorFlag)
        {
            char[] invalidChars = { ',', '$', '<', '`', '\\', ':', '\'', '"', '>', '_' };

            if (string.IsNullOrEmpty(name.Trim()))
            {
                errorFlag = 1;
                return false;
            }

            if (name.IndexOfAny(invalidChars) != -1)
            {
                errorFlag = 2;
                return false;
            }

            if (GlobalState.Account.Activities.Where(rr => rr.Name.Trim().ToLower().Equals(name.Trim().ToLower())).Count() > 0)
            {
                errorFlag = 3;
                return false;
            }

            errorFlag = -1;
            return true;
        }

        /// <summary>
        /// Maps the flags from ValidateZoneName to resource strings; -1 or any other value gives an
        /// empty string.
        /// </summary>
        private string ValidationErrorMessage(int errorFlag)
        {
            string result = string.Empty;
            switch (errorFlag)
            {
                case 1:
                    result = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_RenameDevice.NotEmptyZoneText;
                    break;
                case 2:
                    result = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_RenameDevice.ConditionZoneText;
                    break;
                case 3:
                    result = Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameShouldNotSameAsDeviceNameErrorMess;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Leaving the panel closes editing only on rows whose names are valid.
        /// </summary>
        private void StackPanel_LostFocus(object sender, RoutedEventArgs e)
        {
            foreach (var item in this.ViewModelObject.AvailableZones)
            {
                if (item.IsValidated)
                {
                    item.IsEdit = false;
                }
            }
        }

        private void NameTextBox_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void chkAllDevice_Loaded(object sender, RoutedEventArgs e)
        {
            // Select-all starts unticked on every load, even if zones are already ticked.
            if (this.chkAllDevice != null)
            {
                this.chkAllDevice.IsChecked = false;
            }
        }

        private void StatefulUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading likewise leaves select-all unticked, whatever the zones' IsChecked values.
            if (this.chkAllDevice != null)
            {
                this.chkAllDevice.IsChecked = false;
            }
        }
    }
}
