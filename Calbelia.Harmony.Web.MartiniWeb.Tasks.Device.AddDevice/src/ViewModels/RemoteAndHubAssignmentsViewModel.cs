/*
 * A view model for the add-device step where the user picks which control port each of the
 * account's devices uses: the remote, the hub and its mini blasters, or a single blaster port. On
 * activation it snapshots the ports and transports of the global account devices, then builds the
 * device list that the grid shows. The grid rows are the global-state device objects themselves,
 * so the grid handlers change them in place. Save sends one update operation per
 * non-home-automation device. Cancel, or a failed save, copies the snapshot back onto the devices.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    namespace ViewModels
    {
        using System;
        using System.Collections.Generic;
        using System.Collections.ObjectModel;
        using System.Linq;
        using Calbelia.Harmony.Web.Data.Access;
        using Calbelia.Harmony.Web.Data.Web;
        using Calbelia.Harmony.Web.Data.Web.DeviceManager;
        using Harmony.Web.Library.Models.Device;
        using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
        using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
        using Calbelia.Harmony.Web.MartiniWeb.Common.State;
        using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
        using Ninject.Core;
        using System.Windows.Controls;

        /// <summary>
        /// Holds a snapshot of device settings between Activated and Save or Cancel, so an
        /// abandoned edit can be rolled back.
        /// </summary>
        public class RemoteAndHubAssignmentsViewModel : ViewModel
        {
            private ObservableCollection<Calbelia.Harmony.Web.Data.Web.DeviceManager.DeviceControlPort> m_ControlPorts;
            private bool m_AdvanceSettingSelected;
            /// <summary>
            /// Detached copies of each account device's Id, port and transport, filled by
            /// CopyDevice before any edit is made; UpdateDeviceInGlobalState restores from it.
            /// </summary>
            private ObservableCollection<Device> m_UnChangedAccountDevices;
            /// <summary>
            /// Grid list used when home automation is supported: header-named placeholder devices
            /// followed by the real devices of each group.
            /// </summary>
            private ObservableCollection<Device> AccountDevicesForEntertainmentandHomeControl;

            [Inject]
            public IWebDeviceManager WebDeviceManager { get; set; }

            [Inject]
            public WebManufacturerCache ManafacturerCache { get; set; }

            public ObservableCollection<Calbelia.Harmony.Web.Data.Web.DeviceManager.DeviceControlPort> ControlPorts
            {
                get
                {
                    return this.m_ControlPorts;
                }

                set
                {
                    this.m_ControlPorts = value;
                    this.RaisePropertyChanged("ControlPorts");
                }
            }

            /// <summary>
            /// Forced to true on hub products; otherwise true only if some infrared device already
            /// uses a hub port.
            /// </summary>
            public bool AdvanceSettingSelected
            {
                get
                {
                    return this.m_AdvanceSettingSelected;
                }

                set
                {
                    this.m_AdvanceSettingSelected = value;
                    this.RaisePropertyChanged("AdvanceSettingSelected");
                }
            }


            private ObservableCollection<Device> m_AccountDevices;
            /// <summary>
            /// Either the built list or GlobalState.Account.Devices itself, so edits made through
            /// the grid reach the global devices directly.
            /// </summary>
            public ObservableCollection<Device> AccountDevices
            {
                get
                {
                    return this.m_AccountDevices;
                }

                set
                {
                    this.m_AccountDevices = value;
                    this.RaisePropertyChanged("AccountDevices");
                }
            }
            
            private string m_SubTitle1;
            public string SubTitle1
            {
                get
                {
                    return this.m_SubTitle1;
                }

                set
                {
                    this.m_SubTitle1 = value;
                    this.RaisePropertyChanged("SubTitle1");
                }
            }

            private bool m_IsHarmonyHub;
            public bool IsHarmonyHub
            {
                get
                {
                    return this.m_IsHarmonyHub;
                }

                set
                {
                    this.m_IsHarmonyHub = value;
                    this.RaisePropertyChanged("IsHarmonyHub");
                }
            }
            
            /// <summary>
            /// Stored as a string, with the same 15 in the fourth position as the hub layout, so
            /// the two layouts differ only by this value and the row span.
            /// </summary>
            private string m_HubTextMargin;
            public string HubTextMargin
            {
                get
                {
                    return this.m_HubTextMargin;
                }

                set
                {
                    this.m_HubTextMargin = value;
                    this.RaisePropertyChanged("HubTextMargin");
                }
            }
            
            private string m_HubTextRowSpan;
            public string HubTextRowSpan
            {
                get
                {
                    return this.m_HubTextRowSpan;
                }

                set
                {
                    this.m_HubTextRowSpan = value;
                    this.RaisePropertyChanged("HubTextRowSpan");
                }
            }
            

            private string m_HeaderText;
            public string HeaderText
            {
                get
                {
                    return this.m_HeaderText;
                }

                set
                {
                    this.m_HeaderText = value;
                    this.RaisePropertyChanged("HeaderText");
                }
            }

            /// <summary>
            /// Re-derives every display property each time the view is activated, because global
            /// state may have changed since construction.
            /// </summary>
            protected override void Activated()
            {
                base.Activated();

                IsHarmonyHub = GlobalState.Product.HasCapability(SupportedCapability.HarmonyHub, false);

                if (IsHarmonyHub)
                {
                    HeaderText = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.HeaderTextForHub;
                    SubTitle1 = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.SubTitleForHub;


                    // Hub layout: row span 2 with a bottom margin of 15, unlike the single-row
                    // layout with zero margin.
                    HubTextRowSpan = "2";
                    HubTextMargin = "0,0,0,15";
                }
                else
                {

                    HeaderText = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.HeaderText;
                    SubTitle1 = string.Format(Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.SubTitleForJRF, GlobalState.Product.DisplayName);

                    HubTextRowSpan = "1";
                    HubTextMargin = "0,0,0,0";

                }

                // The snapshot has to be taken before anything below changes ControlPort, or
                // Cancel would restore the edited values.
                this.m_UnChangedAccountDevices = new System.Collections.ObjectModel.ObservableCollection<Device>();
                this.CopyDevice();

                // With home automation, the grid shows two labelled sections; without it, the
                // plain account device list is used.
                if (GlobalState.ProductSupportsHomeAutomation)
                {
                    AccountDevicesForEntertainmentandHomeControl = new System.Collections.ObjectModel.ObservableCollection<Device>();

                    if (GlobalState.Account.EntertainmentDevices.Count > 0)
                    {
                        if (GlobalState.ProductSupportsHomeAutomation)
                        {
                            // A placeholder device that holds only the section title as its Name;
                            // it is not in GlobalState.Account.Devices, so save and restore never
                            // touch it.
                            Device device = new Device();
                            device.Name = string.Format(Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.EntertainmentHeader);
                            AccountDevicesForEntertainmentandHomeControl.Add(device);
                        }

                        // For multi-zone products only devices with no parent, or parent Id 0, are
                        // listed; UpdateMultiZoneControlPorts copies their port onto grouped
                        // devices at save time.
                        if (GlobalState.IsProductSupportsMultiZone)
                        {
                            GlobalState.Account.EntertainmentDevices.Where(device => device.ParentDeviceId == null || device.ParentDeviceId.Value == 0).ToList().ForEach(device => this.AccountDevicesForEntertainmentandHomeControl.Add(device));
                        }
                        else
                        {
                            foreach (Device account in GlobalState.Account.EntertainmentDevices)
                            {
                                this.AccountDevicesForEntertainmentandHomeControl.Add(account);
                            }
                        }
                    }

                    // Home control section, added after the entertainment section.
                    if (GlobalState.HomeAutomationDevices.Count > 0)
                    {
                        if (GlobalState.ProductSupportsHomeAutomation)
                        {
                            Device device = new Device();
                            device.Name = string.Format(Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.HomeControlHeader);
                            AccountDevicesForEntertainmentandHomeControl.Add(device);
                        }

                        foreach (Device account in GlobalState.HomeAutomationDevices)
                        {
                            if (GlobalState.IsHomeAutomationDevice(account))
                            {
                                // Home automation devices are pinned to the hub's internal port on
                                // the shared object; CopyDevice records the same value for them.
                                account.ControlPort = (Int32)ControlPort.HubInternal;
                            }

                            AccountDevicesForEntertainmentandHomeControl.Add(account);
                        }
                    }

                    // The placeholders and devices are now in order: entertainment header,
                    // entertainment devices, home control header, home automation devices.
                    AccountDevices = AccountDevicesForEntertainmentandHomeControl;
                }
                else
                {
                    AccountDevices = GlobalState.Account.Devices;
                }

                // Must run after AccountDevices is assigned because it scans that list.
                this.SetAdvanceSettingSelection();
                this.LoadControlPorts();
            }

            /// <summary>
            /// Sets the hub layout defaults; Activated replaces them with the values for the
            /// current product.
            /// </summary>
            public RemoteAndHubAssignmentsViewModel()
            {
                IsHarmonyHub = GlobalState.Product.HasCapability(SupportedCapability.HarmonyHub, false);
                HubTextRowSpan = "2";
                HubTextMargin = "0,0,0,15";
            }

            /// <summary>
            /// Example: a non-hub product with one infrared device on HubBlaster1 yields true; if
            /// every infrared device is on the remote it yields false.
            /// </summary>
            private void SetAdvanceSettingSelection()
            {
                this.AdvanceSettingSelected = this.AccountDevices.Any(device => device.Transport.Equals((int)TransportType.Infrared) &&
                    (device.ControlPort.Equals((int)ControlPort.HubInternal) || device.ControlPort.Equals((int)ControlPort.HubBlaster1) || device.ControlPort.Equals((int)ControlPort.HubBlaster2)));

                // Hub products always show the advanced settings, whatever the scan found.
                if (IsHarmonyHub)
                {
                    AdvanceSettingSelected = true;
                }
            }

            /// <summary>
            /// Copies only the settings that restore or display needs, so later edits to the global
            /// devices do not reach the snapshot.
            /// </summary>
            private void CopyDevice()
            {
                foreach (Device devices in GlobalState.Account.Devices)
                {
                    // A home automation device with no Id gets Id -1 in the snapshot, and every
                    // home automation copy records the hub internal port.
                    this.m_UnChangedAccountDevices.Add(new Device()
                    {
                        Id = new DeviceId() { Value = devices.Id == null && GlobalState.IsHomeAutomationDevice(devices) ? -1 : devices.Id.Value },
                        Name = devices.Name,
                        ControlPort = GlobalState.IsHomeAutomationDevice(devices) ? (int)ControlPort.HubInternal : devices.ControlPort,
                        Transport = devices.Transport,
                        ParentDeviceManufacturer = devices.ParentDeviceManufacturer,
                        ParentDeviceModel = devices.ParentDeviceModel
                    });
                }
            }

            /// <summary>
            /// Writes the snapshot's ControlPort and Transport back onto each non-home-automation
            /// device, matching by Id value; devices with no snapshot entry are left as they are.
            /// </summary>
            private void UpdateDeviceInGlobalState()
            {
                foreach (Device device in GlobalState.Account.Devices)
                {
                    if (!GlobalState.IsHomeAutomationDevice(device))
                    {
                        // Picks the first snapshot entry with an equal Id value.
                        Device updatedDevice = this.m_UnChangedAccountDevices.FirstOrDefault((Device o) => o.Id.Value.Equals(device.Id.Value));

                        if (updatedDevice != null)
                        {
                            device.ControlPort = updatedDevice.ControlPort;
                            device.Transport = updatedDevice.Transport;
                        }
                    }
                }
            }
            /// <summary>
            /// Rebuilt on every activation. The combined option's value, 7, is the bitwise OR of
            /// the other three values, 1, 2 and 4.
            /// </summary>
            private void LoadControlPorts()
            {
                ControlPorts = new ObservableCollection<DeviceControlPort>();
                ControlPorts.Add(new DeviceControlPort { Value = 7, Name = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.HubAndMiniBlaster });
                ControlPorts.Add(new DeviceControlPort { Value = 1, Name = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.HubOnly });
                ControlPorts.Add(new DeviceControlPort { Value = 2, Name = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.MiniBlasterPortA });
                ControlPorts.Add(new DeviceControlPort { Value = 4, Name = Tasks_Device_AddDevice_RemoteAndHubAssignmentsView.MiniBlasterPortB });
            }


            /// <summary>
            /// Callback for UpdateMultipleAsync; hides the busy indicator that HandleSaveClick
            /// showed.
            /// </summary>
            protected void UpdateMultipleCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
            {
                UIStateHelper.HideBusy();
                // Only a response that carries an Error rolls the in-memory devices back; a null
                // response or one without an error keeps the edits.
                if (response != null && response.Error != null)
                {
                    this.UpdateDeviceInGlobalState();
                }

                // Leaves the step on the "cancel" route whether the save worked or not.
                this.Navigate("cancel");
            }

            /// <summary>
            /// Builds one batch of update operations for the account; home automation devices are
            /// left out.
            /// </summary>
            private static OperationBag PrepareOperationBagForDevice()
            {
                OperationBag operationBag = new OperationBag { Items = new ObservableCollection<DeviceManagerOperation>() };
                operationBag.ParentAccount = GlobalState.Account.Id;

                // Runs first so that grouped multi-zone devices carry their group's port when the
                // operations are built.
                UpdateMultiZoneControlPorts();

                foreach (Device device in GlobalState.Account.Devices)
                {
                    // Each operation references the global device object rather than a copy.
                    if (!GlobalState.IsHomeAutomationDevice(device))
                    {
                        UpdateUserDeviceOperation updateUserDeviceOperation = new UpdateUserDeviceOperation { Device = device };
                        updateUserDeviceOperation.ParentAccount = GlobalState.Account.Id;
                        operationBag.Items.Add(updateUserDeviceOperation);
                    }
                }

                return operationBag;
            }

            /// <summary>
            /// For multi-zone products, makes every device in a group share one ControlPort.
            /// </summary>
            private static void UpdateMultiZoneControlPorts()
            {
                if (GlobalState.IsProductSupportsMultiZone)
                {
                    var multiZoneGroup = GroupMultiZoneDevices(GlobalState.Account.Devices.Where(device => GlobalState.IsMultiZoneDevice(device)));

                    foreach (var multiZone in multiZoneGroup)
                    {
                        // The group key is the first device met for that key, so for example a
                        // group whose first device is on port 2 puts all its members on port 2.
                        multiZone.ToList().ForEach(device => device.ControlPort = multiZone.Key.ControlPort);
                    }
                }
            }

            /// <summary>
            /// Equality for grouping is decided entirely by DeviceEqualityComparer.
            /// </summary>
            private static IEnumerable<IGrouping<Device, Device>> GroupMultiZoneDevices(IEnumerable<Device> devices)
            {
                return devices.GroupBy(device => device, new DeviceEqualityComparer());
            }

            /// <summary>
            /// Restores the snapshot before navigating away, because the grid has already written
            /// the edits into global state.
            /// </summary>
            public void HandleCancelClick()
            {
                this.UpdateDeviceInGlobalState();
                this.Navigate("cancel");
            }

            /// <summary>
            /// Shows the busy indicator; every path either hides it here or hides it in
            /// UpdateMultipleCompleted.
            /// </summary>
            public void HandleSaveClick()
            {
                UIStateHelper.ShowBusy();

                OperationBag operationBag = PrepareOperationBagForDevice();

                // With no devices to update, no request is sent and the step closes at once.
                if (operationBag != null && operationBag.Items.Count > 0)
                {  
                    this.WebDeviceManager.UpdateMultipleAsync(operationBag, this.UpdateMultipleCompleted, new HarmonyWebUserState(null, null));
                }
                else
                {
                    UIStateHelper.HideBusy();
                    this.Navigate("cancel");
                }
            }

            /// <summary>
            /// Clicking a cell sets the selected row's port from the column's display index: 1
            /// means the remote and 2 means the hub and mini blasters; other columns change
            /// nothing.
            /// </summary>
            public void DataGridCurrentCellChanged(object sender, System.EventArgs e)
            {
                if (sender != null && ((System.Windows.Controls.DataGrid)sender).CurrentColumn != null && ((System.Windows.Controls.DataGrid)sender).SelectedItem != null)
                {
                    int index = ((System.Windows.Controls.DataGrid)sender).CurrentColumn.DisplayIndex;

                    // Uses the display index, so reordering the columns changes which port a click
                    // assigns.
                    if (index == 1)
                    {
                        ((Device)((System.Windows.Controls.DataGrid)sender).SelectedItem).ControlPort = (int)ControlPort.Remote;
                    }
                    else if (index == 2)
                    {
                        ((Device)((System.Windows.Controls.DataGrid)sender).SelectedItem).ControlPort = (int)ControlPort.HubAndMiniBlasters;
                    }
                }
            }

            /// <summary>
            /// Locks rows for devices with Bluetooth AVRCP support or home automation devices, so
            /// their ports cannot be edited.
            /// </summary>
            public void DataGridRowLoading(object sender, System.Windows.Controls.DataGridRowEventArgs e)
            {
                if (sender != null)
                {
                    var row = e.Row;
                    if (row != null && row.DataContext != null)
                    {
                        // Clearing IsHitTestVisible blocks clicks on the whole row, which also
                        // stops DataGridCurrentCellChanged from reassigning its port.
                        bool hasBlueToothSupportOrIsHomeAutomation = GlobalState.HasBluetoothAvrcpSupport((Device)row.DataContext) || GlobalState.IsHomeAutomationDevice((Device)row.DataContext);
                        row.IsHitTestVisible = !hasBlueToothSupportOrIsHomeAutomation;

                        // Expects column 1 to hold a RadioButton; on hub products it is collapsed
                        // so that the remote option is hidden.
                        var hubOnlyRadioButtonCell = ((System.Windows.Controls.DataGrid)sender).Columns[1].GetCellContent(row) as System.Windows.Controls.RadioButton;
                        hubOnlyRadioButtonCell.IsEnabled = !hasBlueToothSupportOrIsHomeAutomation;
                        if (IsHarmonyHub)
                        {
                            hubOnlyRadioButtonCell.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        // Expects column 2 to hold a StackPanel whose second child is the port
                        // ComboBox.
                        var advanceSettingsPanel = ((System.Windows.Controls.DataGrid)sender).Columns[2].GetCellContent(row) as System.Windows.Controls.StackPanel;
                        var advanceSettingsCombobox = advanceSettingsPanel.Children[1] as System.Windows.Controls.ComboBox;
                        advanceSettingsCombobox.IsEnabled = !hasBlueToothSupportOrIsHomeAutomation;
                    }
                }
            }

        }
    }
}
