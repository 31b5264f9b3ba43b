using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls;
using Calbelia.Harmony.Web.Library.Models;
using ZDevice = Calbelia.Harmony.Web.Data.Web.DeviceManager.ZDevice;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A multi-code device's IR code set changed from its settings (the mock's ircodeuser, the page's
    /// multiCodeDefaultLangFlow): the teach task's language detection on the plugged remote, the result read back from the
    /// mock platform; zwaveuser's hub extender upgraded and its Z-Wave scan, and groupadduser's guided group, read back from
    /// the mock hub.</summary>
    [Collection("Start")]
    public class HomeControlMoreScreenTests
    {
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        static long Language => Convert.ToInt64(Platform.SignedInAccount.Devices.First(d => Convert.ToInt64(d.Id.Value) == MockDataModel.MULTICODE_USERDEVICE_ID).GlobalLanguageVersionId.Value);

        /// <summary>Signed in as ircodeuser (with the page's init parameters given), the remote plugged in, the multi-code
        /// TV's settings (DeviceSettingsView).</summary>
        static Screen OnTheTvSettings(params string[] page)
        {
            var screen = Screen.SignedInOnTheDashboard("ircodeuser", page);
            screen.OnTheMockRemote("Connected");
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
            screen.View("DevicesControl");
            screen.Wait(0.5);
            screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == "Vistelle VT-55M");
            screen.View("MolsonDevicesUserControl");
            screen.Click("CustomizeRemoteLink");
            screen.View("DeviceSettingsView");
            screen.Wait(1);
            return screen;
        }

        /// <summary>The command asked of the remote is skipped (the TV's remote has no such button): its Skip in the list.</summary>
        static void Skip(Screen screen, string command)
        {
            var learn = (LearnIrUserControl)screen.View("LearnIrUserControl");
            Assert.True(screen.Until(() => learn.ViewModel.SelectedLanguageCommand?.LanguageCommand.Name == command), command + " is not asked");
            screen.Click(screen.All().OfType<Control>().First(b => b.Name == "SkipButton" && ((UILanguageCommand)b.DataContext).LanguageCommand.Name == command));
        }

        /// <summary>Then its power on: the remote learns the signal its user points at it.</summary>
        static void ThePowerOnLearned(Screen screen, string next)
        {
            var remote = ServiceLocator.GetInstance().Get<MockDesktopServiceClient>();
            var learn = (LearnIrUserControl)screen.View("LearnIrUserControl");
            Assert.True(screen.Until(() => learn.ViewModel.SelectedLanguageCommand?.LanguageCommand.Name == "PowerOn"), "the power on is not asked");
            Assert.True(screen.Until(() => { remote.IRRecieved("0000 0068 0000 000C 0060 0018"); return screen.Shows(next); }, 30), "no " + next + "; errors: " + string.Join("\n", screen.Errors));
        }

        [Fact]
        public void AMultiCodeTvsIrCodeSetIsChangedByTheCommandItsRemoteHasAndConfirmed()
        {
            using (var screen = OnTheTvSettings("multiCodeDefaultLangFlow=true"))
            {
                Assert.Equal(5152, Language);
                screen.Click("DeviceIRLangSettingsRadio");
                screen.Click("NextButton");
                screen.View("ConfirmIrView", 30);
                Skip(screen, "PowerToggle");
                ThePowerOnLearned(screen, "SuccessView");
                // the second code set (the one with a power on) is the TV's
                Assert.Equal(5153, Language);
                screen.Wait(0.5);
                screen.Click("NextButton");
                screen.View("DeviceSettingsView", 30);
                Assert.Equal(5153, Language);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACodeSetNotFoundKeepsTheTvsAndWithoutThePagesFlowTheOptionIsNotOffered()
        {
            using (var screen = OnTheTvSettings("multiCodeDefaultLangFlow=true"))
            {
                screen.Click("DeviceIRLangSettingsRadio");
                screen.Click("NextButton");
                screen.View("ConfirmIrView", 30);
                Skip(screen, "PowerToggle");
                Skip(screen, "PowerOn");
                // neither command: no language found, the TV keeps its code set and the flow goes on
                screen.View("SuccessView", 30);
                Assert.Equal(5152, Language);
            }
            using (var screen = OnTheTvSettings())
            {
                Assert.Equal(Visibility.Collapsed, screen.Named<FrameworkElement>("DeviceIRLangSettingsRadio").Visibility);
            }
        }

        /// <summary>Signed in as zwaveuser, the hub plugged in with newer firmware waiting: its Upgrade tab's home hub
        /// extender updates the hub, pairs the extender and reads the household's capabilities; Next leads to ZScanView.</summary>
        static MockHub OnTheZScan(Screen screen)
        {
            // a dashboard opened before the Upgrade tab's checks answered is opened again from the gallery
            for (int again = 0; !screen.Until(() => screen.Named<ListBox>("MenuItemsListBox").Items.Cast<DashboardMenuItem>().Any(i => i.Name == DashboardTabName.Upgrade), 10) && again < 3; again++)
            {
                screen.Click("RemoteGalleryLink");
                screen.Click("RemoteButton", screen.View("RemoteGalleryView"));
                screen.View("HomeControl");
            }
            MockDesktopServiceClient desktop = UpgradeScreenTests.PlugTheHub(screen);
            desktop.Hub.AvailableFirmware = "4.15.250";
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Upgrade);
            screen.Click("HomeHubExtenderButton", screen.View("GenericUpgradeControl"));
            screen.View("FirmwareUpgradeView", 30);
            // the hub updated and provisioned, its extender paired and the household's capabilities read (moose_head)
            Assert.True(screen.Until(() => screen.Named<Button>("NextButton").IsEnabled && screen.Named<Button>("NextButton").Visibility == Visibility.Visible, 60), "errors: " + string.Join("\n", screen.Errors));
            Assert.Contains(desktop.Hub.Gateways.Values, g => (string)g["type"] == "moosehead");
            Assert.True(screen.Until(() => MartiniWeb.Common.State.GlobalState.IsProductSupportsMooseHead), "the household's capabilities are not read");
            screen.Wait(1);
            screen.Click("NextButton");
            screen.View("ZScanView", 30);
            return desktop.Hub;
        }

        static JObject InInclusionMode(string name, string type) => new JObject { { "name", name }, { "type", type }, { "manufacturer", "Yale" }, { "model", "YRD226" }, { "capabilities", new JObject() } };

        /// <summary>Whether the named button can be clicked: it and every parent shown, it enabled.</summary>
        static bool Usable(Screen screen, string name)
        {
            var button = screen.Named<Control>(name);
            for (DependencyObject shown = button; shown != null; shown = System.Windows.Media.VisualTreeHelper.GetParent(shown))
                if (shown is UIElement e && e.Visibility != Visibility.Visible)
                    return false;
            return button.IsEnabled;
        }

        static bool Found(Screen screen, string name) =>
            screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList").Rows.Any(r => ((UIScannedDevice)r.DataItem).FriendlyName == name);

        [Fact]
        public void AZWaveLockInInclusionModeIsAddedByTheScanOfTheHubsNewExtender()
        {
            using (var screen = Screen.SignedInOnTheDashboard("zwaveuser"))
            {
                MockHub hub = OnTheZScan(screen);
                // the pairing instructions of a model the platform lists, its FAQ read
                screen.Click("ReadInstructionLink");
                var models = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("PairingList");
                Assert.True(screen.Until(() => models.Rows.Count == 2), "the models are not listed");
                screen.PickRow("PairingList", d => ((ZDevice)d).FriendlyName == "Yale Assure Lock");
                screen.Click("InstructionNextButton");
                Assert.True(screen.Until(() => Usable(screen, "FaqOkButton")), "no FAQ");
                Assert.Equal("YRD226, YRD256", screen.Text("ZDeviceModelsText"));
                Assert.NotEmpty(screen.Text("FaqContentText"));
                screen.Click("FaqOkButton");
                Assert.True(screen.Until(() => Usable(screen, "NextButton")), "OK does not return to the scan");
                // a device of a kind the extender does not know: its error popup, whose OK scans on
                hub.ZDeviceInInclusionMode = InInclusionMode("Garage sensor", "unknown");
                Assert.True(screen.Until(() => Usable(screen, "ErrorPopupOkButton"), 30), "no error popup");
                screen.Click("ErrorPopupOkButton");
                hub.ZDeviceInInclusionMode = InInclusionMode("Front door lock", "lock");
                Assert.True(screen.Until(() => Found(screen, "Front door lock"), 30), "not found");
                Assert.False(Found(screen, "Garage sensor"));
                Assert.Contains(((JObject)hub.Configuration()["devices"]).Properties(), d => (string)d.Value["name"] == "Front door lock" && (string)d.Value["gatewayId"] == "moosehead-1");
                screen.Click("NextButton");
                Assert.True(screen.Until(() => !screen.Shows("ZScanView"), 30), "the scan does not end");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AScannedLocksNewNameIsPutToTheHubAndCancelKeepsIt()
        {
            using (var screen = Screen.SignedInOnTheDashboard("zwaveuser"))
            {
                MockHub hub = OnTheZScan(screen);
                hub.ZDeviceInInclusionMode = InInclusionMode("Front door lock", "lock");
                Assert.True(screen.Until(() => Found(screen, "Front door lock"), 30), "not found");
                Func<Image> edit = () => screen.All().OfType<Image>().First(i => i.Name == "EditDeviceImage" && ((UIScannedDevice)i.DataContext).FriendlyName.EndsWith("lock"));
                screen.LeftClick(edit());
                Assert.True(screen.Until(() => Usable(screen, "OkEditButton")), "no edit popup");
                Assert.Equal("Front door lock", screen.Text("DeviceName"));
                screen.Type("DeviceName", "Side door lock");
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => !Usable(screen, "OkEditButton")), "Cancel does not close the popup");
                screen.LeftClick(edit());
                Assert.True(screen.Until(() => Usable(screen, "OkEditButton")), "no edit popup");
                screen.Type("DeviceName", "Back door lock");
                screen.Click("OkEditButton");
                Assert.True(screen.Until(() => Found(screen, "Back door lock")), "the row is not renamed");
                Assert.Contains(((JObject)hub.Configuration()["devices"]).Properties(), d => (string)d.Value["name"] == "Back door lock" && (string)d.Value["gatewayId"] == "moosehead-1");
                Assert.DoesNotContain(((JObject)hub.Configuration()["devices"]).Properties(), d => (string)d.Value["name"] == "Side door lock");
                // Next ends the scan (which would go on after the screen)
                screen.Click("NextButton");
                Assert.True(screen.Until(() => !screen.Shows("ZScanView"), 30), "the scan does not end");
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AGroupOfTheHubsLightsIsAddedInTheGuidedFlowAfterADeviceIsAdded()
        {
            using (var screen = Screen.SignedInOnTheDashboard("groupadduser"))
            {
                MockHub hub = UpgradeScreenTests.PlugTheHub(screen).Hub;
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
                screen.View("DevicesControl");
                screen.Wait(0.5);
                screen.Click("AddDeviceLink");
                screen.View("ModelSearchView");
                screen.Wait(0.5);
                AddDeviceScreenTests.Search(screen, "Sharp", "LCD52D64U");
                screen.View("GuidedFlowDoYouWantMoreDeviceView");
                Assert.True(screen.Until(() => screen.Named<ItemsControl>("AccountDevicesList").Items.Count > 0), "the page lists no device");
                // the product groups its devices and the hub holds four lights: the groups follow
                screen.Click("DoneButton");
                screen.View("GuidedFlowAddGroupView", 30);
                screen.View("GroupsControl");
                screen.LeftClick(screen.Named<StackPanel>("AddGroupLink"));
                GroupsScreenTests.Tick(screen, "Desk lamp", "Porch light");
                screen.Type("GroupNameTextBox", "Upstairs");
                screen.Click("AddEditDoneButton");
                Assert.True(screen.Until(() => screen.Named<ListBox>("LightGroupsListBox").Items.Cast<Data.Web.Device>().Any(g => g.Name == "Upstairs")), "the group is not listed");
                Assert.Contains("Upstairs: Desk lamp, Porch light", GroupsScreenTests.HubGroups(hub));
                screen.Click("NextButton");
                screen.View("IntroToActivitiesView", 30);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
