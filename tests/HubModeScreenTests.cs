using System.Windows;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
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
                // paired with no remote and pairs the one held in pairing mode, then syncs the hub
                screen.View("PairRemoteView", 30);
                FrameworkElement sync = screen.View("RemoteSyncView", 30);
                Assert.True(GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired"));
                Assert.True(screen.Until(() => desktop.Sync.Finished, 30), "the hub's sync does not finish");
                Assert.Equal("16417", (string)Assert.Single(desktop.Hub.PairedRemotes)["EquadID"]);
                SyncScreenTests.OnToTheDashboardWithTheNewLastSync(screen, screen.Named<FrameworkElement>("RFRemoteGuidedControl", sync));
                screen.OnTheMockRemote("Disconnected");
            }
        }
    }
}
