using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The add device pages' hub alerts on the screen: the network scan's wrong hub popup (the mock's wronghubuser,
    /// whose hub is swapped for a hub of another kind through the mock desktop service's panel) and the model search's
    /// Wi-Fi error popup (hubuser's hub off Wi-Fi), the result read back from the program.</summary>
    [Collection("Start")]
    public class HubAlertPopupsScreenTests
    {
        [Fact]
        public void AHubOfAnotherKindPluggedDuringTheNetworkScanIsToldWrongAndItsOkLeavesNothingToAdd()
        {
            var (screen, desktop) = HomeControlScreenTests.OnTheDeviceTab("wronghubuser");
            using (screen)
            {
                screen.Click("ManageIPScanDeviceHyperlinkButton");
                var page = (IpDeviceScanningViewModel)((Library.WFM.Silverlight.Views.View)screen.View("IpDeviceScanningView")).ViewModel;
                Assert.True(screen.Until(() => screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList").Rows.Count > 0), "nothing scanned");
                // the hub unplugged: the page tells so; a Harmony Ultimate Hub plugged instead is not the account's
                screen.OnTheMockRemote("Disconnected");
                Assert.True(screen.Until(() => screen.Named<PopupConfirmationControl>("HubDisconnectedAlertPopup").IsConfirmationDialogOpen), "no disconnected popup");
                desktop.SetRemoteSkin("97");
                screen.OnTheMockRemote("Connected");
                var wrong = screen.Named<PopupConfirmationControl>("WrongHubConnectedAlertPopup");
                Assert.True(screen.Until(() => wrong.IsConfirmationDialogOpen), "no wrong hub popup");
                Assert.False(screen.Named<PopupConfirmationControl>("HubDisconnectedAlertPopup").IsConfirmationDialogOpen);
                screen.Click("WrongHubConnectedAlertPopupOkButton", wrong);
                Assert.False(wrong.IsConfirmationDialogOpen);
                Assert.False(screen.Named<Button>("BtnProceedForward").IsEnabled);
                Assert.True(page.NoDevices && page.IsRescanButtonEnabled);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHubOfAnotherKindPluggedBeforeTheDeviceAddedPagesScanIsToldWrongAtOnceAndTheAccountsHubPluggedBackScans()
        {
            var (screen, desktop) = HomeControlScreenTests.OnTheDeviceTab("wronghubuser");
            using (screen)
            {
                // the Device tab's scan refuses a wrong hub, the device added page's does not: the page opens and tells so
                screen.OnTheMockRemote("Disconnected");
                desktop.SetRemoteSkin("97");
                screen.OnTheMockRemote("Connected");
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                AddDeviceScreenTests.Search(screen, "Sharp", "LCD52D64U");
                screen.Click("ScanForDevicesButton", screen.View("GuidedFlowDoYouWantMoreDeviceView", 20));
                screen.View("IpDeviceScanningView");
                var wrong = screen.Named<PopupConfirmationControl>("WrongHubConnectedAlertPopup");
                Assert.True(screen.Until(() => wrong.IsConfirmationDialogOpen), "no wrong hub popup");
                screen.Click("WrongHubConnectedAlertPopupOkButton", wrong);
                Assert.Empty(screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList").Rows);
                // the account's own hub plugged back: the hub scans
                screen.OnTheMockRemote("Disconnected");
                desktop.SetRemoteSkin(MockHub.Skin);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList").Rows.Count > 0), "nothing scanned");
                Assert.False(wrong.IsConfirmationDialogOpen);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHubOffWiFiStopsTheModelSearchsNetworkScanWithItsErrorPopupUntilItIsBack()
        {
            using (var screen = AddDeviceScreenTests.ToHubSearch())
            {
                MockHub hub = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().Hub;
                hub.WifiNetwork["connect_status"] = "disconnected";
                AddDeviceScreenTests.Search(screen, "Roku", "4200X");
                var popup = screen.Named<PopupConfirmationControl>("WifiErrorAlertPopup");
                Assert.True(screen.Until(() => popup.IsConfirmationDialogOpen), "no Wi-Fi error popup");
                Assert.False(screen.Shows("IpDeviceScanningView"));
                screen.Click("WifiErrorAlertPopupOkButton", popup);
                Assert.False(popup.IsConfirmationDialogOpen);
                // the hub back on Wi-Fi, the device searched again goes on to the hub's network scan
                hub.WifiNetwork["connect_status"] = "connected";
                AddDeviceScreenTests.Search(screen, "Roku", "4200X");
                screen.View("IpDeviceScanningView", 30);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
