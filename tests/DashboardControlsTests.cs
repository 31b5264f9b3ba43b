/*
 * Tests that sign in to the mock program, load the desktop-service and remote communicator
 * modules, and then show one dashboard control's view model at a time. Each view model is
 * activated through a throwaway View. Each test then compares the lists, flags and navigation
 * outcomes the view model exposes against the mock account's two devices and its activity. Show
 * copies GlobalState.State into the view model, so SignIn, and any global state a test sets up
 * first, must come before Show. Dispose drops the message subscribers that the shown view models
 * registered.
 */
using System.Linq;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's controls (026 Views/DashBoardControls) on the mock platform after sign-in.</summary>
    [Collection("GlobalState")]
    public class DashboardControlsTests : System.IDisposable
    {
        /// <summary>The view models shown stop listening to the program's messages (the dashboard's
        /// lists read the signed-in account, which the next sign-in clears).</summary>
        public void Dispose()
        {
            // xUnit creates a new instance of the class for each test and disposes it afterwards,
            // so this runs once after every test.
            Host.Plugin.ClearMessageSubscribers();
        }

        /// <summary>The mock account signed in, with the desktop service modules that the program loads
        /// beside the platform's (dsmock), and a product.</summary>
        static ServiceLocator SignIn()
        {
            // MockProgram.SignIn returns the locator. The extra modules are then loaded into that
            // same static locator, so later Get calls see them.
            var locator = MockProgram.SignIn();
            ServiceLocator.LoadModules(new MockDesktopServicesModule(), new RemoteCommunicatorModel());
            // A product allowing 15 devices. Tests that need capabilities add them to this same
            // object after sign-in.
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15, ProductIdentifier = RemoteInfoConstants.SKIN_HARMONY300_AMR };
            return locator;
        }

        /// <summary>The control's view model with the program's states, activated as its view shows it;
        /// collects the outcomes it navigates by.</summary>
        T Show<T>(T viewModel, System.Collections.Generic.List<string> outcomes = null) where T : ViewModel
        {
            // Only the global slot is filled, and it holds the program's shared state. Changes the
            // view model makes, such as clearing isGuided, can therefore be read back through
            // GlobalState.
            viewModel.State = new StateList { [StateType.GlobalState] = GlobalState.State };
            if (outcomes != null)
                viewModel.NavigateRequested += (s, e) => outcomes.Add(e.Condition);
            // Activate(true) runs the view model's activation the way showing its view would. The
            // View itself is not kept.
            new View { ViewModel = viewModel }.Activate(true);
            return viewModel;
        }

        static string[] MockAccountDevices()
        {
            // The mock account's device names in account order. Tests take Skip(1) when they
            // expect the first device to be left out.
            return new[] { "Sony KdL-45DC23", "Sharp LCD46D64P5" };
        }

        [Fact]
        public void ChoosingTheAccountsRemoteInTheGalleryOpensTheDashboardWithItsTabs()
        {
            var locator = SignIn();
            var outcomes = new System.Collections.Generic.List<string>();
            var gallery = Show(locator.Get<MartiniWeb.Tasks.Dashboard.Main.ViewModels.RemoteGalleryViewModel>(), outcomes);

            gallery.Remote_Selected(GlobalState.Account);
            // Pump is given a predicate on the outcome list, so the selection's work can run until
            // the Dashboard outcome arrives.
            MockProgram.Pump(() => outcomes.Contains("Dashboard"));

            Assert.Contains("Dashboard", outcomes);
            var dashboard = Show(locator.Get<MartiniWeb.Tasks.Dashboard.Main.ViewModels.DashBoardViewModel>());
            Assert.Contains(dashboard.MenuItems, m => m.Name == MartiniWeb.Tasks.Dashboard.Main.Utils.DashboardTabName.Home);
        }

        [Fact]
        public void AfterSignInTheHomeControlListsTheAccountsDevicesAndActivitiesOfItsActiveRemote()
        {
            var home = Show(SignIn().Get<HomeControlViewModel>());

            // Assert.Equal on sequences compares order as well as content.
            Assert.Equal(MockAccountDevices(), home.AccountDevices.Select(d => d.Name));
            Assert.Contains(home.AccountActivities, a => a.Name == "Watch Tv");
            Assert.True(home.HasDevices);
            // The mock account has exactly one remote, and it is expected to be the active remote.
            Assert.Same(GlobalState.Account.Remotes.Single(), GlobalState.ActiveRemote);
        }

        [Fact]
        public void TheHomeControlLeavesOutADeviceThePlatformHasArchived()
        {
            SignIn();
            // The state is changed before Show, so the home control's activation sees the first
            // device as archived.
            GlobalState.Account.Devices.First().State = (int)Data.HarmonyPlatform.DeviceManager.DeviceState.Archived;

            var home = Show(ServiceLocator.GetInstance().Get<HomeControlViewModel>());

            Assert.Equal(MockAccountDevices().Skip(1), home.AccountDevices.Select(d => d.Name));
        }

        [Fact]
        public void PairingFromTheSettingsLeavesTheGuidedFlowAndGoesToPairing()
        {
            var outcomes = new System.Collections.Generic.List<string>();
            var settings = Show(SignIn().Get<SettingsControlViewModel>(), outcomes);
            // The flag is set after Show. PairHub is expected to clear it as well as navigate to
            // pairing.
            GlobalState.SetValue("/martiniWeb/isGuided", true);

            settings.PairHub();

            Assert.False(GlobalState.GetValue<bool>("/martiniWeb/isGuided"));
            Assert.Equal("PairRemote", outcomes.Last());
        }

        [Fact]
        public void TheButtonsControlOffersTheAccountsDevicesAndActivitiesAndAssignsModesInTheButtonMappingTask()
        {
            var locator = SignIn();
            // The current remote's product is set to the signed-in product before the buttons
            // control is shown.
            GlobalState.CurrentRemoteProduct = GlobalState.Product;
            var outcomes = new System.Collections.Generic.List<string>();
            var buttons = Show(locator.Get<ButtonsControlViewModel>(), outcomes);

            // The lists are rebuilt explicitly here before being read.
            buttons.ReloadActivitiesAndDevicesList();

            Assert.Equal(MockAccountDevices(), buttons.AccountDevices.Select(d => d.Name));
            Assert.Equal(new[] { "Watch Tv" }, buttons.AccountActivities.Select(a => a.Name));
            // The device assignment click is expected to navigate to the button mapping task under
            // the outcome devicemodemap.
            buttons.HandleDeviceAssignmentClick();
            Assert.Equal("devicemodemap", outcomes.Last());
        }


        [Fact]
        public void AfterSignInTheDevicesControlListsTheMockAccountsDevices()
        {
            SignIn();
            // This view model comes from a new TaskServiceLocator, not from the locator that
            // SignIn returns.
            var devices = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().DevicesControlViewModel);

            Assert.Equal(MockAccountDevices(), devices.AccountDevices.Select(d => d.Name));
            // The account's own list is checked too, to show that showing the control changed
            // nothing there.
            Assert.Equal(MockAccountDevices(), GlobalState.Account.Devices.Select(d => d.Name));
        }

        [Fact]
        public void TheDevicesControlTakesADeviceNeitherSetUpNorNotYetSetUpOutOfTheAccount()
        {
            SignIn();
            // The first device is marked Unknown and the last PendingRemove, using two different
            // enums. Only the first is expected to disappear, from both the control's list and
            // GlobalState.Account.
            GlobalState.Account.Devices.First().State = (int)Data.HarmonyPlatform.DeviceManager.DeviceState.Unknown;
            GlobalState.Account.Devices.Last().State = (int)DeviceState.DeviceStatePendingRemove;

            var devices = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().DevicesControlViewModel);

            Assert.Equal(MockAccountDevices().Skip(1), devices.AccountDevices.Select(d => d.Name));
            Assert.Equal(MockAccountDevices().Skip(1), GlobalState.Account.Devices.Select(d => d.Name));
        }

        [Fact]
        public void AfterSignInTheActivityControlListsTheAccountsActivities()
        {
            SignIn();
            var activities = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().ActivityControlViewModel);

            Assert.Equal(new[] { "Watch Tv" }, activities.AccountActivities.Select(a => a.Name));
        }

        [Fact]
        public void ChangingAnActivitySetUpWithAlternativesAlertsTheUserFirst()
        {
            SignIn();
            var outcomes = new System.Collections.Generic.List<string>();
            var activities = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().ActivityControlViewModel, outcomes);
            activities.SelectedActivity = activities.AccountActivities.Single();
            // Setting Alternatives to "mobile" on the selected activity makes the change click
            // stop at the mobileActivityAlert outcome instead of editing.
            activities.SelectedActivity.Alternatives = "mobile";

            activities.HandleChangeActivityClick();

            Assert.Equal("mobileActivityAlert", outcomes.Last());
        }

        [Fact]
        public void TheFaqDownloadedForAPairingDeviceGoesToThatDeviceNotToTheFirstOne()
        {
            SignIn();
            // The capabilities and the remote mode set here prepare the account for the pairing
            // devices below.
            GlobalState.Product.SupportedCapabilities = new System.Collections.ObjectModel.ObservableCollection<ProductCapability>
            {
                new ProductCapability { Name = SupportedCapability.HOME_CONTROL.ToString() },
                new ProductCapability { Name = SupportedCapability.HCRemote.ToString() }
            };
            GlobalState.CurrentRemoteProduct = GlobalState.Product;
            GlobalState.ActiveRemote.Mode = 3;
            // the hub's pairing devices: the Hue's FAQ read already, the LIFX's not yet
            var hue = new Device { Manufacturer = "Philips", ModelNumber = "Hue", FaqContent = "Hue FAQ" };
            var lifx = new Device { Manufacturer = "LIFX", ModelNumber = "Bulb", DeviceType = DeviceType.HC_Lighting };
            // The first pairing device already holds its FAQ text and the second has none. The
            // file written next is named after the second device's manufacturer.
            GlobalState.HomeAutomationDevices = new System.Collections.ObjectModel.ObservableCollection<Device> { hue, lifx };
            string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "LIFX.html"), "LIFX FAQ");
            // The temp folder's file URI, ending in a slash, becomes the document service address.
            // The {0} placeholder is filled with the manufacturer, so "{0}.html" resolves to the
            // file written above.
            GlobalState.SetValue("/martiniWeb/DocumentServiceUrl", new System.Uri(folder + "/").AbsoluteUri + "{0}.html?m={1}&p={2}");
            try
            {
                var activities = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().ActivityControlViewModel);
                activities.SelectedActivity = activities.AccountActivities.Single();
                // The wait ends as soon as either device's FAQ changes. The assertions then show
                // that only the device missing its FAQ was filled.
                MockProgram.WaitUntil(() => lifx.FaqContent != null || hue.FaqContent != "Hue FAQ");

                Assert.Equal("Hue FAQ", hue.FaqContent);
                Assert.Equal("LIFX FAQ", lifx.FaqContent);
            }
            finally
            {
                // The pairing devices are cleared and the temp folder is deleted with its
                // contents, even when an assertion fails.
                GlobalState.HomeAutomationDevices = null;
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RenamingTheSelectedDeviceGoesToTheRenamePageWithThatDevice()
        {
            SignIn();
            var outcomes = new System.Collections.Generic.List<string>();
            var devices = Show(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data.TaskServiceLocator().DevicesControlViewModel, outcomes);
            // The last device in the list is selected before the message is sent.
            devices.SelectedDevice = devices.AccountDevices.Last();

            // The rename is triggered through the messenger, not by a method call. The control is
            // expected to navigate and to store the selected device under /temp/selectedDevice.
            Messenger.Publish(new Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages.RenameDevice());

            Assert.Equal("renameDevice", outcomes.Last());
            Assert.Equal("Sharp LCD46D64P5", GlobalState.GetValue<Device>("/temp/selectedDevice").Name);
        }

    }
}
