/*
 * Tests the dashboard's Buttons tab and its related pages against the mock platform. Each test
 * signs in as a user whose remote gives the tab a different layout, works through one
 * customization page, saves or cancels it, and then reads the result from MockDataModel rather
 * than from the screen. ButtonsTab opens the tab, Names and Open match selector captions and popup
 * state, and SavedMode, TvSoftButtons and the inline ButtonMapOf calls read the saved mappings
 * back. DraggedOnAndSaved holds the drag-then-save steps shared by the soft button pages. Every
 * test ends by asserting that the screen recorded no errors.
 */
using System;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;
using Map = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The remote's buttons mapped on the remotes beyond the Harmony 300, from the dashboard's Buttons tab:
    /// the Harmony 350's mode buttons, the button guide's soft and hard buttons, a Harmony 800's areas and slide-out keypad, the activities of the mode buttons, each result read back from the mock
    /// platform.</summary>
    [Collection("Start")]
    public class ButtonMappingScreenTests
    {
        /// <summary>
        /// These names are matched exactly against selector captions and Device.Name, so they must
        /// keep this spelling and case.
        /// </summary>
        const string CdChanger = "Sharp LCD46D64P5";
        const string Tv = "Sony KdL-45DC23";

        /// <summary>
        /// Resolved through ServiceLocator on every use, so each check reads what the mock holds at
        /// that moment, after the page has saved.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>
        /// Signs the user in on the dashboard, picks the Buttons menu item and waits for
        /// ButtonsControl. The caller owns the returned screen and disposes it.
        /// </summary>
        static Screen ButtonsTab(string user)
        {
            var screen = Screen.SignedInOnTheDashboard(user);
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
            screen.View("ButtonsControl");
            return screen;
        }

        /// <summary>
        /// Compares a selector item's Caption with the given name. The cast throws if a selector
        /// holds items of any other type.
        /// </summary>
        static bool Names(object item, string name) => ((ButtonCustomizationSelectionItem)item).Caption == name;

        /// <summary>
        /// True while the named control's confirmation dialog is open. Tests use it with Until to
        /// wait for a popup to open, and afterwards to check that it has closed.
        /// </summary>
        static bool Open(Screen screen, string popup) => screen.Named<PopupConfirmationControl>(popup).IsConfirmationDialogOpen;

        /// <summary>
        /// Reads the one saved mapping for the given mode under 630 in UserModeMappings. Single
        /// fails if that mode was saved twice or not at all.
        /// </summary>
        static Map.UserModeMappingInfo SavedMode(Map.DeviceModeType mode) => Platform.UserModeMappings[630].Single(m => m.Mode == mode);

        [Fact]
        public void ADeviceOnNoModeButtonIsGivenOneOnTheModeMapBeforeItsButtonsAndTheVolumeButtons()
        {
            using (var screen = ButtonsTab("h350user"))
            {
                // The CD changer is on no mode button yet, so volume assignment first raises the
                // mode map popup instead of opening a page, and cancelling must close it.
                screen.Click("VolumeButtonAssignmentButton");
                Assert.True(screen.Until(() => Open(screen, "ModeMapPopupControl")));
                screen.Click("CancelButton", screen.Named<FrameworkElement>("ModeMapPopupControl"));
                Assert.False(Open(screen, "ModeMapPopupControl"));

                screen.Pick("ButtonsModeSelectorHarmony300", i => Names(i, CdChanger));
                screen.Click("ChangeButtonsHarmony300");
                Assert.True(screen.Until(() => Open(screen, "ModeMapPopupControl")));
                // The device change raises the same popup, and this time AssignNow goes on to the
                // mode map page.
                screen.Click("AssignNowButton");
                screen.View("DeviceModeMapView");
                // Waiting for a selected item holds off the pick until the drop-down has been
                // filled; the message shows any screen errors if it never fills.
                Assert.True(screen.Until(() => screen.Named<System.Windows.Controls.ComboBox>("DVDDropDownShort").SelectedItem != null), "errors: " + string.Join("\n", screen.Errors));
                screen.Pick("DVDDropDownShort", d => ((Calbelia.Harmony.Web.Data.Web.Device)d).Name == CdChanger);
                screen.Click("OKButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("DeviceModeMapView")), "errors: " + string.Join("\n", screen.Errors));
                // Read after the page has closed: the DVD mode's short press is saved as device id
                // 110 and its long press as 120.
                Assert.Equal(110L, Convert.ToInt64(SavedMode(Map.DeviceModeType.ModeDVD).ShortPressActionDeviceId.Value));
                Assert.Equal(120L, Convert.ToInt64(SavedMode(Map.DeviceModeType.ModeDVD).LongPressActionDeviceId.Value));

                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
                screen.View("ButtonsControl");
                // The device now has a mode button, so volume assignment goes straight to
                // HardButtonsView with no popup.
                screen.Click("VolumeButtonAssignmentButton");
                screen.View("HardButtonsView");
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>
        /// Returns the soft buttons saved on the map of device id 120. The array is empty when the
        /// map holds none, which the restore defaults test relies on.
        /// </summary>
        static Map.SoftRemoteButton[] TvSoftButtons()
            => ((Map.DeviceButtonMap)Platform.ButtonMapOf(new Map.DeviceId { Value = 120L }, false)).Buttons.OfType<Map.SoftRemoteButton>().ToArray();

        /// <summary>On a soft buttons' page: the command dragged onto the remote's screen, Save, back on the dashboard.</summary>
        static void DraggedOnAndSaved(Screen screen, string command, string page)
        {
            // Waits for the command list to fill, and Wait(1) then pauses further before the
            // page's text blocks are searched.
            Assert.True(screen.Until(() => screen.Named<System.Windows.Controls.ListBox>("Commands").Items.Count > 0));
            screen.Wait(1);
            // Finds the text block bound to the named LanguageCommand. First throws if no such
            // command is shown.
            var text = screen.All().OfType<System.Windows.Controls.TextBlock>().First(t => t.DataContext is Calbelia.Harmony.Web.Data.Web.LanguageCommand c && c.Name == command);
            screen.Drag(text, screen.Named<FrameworkElement>("dragDropTarget"));
            screen.Click("Save");
            // The page passed in is the one that must have closed, so the save is known to have
            // finished before the mock is read.
            Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows(page)), "errors: " + string.Join("\n", screen.Errors));
        }

        [Fact]
        public void TheButtonGuidesSoftButtonsAreSavedAndItsHardButtonsRestoreTheDefaults()
        {
            using (var screen = ButtonsTab("guideuser"))
            {
                screen.Pick("ScreenOptionsModeSelector", i => Names(i, Tv));
                screen.Click("ChangeScreenOptions");
                screen.View("CustomizeSoftButtonsView");
                DraggedOnAndSaved(screen, "Guide", "CustomizeSoftButtonsView");
                // Single fails unless exactly one soft button was saved, and that button must
                // carry the dropped command's text.
                Assert.Equal("Guide", TvSoftButtons().Single().TextOnRemote);

                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
                screen.View("ButtonsControl");
                screen.Pick("ButtonsModeSelectorMolson", i => Names(i, Tv));
                screen.Click("ChangeButtonsMolson");
                screen.View("DeviceModeHardButtonsView");
                Assert.True(screen.Until(() => screen.Named<System.Windows.Controls.ListBox>("Commands").Items.Count > 0));
                // The Yes inside RestoreDefaultConfirmControl confirms the restore;
                // RestoreDefaults alone only asks.
                screen.Click("RestoreDefaults");
                screen.Click("YesButton", screen.Named<FrameworkElement>("RestoreDefaultConfirmControl"));
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("DeviceModeHardButtonsView")), "errors: " + string.Join("\n", screen.Errors));
                // Restoring the defaults on the hard buttons page has cleared the soft button
                // saved above, so the device's map now holds none.
                Assert.Empty(TvSoftButtons());
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheOneTouchHomeScreensSetUpActivitiesAreSavedInTheOrderDraggedAndUnderTheNameGiven()
        {
            using (var screen = ButtonsTab("guideuser"))
            {
                screen.Pick("ScreenOptionsModeSelector", i => Names(i, "OneTouchHomeScreenText"));
                screen.Click("ChangeScreenOptions");
                var page = screen.View("ActivityReorderingView");
                // Looks up an activity's name text block. Single fails while the list is not yet
                // shown, which is why the count of two is awaited first.
                Func<string, FrameworkElement> item = name => screen.All().OfType<System.Windows.Controls.TextBlock>().Single(t => t.Name == "ActivityName" && t.Text == name);
                Assert.True(screen.Until(() => screen.All().OfType<System.Windows.Controls.TextBlock>().Count(t => t.Name == "ActivityName") == 2));
                // Dragging Listen to Music onto Watch Tv moves it ahead of Watch Tv, the order
                // later read back through ActivityOrder.
                screen.Drag(item("Listen to Music"), item("Watch Tv"));
                screen.Pick("favListBox", a => ((Calbelia.Harmony.Web.Data.Web.Activity)a).Name == "Listen to Music", page);
                // The new name applies to the activity picked in favListBox just before.
                screen.Type("ActivityNameTextBox", "Evening music", page);
                screen.Click("Save", page);
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("ActivityReorderingView")), "errors: " + string.Join("\n", screen.Errors));
                // Sorted by ActivityOrder, the activities saved under 632 are the renamed one
                // first and then Watch Tv, so both the order and the name were saved.
                Assert.Equal(new[] { "Evening music", "Watch Tv" }, Platform.GetActivities(632).OrderBy(a => a.ActivityOrder).Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AHarmony800sAreaGivesItsListAndTheScreenOptionsSoftButtonsAreSaved()
        {
            using (var screen = ButtonsTab("h800user"))
            {
                // Reads the captions the device selector lists for the area currently picked. It
                // is called after every pick because the list changes with the area.
                Func<string[]> listed = () => screen.Named<System.Windows.Controls.ComboBox>("SelectButtonsModePromptRavenswood").Items.Cast<ButtonCustomizationSelectionItem>().Select(i => i.Caption).ToArray();
                screen.Pick("Ravenswood_ScreenOptionsModeSelector", i => Names(i, "FrontButtonsText"));
                Assert.Equal(new[] { "DevicesSeparatorText", Tv, CdChanger }, listed());
                screen.Pick("Ravenswood_ScreenOptionsModeSelector", i => Names(i, "ScreenOptionsText"));
                // Screen options list OneTouchHomeScreenText ahead of the same separator and
                // devices that the front buttons list.
                Assert.Equal(new[] { "OneTouchHomeScreenText", "DevicesSeparatorText", Tv, CdChanger }, listed());
                // no device takes the slide-out keyboard yet: its area lists none and its Change is off
                screen.Pick("Ravenswood_ScreenOptionsModeSelector", i => Names(i, "SlideOutKeyBoardText"));
                Assert.Empty(listed());
                // With nothing to list, the area's Change button stays disabled.
                Assert.False(screen.Named<System.Windows.Controls.Button>("ChangeButtonsRavenswood").IsEnabled);
                // Screen options is picked again so that the TV can be chosen for the soft button
                // page.
                screen.Pick("Ravenswood_ScreenOptionsModeSelector", i => Names(i, "ScreenOptionsText"));

                screen.Pick("SelectButtonsModePromptRavenswood", i => Names(i, Tv));
                screen.Click("ChangeButtonsRavenswood");
                screen.View("InlineLCDButtonCustomizationView");
                // The inline LCD page saves through the same drag and Save steps as the soft
                // buttons page, and the result lands on the same device map.
                DraggedOnAndSaved(screen, "Exit", "InlineLCDButtonCustomizationView");
                Assert.Equal("Exit", TvSoftButtons().Single().TextOnRemote);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnActivityPickedForAModeButtonIsSavedAsTheAccountsActivityModeMapping()
        {
            using (var screen = ButtonsTab("Pat.Rivers@mail.example"))
            {
                screen.Click("ActivityCustomizeButton");
                screen.View("ActivityModeMapView");
                screen.Wait(1);
                // LeftClick on the DVD mode button opens the activity popup, and picking Watch Tv
                // from ActivityList must close it.
                screen.LeftClick(screen.Named<FrameworkElement>("ModeDVDButton"));
                screen.Pick("ActivityList", a => ((Calbelia.Harmony.Web.Data.Web.Activity)a).Name == "Watch Tv");
                Assert.True(screen.Until(() => !screen.Shows("ActivityMappingPopup")));
                Assert.Equal("Watch Tv", screen.Text("ModeDVDActivity"));
                // Only the DVD mode shows the chosen activity; the TV mode's text stays empty.
                Assert.Equal("", screen.Text("ModeTVActivity"));
                screen.Click("Save");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("ActivityModeMapView")), "errors: " + string.Join("\n", screen.Errors));

                // Single fails unless exactly one activity mode mapping is saved under 32, and
                // that mapping must hold the DVD mode and activity id 5.
                var saved = Platform.UserActivityModeMappings[32].Single();
                Assert.Equal(Map.DeviceModeType.ModeDVD, saved.Mode);
                Assert.Equal(5L, Convert.ToInt64(saved.ActivityId.Value));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void EnterAddsAFavouriteChannelAndALabelAlreadyListedRefusesAddAndOk()
        {
            using (var screen = Screen.SignedInOnTheDashboard("h650user"))
            {
                // Shared steps from ButtonScreenTests open the favourite channels page and then
                // its add channels page.
                ButtonScreenTests.FavoriteChannels(screen, "ManageFavoriteChannelTitle");
                ButtonScreenTests.AddChannels(screen);

                screen.Type("ChannelNumber", "12");
                // Enter in the number box adds channel 12 without clicking Add.
                screen.Press(screen.Named<System.Windows.Controls.TextBox>("ChannelNumber"), System.Windows.Input.Key.Enter);
                screen.Type("ChannelNumber", "34");
                // A label equal to the channel already listed turns both Add and OK off for as
                // long as it stays.
                screen.Type("ChannelLabel", "12");
                Assert.False(screen.Named<System.Windows.Controls.Button>("AddButton").IsEnabled);
                Assert.False(screen.Named<System.Windows.Controls.Button>("OkButton").IsEnabled);
                screen.Type("ChannelLabel", "");
                // Clearing the label turns adding back on, and Enter then adds channel 34.
                screen.Press(screen.Named<System.Windows.Controls.TextBox>("ChannelNumber"), System.Windows.Input.Key.Enter);
                screen.Click("OkButton");
                Assert.True(screen.Until(() => screen.Shows("FavoriteChannelsView") && !screen.Shows("AddFavoriteChannelsView")));
                screen.Click("Save");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("FavoriteChannelsView")), "errors: " + string.Join("\n", screen.Errors));

                // Collects the channel numbers of the channel actions among device 120's soft
                // buttons; other action types are left out.
                var saved = ((Map.DeviceButtonMap)Platform.ButtonMapOf(new Map.DeviceId { Value = 120L }, false)).Buttons.OfType<Map.SoftRemoteButton>()
                    .Select(b => b.ButtonAction).OfType<Map.ButtonChannelAction>().Select(a => a.ChannelNumber);
                // Sorted before comparing, so the order in which the two channels were saved is
                // not checked.
                Assert.Equal(new[] { "12", "34" }, saved.OrderBy(c => c));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheSlideOutKeyboardsConfirmationCancelledReturnsToTheDashboard()
        {
            using (var screen = Screen.SignedInOnTheDashboard("h800user"))
            {
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Device);
                screen.View("DevicesControl");
                screen.Pick("DevicesListBox", d => ((Calbelia.Harmony.Web.Data.Web.Device)d).Name == Tv);
                screen.Click("DeviceDongleLink");
                screen.View("SlideOutKeyboardConfirmationView");
                // Cancel is pressed only after the page has shown SlideOutTextNoCurrentDongle.
                Assert.True(screen.Until(() => screen.Text("SlideOutText") == "SlideOutTextNoCurrentDongle"));
                screen.Click("CancelButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("SlideOutKeyboardConfirmationView")), "errors: " + string.Join("\n", screen.Errors));
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The keyboard's receiver hooked up to the CD changer, back on the dashboard (the activities'
        /// introduction's Previous, the gallery's remote): the slide-out keyboard area lists the CD changer, whose
        /// keypad key given a command (dropped on it) is saved on its map.</summary>
        [Fact]
        public void TheSlideOutKeyboardsDeviceListedHasAKeypadKeyGivenACommandSavedOnItsMap()
        {
            using (var screen = HomeControlScreenTests.KeyboardHookedUpToTheCdChanger())
            {
                // Starts where HomeControlScreenTests.KeyboardHookedUpToTheCdChanger ends, on the
                // activities introduction. Previous and then the gallery's RemoteButton lead back
                // to the dashboard.
                screen.Click("PART_Previous", screen.View("IntroToActivitiesView"));
                screen.Click("RemoteButton", screen.View("RemoteGalleryView", 30));
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
                screen.View("ButtonsControl");
                screen.Pick("Ravenswood_ScreenOptionsModeSelector", i => Names(i, "SlideOutKeyBoardText"));
                // With the receiver hooked up, the slide-out keyboard area now lists the CD
                // changer alone, where the Harmony 800 test found it empty.
                Assert.Equal(new[] { CdChanger }, screen.Named<System.Windows.Controls.ComboBox>("SelectButtonsModePromptRavenswood").Items.Cast<ButtonCustomizationSelectionItem>().Select(i => i.Caption));
                screen.Click("ChangeButtonsRavenswood");
                screen.View("SlideOutKeypadCustomizationView");
                // key and play look the controls up afresh on each call, because the keypad and
                // the command list appear later; Until waits for both.
                Func<System.Windows.Controls.ContentControl> key = () => screen.All().OfType<System.Windows.Controls.ContentControl>().FirstOrDefault(c => c.DataContext is Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data.KeypadButton);
                Func<System.Windows.Controls.TextBlock> play = () => screen.All().OfType<System.Windows.Controls.TextBlock>().FirstOrDefault(t => t.DataContext is Calbelia.Harmony.Web.Data.Web.LanguageCommand c && c.Name == "Play");
                Assert.True(screen.Until(() => key() != null && play() != null));
                screen.Drag(play(), key());
                // No Save is clicked: the drop alone must have written a single keypad button to
                // the map of CDCHANGER_USERDEVICE_ID.
                var saved = ((Map.DeviceButtonMap)Platform.ButtonMapOf(new Map.DeviceId { Value = MockDataModel.CDCHANGER_USERDEVICE_ID }, false)).Buttons.OfType<Map.SlideOutKeypadButton>().Single();
                // With as and ?., an action that is not a command compares null with Play, so the
                // check fails instead of throwing.
                Assert.Equal("Play", (saved.ButtonAction as Map.ButtonCommandAction)?.CommandName);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACancelledModeMapLeavesTheModeButtonsAsTheyWere()
        {
            using (var screen = ButtonsTab("h350user"))
            {
                screen.Pick("ButtonsModeSelectorHarmony300", i => Names(i, CdChanger));
                screen.Click("ChangeButtonsHarmony300");
                Assert.True(screen.Until(() => Open(screen, "ModeMapPopupControl")));
                screen.Click("AssignNowButton");
                screen.View("DeviceModeMapView");
                Assert.True(screen.Until(() => screen.Named<System.Windows.Controls.ComboBox>("DVDDropDownShort").SelectedItem != null));
                // The CD changer is picked but never saved; the cancel below must discard it.
                screen.Pick("DVDDropDownShort", d => ((Calbelia.Harmony.Web.Data.Web.Device)d).Name == CdChanger);
                screen.Click("CancelButton");
                // Cancelling first asks for confirmation, and PART_ConfirmButton inside
                // CancelConfirmControl accepts the cancel.
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("DeviceModeMapView")), "errors: " + string.Join("\n", screen.Errors));

                // The DVD short press still reads 114, not the 110 that the saved mode map gave in
                // the first test.
                Assert.Equal(114L, Convert.ToInt64(SavedMode(Map.DeviceModeType.ModeDVD).ShortPressActionDeviceId.Value));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
