using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Home control and the hub's set-up pages on the screen: the mock's hcuser, a hub in hub mode, adds home
    /// control systems from the Device tab's home control tab, the result read back from the mock hub; mobilesetupuser's
    /// set-up goes on in the mobile app; h800user's keyboard receiver is hooked up to a device.</summary>
    [Collection("Start")]
    public class HomeControlScreenTests
    {
        /// <summary>Signed in as hcuser (or that hub's user), the hub plugged in, the Device tab open.</summary>
        internal static (Screen, MockDesktopServiceClient) OnTheDeviceTab(string user = "hcuser")
        {
            var screen = Screen.SignedInOnTheDashboard(user);
            var desktop = UpgradeScreenTests.PlugTheHub(screen);
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Wait(0.5);
            return (screen, desktop);
        }

        static void Add(Screen screen, string system)
            => screen.Click(screen.All().OfType<Button>().First(b => b.Name == "AddButton" && ((Device)b.DataContext).Name == system));

        [Fact]
        public void AHueBridgeAddedFromTheHomeControlTabIsPairedByTheHub()
        {
            var (screen, desktop) = OnTheDeviceTab();
            using (screen)
            {
                screen.Pick("tcAddDevices", t => ((TabItem)t).Name == "HomeControlTab");
                screen.Click("AddDeviceLink");
                screen.View("HomeControlAddView");
                screen.Wait(0.5);
                Assert.Contains("Nest", screen.Named<ListBox>("HCList").Items.Cast<Device>().Select(d => d.Name));
                // a system the code neither pairs nor signs in (Nest told as a thermostat) shows its FAQ; OK closes it
                Add(screen, "Nest");
                var faq = screen.Named<PopupConfirmationControl>("DeviceConfirmationPopupControl");
                Assert.True(screen.Until(() => faq.IsConfirmationDialogOpen), "no FAQ");
                Assert.Contains("Frequently asked questions", screen.Text("FaqContentTextBlock"));
                screen.Click("FaqOkButton");
                Assert.False(faq.IsConfirmationDialogOpen);
                Assert.False(screen.Shows("AddNestThermostatView"));
                // the bridge is paired (Pairing): the hub's home control holds it
                Add(screen, "Philips hue");
                screen.View("AddHueView");
                Assert.True(screen.Until(() => screen.Named<Button>("OkButton").IsEnabled), "the bridge is not paired");
                Assert.Contains(desktop.Hub.Gateways.Values, g => (string)g["type"] == "hue" && (string)g["status"] == "paired");
                screen.Click("OkButton");
                screen.View("DashBoardView");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheHomeControlPagesDoneReturnsAndTheEntertainmentTabsAddLinkSearchesModels()
        {
            var (screen, _) = OnTheDeviceTab();
            using (screen)
            {
                screen.Pick("tcAddDevices", t => ((TabItem)t).Name == "HomeControlTab");
                screen.Click("AddDeviceLink");
                screen.View("HomeControlAddView");
                screen.Wait(0.5);
                screen.Click("DoneButton");
                screen.View("DashBoardView");
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
                screen.View("DevicesControl");
                screen.Wait(0.5);
                screen.Pick("tcAddDevices", t => ((TabItem)t).Name == "EntertainmentTab");
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                Assert.False(screen.Shows("HomeControlAddView"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHarmonyUltimatesFirmwareUpdatedGoesOnInTheMobileSetUpWhoseCloseReturnsToTheGallery()
        {
            using (var screen = Screen.SignedInOnTheDashboard("mobilesetupuser"))
            {
                DashboardViewsScreenTests.ListingItsUpgradeTab(screen);
                MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
                desktop.Hub.AvailableFirmware = "4.15.250";
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Upgrade);
                screen.Click("AddHarmonyRemoteButton", screen.View("GenericUpgradeControl"));
                screen.View("FirmwareUpgradeView", 30);
                // the hub's firmware installed, its set-up goes on in the mobile app at the hub's address
                screen.View("MobileSetupUIView", 60);
                Assert.Equal("4.15.250", desktop.Hub.FirmwareVersion);
                Assert.True(screen.Until(() => Host.Page.Calls.Any(c => c.Key == "launchMSSetup")), "no mobile set-up launched");
                Assert.Contains("hubIP=hub.local", (string)Host.Page.Calls.Last(c => c.Key == "launchMSSetup").Value[0]);
                Host.Page.CloseMobileSetup();
                screen.View("RemoteGalleryView", 30);
                Assert.False(screen.Shows("MobileSetupUIView"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHopperFoundByTheHubsScanIsPairedWithThePinItsTvShows()
        {
            var (screen, desktop) = OnTheDeviceTab();
            using (screen)
            {
                desktop.Hub.NetworkDevices.Add(MockHub.DishHopper.Key, MockHub.DishHopper.Value);
                screen.Click("ManageIPScanDeviceHyperlinkButton");
                screen.View("IpDeviceScanningView");
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                Assert.True(screen.Until(() => grid.Rows.Any(r => ((UIScannedDevice)r.DataItem).Manufacturer == "DISH")), "not scanned");
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "DISH");
                screen.Click("BtnProceedForward");
                screen.View("PairIPDeviceView", 30);
                // the hub provisioned, synced and the receiver asked to show its PIN (the page busy meanwhile)
                screen.Wait(1);
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                // a wrong PIN is refused with the page's message, and the hub pairs nothing
                screen.Type("wtbPin", "0000");
                screen.Click("NextButton");
                Assert.True(screen.Until(() => screen.Named<TextBlock>("InvalidPinTextBlock").Visibility == System.Windows.Visibility.Visible), "a wrong PIN is taken");
                Assert.Empty(desktop.Hub.PairedIPDevices);
                screen.Type("wtbPin", MockHub.IPPairPin);
                Assert.Equal(System.Windows.Visibility.Collapsed, screen.Named<TextBlock>("InvalidPinTextBlock").Visibility);
                screen.Click("NextButton");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.Contains(MockHub.DishHopper.Key, desktop.Hub.PairedIPDevices);
                Assert.Contains(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices, d => d.Manufacturer == "DISH" && d.Model == "Hopper");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheDeviceAddedPagesScanForDevicesAddsASonosTheHubFinds()
        {
            var (screen, _) = OnTheDeviceTab();
            using (screen)
            {
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Sharp");
                screen.Type("ModelTextBox", "LCD52D64U");
                screen.Click("ButtonAdd");
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                screen.Wait(0.5);
                screen.Click("ScanForDevicesButton");
                screen.View("IpDeviceScanningView");
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                Assert.True(screen.Until(() => grid.Rows.Any(r => ((UIScannedDevice)r.DataItem).Manufacturer == "Sonos")), "not scanned");
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Sonos");
                screen.Click("BtnProceedForward");
                var account = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount;
                Assert.True(screen.Until(() => account.Devices.Any(d => d.Name == "Living Room")), "not added");
                Assert.Contains(account.Devices, d => d.Name == "Sharp LCD52D64U");
                screen.View("DashBoardView");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHarmony800sKeyboardReceiverIsHookedUpToTheDevicePicked()
        {
            using (var screen = Screen.SignedInOnTheDashboard("h800user"))
            {
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
                screen.View("DevicesControl");
                screen.Wait(0.5);
                screen.Pick("DevicesListBox", d => ((Device)d).Name == "Sony KdL-45DC23");
                screen.Click("DeviceDongleLink", screen.View("Harmony800DevicesUserControl"));
                screen.View("SlideOutKeyboardConfirmationView");
                screen.Wait(1);
                // OK: the TV takes the keyboard's text, on the platform
                screen.Click("OkButton");
                screen.View("AddDeviceSlideoutKeyboardHookUpView", 30);
                var controlTypes = ServiceLocator.GetInstance().Get<MockDataModel>().ControlTypes;
                Assert.Equal("Text", controlTypes[MockDataModel.TV_USERDEVICE_ID]);
                screen.Wait(1);
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                // a device picked, the receiver must be plugged first
                screen.Pick("ScreenOptionsModeSelector", i => ((SlideoutKeyBoardHookupSelectionItem)i).Caption == "Sharp LCD46D64P5");
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                screen.Click("checkBoxReceiverPlugged");
                Assert.True(screen.Named<Button>("NextButton").IsEnabled);
                // the receiver moves to the CD changer (then the keyboard's language step, nextlang, not in the first commit)
                screen.Click("NextButton");
                Assert.True(screen.Until(() => controlTypes.TryGetValue(MockDataModel.CDCHANGER_USERDEVICE_ID, out var t) && t == "HID"), "not hooked up");
                Assert.Equal("None", controlTypes[MockDataModel.TV_USERDEVICE_ID]);
            }
        }

        /// <summary>Signed in as hcuser on a page started with those parameters, the hub plugged in, the model search of
        /// that device done from the Device tab.</summary>
        static (Screen, MockDesktopServiceClient) Searched(string manufacturer, string model, params string[] page)
        {
            var screen = new Screen(page.Append("HostAppMode=true").ToArray());
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", "hcuser");
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            screen.Click("RemoteButton", screen.View("RemoteGalleryView", 40));
            screen.View("DashBoardView", 30);
            var desktop = UpgradeScreenTests.PlugTheHub(screen);
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Click("AddDeviceLink");
            screen.View("ModelSearchView");
            screen.Wait(0.5);
            screen.Type("AutoCompleteManufacturer", manufacturer);
            screen.Type("ModelTextBox", model);
            screen.Click("ButtonAdd");
            return (screen, desktop);
        }

        [Fact]
        public void ANestBlockedByThePageIsNotAddedAndItsOkReturns()
        {
            var (screen, desktop) = Searched("Nest", "Learning Thermostat", "blockNestAdd=true", "harmonyappandroidlink=https://play.example/harmony", "harmonyappituneslink=https://apps.example/harmony");
            using (screen)
            {
                screen.Click("BtnOK", screen.View("BlockNestHueUserControl"));
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("AddNestThermostatView")), "not back");
                Assert.Equal(new[] { "4600" }, desktop.Hub.Gateways.Keys);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AScannedSonosTheCatalogueLacksIsListedAsFailedAndItsOkGoesOn()
        {
            var (screen, desktop) = Searched("Sonos", "PLAY:1");
            using (screen)
            {
                desktop.Hub.NetworkDevices.Add("RINCON_000E58FFFFFF01400", new Newtonsoft.Json.Linq.JObject { { "class", "SonosPlayer" }, { "manufacturer", "Sonos" },
                    { "modelName", "PLAY:5" }, { "modelNumber", "S5" }, { "friendlyName", "Kitchen" }, { "IPaddress", "sonos-kitchen.local" }, { "usn", "uuid:RINCON_000E58FFFFFF01400" } });
                screen.View("IpDeviceScanningView", 30);
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                Assert.True(screen.Until(() => grid.Rows.Any(r => ((UIScannedDevice)r.DataItem).ModelName == "PLAY:5")), "not scanned");
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).ModelName == "PLAY:5");
                screen.Click("BtnProceedForward");
                var failed = screen.Named<PopupConfirmationControl>("FailedDeviceListAlertPopup");
                Assert.True(screen.Until(() => failed.IsConfirmationDialogOpen), "no failed devices popup");
                Assert.Equal(new object[] { "Sonos-PLAY:5" }, screen.Named<ListBox>("FailedDevicesList").Items.Cast<object>());
                screen.Click("OkButton", failed);
                Assert.False(failed.IsConfirmationDialogOpen);
                Assert.DoesNotContain(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices, d => d.Name == "Kitchen");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
