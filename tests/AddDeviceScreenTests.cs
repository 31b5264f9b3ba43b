/*
 * Drives the add-device task on the screen from sign-in to the dashboard and checks the result in
 * three places: the lists on the pages, the program's GlobalState account and the mock platform's
 * signed-in account. ToSearch starts as the default account. ToHubSearch and ToHubDevices start as
 * the hub user, with the hub connected through the mock desktop service. Search fills the model
 * search, and Done and ToDevices bring a test back to the Device tab so its list can be read. Hub
 * reaches the mock hub's gateways and network devices, which the hub tests check after pairing or
 * scanning.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Adding devices on the screen, from the start: the dashboard's Device tab, its add link, the
    /// model search and the pages after it, the result read back from the program and the mock platform.</summary>
    [Collection("Start")]
    public class AddDeviceScreenTests
    {
        /// <summary>The remote chosen in the gallery and the dashboard's Device tab opened.</summary>
        static void ToDevices(Screen screen)
        {
            // The gallery gets the longer wait, since the screen may still be starting or signing
            // in.
            screen.View("RemoteGalleryView", 30);
            screen.Click("RemoteButton");
            screen.View("DashBoardView");
            DeviceTab(screen);
        }

        /// <summary>The dashboard's Device tab opened.</summary>
        static void DeviceTab(Screen screen)
        {
            // The menu item is matched by its Name property through reflection, so any item type
            // with a Name works. An item without that property throws here.
            screen.Pick("MenuItemsListBox", item => item.GetType().GetProperty("Name").GetValue(item).ToString() == "Device");
            screen.View("DevicesControl");
            // A short pause lets the tab's content load before its controls are used.
            screen.Wait(0.5);
        }

        /// <summary>The device added page's Done: done adding devices, the activities' introduction follows
        /// (doneAddingDevices_NoActivities); its Previous leads back to the remote gallery.</summary>
        static void Done(Screen screen)
        {
            screen.Click("DoneButton");
            var intro = screen.View("IntroToActivitiesView", 30);
            // Previous is looked up inside the introduction's view. It leads back to the gallery,
            // where ToDevices can pick up again.
            screen.Click("PART_Previous", intro);
        }

        static Screen ToSearch()
        {
            // A screen built without arguments reaches the remote gallery with no login step,
            // unlike the hub user's screen.
            var screen = new Screen();
            ToDevices(screen);
            screen.Click("AddDeviceLink");
            screen.View("ModelSearchView");
            screen.Wait(0.5);
            return screen;
        }

        /// <summary>Signed in as the hub user, the hub plugged in through the mock desktop service's panel, the
        /// model search opened from the Device tab.</summary>
        internal static Screen ToHubSearch()
        {
            var screen = ToHubDevices();
            screen.Click("AddDeviceLink");
            screen.View("ModelSearchView");
            screen.Wait(0.5);
            return screen;
        }

        /// <summary>Signed in as the hub user, the Device tab opened, the hub plugged in.</summary>
        internal static Screen ToHubDevices()
        {
            // The screen starts with HostAppMode=true, and the login page is answered before the
            // gallery.
            var screen = new Screen("HostAppMode=true");
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", "hubuser");
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            ToDevices(screen);
            // The hub's skin is set before the mock remote reports itself connected.
            ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteSkin(MockHub.Skin);
            screen.OnTheMockRemote("Connected");
            screen.Wait(0.5);
            return screen;
        }

        /// <summary>
        /// The mock hub behind the mock desktop service client. Tests read its gateways and network
        /// devices after pairing or scanning.
        /// </summary>
        static MockHub Hub => ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().Hub;

        internal static void Search(Screen screen, string manufacturer, string model)
        {
            screen.Type("AutoCompleteManufacturer", manufacturer);
            screen.Type("ModelTextBox", model);
            screen.Click("ButtonAdd");
            // ButtonAdd submits both fields, and the short wait lets the search's result page
            // start loading before the caller looks for it.
            screen.Wait(0.5);
        }

        static string[] MockAccountDevices()
            => ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Select(d => d.Name).ToArray();

        static string[] Listed(Screen screen, string list)
            => screen.Named<ItemsControl>(list).Items.Cast<Device>().Select(d => d.Name).ToArray();

        [Fact]
        public void TwoDevicesAddedBySearchAreListedOnTheDashboardAndInTheMockAccount()
        {
            using (var screen = ToSearch())
            {
                Search(screen, "Sharp", "LCD52D64U");
                // An exact model match goes straight to the more-devices page, which already lists
                // it.
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.Contains("Sharp LCD52D64U", Listed(screen, "AccountDevicesList"));
                screen.Click("AddMoreButton");
                screen.Wait(0.5);
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                Search(screen, "Sony", "KLV546SG4");
                // The second device reaches the list later, so the test waits for it before Done.
                Assert.True(screen.Until(() => Listed(screen, "AccountDevicesList").Contains("Sony KLV546SG4")));
                Done(screen);

                // Back on the Device tab, both devices appear in the dashboard's list and in the
                // mock account.
                ToDevices(screen);
                Assert.Contains("Sharp LCD52D64U", Listed(screen, "DevicesListBox"));
                Assert.Contains("Sony KLV546SG4", Listed(screen, "DevicesListBox"));
                Assert.Contains("Sharp LCD52D64U", MockAccountDevices());
                Assert.Contains("Sony KLV546SG4", MockAccountDevices());
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACloseMatchChosenFromTheListIsAdded()
        {
            using (var screen = ToSearch())
            {
                // A partial model number brings up the close-matches list, which offers several
                // models of the maker.
                Search(screen, "Sony", "KLV54");
                Assert.Contains(screen.Named<ListBox>("DeviceMatches").Items.Cast<Device>(), d => d.ModelNumber == "KLV546SG4");
                screen.Pick("DeviceMatches", d => ((Device)d).ModelNumber == "KLV542SG3");
                // The OK button is looked up inside the typo control's view, once that view has
                // appeared.
                screen.Click("OkButton", screen.View("ModelTypoUserControl"));
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.Contains("Sony KLV542SG3", MockAccountDevices());
                // a second close match, then back on the Device tab both stay listed
                screen.Click("AddMoreButton");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                // The same partial search is run again, and a different match is picked from it.
                Search(screen, "Sony", "KLV54");
                screen.Pick("DeviceMatches", d => ((Device)d).ModelNumber == "KLV542SG2");
                screen.Click("OkButton", screen.View("ModelTypoUserControl"));
                Assert.True(screen.Until(() => Listed(screen, "AccountDevicesList").Contains("Sony KLV542SG2")));
                Done(screen);
                ToDevices(screen);
                Assert.Contains("Sony KLV542SG3", Listed(screen, "DevicesListBox"));
                Assert.Contains("Sony KLV542SG2", Listed(screen, "DevicesListBox"));
                Assert.Contains("Sony KLV542SG2", MockAccountDevices());
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void APrivateDeviceToldItsTypeIsStored()
        {
            using (var screen = ToSearch())
            {
                // A model the catalogue does not know is offered as a private device, confirmed,
                // and then asked for its type.
                Search(screen, "Acme", "ZZ-999");
                screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
                screen.View("DeviceMetaDataView");
                screen.Wait(0.5);
                // Device types are matched by the resolver object's class name.
                screen.Pick("DeviceTypeList", resolver => resolver.GetType().Name == "DesktopResolver");
                screen.Click("NextButton");
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.Contains("Acme ZZ-999", MockAccountDevices());
                Device stored = GlobalState.Account.Devices.Single(d => d.Name == "Acme ZZ-999");
                Assert.Equal(Calbelia.Harmony.Web.Data.Web.DeviceType.Desktop, stored.DeviceType);
                // The stored device in the program's account has an Id, so it was saved and not
                // only kept on the page.
                Assert.NotNull(stored.Id);
                // a private TV: a display type is asked how it switches its inputs, then thanked for
                screen.Wait(0.5);
                screen.Click("AddMoreButton");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                Search(screen, "Acme", "TV-100");
                screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
                screen.View("DeviceMetaDataView");
                screen.Wait(0.5);
                screen.Pick("DeviceTypeList", resolver => resolver.GetType().Name == "DisplayResolver");
                screen.Click("NextButton");
                var inputs = screen.View("AddPrivateDeviceInputView");
                screen.Wait(0.5);
                // Next stays disabled on the inputs page until a way of switching inputs is
                // picked.
                Assert.False(screen.Named<Button>("NextButton", inputs).IsEnabled);
                // The radio items are told apart by their Tag.
                screen.Pick("radioButtonListControlForDisplayDevice", item => (string)((FrameworkElement)item).Tag == "Discrete");
                screen.Click("NextButton", inputs);
                // Clicking Next records the choice on the input feature of the device under
                // /temp/addDevice.
                Assert.Equal(Calbelia.Harmony.Web.Data.Web.InputType.Discrete, GlobalState.GetValue<Device>("/temp/addDevice").InputFeature.InputType);
                var wrapup = screen.View("AddPrivateDeviceWrapupView");
                screen.Wait(0.5);
                // the task's navigation controller gives the wrap-up's next its outcome (the common navigator's)
                string outcome = null;
                ((Library.WFM.Silverlight.Views.View)wrapup).Navigated += (s, e) => outcome = e.Condition;
                // The click raises Navigated on the wrap-up view, and the handler above captures
                // its condition.
                screen.Click("FinishButton", wrapup);
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.Equal("PrivateDeviceAddedClose", outcome);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ThePrivateDevicesPageStaysWithoutATypeAndItsCancelConfirmedStoresNothing()
        {
            using (var screen = ToSearch())
            {
                Search(screen, "Acme", "ZZ-999");
                screen.Click("OkButton", screen.View("PrivateDeviceConfirmationUserControl"));
                var page = screen.View("DeviceMetaDataView");
                screen.Wait(0.5);
                screen.Click("NextButton");
                // Until returns false when the page does not appear within 1, so Next without a
                // type leaves the page where it is.
                Assert.False(screen.Until(() => screen.Shows("GuidedFlowDoYouWantMoreDeviceView"), 1));
                screen.Click("CancelButton");
                // The confirm button is looked up inside this page's cancel confirmation control.
                screen.Click("PART_ConfirmButton", screen.Named<Control>("CancelConfirmControl", page));
                screen.View("DashBoardView");
                Assert.DoesNotContain("Acme ZZ-999", MockAccountDevices());
            }
        }

        [Fact]
        public void AComputerIsAddedFromTheModelSearch()
        {
            using (var screen = ToSearch())
            {
                // The computer page is reached by its own button on the model search, not by a
                // search.
                screen.Click("ButtonAddComputer");
                screen.View("AddComputerView");
                screen.Wait(0.5);
                screen.Click("WindowsRadioButton");
                screen.Click("AddButton");
                screen.View("DashBoardView");
                // The first computer is found on the mock account by its model.
                Assert.Contains(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices, d => d.Model == "WindowsPC");
                // a Mac added the same way: both stay listed on the Device tab
                DeviceTab(screen);
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                screen.Click("ButtonAddComputer");
                screen.View("AddComputerView");
                screen.Wait(0.5);
                screen.Click("MacRadioButton");
                screen.Click("AddButton");
                screen.View("DashBoardView");
                DeviceTab(screen);
                // Both computers are found on the mock account by their two models, and only their
                // names are kept.
                var computers = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Where(d => d.Model == "WindowsPC" || d.Model == "MacPC").Select(d => d.Name).ToArray();
                Assert.Equal(2, computers.Length);
                // Subset takes the superset first, so the computers' names must all be in the
                // tab's list, which may hold more.
                Assert.Subset(Listed(screen, "DevicesListBox").ToHashSet(), computers.ToHashSet());
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHueBridgeFoundByTheHubIsPairedAndInItsHomeControl()
        {
            using (var screen = ToHubSearch())
            {
                // The bridge's maker and model open its pairing page. OK is enabled once the
                // pairing succeeds; otherwise the failure text goes into the message.
                Search(screen, "Philips", "Hue");
                screen.View("AddHueView");
                Assert.True(screen.Until(() => screen.Named<Button>("OkButton").IsEnabled), "the bridge is not paired: " + screen.Text("FailureTextBlock"));
                screen.Click("OkButton");
                screen.View("DashBoardView");
                // The bridge counts as paired only in both places: the mock hub's gateway records
                // and the program's automation config.
                Assert.Contains(Hub.Gateways.Values, g => (string)g["type"] == "hue" && (string)g["status"] == "paired");
                Assert.Contains(GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Values, g => g.type == "hue");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ANestThermostatSignedInOnItsServiceIsPairedByTheHub()
        {
            using (var screen = ToHubSearch())
            {
                Search(screen, "Nest", "Learning Thermostat");
                screen.View("AddRefreshNestUserControl");
                // The sign-in pages already opened are counted, so a new one can be detected after
                // Next.
                int opened = Host.SignIn.Pages.Count;
                screen.Click("NextButton");
                Assert.True(screen.Until(() => Host.SignIn.Pages.Count > opened), "no authorization opened");
                // Requests the latest sign-in page as a browser would, and EnsureSuccessStatusCode
                // fails the test on an error status.
                using (var browser = new System.Net.Http.HttpClient())
                    browser.GetAsync(Host.SignIn.Pages.Last()).Result.EnsureSuccessStatusCode();
                // Pairing completes asynchronously, so the wait is long, and the success text
                // explains a timeout.
                Assert.True(screen.Until(() => screen.Named<Button>("FinishedOkButton").IsEnabled, 30), "not paired: " + screen.Text("SuccessInfoText"));
                Assert.Contains(Hub.Gateways.Values, g => (string)g["type"] == "nest" && (string)g["status"] == "paired");
                Assert.Contains(GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Values, g => g.type == "nest");
                screen.Click("FinishedOkButton");
                screen.View("DashBoardView");
                Assert.Empty(screen.Errors);
            }
        }

        static UIScannedDevice[] Rows(Screen screen, string grid, DependencyObject within = null)
            => screen.Named<C1.Silverlight.DataGrid.C1DataGrid>(grid, within).Rows.Select(r => r.DataItem).Cast<UIScannedDevice>().ToArray();

        [Fact]
        public void ANetworkDeviceSearchedIsFoundByTheHubsScanAndMappedOnTheIPMap()
        {
            using (var screen = ToHubSearch())
            {
                Search(screen, "Roku", "4200X");
                screen.View("IpDeviceScanningView");
                // The hub's scan fills the grid asynchronously.
                Assert.True(screen.Until(() => Rows(screen, "GrdDeviceList").Length > 0), "nothing scanned");
                // the hub's network holds a Sonos speaker too: only the searched maker's devices are offered
                Assert.Contains(Hub.NetworkDevices.Values, d => (string)d["manufacturer"] == "Sonos");
                Assert.Equal(new[] { "Roku" }, Rows(screen, "GrdDeviceList").Select(d => d.Manufacturer));
                // With no row picked, proceeding stays disabled.
                Assert.False(screen.Named<Button>("BtnProceedForward").IsEnabled);
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Roku");
                screen.Click("BtnProceedForward");
                // the searched device, in the account, is the one found on the network: it is offered to be mapped
                var map = screen.View("IPMapView");
                // The map page's grid is read within its own view, since the scanning page's grid
                // shares the name.
                Assert.True(screen.Until(() => Rows(screen, "GrdDeviceList", map).Any(d => d.FriendlyName == "Roku 4200X")));
                // The searched device is already on the mock account with IP control transport.
                Assert.Equal((int)Calbelia.Harmony.Web.Data.Web.TransportType.IPControl,
                    ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Single(d => d.Name == "Roku 4200X").Transport);
                // ticked, it is the account's device mapped as IP: the scan goes on without it, so it is not added again
                Assert.False(screen.Named<Button>("BtnProceedForward", map).IsEnabled);
                // The device count before proceeding, to show that nothing is added afterwards.
                int devices = MockAccountDevices().Length;
                // The checkbox is found by its row's data: the scanned device bearing the searched
                // device's friendly name.
                screen.Click(screen.All().OfType<CheckBox>().Single(c => c.DataContext is UIScannedDevice d && d.FriendlyName == "Roku 4200X"));
                screen.Click("BtnProceedForward", map);
                screen.View("DashBoardView");
                Assert.Equal(devices, MockAccountDevices().Length);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ASonosFoundByTheHubsScanIsAddedToTheAccount()
        {
            using (var screen = ToHubDevices())
            {
                // the Device tab's scan of the network: the hub on Wi-Fi scans, every device it finds is offered
                screen.Click("ManageIPScanDeviceHyperlinkButton");
                screen.View("IpDeviceScanningView");
                // More than one row is awaited, since this scan offers every device the hub finds
                // rather than one maker's.
                Assert.True(screen.Until(() => Rows(screen, "GrdDeviceList").Length > 1), "nothing scanned");
                // The manufacturers are sorted, so the assert does not depend on the scan's order.
                Assert.Equal(new[] { "Roku", "Sonos" }, Rows(screen, "GrdDeviceList").Select(d => d.Manufacturer).OrderBy(m => m));
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Sonos");
                screen.Click("BtnProceedForward");
                // matched in the catalogue, it is added as the network device the hub found
                Assert.True(screen.Until(() => MockAccountDevices().Contains("Living Room")), "not added");
                var added = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Single(d => d.Name == "Living Room");
                // The added device keeps the catalogue match's maker and model with IP control
                // transport, and the other scanned device is not added.
                Assert.Equal(("Sonos", "PLAY:1"), (added.Manufacturer, added.Model));
                Assert.Equal((int)Calbelia.Harmony.Web.Data.Web.TransportType.IPControl, added.Transport);
                Assert.DoesNotContain("Bedroom Roku", MockAccountDevices());
                // read back from the platform, it is the program's too, and the scan leads back to the dashboard
                screen.View("DashBoardView");
                DeviceTab(screen);
                Assert.Contains("Living Room", Listed(screen, "DevicesListBox"));
                Assert.Contains(GlobalState.Account.Devices, d => d.Name == "Living Room");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ADeviceNotOnTheNetworkIsNotScannedForAndTheHubsDoneLeadsOn()
        {
            using (var screen = ToHubSearch())
            {
                // A model with no network counterpart skips the scanning page and goes to the
                // more-devices page.
                Search(screen, "Sharp", "LCD52D64U");
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.False(screen.Shows("IpDeviceScanningView"));
                Assert.Contains("Sharp LCD52D64U", MockAccountDevices());
                // Done once the page lists the account's devices (its control loaded), as on the Harmony 300
                Assert.True(screen.Until(() => Listed(screen, "AccountDevicesList").Contains("Sharp LCD52D64U")));
                Done(screen);
                ToDevices(screen);
                Assert.Contains("Sharp LCD52D64U", Listed(screen, "DevicesListBox"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AClearedManufacturerIsNotSearchedUnderTheOldOne()
        {
            using (var screen = ToSearch())
            {
                screen.Type("AutoCompleteManufacturer", "Sharp");
                // Typing an empty string after a maker clears the field.
                screen.Type("AutoCompleteManufacturer", "");
                Search(screen, "", "LCD52D64U");
                // The more-devices page must not appear within 2, and the earlier maker's model
                // must not be saved.
                Assert.False(screen.Until(() => screen.Shows("GuidedFlowDoYouWantMoreDeviceView"), 2));
                Assert.DoesNotContain("Sharp LCD52D64U", MockAccountDevices());
            }
        }

        /// <summary>A device added on the Harmony 350: its Done leads on to the activities (the Device tab reloads its
        /// devices, the new one selected), whose summary's Next opens the mode buttons' activities, whose Save leads on
        /// to the sync; the dashboard then shows its overlay for a device added on this remote, whose close closes it
        /// for good.</summary>
        [Fact]
        public void ADeviceAddedOnAHarmony350IsListedAndTheDashboardsOverlayForItClosesForGood()
        {
            // Another user is signed in and placed directly on the dashboard.
            using (var screen = Screen.SignedInOnTheDashboard("h350user"))
            {
                DeviceTab(screen);
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                Search(screen, "Sharp", "LCD52D64U");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                screen.Click("DoneButton");
                ActivityScreenTests.Next(screen, "IntroToActivitiesView");
                screen.View("ActivityTypeSelectorView", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("AvailableActivities").Items.Count > 0));
                // Picks the available activity whose type is WatchTV.
                screen.Pick("AvailableActivities", a => ((Data.Web.Activity)a).Type == Data.Web.ActivityType.WatchTV);
                screen.Click("NextButton");
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                screen.View("ActivitySettingsConfirmationView", 30);
                // Finish is clicked only once its command is bound.
                Assert.True(screen.Until(() => screen.Named<Button>("FinishButton").Command != null));
                screen.Click("FinishButton");
                ActivityScreenTests.Next(screen, "SummaryOfActivitiesView");
                screen.View("ActivityModeMapView", 30);
                screen.Wait(1);
                // The mode button is left-clicked as an element. The last activity in the list is
                // then picked and kept in setUp to compare with the saved mapping.
                screen.LeftClick(screen.Named<FrameworkElement>("ModeTVButton"));
                var setUp = screen.Named<ItemsControl>("ActivityList").Items.Cast<Data.Web.Activity>().Last();
                screen.Pick("ActivityList", a => a == setUp);
                screen.Click("Save");
                // The remote's skin is changed before the sync runs.
                ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteSkin("4900");
                ActivityScreenTests.ThroughTheSyncToTheDashboard(screen);

                var overlay = screen.Named<FrameworkElement>("TempletonOverlayPanel");
                // After the sync, the dashboard's overlay is visible.
                Assert.Equal(Visibility.Visible, overlay.Visibility);
                DeviceTab(screen);
                Assert.Contains("Sharp LCD52D64U", Listed(screen, "DevicesListBox"));
                Assert.Contains("Sharp LCD52D64U", MockAccountDevices());
                var platform = ServiceLocator.GetInstance().Get<MockDataModel>();
                // The mock platform holds exactly one mode mapping for the account, and its
                // activity id is the picked activity's id.
                var mapped = platform.UserActivityModeMappings[System.Convert.ToInt64(platform.SignedInAccount.Id.Value)].Single();
                Assert.Equal(System.Convert.ToInt64(setUp.Id.Value), System.Convert.ToInt64(mapped.ActivityId.Value));
                screen.Click("CloseTempletonOverlay");
                // Closing the overlay collapses it.
                Assert.Equal(Visibility.Collapsed, overlay.Visibility);

                screen.Click("RemoteGalleryLink");
                screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
                // Returning through the gallery builds a new overlay panel. The wait needs the
                // home control shown and a panel other than the old one, and that panel must then
                // stay collapsed.
                Assert.True(screen.Until(() => screen.Shows("HomeControl") && screen.Named<FrameworkElement>("TempletonOverlayPanel") != overlay, 30));
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("TempletonOverlayPanel").Visibility);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
