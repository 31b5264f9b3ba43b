/*
 * Drives the network scan page on the full application screen. ScannedSpeakers signs in the
 * speaker account on the Device tab, puts the mock hub's speakers on its network, starts the scan
 * and waits until more than two rows are listed. The group tests then pick a row, go forward and
 * confirm two group popups in a fixed order, the second group first passing through its speaker's
 * login page, and afterwards check what the mock's signed-in account and the hub's paired list
 * hold. Rows reads the grid's bound items so the tests can find and check rows by manufacturer.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The network scan page's popups on the screen, from the start: a scanned row's device information, and
    /// the speaker groups' confirmations after the speakers picked are added (the HEOS group's after its speaker's login
    /// page), read back from the mock platform.</summary>
    [Collection("Start")]
    public class NetworkScanPopupsScreenTests
    {
        /// <summary>
        /// Reads each row's data item instead of its cells, so the checks work on the scanned
        /// device objects the rows are bound to; the cast throws if a row is bound to anything
        /// else.
        /// </summary>
        static UIScannedDevice[] Rows(C1.Silverlight.DataGrid.C1DataGrid grid)
            => grid.Rows.Select(r => r.DataItem).Cast<UIScannedDevice>().ToArray();

        [Fact]
        public void AScannedRowsInformationIconShowsTheDevicesDetailsAndItsOkClosesThem()
        {
            // Starts on the hub devices page, reached along the add-device screen tests' path.
            using (var screen = AddDeviceScreenTests.ToHubDevices())
            {
                screen.Click("ManageIPScanDeviceHyperlinkButton");
                screen.View("IpDeviceScanningView");
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                // The scan runs asynchronously, so Until waits for the row to appear; the message
                // is the assert's failure text.
                Assert.True(screen.Until(() => Rows(grid).Any(d => d.Manufacturer == "Sonos")), "not scanned");
                // The information icon is the image bound to that scanned device, and it is
                // left-clicked as a user would click it.
                screen.LeftClick(screen.All().OfType<Image>().First(i => i.DataContext is UIScannedDevice d && d.Manufacturer == "Sonos"));
                var info = screen.Named<PopupConfirmationControl>("InfoPopup");
                Assert.True(screen.Until(() => info.IsConfirmationDialogOpen), "no information popup");
                Assert.Equal("PLAY:1", screen.Text("InfoPopupModelNameText"));
                Assert.Equal("SonosPlayer", screen.Text("InfoPopupDeviceClassText"));
                // The list holds a single item, the device's details, and the text blocks bound to
                // that item are its shown fields, compared in order.
                object shown = Assert.Single(screen.Named<ListBox>("lstTemp").Items.Cast<object>());
                Assert.Equal(new[] { "Living Room", "00-0E-58-A1-B2-C3:1", "sonos-living-room.local", "urn:schemas-upnp-org:device:ZonePlayer:1", "uuid:RINCON_000E58A1B2C301400" },
                    screen.All().OfType<TextBlock>().Where(t => t.DataContext == shown).Select(t => t.Text));
                screen.Click("InfoOkButton");
                // OK closes the popup at once, so no wait is needed before checking.
                Assert.False(info.IsConfirmationDialogOpen);
                // the icon's click selected its row without ticking it, so the row picked next is ticked
                Assert.DoesNotContain(Rows(grid), d => d.IsItemChecked);
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Sonos");
                Assert.True(Rows(grid).Single(d => d.Manufacturer == "Sonos").IsItemChecked);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>speakeruser signed in, its hub plugged, the mock's speakers on its network, and the Device tab's network
        /// scan done.</summary>
        static (Screen, MockHub) ScannedSpeakers()
        {
            // OnTheDeviceTab returns the screen together with the mock desktop services, and their
            // hub is given every one of the mock's speakers before the scan starts.
            var (screen, desktop) = HomeControlScreenTests.OnTheDeviceTab("speakeruser");
            foreach (var speaker in MockHub.Speakers)
                desktop.Hub.NetworkDevices.Add(speaker.Key, speaker.Value);
            screen.Click("ManageIPScanDeviceHyperlinkButton");
            screen.View("IpDeviceScanningView");
            var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
            // The scan is done once more than two rows are listed; the group test below expects
            // exactly three.
            Assert.True(screen.Until(() => Rows(grid).Length > 2), "not scanned");
            return (screen, desktop.Hub);
        }

        /// <summary>The HEOS group picked, Next leads to the speaker's login page.</summary>
        static void HeosGroupToItsLogin(Screen screen)
        {
            // Picking the group whose speaker needs a login and going forward opens that speaker's
            // login page instead of a popup.
            screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Denon");
            screen.Click("BtnProceedForward");
            screen.View("LoginToSpeakerView");
            Assert.Equal("CustomLoginInfo LoginRequiredForFavoritesText", screen.Text("CustomLoginInfoTextBlock"));
        }

        /// <summary>Both speaker group popups' OKs, then the scan goes on to the dashboard.</summary>
        static void SpeakerGroupPopupsOk(Screen screen)
        {
            var sonos = screen.Named<PopupConfirmationControl>("SonosGroupAdditionConfirmationPopup");
            // The first popup is given up to 30 to open, and its group's devices are already on
            // the account while it is shown; the second popup opens only after the first one's OK.
            Assert.True(screen.Until(() => sonos.IsConfirmationDialogOpen, 30), "no Sonos group popup");
            screen.Click("SonosGroupAdditionConfirmationPopupOpenOkButton");
            var heos = screen.Named<PopupConfirmationControl>("SpeakerGroupAdditionConfirmationPopup");
            Assert.True(screen.Until(() => heos.IsConfirmationDialogOpen), "no speaker group popup");
            screen.Click("SpeakerGroupAdditionConfirmationPopupOpenOkButton");
            // Leaving the scan view for the dashboard shows that the scan went on after both OKs.
            Assert.True(screen.Until(() => !screen.Shows("IpDeviceScanningView") && screen.Shows("DashBoardView"), 30), "the scan does not go on");
        }

        [Fact]
        public void TheSonosGroupPickedIsAddedAndTheSpeakerGroupsPopupsOkGoOn()
        {
            var (screen, _) = ScannedSpeakers();
            using (screen)
            {
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                // each brand's speakers are one group, which has no device information of its own
                Assert.Equal(new[] { "Denon HEOS", "Roku 4200X", "Sonos Sonos" }, Rows(grid).Select(d => d.Manufacturer + " " + d.ModelName).OrderBy(n => n));
                // The grouped row's information icon is collapsed, since a group has no device
                // details of its own.
                Assert.Equal(Visibility.Collapsed, screen.All().OfType<Image>().Single(i => i.DataContext is UIScannedDevice d && d.IsGrouped && d.Manufacturer == "Sonos").Visibility);
                screen.PickRow("GrdDeviceList", d => ((UIScannedDevice)d).Manufacturer == "Sonos");
                screen.Click("BtnProceedForward");
                var sonos = screen.Named<PopupConfirmationControl>("SonosGroupAdditionConfirmationPopup");
                Assert.True(screen.Until(() => sonos.IsConfirmationDialogOpen, 30), "no Sonos group popup");
                Assert.Equal("AddSonosGroupContentText", screen.Text("SonosGroupAdditionContentText"));
                Assert.Equal(new[] { "Living Room", "Kitchen" }, screen.Named<ListBox>("SonosGroupAdditionDevicesList").Items.Cast<UIScannedDevice>().Select(d => d.FriendlyName));
                var account = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount;
                // While the popup is still open, the picked group's two speakers are already on
                // the mock's account.
                Assert.Equal(new[] { "Kitchen", "Living Room" }, account.Devices.Select(d => d.Name).OrderBy(n => n));
                screen.Click("SonosGroupAdditionConfirmationPopupOpenOkButton");
                // the HEOS speakers found are a group still to confirm
                var heos = screen.Named<PopupConfirmationControl>("SpeakerGroupAdditionConfirmationPopup");
                Assert.True(screen.Until(() => heos.IsConfirmationDialogOpen), "no speaker group popup");
                Assert.Equal("AddSpeakerGroupHeaderText", screen.Text("SpeakerGroupAdditionHeaderText"));
                // This popup lists plain strings, the speakers' names, unlike the first popup,
                // which lists scanned device items.
                Assert.Equal(new[] { "Patio", "Bathroom" }, screen.Named<ListBox>("SpeakerGroupAdditionDevicesList").Items.Cast<string>());
                screen.Click("SpeakerGroupAdditionConfirmationPopupOpenOkButton");
                Assert.True(screen.Until(() => !screen.Shows("IpDeviceScanningView") && screen.Shows("DashBoardView"), 30), "the scan does not go on");
                // Still two devices after the second OK: confirming the group that was not picked
                // adds nothing to the account.
                Assert.Equal(2, account.Devices.Count);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheHeosGroupPickedIsAddedOnceTheSpeakerIsSignedInToItsAccount()
        {
            var (screen, hub) = ScannedSpeakers();
            using (screen)
            {
                HeosGroupToItsLogin(screen);
                // The mock hub's speaker account, a name and password pair, is the login this page
                // accepts.
                screen.Type("userNameBox", MockHub.HeosAccount.Key);
                screen.Type("passwordBox", MockHub.HeosAccount.Value);
                screen.Press(screen.Named<FrameworkElement>("passwordBox"), System.Windows.Input.Key.Tab);
                screen.Click("NextButton");
                SpeakerGroupPopupsOk(screen);
                // Signing in pairs that speaker with the hub, so its id is the only entry in the
                // paired list, and the account holds the group's two speakers.
                Assert.Equal(new[] { "HEOS-0001" }, hub.PairedIPDevices);
                var account = ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount;
                Assert.Equal(new[] { "Bathroom", "Patio" }, account.Devices.Select(d => d.Name).OrderBy(n => n));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheHeosGroupIsAddedWhenTheSpeakersLoginIsSkipped()
        {
            var (screen, hub) = ScannedSpeakers();
            using (screen)
            {
                HeosGroupToItsLogin(screen);
                // Skipping the login still adds the group's two speakers to the account, but
                // nothing is paired with the hub.
                screen.Click("SkipButton");
                SpeakerGroupPopupsOk(screen);
                Assert.Empty(hub.PairedIPDevices);
                Assert.Equal(2, ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Count);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AWrongHeosPasswordShowsThePagesErrorAndTheGroupComesBackUntickedAndNotAdded()
        {
            var (screen, hub) = ScannedSpeakers();
            using (screen)
            {
                HeosGroupToItsLogin(screen);
                screen.Type("userNameBox", MockHub.HeosAccount.Key);
                screen.Type("passwordBox", "wrong");
                screen.Press(screen.Named<FrameworkElement>("passwordBox"), System.Windows.Input.Key.Tab);
                screen.Click("NextButton");
                var error = screen.Named<TextBlock>("UnableConnectTextBlock");
                // The error text becomes visible only after the mock refuses the wrong password,
                // so Until waits for it.
                Assert.True(screen.Until(() => error.Visibility == Visibility.Visible), "no error");
                Assert.Equal("UnableConnectText", error.Text);
                // Cancel returns to the scan page, where the group's row is unticked, nothing is
                // paired and the account is still empty.
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => !screen.Shows("LoginToSpeakerView") && screen.Shows("IpDeviceScanningView")), "not back on the scan");
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdDeviceList");
                Assert.False(Rows(grid).Single(d => d.Manufacturer == "Denon").IsItemChecked);
                Assert.Empty(hub.PairedIPDevices);
                Assert.Empty(ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
