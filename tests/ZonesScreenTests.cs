/*
 * Checks on the signed-in dashboard that the zones of a multi-zone receiver found by the hub's
 * network scan can be added. The mock hub is plugged in and the receiver added to its network
 * devices. TheReceiversZones then walks the Device tab's IP scan to the zones page; it runs twice,
 * so it must start from the dashboard each time. Cancel must return to the dashboard with the
 * account holding no devices. Ticking one zone's box and clicking another zone's row, then Next,
 * must add exactly those two zones.
 */
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A receiver's zones on the screen: the mock's zonesuser, a hub whose product controls a receiver's zones,
    /// adds the zones of a multi-zone receiver that the hub's network scan finds.</summary>
    [Collection("Start")]
    public class ZonesScreenTests
    {
        /// <summary>The Device tab's network scan, the receiver picked and proceeded: the zones page with its zones.</summary>
        static C1.Silverlight.DataGrid.C1DataGrid TheReceiversZones(Screen screen)
        {
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Wait(0.5);
            screen.Click("ManageIPScanDeviceHyperlinkButton");
            screen.View("IpDeviceScanningView");
            var scanned = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
            // Scan rows appear over time, so the receiver's row is awaited before it is picked. If
            // it never appears, the failure reads "not scanned".
            Assert.True(screen.Until(() => scanned.Rows.Any(r => ((UIScannedDevice)r.DataItem).Manufacturer == "Acme")), "not scanned");
            screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Acme");
            screen.Click("BtnProceedForward");
            screen.View("AddRemoveDeviceZonesView", 30);
            var zones = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdZoneList");
            // The receiver has three zones, and their rows are awaited before the grid is
            // returned.
            Assert.True(screen.Until(() => zones.Rows.Count == 3), "no zones listed");
            return zones;
        }

        [Fact]
        public void TheZonesTickedOfAReceiverTheHubsScanFindsAreAddedAndCancelAddsNone()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("zonesuser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                desktop.Hub.NetworkDevices.Add(MockHub.MultiZoneReceiver.Key, MockHub.MultiZoneReceiver.Value);
                // The signed-in account of the mock data model. Its Devices list is what both
                // paths are judged by.
                var account = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount;

                TheReceiversZones(screen);
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => !screen.Shows("AddRemoveDeviceZonesView") && screen.Shows("DashBoardView")), "Cancel does not return");
                Assert.Empty(account.Devices);

                var zones = TheReceiversZones(screen);
                Assert.Equal(new[] { "Main Zone", "Zone 2", "Zone 3" }, zones.Rows.Select(r => ((ZoneGlobalDevice)r.DataItem).Name));
                // Next stays disabled until a zone is chosen.
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                // a zone ticked, another's row clicked
                screen.Click(screen.All().OfType<CheckBox>().First(c => c.DataContext is ZoneGlobalDevice z && z.Name == "Main Zone"));
                // Clicking Zone 3's row counts as choosing it too: the final assertion expects it
                // beside the ticked Main Zone.
                screen.PickRow("GrdZoneList", z => ((ZoneGlobalDevice)z).Name == "Zone 3");
                screen.Click("NextButton");
                Assert.True(screen.Until(() => !screen.Shows("AddRemoveDeviceZonesView") && screen.Shows("DashBoardView"), 30), "Next does not return");
                // Names are sorted, so the assertion does not depend on the order in which the
                // zones were added.
                Assert.Equal(new[] { "Main Zone", "Zone 3" }, account.Devices.Select(d => d.Name).OrderBy(n => n));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
