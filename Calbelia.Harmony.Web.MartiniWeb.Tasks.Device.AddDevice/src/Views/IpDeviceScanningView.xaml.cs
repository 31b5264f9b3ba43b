/*
 * Manages the scanned-device list in the add-device wizard. It keeps the per-row check marks, the
 * header "select all" box and the Next button in line with one another, and enforces two limits on
 * what may be checked: the account's device maximum and at most one device per home-control
 * pairing family. Header, row-checkbox and row-selection clicks each recount the checked rows. The
 * count may open a max-limit popup; otherwise it runs the pairing-family checks, and then the Next
 * button is reset. Three private fields carry state from those handlers to the popup OK handlers,
 * which undo the offending check marks. A dispatcher timer fakes progress for a hub firmware
 * upgrade, driven by ViewModel property names.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Calbelia.Harmony.Web.MartiniWeb.Common.State;

    using C1.Silverlight.DataGrid;

    using Library.Common;
    using Library.Common.Controls.UserControls.DragDropActionsDataGrid;
    using Library.WFM.Silverlight.Data;
    using Library.WFM.Silverlight.Views;
    using Library.Models.HBus.Dtos;
    using Calbelia.Harmony.Web.Data.Web;

    using Calbelia.Harmony.Web.Library.Models;

    using Messages;

    using ViewModels;

    using DataGridCell = C1.Silverlight.DataGrid.DataGridCell;
    using DataGridRow = C1.Silverlight.DataGrid.DataGridRow;
    using ScanningStrings = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.IpDeviceScanningView;

    /// <summary>
    /// The IP device scanning view.
    /// </summary>
    public partial class IpDeviceScanningView
    {
        /// <summary>
        /// The is information icon clicked.
        /// </summary>
        private bool isInfoIconClicked;

        /// <summary>
        /// The flag for 'select all' case
        /// </summary>
        private bool isAllDeviceSelectedCase;

        /// <summary>
        /// The flag for select all in normal case
        /// </summary>
        private bool isAllDeviceSelectedInNormalCase;

        /// <summary>
        /// The current selected row index
        /// </summary>
        private int currentSelectedRowIndex;
        /// <summary>
        /// The timer that advances the hub firmware upgrade progress bar.
        /// </summary>
        private DispatcherTimer HubFWUpgradeProgressBarTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="IpDeviceScanningView" /> class. 
        /// </summary>
        public IpDeviceScanningView()
        {
            // InitializeComponent creates the named XAML elements such as HubFWUpgradeProgressBar
            // and GrdDeviceList, so it has to run before the lines below touch them.
            this.InitializeComponent();

            // Unsubscribe and Subscribe again for rescan button method
            Messenger.Unsubscribe<IpDeviceScanListRescanMessage>(this.UnCheckHeaderCheckBox);
            // The handler is first removed and then added, so this view's handler is left
            // registered at most once on the shared messenger.
            Messenger.Subscribe<IpDeviceScanListRescanMessage>(this.UnCheckHeaderCheckBox);
            // The bar starts at 1, not 0. From there the timer needs 89 ticks to reach the cap of
            // 90 checked in HubFWUpgradeProgressBarTimer_Tick.
            this.HubFWUpgradeProgressBar.ProgressBarValue = 1;
            // At one tick every 1.5 seconds, the 89 steps from 1 to 90 take about 133.5 seconds.
            // The timer is only created here; it is started when the ViewModel raises
            // BeginHubFirmwareUpdate.
            HubFWUpgradeProgressBarTimer = new DispatcherTimer{ Interval = TimeSpan.FromMilliseconds(1500) };
            // The Tick handler and the EndHubFirmwareUpdate branch both detach this handler when
            // they stop the timer.
            this.HubFWUpgradeProgressBarTimer.Tick += new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);
            ((IpDeviceScanningViewModel)ViewModel).PropertyChanged += new PropertyChangedEventHandler(IpDeviceScanningView_PropertyChanged);

        }

        /// <summary>
        /// Method called when upgrade progress bar timer tick time is elasped.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Argument.</param>
        private void HubFWUpgradeProgressBarTimer_Tick(object sender, EventArgs e)
        {
            // The bar is held below 90 so that the jump to 100 is left to the EndHubFirmwareUpdate
            // notification. If the upgrade ends early, that handler sets 100 at once.
            if (this.HubFWUpgradeProgressBar.ProgressBarValue < 90)
            {
                this.HubFWUpgradeProgressBar.ProgressBarValue = this.HubFWUpgradeProgressBar.ProgressBarValue + 1;
            }
            else
            {
                // Both removing the handler and stopping the timer are needed here: the timer
                // stops raising ticks, and the handler is also unhooked.
                this.HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);
                this.HubFWUpgradeProgressBarTimer.Stop();
            }
        }
        /// <summary>
        /// Method called when a property value is changed.
        /// </summary>
        /// <param name="sender">Sender as ViewModel.</param>
        /// <param name="e">Name of the property changed.</param>
        private void IpDeviceScanningView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The ViewModel signals the upgrade phases through property-change names rather than
            // real properties. The names are matched by exact, case-sensitive string comparison.
            if (e.PropertyName.Equals("BeginHubFirmwareUpdate"))
            {
                // The bar then climbs from its current value by 1 every 1.5 seconds.
                this.HubFWUpgradeProgressBarTimer.Start();
            }

            if(e.PropertyName.Equals("EndHubFirmwareUpdate"))
            {
                // The timer is stopped no matter how far it got, and the bar is forced straight to
                // 100.
                this.HubFWUpgradeProgressBarTimer.Tick -= new EventHandler(this.HubFWUpgradeProgressBarTimer_Tick);
                this.HubFWUpgradeProgressBarTimer.Stop();
                this.HubFWUpgradeProgressBar.ProgressBarValue = 100;
            }
        }
        /// <summary>
        /// The method to check if sender isChecked true or false.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <returns>Returns true or false value.</returns>
        private bool? IsCheckboxChecked(object sender)
        {
            // The method returns a three-way result. It gives null when the sender is not a
            // CheckBox, and callers then abandon the click.
            CheckBox chkBox = sender as CheckBox;
            // An indeterminate box (IsChecked null) counts as unchecked. So a real CheckBox always
            // yields true or false, never null.
            return chkBox == null ? (bool?)null : chkBox.IsChecked ?? false;
        }

        /// <summary>
        /// The method to Check or Uncheck header.
        /// </summary>
        private void CheckOrUnCheckHeader()
        { 
            // With a null or empty list the header flag is left exactly as it was.
            if (((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices != null 
                && ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices.Count > 0)
            {
                // The query is lazy and is enumerated once per Count call below.
                IEnumerable<UIScannedDevice> checkedItems = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices.Where(item => item.IsItemChecked);
                // IsCheckedHeader becomes true only when every scanned row is checked. For
                // example, 4 rows with 4 checked give true, and 4 rows with 3 checked give false.
                if (this.GrdDeviceList != null)
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).IsCheckedHeader = checkedItems != null && ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices.Count() == checkedItems.Count();
                }
            }
        }

        /// <summary>
        /// The method to check header checkbox.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void HeaderCheckBox_Clicked(object sender, RoutedEventArgs e)
        {
            // A header click sets every row to the header's state, refreshes the grid, and then
            // checks the device limit. It can only open the "all" variant of the max-limit popup.
            ObservableCollection<UIScannedDevice> allScannedDevices = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices;

            // The value is read from the header checkbox itself after the click has toggled it.
            bool? isChecked = this.IsCheckboxChecked(sender);

            // A sender that is not a CheckBox ends the handler with nothing changed.
            if (isChecked == null)
            {
                return;
            }

            // Every row is overwritten, so any individual checks made before this are lost.
            this.SetIsItemCheckedProperty(allScannedDevices, isChecked);

            this.RefreshDataGridUI();

            // Each checked row is classified by building a probe Device from its Manufacturer and
            // ModelName, with DeviceType set to RemoteControl, and passing it to
            // IsHCPairingDevice.
            int hcPairCountSelected = allScannedDevices.Count(
                            d =>
                            d.IsItemChecked &&
                            GlobalState.IsHCPairingDevice(
                                new Device
                                    {
                                        Manufacturer = d.Manufacturer,
                                        ModelNumber = d.ModelName,
                                        DeviceType = DeviceType.RemoteControl
                                    }));

            // Only rows that are not pairing devices count toward the account maximum. Pairing
            // devices are limited separately by CheckHCPairingCountAndShowAlert.
            int nonHCDevicesSelectedCount = allScannedDevices.Count(
                item =>
                item.IsItemChecked &&
                !GlobalState.IsHCPairingDevice(
                    new Device
                        {
                            Manufacturer = item.Manufacturer,
                            ModelNumber = item.ModelName,
                            DeviceType = DeviceType.RemoteControl
                        }));



            // This deferred query re-reads IsItemChecked each time it is enumerated. Code that
            // runs later and changes check marks therefore changes what it yields.
            IEnumerable<UIScannedDevice> checkedDevicesList =
                allScannedDevices.Where(item => item.IsItemChecked);

            // The account's current total counts entertainment devices. If the account or its
            // Devices list is null, the total is 0.
            int devicesinAccount =
                GlobalState.Account != null && GlobalState.Account.Devices != null
                    ? GlobalState.Account.EntertainmentDevices.Count(
                        dev =>
                        {
                            // On a multi-zone product, a device with a ParentDeviceId counts only
                            // when that id is 0. For example, devices with parent ids null, 0 and
                            // 7 count as 1, 1 and 0.
                            if (GlobalState.IsProductSupportsMultiZone)
                            {
                                if (dev.ParentDeviceId.HasValue)
                                {
                                    return dev.ParentDeviceId.Value == 0;
                                }
                            }

                            return true;
                        })
                    : 0;

            // This flag marks that all rows were just set from the header. The next row-level
            // click uses it to clear the header box once, then resets it.
            this.isAllDeviceSelectedInNormalCase = true;
            // The "current" row is pointed at the last row. A later pairing-popup or limit-popup
            // OK that works on a single row will use that index.
            this.currentSelectedRowIndex = allScannedDevices.Count - 1;

            // The count is passed by ref and may be lowered for speaker families that the account
            // already holds.
            AdjustDevicesCountForControllableSpeakers(checkedDevicesList.ToList(), ref devicesinAccount);

            // This is the limit test. For example, with 6 counted account devices, 5 non-pairing
            // rows checked and a maximum of 10, the sum is 6 + 5 = 11 > 10, so the popup opens. A
            // selection made only of pairing devices never opens it.
            if (allScannedDevices != null && nonHCDevicesSelectedCount > 0 && nonHCDevicesSelectedCount + devicesinAccount > GlobalState.Product.MaxDevicesPerAccount)
            {
                // The "all" flag tells MaxDeviceLimitReachedAlertPopupOkButton_Click to uncheck
                // every row rather than a single one.
                this.isAllDeviceSelectedCase = true;
                ((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen = true;
            }

            // The pairing-family checks run only when no max-limit popup is open, so at most one
            // of the two popups is raised from a single click.
            if (!((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen)
            {
                this.CheckHCPairingCountAndShowAlert(checkedDevicesList);
            }

            // The Next button is recomputed after every change to the check marks.
            this.SetNextButton(allScannedDevices);
        }

        /// <summary>
        /// The checkbox click event handler.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void chkDevice_Click(object sender, RoutedEventArgs e)
        {
            // Handles a click on a single row's checkbox. This handler never writes IsItemChecked
            // itself; it works from the values already in the collection.
            ObservableCollection<UIScannedDevice> allScannedDevices = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices;

            bool? isChecked = this.IsCheckboxChecked(sender);

            if (isChecked == null)
            {
                return;
            }

            // This is the first row-level click after a header select-all. If any row is now
            // unchecked, the header box is cleared directly in the grid.
            if (this.isAllDeviceSelectedInNormalCase)
            {
                if (allScannedDevices.Any(item => !item.IsItemChecked))
                {
                    // The header CheckBox is reached through the column of cell (0, 0), so the
                    // grid is assumed to have at least one row and one column.
                    CheckBox header = this.GrdDeviceList.GetCell(0, 0).Column.Header as CheckBox;
                    if (header != null)
                    {
                        header.IsChecked = false;
                    }
                }

                this.isAllDeviceSelectedInNormalCase = false;
            }
            
            this.RefreshDataGridUI();

            int hcPairCountSelected = allScannedDevices.Count(
                d =>
                d.IsItemChecked &&
                GlobalState.IsHCPairingDevice(
                    new Device
                        {
                            Manufacturer = d.Manufacturer,
                            ModelNumber = d.ModelName,
                            DeviceType = DeviceType.RemoteControl
                        }));

            int nonHCDevicesSelectedCount = allScannedDevices.Count(
                item =>
                item.IsItemChecked &&
                !GlobalState.IsHCPairingDevice(
                    new Device
                        {
                            Manufacturer = item.Manufacturer,
                            ModelNumber = item.ModelName,
                            DeviceType = DeviceType.RemoteControl
                        }));

            IEnumerable<UIScannedDevice> checkedDevicesList =
                allScannedDevices.Where(item => item.IsItemChecked);

            int devicesinAccount =
                GlobalState.Account != null && GlobalState.Account.Devices != null
                    ? GlobalState.Account.EntertainmentDevices.Count(
                        dev =>
                            {
                                if (GlobalState.IsProductSupportsMultiZone)
                                {
                                    if (dev.ParentDeviceId.HasValue)
                                    {
                                        return dev.ParentDeviceId.Value == 0;
                                    }
                                }

                                return true;
                            })
                    : 0;

            // The account count is adjusted in the same way as in the header handler, using the
            // checked rows as they are now.
            AdjustDevicesCountForControllableSpeakers(checkedDevicesList.ToList(), ref devicesinAccount);

            // When the limit is exceeded, the clicked row's index is recorded, so that the popup's
            // OK unchecks just that row. The "all" flag is cleared for the same reason.
            if (allScannedDevices != null && nonHCDevicesSelectedCount > 0 && nonHCDevicesSelectedCount + devicesinAccount > GlobalState.Product.MaxDevicesPerAccount)
            {
                this.isAllDeviceSelectedCase = false;
                UIScannedDevice clickedDevice = ((CheckBox)sender).DataContext as UIScannedDevice;
                // IndexOf is evaluated twice. The index is recorded only when the row's
                // DataContext is a device found in the list.
                if (clickedDevice != null && allScannedDevices.IndexOf(clickedDevice) > -1)
                {
                    this.currentSelectedRowIndex = allScannedDevices.IndexOf(clickedDevice);
                }
                ((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen = true;
            }

            // currentSelectedRowIndex is updated only in the limit branch above. Here it still
            // holds the row set by the last handler that wrote it, and that row's device gets the
            // "did you mean" popup if its model has several matches.
            if (!((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen && this.currentSelectedRowIndex > -1 && allScannedDevices.Count > this.currentSelectedRowIndex)
            {
                UIScannedDevice currentDevice = allScannedDevices[this.currentSelectedRowIndex];
                if (currentDevice != null)
                {
                    this.ShowPopup(currentDevice);
                }
            }

            // The pairing-family checks run only when no max-limit popup was opened.
            if (!((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen)
            {
                this.CheckHCPairingCountAndShowAlert(checkedDevicesList);
            }

            // The header is re-synced from the rows, so checking the last unchecked row turns the
            // header on.
            this.CheckOrUnCheckHeader();

            // Set Next Button
            this.SetNextButton(allScannedDevices);
        }

        /// <summary>
        /// This method is used to deduct one Sonos and denon particular devices count to exclude canned UPNP data in count check.
        /// </summary>
        /// <param name="checkedDevicesList">Checked device list in scanned list.</param>
        /// <param name="devicesinAccount">Current devices count in account as if all devices scanned not excluding upnp device.</param>
        private static void AdjustDevicesCountForControllableSpeakers(
            List<UIScannedDevice> checkedDevicesList,
            ref int devicesinAccount)
        {
            // This recomputes the account device count for speaker families that are counted as
            // one group. Nothing changes when the account or its device list is null.
            if (GlobalState.Account != null && GlobalState.Account.Devices != null)
            {
                // For example, an account count of 10 that includes 3 devices matching
                // IsControllableSonos becomes 10 - 3 + 1 = 8 while grouping is supported. If a
                // checked row's Manufacturer equals the literal below, the count drops to 7.
                if (GlobalState.Account.Devices.Any(dev => GlobalState.IsControllableSonos(dev)))
                {
                    if (GlobalState.ProductSupportsSonosGrouping)
                    {
                        int devs = GlobalState.Account.Devices.Count(d => GlobalState.IsControllableSonos(d));

                        devicesinAccount = (devicesinAccount - devs) + 1;

                        if (checkedDevicesList != null)
                        {
                            // The manufacturer match is exact and case-sensitive. Null entries and
                            // null manufacturers are skipped, and any number of matching rows
                            // subtract only 1.
                            if (
                                checkedDevicesList.Any(
                                    dev => dev != null && dev.Manufacturer != null && dev.Manufacturer == "Sonos"))
                            {
                                devicesinAccount = devicesinAccount - 1;
                            }
                        }
                    }
                }

                // The second family follows the same scheme with IsHEOSDevice and
                // ProductSupportsHEOS. It applies on top of the first, so both reductions can add
                // up.
                if (GlobalState.Account.Devices.Any(dev => GlobalState.IsHEOSDevice(dev)))
                {
                    if (GlobalState.ProductSupportsHEOS)
                    {
                        int devs = GlobalState.Account.Devices.Count(d => GlobalState.IsHEOSDevice(d));

                        devicesinAccount = (devicesinAccount - devs) + 1;

                        if (checkedDevicesList != null)
                        {
                            if (
                                checkedDevicesList.Any(
                                    dev => dev != null && dev.Manufacturer != null && dev.Manufacturer == "Denon"))
                            {
                                devicesinAccount = devicesinAccount - 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The method used by other classes to call.
        /// </summary>
        /// <param name="msg">The rescan message.</param>
        public void UnCheckHeaderCheckBox(IpDeviceScanListRescanMessage msg = null)
        {
            // The message argument is ignored and defaults to null, so the method also works as a
            // direct call. It only clears the ViewModel's header flag, and only once the grid
            // exists.
            if (this.GrdDeviceList != null)
            {
                ((IpDeviceScanningViewModel)this.ViewModel).IsCheckedHeader = false;
            }
        }

        /// <summary>
        /// The event handler to pop up more info of a device.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void MoreInfoIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The flag makes the row selection that follows this click skip its check toggle.
            // GrdDeviceList_SelectionChanged reads the flag and always clears it.
            this.isInfoIconClicked = true;
            // The device comes from the clicked Image's DataContext and is passed to the
            // ViewModel's info display.
            UIScannedDevice selectedItem = ((FrameworkElement)(sender as Image)).DataContext as UIScannedDevice;
            ((IpDeviceScanningViewModel)this.ViewModel).ShowInfo(selectedItem);
        }

        /// <summary>
        /// A event handler to select a row.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void GrdDeviceList_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // The busy indicator is hidden again at the end. It is also hidden earlier when the
            // "did you mean" popup is about to show.
            UIStateHelper.ShowBusy();

            ObservableCollection<UIScannedDevice> allScannedDevices = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices;

            // Only the first row of the first newly added range is used, so a multi-row selection
            // acts on a single row.
            DataGridCellsRange rage = e.AddedRanges != null ? e.AddedRanges.FirstOrDefault() : null;
            DataGridRow row = rage != null ? rage.Rows.FirstOrDefault() : null;
            // No added range gives -1, which the row guard below skips. The guard also
            // checks the index against the list.
            int rowIndex = Convert.ToInt32(row != null ? row.Index.ToString() : "-1");
            // This default instance is passed to ShowPopup when the guard below does not run. If
            // the row ends up unchecked, null is passed instead.
            UIScannedDevice selectedDevice = new UIScannedDevice();
            bool isChecked = false;
            // The guard keeps the index inside the list, requires a real row, and skips rows
            // reached through the info icon.
            if (allScannedDevices != null && allScannedDevices.Count > 0 && allScannedDevices.Count > rowIndex && !this.isInfoIconClicked && rowIndex > -1)
            {
                isChecked = allScannedDevices[rowIndex].IsItemChecked;
                // Selecting a row flips its check mark, so selecting a checked row unchecks it.
                // For example, a row that was false becomes true and is recorded as the current
                // row.
                allScannedDevices[rowIndex].IsItemChecked = !isChecked;
                this.currentSelectedRowIndex = rowIndex;
                selectedDevice = allScannedDevices[rowIndex].IsItemChecked ? allScannedDevices[rowIndex] : null;
            }

            // The flag is cleared on every selection change, so only the one selection that
            // follows an info-icon click is skipped.
            this.isInfoIconClicked = false;

            // This clears the header after a select-all, the same as in chkDevice_Click.
            if (this.isAllDeviceSelectedInNormalCase)
            {
                if (allScannedDevices.Any(item => !item.IsItemChecked))
                {
                    CheckBox header = this.GrdDeviceList.GetCell(0, 0).Column.Header as CheckBox;
                    if (header != null)
                    {
                        header.IsChecked = false;
                    }
                }

                this.isAllDeviceSelectedInNormalCase = false;
            }

            this.RefreshDataGridUI();

            int hcPairCountSelected = allScannedDevices.Count(
                            d =>
                            d.IsItemChecked &&
                            GlobalState.IsHCPairingDevice(
                                new Device
                                    {
                                        Manufacturer = d.Manufacturer,
                                        ModelNumber = d.ModelName,
                                        DeviceType = DeviceType.RemoteControl
                                    }));

            int nonHCDevicesSelectedCount = allScannedDevices.Count(
                item =>
                item.IsItemChecked &&
                !GlobalState.IsHCPairingDevice(
                    new Device
                        {
                            Manufacturer = item.Manufacturer,
                            ModelNumber = item.ModelName,
                            DeviceType = DeviceType.RemoteControl
                        }));

            IEnumerable<UIScannedDevice> checkedDevicesList =
                allScannedDevices.Where(item => item.IsItemChecked);

            int devicesinAccount =
                GlobalState.Account != null && GlobalState.Account.Devices != null
                    ? GlobalState.Account.EntertainmentDevices.Count(
                        dev =>
                            {
                                if (GlobalState.IsProductSupportsMultiZone)
                                {
                                    if (dev.ParentDeviceId.HasValue)
                                    {
                                        return dev.ParentDeviceId.Value == 0;
                                    }
                                }

                                return true;
                            })
                    : 0;

            // The account count is adjusted in the same way as in the other two handlers.
            AdjustDevicesCountForControllableSpeakers(checkedDevicesList.ToList(), ref devicesinAccount);

            // When the limit is exceeded here, currentSelectedRowIndex already points at the
            // toggled row, so the popup's OK unchecks only that row.
            if (allScannedDevices != null && nonHCDevicesSelectedCount > 0 && nonHCDevicesSelectedCount + devicesinAccount > GlobalState.Product.MaxDevicesPerAccount)
            {
                this.isAllDeviceSelectedCase = false;
                ((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen = true;
            }

            // The match popup is shown only if the current row is still checked. Deselecting a row
            // therefore never opens it.
            if (!((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen && allScannedDevices.Count > this.currentSelectedRowIndex
                && this.currentSelectedRowIndex > -1 && allScannedDevices[this.currentSelectedRowIndex].IsItemChecked)
            {
                // The busy indicator is hidden before the dialog opens, and it is hidden once more
                // at the end of the handler.
                UIStateHelper.HideBusy();
                this.ShowPopup(selectedDevice);
            }

            if (!((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen)
            {
                this.CheckHCPairingCountAndShowAlert(checkedDevicesList);
            }

            this.CheckOrUnCheckHeader();

            // Set Next Button
            this.SetNextButton(allScannedDevices);
            // The handler ends with the busy indicator hidden on every path.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// The method to validate the maximum value of HC devices that can be selected at a time.
        /// </summary>
        /// <param name="checkedScannedDeviceList">This holds the list of checked devices.</param>
        private void CheckHCPairingCountAndShowAlert(IEnumerable<UIScannedDevice> checkedScannedDeviceList)
        {
            // The checks run in a fixed order. Each one after the first returns early once
            // IsHCDevicesSelectedTwice is set, so only the first failing family sets the popup
            // text. HCDevicesSelectionPopupButton_Click clears the flag.
            this.CheckPhilipsHueCountAndShowAlert(checkedScannedDeviceList);
            this.CheckLutronCountAndShowAlert(checkedScannedDeviceList);
            this.CheckLifxCountAndShowAlert(checkedScannedDeviceList);
            // The same duplicate check runs twice, once for each gateway. The Device built by
            // GlobalState chooses which family is tested, through its Icon.
            this.CheckDuplicateHCDeviceAndShowAlert(checkedScannedDeviceList, GlobalState.CreateDeviceForGateway_HunterDouglas());
            this.CheckDuplicateHCDeviceAndShowAlert(checkedScannedDeviceList, GlobalState.CreateDeviceForGateway_Qivicon());
        }

        /// <summary>
        /// The method to validate the maximum value of PhilipsHue devices that can be selected at a time.
        /// </summary>
        /// <param name="checkedScannedDeviceList">This holds the list of checked devices.</param>
        private void CheckPhilipsHueCountAndShowAlert(IEnumerable<UIScannedDevice> checkedScannedDeviceList)
        {
            // Starts empty, so a null HomeAutomationDevices counts as zero configured devices.
            ObservableCollection<Device> allPhilipsDevicesConfigued = new ObservableCollection<Device>();
            if (GlobalState.HomeAutomationDevices != null)
            {
                allPhilipsDevicesConfigued = new ObservableCollection<Device>(GlobalState.HomeAutomationDevices.Where(a => GlobalState.IsHueDevice(a)));
            }

            // This probe leaves DeviceType unset, unlike the probes in the other family checks.
            ObservableCollection<UIScannedDevice> allPhilipsDeviceSelected = new ObservableCollection<UIScannedDevice>(checkedScannedDeviceList.Where(a => GlobalState.IsHueDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName })));
            // The family may appear at most once across configured and checked devices together.
            // For example, 1 configured + 1 checked = 2 > 1 gives an alert, and 0 + 1 = 1 does
            // not.
            if (allPhilipsDevicesConfigued != null && allPhilipsDeviceSelected != null && allPhilipsDeviceSelected.Count + allPhilipsDevicesConfigued.Count > 1)
            {
                // With exactly one device already configured, the "already added" text is shown.
                // Otherwise more than one was checked in this scan, which gives the selection
                // warning.
                if (allPhilipsDevicesConfigued.Count == 1)
                {
                    // The product capability chooses between two "already added" texts; the second
                    // one is formatted with the product's display name.
                    if (GlobalState.Product.HasCapability(SupportedCapability.ApiHueNativeConfig))
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.AlreadyAddedPhilipsHueDeviceText2;
                    }
                    else
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.AlreadyAddedPhilipsHueDeviceText1, GlobalState.Product.DisplayName);
                    }
                }
                else
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.PhilipsHueSelectionWarningMessage;
                }

                ((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice = true;
            }
        }

        /// <summary>
        /// The method to validate the maximum value of Lutron devices that can be selected at a time.
        /// </summary>
        /// <param name="checkedScannedDeviceList">This holds the list of checked devices.</param>
        private void CheckLutronCountAndShowAlert(IEnumerable<UIScannedDevice> checkedScannedDeviceList)
        {
            // This returns early if an earlier family check already raised the alert, so its text
            // is kept.
            if (((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice)
            {
                return;
            }

            ObservableCollection<Device> allLutronDevicesConfigued = new ObservableCollection<Device>();
            if (GlobalState.HomeAutomationDevices != null)
            {
                allLutronDevicesConfigued = new ObservableCollection<Device>(GlobalState.HomeAutomationDevices.Where(a => GlobalState.IsLutronDevice(a)));
            }

            ObservableCollection<UIScannedDevice> allLutronDeviceSelected = new ObservableCollection<UIScannedDevice>(checkedScannedDeviceList.Where(a => GlobalState.IsLutronDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })));
            // Uses the same sum rule as the first family check, with IsLutronDevice probes typed
            // as RemoteControl.
            if (allLutronDevicesConfigued != null && allLutronDeviceSelected != null && allLutronDeviceSelected.Count + allLutronDevicesConfigued.Count > 1)
            {
                if (allLutronDevicesConfigued.Count == 1)
                {
                    // The same capability flag chooses the text variant as in the first family
                    // check.
                    if (GlobalState.Product.HasCapability(SupportedCapability.ApiHueNativeConfig))
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.AlreadyAddedLutronDeviceText2;
                    }
                    else
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.AlreadyAddedLutronDeviceText1, GlobalState.Product.DisplayName);
                    }
                }
                else
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.LutronSelectionWarningMessage;
                }

                ((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice = true;
            }
        }

        /// <summary>
        /// The method to validate the maximum value of Lifx devices that can be selected at a time.
        /// </summary>
        /// <param name="checkedScannedDeviceList">This holds the list of checked devices.</param>
        private void CheckLifxCountAndShowAlert(IEnumerable<UIScannedDevice> checkedScannedDeviceList)
        {
            // This returns early if an earlier family check already raised the alert.
            if (((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice)
            {
                return;
            }

            ObservableCollection<Device> allLifxDevicesConfigued = new ObservableCollection<Device>();
            if (GlobalState.HomeAutomationDevices != null)
            {
                allLifxDevicesConfigued = new ObservableCollection<Device>(GlobalState.HomeAutomationDevices.Where(a => GlobalState.IsLifxDevice(a)));
            }

            ObservableCollection<UIScannedDevice> allLifxDeviceSelected = new ObservableCollection<UIScannedDevice>(checkedScannedDeviceList.Where(a => GlobalState.IsLifxDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })));
            // Uses the same sum rule, with IsLifxDevice probes typed as RemoteControl.
            if (allLifxDevicesConfigued != null && allLifxDeviceSelected != null && allLifxDeviceSelected.Count + allLifxDevicesConfigued.Count > 1)
            {
                if (allLifxDevicesConfigued.Count == 1)
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.ApiHueNativeConfig))
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.AlreadyAddedLifxDeviceText2;
                    }
                    else
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.AlreadyAddedLifxDeviceText1, GlobalState.Product.DisplayName);
                    }
                }
                else
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = ScanningStrings.LifxSelectionWarningMessage;
                }

                ((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice = true;
            }
        }

        /// <summary>
        /// The method to validate that a Qivicon or Hunter Douglas gateway is not selected more than once.
        /// </summary>
        /// <param name="checkedScannedDeviceList">This holds the list of checked devices.</param>
        /// <param name="device">The device to be checked (this is created for the gateway).</param>
        private void CheckDuplicateHCDeviceAndShowAlert(IEnumerable<UIScannedDevice> checkedScannedDeviceList, Device device)
        {
            // This returns early if an earlier check already set the alert.
            if (((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice)
            {
                return;
            }

            bool isGatewayConfigued = false;
            if (GlobalState.HomeAutomationDevices != null)
            {
                // The passed device's Icon chooses the family. QiviconHomeBase tests with
                // IsQiviconDevice and PowerViewHub with IsHunterDouglasDevice, and any other Icon
                // matches nothing.
                isGatewayConfigued = GlobalState.HomeAutomationDevices.Any(a => (device.Icon == Icon.QiviconHomeBase && GlobalState.IsQiviconDevice(a)) || (device.Icon == Icon.PowerViewHub && GlobalState.IsHunterDouglasDevice(a)));
            }

            // This counts the checked rows of the chosen family, using probe devices typed as
            // RemoteControl.
            int allDuplicateDeviceSelected =
                checkedScannedDeviceList.Where(
                    a =>
                    (device.Icon == Icon.QiviconHomeBase && GlobalState.IsQiviconDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) ||
                    (device.Icon == Icon.PowerViewHub && GlobalState.IsHunterDouglasDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl }))).Count();

            // The && binds first. The alert fires when the gateway is configured and at least one
            // is checked, or when two or more are checked. For example: configured with 1 checked
            // gives the "already added" text, and not configured with 2 checked gives the
            // multi-selection warning.
            if (isGatewayConfigued && allDuplicateDeviceSelected > 0 || allDuplicateDeviceSelected > 1)
            {
                // A count of 1 can only reach this point when the gateway is already configured.
                if (allDuplicateDeviceSelected == 1)
                {
                    // Here the capability picks Text1, and Text2 otherwise, which is the reverse
                    // of the pairing-family checks. The manufacturer and model are joined with a
                    // space.
                    if (GlobalState.Product.HasCapability(SupportedCapability.ApiHueNativeConfig))
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.AlreadyAddedHCDeviceText1, device.Manufacturer + " " + device.ModelNumber);
                    }
                    else
                    {
                        ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.AlreadyAddedHCDeviceText2, device.Manufacturer + " " + device.ModelNumber, GlobalState.Product.DisplayName);
                    }
                }
                else
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).HCPairDeviceMaximumSelectionAlertPopupContentText = string.Format(ScanningStrings.HCMultiSelectionWarning, device.Manufacturer + " " + device.ModelNumber);
                }

                ((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice = true;
            }
        }

        /// <summary>
        /// Method to update each item checked property based on header checkbox.
        /// </summary>
        /// <param name="devicesList">The devices list.</param>
        /// <param name="isChecked">The isChecked value.</param>
        private void SetIsItemCheckedProperty(ObservableCollection<UIScannedDevice> devicesList, bool? isChecked)
        {
            // A null list is ignored.
            if (devicesList != null)
            {
                foreach (UIScannedDevice device in devicesList)
                {
                    // A null isChecked leaves every row unchanged.
                    if (isChecked != null)
                    {
                        device.IsItemChecked = (bool)isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lower-case form of a value, or null when the value is null.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The lower-case value or null.</returns>
        private static string ToLowerOrNull(string value)
        {
            // string.ToLower uses the current culture's casing rules.
            return value != null ? value.ToLower() : null;
        }

        /// <summary>
        /// The method to refresh UI.
        /// </summary>
        private void RefreshDataGridUI()
        {
            // A Refresh is needed because the grid does not redraw the check marks on its own
            // after the handlers change IsItemChecked.
            if (this.GrdDeviceList != null)
            {
                this.GrdDeviceList.Refresh();
            }
        }

        /// <summary>
        /// The method to set next button.
        /// </summary>
        /// <param name="devicesList">The devices list.</param>
        private void SetNextButton(ObservableCollection<UIScannedDevice> devicesList)
        {
            // If only the HC Pair device is getting displayed, then next button should be enabled.
            if (((IpDeviceScanningViewModel)this.ViewModel).IsScannedDevicesListOnlyHasHCPairDevices && ((IpDeviceScanningViewModel)this.ViewModel).HCPairingDeviceListInAccount != null && ((IpDeviceScanningViewModel)this.ViewModel).HCPairingDeviceListInAccount.Count == 1)
            {
                ((IpDeviceScanningViewModel)this.ViewModel).IsNextButtonEnabled = true;
            }
            else
            {
                // The button is enabled when any row is checked. A null list leaves the current
                // button state unchanged.
                if (devicesList != null)
                {
                    ((IpDeviceScanningViewModel)this.ViewModel).IsNextButtonEnabled = devicesList.Any(item => item.IsItemChecked);
                }
            }
        }

        /// <summary>
        /// The method to handle the click event.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void InfoOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleInfoOkClick();
        }

        /// <summary>
        /// This forwards the click to the ViewModel, which handles the failed-device popup itself.
        /// </summary>
        private void FailedDeviceListOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleFailedDeviceListAlertPopupOkClicked();
        }

        /// <summary>
        /// This forwards the speaker-group confirmation OK to the ViewModel.
        /// </summary>
        private void SpeakerGroupAdditionConfirmationPopupOpenOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleSpeakerGroupAdditionConfirmationPopupOkClicked();
        }

        /// <summary>
        /// This forwards the wrong-hub alert OK to the ViewModel.
        /// </summary>
        private void WrongHubConnectedAlertPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleWrongHubConnectedAlertPopupOkClicked();
        }

        /// <summary>
        /// Undoes the selection that broke the account limit, then closes the popup. Which rows are
        /// cleared depends on which handler opened it.
        /// </summary>
        private void MaxDeviceLimitReachedAlertPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            // The header is always cleared, because at least one row ends up unchecked.
            ObservableCollection<UIScannedDevice> allScannedDevices = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices;
            ((IpDeviceScanningViewModel)this.ViewModel).IsCheckedHeader = false;

            // The header path set this flag, so every row is unchecked and the flag is reset.
            if (this.isAllDeviceSelectedCase)
            {
                this.isAllDeviceSelectedCase = false;
                // This branch does not call SetNextButton.
                this.SetIsItemCheckedProperty(allScannedDevices, false);
            }
            else
            {
                // The row path set currentSelectedRowIndex, so only that row is unchecked and the
                // Next button is recomputed.
                allScannedDevices[this.currentSelectedRowIndex].IsItemChecked = false;
                this.SetNextButton(allScannedDevices);
            }

            // The grid is redrawn before the popup flag is cleared.
            this.RefreshDataGridUI();

            ((IpDeviceScanningViewModel)this.ViewModel).IsMaxDeviceLimitReachedAlertPopupOpen = false;
        }

        /// <summary>
        /// The method to handle the click event of HC Devices Selection popup button.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void HCDevicesSelectionPopupButton_Click(object sender, RoutedEventArgs e)
        {
            // Undoes a pairing-family conflict after the alert is acknowledged, then clears the
            // alert flag so the next click is checked again.
            ObservableCollection<UIScannedDevice> allScannedDevices = ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices;
            // This query is deferred. Each Count and Where below re-reads the check marks as they
            // are at that moment.
            IEnumerable<UIScannedDevice> checkedDevicesList = allScannedDevices.Where(dev => dev.IsItemChecked);

            // To handle the "select all" case, checkedDevicesList will be more than one. But even in this case, the latest selection should be unchecked. 
            // The isAllDeviceSelectedInNormalCase is used to identify this case.
            if (!this.isAllDeviceSelectedInNormalCase && allScannedDevices != null && this.currentSelectedRowIndex > -1 && allScannedDevices.Count > this.currentSelectedRowIndex)
            {
                // After a single-row action, only the most recently toggled row is unchecked.
                allScannedDevices[this.currentSelectedRowIndex].IsItemChecked = false;
            }
            else
            {
                // After a header select-all, the conflicting devices are first collected here and
                // unchecked afterwards. As a result, every family test below sees the same checked
                // set.
                ObservableCollection<UIScannedDevice> deselectedDevices = new ObservableCollection<UIScannedDevice>();
                bool isHueConfigured = false;
                bool isLutronConfigured = false;
                bool isLifxConfigured = false;
                bool isWeMoConfigured = false;
                bool isMoreThanOneQiviconSelected = false;
                bool isMoreThanOneHunterDouglasSelected = false;
                // If HomeAutomationDevices is null, every flag stays false and only the
                // current-row fallback below can apply.
                if (GlobalState.HomeAutomationDevices != null)
                {
                    isLutronConfigured = GlobalState.HomeAutomationDevices.Any(a => GlobalState.IsLutronDevice(a));
                    isLifxConfigured = GlobalState.HomeAutomationDevices.Any(a => GlobalState.IsLifxDevice(a));
                    isWeMoConfigured = GlobalState.HomeAutomationDevices.Any(a => GlobalState.IsWeMoDevice(a));
                    isHueConfigured = GlobalState.HomeAutomationDevices.Any(a => GlobalState.IsHueDevice(a));
                    // A family is flagged when the account already has one, or when more than one
                    // row of it is checked. For example, 2 checked rows of one family with none
                    // configured sets its flag.
                    isLutronConfigured = isLutronConfigured || checkedDevicesList.Count(a => GlobalState.IsLutronDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) > 1;
                    isHueConfigured = isHueConfigured || checkedDevicesList.Count(a => GlobalState.IsHueDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName })) > 1;
                    isLifxConfigured = isLifxConfigured || checkedDevicesList.Count(a => GlobalState.IsLifxDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) > 1;
                    isWeMoConfigured = isWeMoConfigured || checkedDevicesList.Count(a => GlobalState.IsWeMoDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) > 1;
                    // The two gateway families are flagged only by multiple checked rows. A
                    // gateway already in the account does not flag them here.
                    isMoreThanOneQiviconSelected = checkedDevicesList.Count(a => GlobalState.IsQiviconDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) > 1;
                    isMoreThanOneHunterDouglasSelected = checkedDevicesList.Count(a => GlobalState.IsHunterDouglasDevice(new Device { Manufacturer = a.Manufacturer, ModelNumber = a.ModelName, DeviceType = DeviceType.RemoteControl })) > 1;
                }

                // For each flagged family, every checked row of that family is marked to be
                // unchecked, including the first one.
                if (isHueConfigured)
                {
                    // Lower-cased names are passed here, unlike in the counts above. A null
                    // Manufacturer or ModelName is passed on as null.
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsHueDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName) })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                if (isLutronConfigured)
                {
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsLutronDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName), DeviceType = DeviceType.RemoteControl })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                if (isLifxConfigured)
                {
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsLifxDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName), DeviceType = DeviceType.RemoteControl })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                if (isWeMoConfigured)
                {
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsWeMoDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName), DeviceType = DeviceType.RemoteControl })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                if (isMoreThanOneQiviconSelected)
                {
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsQiviconDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName), DeviceType = DeviceType.RemoteControl })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                if (isMoreThanOneHunterDouglasSelected)
                {
                    foreach (UIScannedDevice dev in checkedDevicesList.Where(dev => GlobalState.IsHunterDouglasDevice(new Device { Manufacturer = ToLowerOrNull(dev.Manufacturer), ModelNumber = ToLowerOrNull(dev.ModelName), DeviceType = DeviceType.RemoteControl })))
                    {
                        deselectedDevices.Add(dev);
                    }
                }

                // Rows of the flagged families are unchecked. Only when no family was flagged does
                // the current row get unchecked instead.
                if (deselectedDevices != null && deselectedDevices.Count > 0)
                {
                    foreach (UIScannedDevice deviceToBeDeSelected in deselectedDevices)
                    {
                        deviceToBeDeSelected.IsItemChecked = false;
                    }
                }
                else if (allScannedDevices != null && this.currentSelectedRowIndex > -1 && allScannedDevices.Count > this.currentSelectedRowIndex)
                {
                    allScannedDevices[this.currentSelectedRowIndex].IsItemChecked = false;

                }
            }

            // The Next button, the header and the grid are brought up to date before the alert
            // flag is cleared.
            this.SetNextButton(allScannedDevices);
            ((IpDeviceScanningViewModel)this.ViewModel).IsCheckedHeader = false;
            this.RefreshDataGridUI();
            ((IpDeviceScanningViewModel)this.ViewModel).IsHCDevicesSelectedTwice = false;
        }

        /// <summary>
        /// The method to handle the Cancel button of Did You Mean? popup.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void DidYouMeanCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The grid cell at the current row, column 0, is expected to hold that row's checkbox.
            DataGridCell cell = this.GrdDeviceList[this.currentSelectedRowIndex, 0];

            // If the cell or its content is missing, the dialog is closed without touching the
            // selection, and SelectedDevice is left as it is.
            if (cell == null || cell.Presenter == null || cell.Presenter.Content == null)
            {
                this.DidYouMeanPopupControl.CloseDialog();
                return;
            }

            // Content that is not a CheckBox leaves the row checked; the dialog still closes.
            CheckBox chkBox = cell.Presenter.Content is CheckBox ? cell.Presenter.Content as CheckBox : null;

            if (chkBox != null)
            {
                // The box is unchecked through the control. The handler does not write the
                // device's IsItemChecked directly.
                chkBox.IsChecked = false;
            }

            ((IpDeviceScanningViewModel)this.ViewModel).SelectedDevice = null;
            this.DidYouMeanPopupControl.CloseDialog();
        }

        /// <summary>
        /// The method to handle the OK button of Did You Mean? popup.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void DidYouMeanOKButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the chosen match onto the current row. SelectedDevice is read without a null
            // check, so the popup must have set it.
            UIStateHelper.ShowBusy();
            // There is only an upper bound check on the index; the row's ModelName and
            // Manufacturer are overwritten with the chosen match.
            if (((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices != null && this.currentSelectedRowIndex < ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices.Count)
            {
                ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices[this.currentSelectedRowIndex].ModelName = ((IpDeviceScanningViewModel)this.ViewModel).SelectedDevice.ModelNumber;
                ((IpDeviceScanningViewModel)this.ViewModel).ScannedDevices[this.currentSelectedRowIndex].Manufacturer = ((IpDeviceScanningViewModel)this.ViewModel).SelectedDevice.Manufacturer;
            }

            // The dialog closes and the grid redraws whether or not the row was updated.
            this.DidYouMeanPopupControl.CloseDialog();
            this.RefreshDataGridUI();
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Show popup if device match is found in public search
        /// </summary>
        /// <param name="selectedDevice">Selected HC Device</param>
        private void ShowPopup(UIScannedDevice selectedDevice)
        {
            // The popup needs a non-null model name that is a key in MatchedDevicesFromNetrics,
            // with more than one match under that key. A single match or no match opens nothing.
            if (selectedDevice != null && selectedDevice.ModelName != null &&
                        ((IpDeviceScanningViewModel)this.ViewModel).MatchedDevicesFromNetrics.Count > 0 &&
                        ((IpDeviceScanningViewModel)this.ViewModel).MatchedDevicesFromNetrics.ContainsKey(selectedDevice.ModelName) &&
                        ((IpDeviceScanningViewModel)this.ViewModel).MatchedDevicesFromNetrics[selectedDevice.ModelName] != null &&
                        ((IpDeviceScanningViewModel)this.ViewModel).MatchedDevicesFromNetrics[selectedDevice.ModelName].Count > 1)
            {
                // This is the list of candidate devices for the model, and it is what the popup
                // displays.
                ObservableCollection<PublicDeviceSearchMatch> matchedDevicesListFromPublicSearch = ((IpDeviceScanningViewModel)this.ViewModel).MatchedDevicesFromNetrics[selectedDevice.ModelName];
                // This repeats the count check above, so it always holds here.
                if (matchedDevicesListFromPublicSearch.Count() > 1)
                {
                    // The dialog is opened first, then the previous choice is cleared, then the
                    // candidates are loaded, so no stale choice remains when the user answers.
                    this.DidYouMeanPopupControl.OpenDialog();
                    ((IpDeviceScanningViewModel)this.ViewModel).SelectedDevice = null;
                    ((IpDeviceScanningViewModel)this.ViewModel).FillMatchedDevices(matchedDevicesListFromPublicSearch);
                }
            }
        }

        /// <summary>
        /// Cancel is handled entirely by the ViewModel.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleCancelClick();
        }

        /// <summary>
        /// Back navigation is delegated to the ViewModel.
        /// </summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleBackClick();
        }

        /// <summary>
        /// Next is delegated to the ViewModel. The enabled state of the button comes from
        /// SetNextButton.
        /// </summary>
        private void BtnProceedForward_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleNextClick();
        }

        /// <summary>
        /// Retry after a scan problem is handled by the ViewModel.
        /// </summary>
        private void IPScanIssueAlertPopupRetryButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleIPScanIssueAlertPopupRetryClicked();
        }

        /// <summary>
        /// Cancel from the scan-problem alert is handled by the ViewModel.
        /// </summary>
        private void IPScanIssueAlertPopupCancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleIPScanIssueAlertPopupCancelClicked();
        }

        /// <summary>
        /// This forwards the speaker-group addition confirmation to the ViewModel.
        /// </summary>
        private void SonosGroupAdditionConfirmationPopupOpenOkButton_Click(object sender, RoutedEventArgs e)
        {
            ((IpDeviceScanningViewModel)this.ViewModel).HandleSonosGroupAdditionConfirmationPopupOkClicked();
        }
    }
}
