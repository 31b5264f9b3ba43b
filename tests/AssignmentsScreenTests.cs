/*
 * Drives the dashboard through a network scan that adds a Sonos speaker named Living Room. It then
 * opens the Settings tab's remote and hub assignments page to pick, save, cancel and reopen that
 * speaker's control port. Assignments is the route into the page and must start from the
 * dashboard, because it picks the Settings menu item first. Speaker and PortShown read the port
 * the grid shows, while MockPort reads the port the mock platform holds, so each save or cancel is
 * checked on both sides.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The Settings tab's remote and hub assignments (027 RemoteAndHubAssignmentsView) from the start, as hubuser.</summary>
    [Collection("Start")]
    public class AssignmentsScreenTests
    {
        /// <summary>
        /// Opens the page in three steps: the Settings menu item, the link found inside
        /// SettingsControl, then a wait for the view. It returns the view element, which later
        /// Click calls pass to limit their lookups to this page.
        /// </summary>
        static FrameworkElement Assignments(Screen screen)
        {
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Settings);
            screen.Click("RemoteAndHubAssignmentsLink", screen.View("SettingsControl"));
            return screen.View("RemoteAndHubAssignmentsView", 30);
        }

        /// <summary>The speaker's row of the grid.</summary>
        static DataGridRow Speaker(Screen screen) => screen.All().OfType<DataGridRow>().Single(r => ((Device)r.DataContext).Name == "Living Room");

        /// <summary>
        /// Reads the selected DeviceControlPort in the speaker row's PortComboBox as its int Value,
        /// so it compares directly with ControlPort values cast to int. Speaker's Single fails
        /// unless exactly one row's Device is named Living Room.
        /// </summary>
        static int PortShown(Screen screen) => ((DeviceControlPort)screen.Named<ComboBox>("PortComboBox", Speaker(screen)).SelectedItem).Value;

        /// <summary>
        /// Reads the saved port from the mock's signed-in account rather than the screen. Single
        /// fails if the scan added no Living Room device or added it twice.
        /// </summary>
        static int MockPort() => ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Single(d => d.Name == "Living Room").ControlPort;

        [Fact]
        public void ADevicesPortPickedInTheGridIsSavedAndShownAgainAndACancelledOneIsNot()
        {
            // Starts on the hub devices page reached by AddDeviceScreenTests.ToHubDevices. The
            // using disposes the screen even when an assertion throws.
            using (var screen = AddDeviceScreenTests.ToHubDevices())
            {
                // the network scan adds the hub's Sonos speaker, Living Room, sent from the remote (port 0)
                screen.Click("ManageIPScanDeviceHyperlinkButton");
                screen.View("IpDeviceScanningView");
                // Rows.Count > 1 holds off until the scan has listed more than one row, and the
                // message names the failure if that never happens.
                Assert.True(screen.Until(() => screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList").Rows.Count > 1), "nothing scanned");
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Sonos");
                screen.Click("BtnProceedForward");
                // Proceeding must close the scanning view and land back on the dashboard, which is
                // the state Assignments needs.
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("IpDeviceScanningView"), 30));

                var page = Assignments(screen);
                Assert.True(screen.Named<RadioButton>("RemoteRadioButton", Speaker(screen)).IsChecked);
                // its hub cell clicked: the hub and its mini blasters; then Mini Blaster port A picked, and saved
                screen.PickRow("grdDevicePort", d => ((Device)d).Name == "Living Room", page, 2);
                // Clicking the hub cell first shows the combined HubAndMiniBlasters choice, which
                // the next pick narrows to a single port.
                Assert.Equal((int)ControlPort.HubAndMiniBlasters, PortShown(screen));
                screen.Pick("PortComboBox", p => ((DeviceControlPort)p).Value == (int)ControlPort.HubBlaster1, Speaker(screen));
                screen.Click("SaveButton", page);
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RemoteAndHubAssignmentsView"), 20));
                // Checked on the mock after the page has closed, so the save has reached the
                // platform and not only the grid.
                Assert.Equal((int)ControlPort.HubBlaster1, MockPort());

                // opened again it shows the port; Hub only picked, then cancelled: not saved
                page = Assignments(screen);
                Assert.Equal((int)ControlPort.HubBlaster1, PortShown(screen));
                // HubInternal is picked only on screen; the cancel that follows must keep it from
                // being saved.
                screen.Pick("PortComboBox", p => ((DeviceControlPort)p).Value == (int)ControlPort.HubInternal, Speaker(screen));
                screen.Click("CancelButton", page);
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RemoteAndHubAssignmentsView"), 20));
                // The mock still holds HubBlaster1 even though HubInternal was picked before the
                // cancel.
                Assert.Equal((int)ControlPort.HubBlaster1, MockPort());
                // Reopening rebuilds the grid from saved data, so the shown port proves the
                // cancelled pick was dropped on screen as well.
                Assignments(screen);
                Assert.Equal((int)ControlPort.HubBlaster1, PortShown(screen));
                // Errors holds whatever the screen recorded during the run, and any entry fails
                // the test even when every check above passed.
                Assert.Empty(screen.Errors);
            }
        }
    }
}
