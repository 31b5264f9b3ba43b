using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The mock's hubmodesyncuser, whose Harmony Hub in hub mode is on Wi-Fi, from the start on the mock platform,
    /// the hub plugged into the mock desktop service.</summary>
    [Collection("Start")]
    public class HubModeScreenTests
    {
        [Fact]
        public void AHubInHubModeWithFirmwareWaitingIsCheckedPairedWithTheRemoteAndSyncedFromTheDashboard()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("hubmodesyncuser"))
            {
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                desktop.Hub.AvailableFirmware = "4.15.250";
                desktop.Hub.RemoteInPairingMode = new JObject { { "EquadID", "16417" }, { "SkinId", "" } };
                screen.Click("SyncButton");
                // the hub's firmware check answered (the update waiting is kept for the sync); the sync task finds the hub
                // paired with no remote, pairs the one held in pairing mode (PairRemoteView), then syncs the hub
                FrameworkElement sync = screen.View("RemoteSyncView", 60);
                Assert.True(GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired"));
                Assert.True(screen.Until(() => desktop.Sync.Finished, 30), "the hub's sync does not finish");
                Assert.Equal("16417", (string)Assert.Single(desktop.Hub.PairedRemotes)["EquadID"]);
                SyncScreenTests.OnToTheDashboardWithTheNewLastSync(screen, screen.Named<FrameworkElement>("RFRemoteGuidedControl", sync));
                screen.OnTheMockRemote("Disconnected");
            }
        }

        [Fact]
        public void AChangeOnTheDashboardShowsTheHubsSyncHelpOnceAPopupOpensAndItsCloseClosesIt()
        {
            using (Screen screen = Screen.SignedInOnTheDashboard("hubmodesyncuser"))
            {
                System.Func<bool> overlayShown = () => screen.Named<FrameworkElement>("SyncOverlayPanel").Visibility == Visibility.Visible;
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Activity);
                screen.Pick("ActivitiesListBox", a => ((Data.Web.Activity)a).Name == "Watch Tv");
                screen.Click("DeleteActivityButton");
                Assert.True(screen.Until(() => GlobalState.Account.SyncRequired));
                Assert.False(overlayShown());
                // the other activity's settings (the hub's home control: its entertainment devices' tab)
                screen.Pick("ActivitiesListBox", a => ((Data.Web.Activity)a).Name == "Watch a Movie");
                screen.Click("ViewSettings");
                Assert.Equal("Sony KdL-45DC23", ((Data.Web.Device)((dynamic)screen.Named<ItemsControl>("EntertainmentDevicesInActivityList").Items.Cast<object>().Single()).Key).Name);
                Assert.True(screen.Until(overlayShown), "no sync help over the dashboard");
                Assert.Equal(Tasks_Dashboard_Main_DashBoardView.ExtenderModeHelpText, screen.Text("OverlayTextBlock"));
                screen.Click("Close_Hyperlink");
                Assert.True(screen.Until(() => !overlayShown()), "the sync help stays");
                Assert.True(GlobalState.ActiveRemoteStateInfo.IsOverlayCompleted);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
