/*
 * Tests the add-device task's page view models directly, without the screen. SignIn signs the mock
 * account in and registers the mock modules. Pages come from the ServiceLocator with the program's
 * global state attached, and NavigateRequested conditions or OperationComplete values are recorded
 * to see where each page leads. Values under /temp and /martiniWeb in GlobalState carry data
 * between the pages and the tests. GlobalState is one per process, so the class runs in the
 * "GlobalState" collection, and tests that set flags reset them in finally blocks.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The add-device task's flows past the model search: home control and IP devices, the
    /// computer and the "is your remote handy" steps.</summary>
    [Collection("GlobalState")]
    public class AddDeviceFlowsTests
    {
        /// <summary>
        /// DataGridColumn is abstract, so this empty subclass lets the grid hold columns that the
        /// test points at by index.
        /// </summary>
        class Column : DataGridColumn { }

        /// <summary>The mock account signed in, then the modules the core loads with the mock desktop
        /// service (dsmock=true): the pages get their remote communicator from them.</summary>
        static ServiceLocator SignIn()
        {
            MockProgram.SignIn();
            // The remote communicator model is among the registered modules, so pages and tests
            // can resolve IRemoteCommunicator from the locator.
            ServiceLocator.SetModules(new MockHarmonyPlatformModule { ExpectedLogin = true }, new MockDesktopServicesModule(), new HarmonyMockWebModule(),
                new Data.RestPlatform.RestPlatformModule(), new RemoteCommunicatorModel());
            return ServiceLocator.GetInstance();
        }

        static StateList ProgramState()
        {
            // Each call builds a new StateList, but every one holds the same GlobalState.State, so
            // pages share state with each other and with the tests.
            var state = new StateList();
            state[StateType.GlobalState] = GlobalState.State;
            return state;
        }

        /// <summary>A page of the task with the program's state, recording where it navigates.</summary>
        static T Page<T>(ServiceLocator locator, System.Collections.Generic.List<string> navigated) where T : ViewModel
        {
            var page = locator.Get<T>();
            page.State = ProgramState();
            // Records conditions in order, so navigated.Last() is the latest one and
            // navigated.Single() proves there was exactly one.
            page.NavigateRequested += (s, e) => navigated.Add(e.Condition);
            return page;
        }

        [Fact]
        public void AddingAHomeControlDeviceAfterADeviceReadiesItsGatewayAndOpensItsSignInOrPairing()
        {
            var locator = SignIn();
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15 };
            var navigated = new System.Collections.Generic.List<string>();
            var page = Page<DeviceAddedUserControlModel>(locator, navigated);

            // Pairing the bridge stores a new device under /temp/addDevice with the bridge's maker
            // and navigates by "addHue".
            page.HandlePairHue();
            Assert.Equal("addHue", navigated.Last());
            Assert.Equal("Philips", GlobalState.GetValue<Device>("/temp/addDevice").Manufacturer);

            // The other gateway's sign-in navigates by "addNest". It replaces /temp/addDevice with
            // a device of that maker and an empty model number, and leaves the gateways popup
            // closed.
            page.HandleQiviconAuth();
            Assert.Equal("addNest", navigated.Last());
            var qivicon = GlobalState.GetValue<Device>("/temp/addDevice");
            Assert.Equal("Qivicon", qivicon.Manufacturer);
            Assert.Equal("", qivicon.ModelNumber);
            Assert.False(page.ShowAuthGatewaysPopup);
        }

        [Fact]
        public void ThermostatsOfPEQAndRheemSignInOnThePageAndTheOthersInTheBrowser()
        {
            var locator = SignIn();
            var nest = locator.Get<AddRefreshNestUserControlModel>();

            // IsCustomOAuthMode reads /temp/addDevice on each get, so replacing the value is
            // enough between asserts. The first two makers sign in on the page. A third maker of
            // the same device type, or the thermostat device type, does not.
            GlobalState.SetValue("/temp/addDevice", new Device { Manufacturer = "Rheem", DeviceType = DeviceType.HC_Lighting });
            Assert.True(nest.IsCustomOAuthMode);
            GlobalState.SetValue("/temp/addDevice", new Device { Manufacturer = "PEQ", DeviceType = DeviceType.HC_Lighting });
            Assert.True(nest.IsCustomOAuthMode);
            GlobalState.SetValue("/temp/addDevice", new Device { Manufacturer = "SmartThings", DeviceType = DeviceType.HC_Lighting });
            Assert.False(nest.IsCustomOAuthMode);
            GlobalState.SetValue("/temp/addDevice", new Device { Manufacturer = "Nest", DeviceType = DeviceType.NestTStat });
            Assert.False(nest.IsCustomOAuthMode);
        }

        [Fact]
        public void TheThermostatPageOffersTheSignInUnlessAddingNestIsBlocked()
        {
            var locator = SignIn();
            GlobalState.Product = new Product();
            // The device under /temp/addDevice is built by GlobalState.CreateDeviceForGateway_Nest
            // from an empty gateway before the page is taken.
            GlobalState.SetValue("/temp/addDevice", GlobalState.CreateDeviceForGateway_Nest(new AutomationGateway(), ""));
            var page = locator.Get<AddNestThermostatViewModel>();
            // Unblocked, the page shows the sign-in control at the first asserted width.
            Assert.IsType<Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.AddRefreshNestUserControl>(page.SelectedNestUserControl);
            Assert.Equal("760", page.ViewWidth);

            // The block flag and the two app links are set before a second page is taken from the
            // locator. That page shows the block control at the other width.
            GlobalState.SetValue("/martiniWeb/blockNestAdd", true);
            GlobalState.SetValue("/martiniWeb/harmonyappandroidlink", "https://play.example/harmony");
            GlobalState.SetValue("/martiniWeb/harmonyappituneslink", "https://apps.example/harmony");
            try
            {
                page = locator.Get<AddNestThermostatViewModel>();
                Assert.IsType<Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.BlockNestHueUserControl>(page.SelectedNestUserControl);
                Assert.Equal("860", page.ViewWidth);
            }
            finally
            {
                // The block flag is reset even when an assert fails, so later tests in the
                // collection get the sign-in control.
                GlobalState.SetValue("/martiniWeb/blockNestAdd", false);
            }
        }

        [Fact]
        public void NewSonosSpeakersOfASuccessfulScanAreListedAndAFailedScanShowsTheInstructionInstead()
        {
            var locator = SignIn();
            var navigated = new System.Collections.Generic.List<string>();
            var page = Page<SonosDevicesViewModel>(locator, navigated);
            // The flow mode and the scan result go into the page's interaction state, which the
            // page reads when it loads.
            page.State.Interaction.SetState("martiniWeb/SonosFlowMode", SonosMode.AddSonosSpeaker);
            page.State.Interaction.SetState("IPScanRefreshArgs", new IPScanRefreshArgs
            {
                IsSonosRefreshSuccess = true,
                NewlyAddedDevices = new ObservableCollection<Device> { new Device { Name = "Kitchen", Manufacturer = "Sonos", ModelNumber = "Play:1" } }
            });
            // Activating a view around the page loads it. A successful scan lists its one new
            // speaker, shows the devices and hides the instruction.
            new View { ViewModel = page }.Activate(true);
            Assert.Single(page.SonosDevices);
            Assert.False(page.HideDevices);
            Assert.True(page.HideInstruction);

            // A failed scan, read again by Refresh, hides the devices, shows the instruction and
            // navigates by "cancel".
            page.State.Interaction.SetState("IPScanRefreshArgs", new IPScanRefreshArgs { IsSonosRefreshSuccess = false });
            page.Refresh();
            Assert.True(page.HideDevices);
            Assert.False(page.HideInstruction);
            Assert.Equal("cancel", navigated.Last());
        }

        [Fact]
        public void ARemoteThatIsHandyForASingleCodeDeviceGoesOnToTheTest()
        {
            var locator = SignIn();
            // The account's first device is made single-code and placed under /temp/addDevice
            // before the page is built.
            var device = GlobalState.Account.Devices.First();
            device.IsMultiCode = false;
            GlobalState.SetValue("/temp/addDevice", device);
            var page = locator.Get<GuidedFlowRemoteHandyUserControlModel>();
            page.State = ProgramState();
            string outcome = null;
            // This page reports its answer through OperationComplete rather than a navigation, and
            // a positive answer gives "Yes".
            page.OperationComplete += (s, e) => outcome = e.Value;

            page.IsAnswerPositive = true;
            page.Next();
            Assert.Equal("Yes", outcome);
        }

        [Fact]
        public void FixingAWrongModelNumberWithoutTheRemoteSavesTheDeviceHiddenAndNotSetUp()
        {
            var locator = SignIn();
            var device = GlobalState.Account.Devices.First();
            device.IsMultiCode = false;
            GlobalState.SetValue("/temp/addDevice", device);
            GlobalState.SetValue("/temp/selectedDevice", device);
            // Marks the device fix flow for a wrong model number before the page is built. The
            // flag is expected to be cleared and the no-remote flag set in its place.
            GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", true);
            var navigated = new System.Collections.Generic.List<string>();
            var page = Page<GuidedFlowRemoteHandyUserControlModel>(locator, navigated);
            try
            {
                page.IsAnswerPositive = false;
                page.Next();
                // The save is asynchronous, so the test waits for the navigation before reading
                // the account.
                MockProgram.WaitUntil(() => navigated.Count > 0);

                Assert.Equal("thankyounext", navigated.Single());
                // The saved device is the account's last one. It has the same id, and is hidden
                // and in its initial setup state.
                var saved = GlobalState.Account.Devices.Last();
                Assert.Equal(device.DeviceId, saved.DeviceId);
                Assert.Equal((int)DeviceState.Hidden, saved.State);
                Assert.Equal((int)DeviceSetupState.Initial, saved.SetupState);
                Assert.False(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"));
                Assert.True(GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote"));
            }
            finally
            {
                // Both flags are reset whatever the outcome, so other tests do not start inside
                // the fix flow.
                GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
                GlobalState.SetValue("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote", false);
            }
        }

        [Fact]
        public void CancellingTheComputerPageReturnsToTheFlowThatOpenedIt()
        {
            var locator = SignIn();
            var navigated = new System.Collections.Generic.List<string>();
            var page = Page<AddComputerViewModel>(locator, navigated);

            // With the add-computer flag set, cancel navigates by "addcomputer_cancel" and clears
            // the flag. The second cancel therefore gets the plain "cancel".
            GlobalState.SetValue("/martiniWeb/isAddDeviceAddComputerFlow", true);
            page.HandleCancelClick();
            Assert.Equal("addcomputer_cancel", navigated.Last());
            Assert.False(GlobalState.GetValue<bool>("/martiniWeb/isAddDeviceAddComputerFlow"));

            page.HandleCancelClick();
            Assert.Equal("cancel", navigated.Last());
        }

        [Fact]
        public void TheColumnChosenInTheAssignmentsGridSetsTheDevicesPort()
        {
            MockProgram.SignIn();
            GlobalState.Product = new Product();
            // The page is built directly, and only DataGridCurrentCellChanged is exercised, with
            // the grid as sender and null event arguments.
            var page = new RemoteAndHubAssignmentsViewModel();
            var grid = new DataGrid();
            grid.Columns.Add(new Column());
            grid.Columns.Add(new Column());
            grid.Columns.Add(new Column());
            var device = new Device { ControlPort = 1 };
            grid.SelectedItem = device;

            // The third column sets the selected row's device to HubAndMiniBlasters and the second
            // column sets it to Remote.
            grid.CurrentColumn = grid.Columns[2];
            page.DataGridCurrentCellChanged(grid, null);
            Assert.Equal((int)ControlPort.HubAndMiniBlasters, device.ControlPort);

            grid.CurrentColumn = grid.Columns[1];
            page.DataGridCurrentCellChanged(grid, null);
            Assert.Equal((int)ControlPort.Remote, device.ControlPort);

            // its items reset: the row still selected, no column current, no port set
            device.ControlPort = 1;
            grid.CurrentColumn = null;
            page.DataGridCurrentCellChanged(grid, null);
            // With no current column the port keeps its value of 1.
            Assert.Equal(1, device.ControlPort);
        }
        /// <summary>The scanning page as the task opens it, with the account's product.</summary>
        static IpDeviceScanningViewModel ScanPage(ServiceLocator locator, System.Collections.Generic.List<string> navigated, params SupportedCapability[] capabilities)
        {
            // Each capability's enum name becomes a product capability, so the page sees exactly
            // the ones passed. Passing none leaves out the hub scanning capability.
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15, SupportedCapabilities = new ObservableCollection<ProductCapability>(capabilities.Select(c => new ProductCapability { Name = c.ToString() })) };
            var page = Page<IpDeviceScanningViewModel>(locator, navigated);
            // Activation starts the page's hub check and, when the hub answers, its scan.
            new View { ViewModel = page }.Activate(true);
            return page;
        }

        [Fact]
        public void ScanningForIPDevicesWithoutTheHubConnectedAsksForItOrShowsTheHubAsDisconnected()
        {
            var locator = SignIn();
            // The stored scan list is cleared first, so the page starts without one.
            GlobalState.SetValue("martiniWeb/IPList", (ObservableCollection<Library.Models.UIScannedDevice>)null);
            var navigated = new System.Collections.Generic.List<string>();
            var page = ScanPage(locator, navigated);
            // Pumps until the page navigates. Without the hub connected and without the scanning
            // capability, the page asks for the hub and marks the flow as an IP device scan.
            MockProgram.Pump(() => navigated.Count > 0);
            Assert.Equal("connectRemoteAndHubInfoView", navigated.Single());
            Assert.True(GlobalState.GetValue<bool>("martiniWeb/IsIpDevicesScanFlow"));

            navigated.Clear();
            // With the hub scanning capability, the page instead shows the hub as disconnected and
            // does not navigate.
            page = ScanPage(locator, navigated, SupportedCapability.Scanning_Hub);
            Assert.True(page.IsHubDisconnectedAlertPopupOpen);
            Assert.Empty(navigated);
        }

        [Fact]
        public void TheHubIsScannedAfterItsFirmwareCheckAndDevicesAlreadyInTheAccountAreLeftOut()
        {
            var locator = SignIn();
            var known = GlobalState.Account.Devices.First();
            // Gives the account's first device the same USN as the scanned result, so the scan's
            // only device is one the account already has.
            known.AutoDetectedDevice = new AutoDetectedDevice { USN = "uuid:roku-1" };
            GlobalState.SetValue("martiniWeb/IPList", (ObservableCollection<Library.Models.UIScannedDevice>)null);
            var hub = locator.Get<MockDesktopServiceClient>();
            var remote = (RemoteCommunicator)locator.Get<IRemoteCommunicator>();
            // Connects the mock hub and waits until the communicator has an active unit, whose
            // properties the reply hook writes into.
            hub.RemoteConnected();
            MockProgram.WaitUntil(() => remote.ActiveUnit != null);
            // The hub answers the firmware check (up to date), then the scan (a Roku the account has).
            var replies = new System.Collections.Generic.Queue<string>(new[]
            {
                "{\"id\":1,\"code\":200,\"data\":{\"currentVersion\":\"4.15.2\",\"status\":1}}",
                "{\"id\":2,\"code\":200,\"data\":{\"scanResults\":{\"roku-1\":{\"manufacturer\":\"Roku\",\"modelName\":\"Ultra\",\"friendlyName\":\"Den Roku\",\"usn\":\"uuid:roku-1\"}}}}"
            });
            // Each hub operation gets the next reply in Response, or null once both are used. The
            // replies are ordered as the firmware check, then the scan.
            hub.OperationStarted += (s, e) => remote.ActiveUnit.Properties["Response"] = replies.Count > 0 ? replies.Dequeue() : null;
            try
            {
                var navigated = new System.Collections.Generic.List<string>();
                var page = ScanPage(locator, navigated);
                MockProgram.WaitUntil(() => page.HasScannedDevicesLoaded);

                // An empty queue shows that both operations ran, the firmware check before the
                // scan.
                Assert.Empty(replies);
                // The scan list keeps the device, but the page leaves it out of its offers, shows
                // no devices and still allows a rescan.
                Assert.Equal("uuid:roku-1", GlobalState.GetValue<ObservableCollection<Library.Models.UIScannedDevice>>("martiniWeb/IPList").Single().Usn);
                Assert.Empty(page.ScannedDevicesForNetrics);
                Assert.True(page.NoDevices);
                Assert.True(page.IsRescanButtonEnabled);
                Assert.Empty(navigated);
            }
            finally
            {
                // Undoes the USN, the scan list and the hub connection, so later tests start
                // without them.
                known.AutoDetectedDevice = null;
                GlobalState.SetValue("martiniWeb/IPList", (ObservableCollection<Library.Models.UIScannedDevice>)null);
                hub.RemoteDisconnected();
            }
        }
    }
}
