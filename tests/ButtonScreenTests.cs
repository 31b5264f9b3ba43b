/*
 * End-to-end UI tests that drive the whole program through the Screen helper. Each test signs in
 * on the mock platform, opens a dashboard tab, and clicks, drags and types on named elements. It
 * waits with Until for views to appear or close, then reads the saved button map back from the
 * mock data model and checks that the screen collected no errors. The static helpers open the
 * Buttons tab and a device's hard buttons, find command items and remote buttons by their data
 * context, and turn the platform's map into the commands and channel numbers asserted on. Wait
 * pauses give lists and drop targets time to settle before input. The class is in the Start
 * collection, so its tests never run in parallel with others in that collection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Xunit;
using Map = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using LanguageCommand = Calbelia.Harmony.Web.Data.Web.LanguageCommand;
using SoftRemoteButton = Calbelia.Harmony.Web.Data.Web.SoftRemoteButton;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The remote's buttons mapped from the start, on the mock platform: from the dashboard's Buttons tab,
    /// commands dropped on the remote's buttons and its screen, sequences and favourite channels, each saved and
    /// read back from the mock platform.</summary>
    [Collection("Start")]
    public class ButtonScreenTests
    {
        /// <summary>
        /// The caption of the device whose buttons and favourites the tests change. Selector items
        /// and saved maps are matched by this name.
        /// </summary>
        const string Tv = "Sony KdL-45DC23";

        /// <summary>
        /// The expression-bodied property resolves on every access, so it follows whatever locator
        /// the running program has set.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>The dashboard's Buttons tab, from the start: the gallery's remote, then the tab.</summary>
        static Screen ButtonsTab()
        {
            var screen = new Screen();
            // The first view is given an explicit, longer wait than the views after it.
            screen.View("RemoteGalleryView", 40);
            screen.Click("RemoteButton");
            // The home control appearing marks the dashboard as loaded. On failure the message
            // lists the errors the screen collected.
            Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30), "no home control; errors: " + string.Join("\n", screen.Errors));
            // The tab is picked by its menu item's name, not its position.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
            screen.View("ButtonsControl");
            return screen;
        }

        /// <summary>The device's hard buttons opened from the Buttons tab, its commands and the remote's buttons listed.</summary>
        static void HardButtons(Screen screen)
        {
            // The device is picked in the selector by its caption, and the change button then
            // opens its hard buttons view.
            screen.Pick("ButtonsModeSelectorHarmony300", i => Names(i, Tv));
            screen.Click("ChangeButtonsHarmony300");
            screen.View("HardButtonsView");
            // Both the remote's buttons and the device's commands must be listed before a drag.
            // The extra second lets the view settle.
            Assert.True(screen.Until(() => screen.Named<ListBox>("listBoxRemote").Items.Count > 0 && screen.Named<ListBox>("Commands").Items.Count > 0));
            screen.Wait(1);
        }

        /// <summary>
        /// Both checks are needed: the dashboard must show, and the page just left must be gone.
        /// </summary>
        static bool BackOnTheDashboard(Screen screen, string from)
            => screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows(from));

        static bool Names(object item, string name) => ((ButtonCustomizationSelectionItem)item).Caption == name;

        /// <summary>
        /// A command is found as a text block whose data context is the command of that name. First
        /// throws if none is on screen.
        /// </summary>
        static FrameworkElement CommandItem(Screen screen, string name)
            => screen.All().OfType<TextBlock>().First(t => t.DataContext is LanguageCommand && ((LanguageCommand)t.DataContext).Name == name);

        /// <summary>
        /// List box items are skipped, so the match is the button's own content control bound to
        /// the UIButton with that path key.
        /// </summary>
        static FrameworkElement RemoteButton(Screen screen, string key)
            => screen.All().OfType<ContentControl>().First(c => !(c is ListBoxItem) && c.DataContext is UIButton && ((UIButton)c.DataContext).PathKey == key);

        /// <summary>The map of the signed-in account's device of that name, as the mock platform holds it.</summary>
        static Map.DeviceButtonMap SavedMap(string deviceName)
            => (Map.DeviceButtonMap)Platform.ButtonMapOf(new Map.DeviceId { Value = Platform.SignedInAccount.Devices.First(d => d.Name == deviceName).Id.Value }, false);

        /// <summary>
        /// Single throws unless exactly one hard button has the key, and the cast expects a command
        /// action on it.
        /// </summary>
        static string CommandOn(Map.DeviceButtonMap map, string key)
            => ((Map.ButtonCommandAction)map.Buttons.OfType<Map.HardRemoteButton>().Single(b => b.ButtonKey == key).ButtonAction).CommandName;

        /// <summary>The Buttons tab of pairinguser's hub: the button guide, with a link for each of its two paired remotes.</summary>
        static FrameworkElement ButtonGuide(Screen screen)
        {
            // Used for an account whose hub has two remotes paired. The Buttons tab then shows the
            // guide, and the wait lasts until both remote links are present.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
            var guide = screen.View("ButtonsGuideControl");
            Assert.True(screen.Until(() => screen.All().OfType<HyperlinkButton>().Count(l => l.Name == "RemoteLink") == 2));
            return guide;
        }

        [Fact]
        public void TheButtonGuideShowsEachPairedRemotesNameAndPicture()
        {
            using (var screen = Screen.SignedInOnTheDashboard("pairinguser"))
            {
                ButtonGuide(screen);
                Assert.Equal(new[] { "78 Harmony 300", "101 Harmony Keyboard" },
                    screen.All().OfType<HyperlinkButton>().Where(l => l.Name == "RemoteLink").Select(l => ((Data.Web.Remote)l.Tag).SkinId + " " + l.Content));
                // Each image button's picture path follows its remote's skin id, as the expected
                // paths show.
                Assert.Equal(new[] { "78 /assets/Images/78.png", "101 /assets/Images/101.png" }, screen.All().OfType<Button>().Where(b => b.Name == "RemoteImageButton")
                    .Select(b => ((Data.Web.Remote)b.Tag).SkinId + " " + ((System.Windows.Media.Imaging.BitmapImage)((Image)b.Content).Source).UriSource.AbsolutePath));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheHarmony300sLinkInTheButtonGuideOpensItsButtons()
        {
            using (var screen = Screen.SignedInOnTheDashboard("pairinguser"))
            {
                ButtonGuide(screen);
                // The link is picked by its text. The buttons control must replace the guide, and
                // GlobalState's current remote must be the one clicked.
                screen.Click(screen.All().OfType<HyperlinkButton>().Single(l => l.Name == "RemoteLink" && (string)l.Content == "Harmony 300"));
                Assert.True(screen.Until(() => screen.Shows("ButtonsControl") && !screen.Shows("ButtonsGuideControl")), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(78, MartiniWeb.Common.State.GlobalState.CurrentRemote.SkinId);
                // its buttons are given to the hub's entertainment devices, the TV among them
                Assert.Contains(screen.Named<ItemsControl>("ButtonsModeSelectorHarmony300").Items, i => Names(i, Tv));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheButtonGuideOfAHubWithSeveralRemotesPairedAsksToAddTheKeyboardPickedAndItsOkClosesIt()
        {
            using (var screen = Screen.SignedInOnTheDashboard("pairinguser"))
            {
                var guide = ButtonGuide(screen);
                // Clicking the link of the remote with skin id 101 opens a confirmation popup
                // inside the guide instead of navigating.
                screen.Click(screen.All().OfType<HyperlinkButton>().Single(l => l.Name == "RemoteLink" && ((Data.Web.Remote)l.Tag).SkinId == 101));
                Assert.True(screen.Named<Library.Core.Controls.PopupConfirmationControl>("AddKeyboardAlertPopup", guide).IsConfirmationDialogOpen);
                screen.Click("OkAddKeyboardAlertButton", guide);
                Assert.False(screen.Named<Library.Core.Controls.PopupConfirmationControl>("AddKeyboardAlertPopup", guide).IsConfirmationDialogOpen);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TwoHardButtonsGivenADevicesCommandsAreSavedOnTheDevicesMap()
        {
            using (var screen = ButtonsTab())
            {
                HardButtons(screen);

                // Stop goes onto Play and Play onto Pause, so the saved map must hold both changed
                // buttons, not just the last drag.
                screen.Drag(CommandItem(screen, "Stop"), RemoteButton(screen, "Play"));
                screen.Drag(CommandItem(screen, "Play"), RemoteButton(screen, "Pause"));
                // Ok saves and closes the view; the map is read only once the dashboard is back.
                screen.Click("Ok");
                Assert.True(BackOnTheDashboard(screen, "HardButtonsView"), "errors: " + string.Join("\n", screen.Errors));

                var map = SavedMap(Tv);
                Assert.Equal("Stop", CommandOn(map, "Play"));
                Assert.Equal("Play", CommandOn(map, "Pause"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void CommandsDroppedOnTheScreensButtonsOneDeletedAreSavedAsTheDevicesSoftButtons()
        {
            using (var screen = ButtonsTab())
            {
                // Screen options have their own selector and change button, picked for the same
                // device.
                screen.Pick("ScreenOptionsModeSelector", i => Names(i, Tv));
                screen.Click("ChangeScreenOptions");
                screen.View("InlineLCDButtonCustomizationView");
                Assert.True(screen.Until(() => screen.Named<ListBox>("Commands").Items.Count > 0));
                screen.Wait(1);

                // Both commands are dropped on the same target and are listed in the order they
                // were dropped.
                screen.Drag(CommandItem(screen, "Guide"), screen.Named<FrameworkElement>("dragDropTarget"));
                screen.Drag(CommandItem(screen, "Exit"), screen.Named<FrameworkElement>("dragDropTarget"));
                var soft = screen.Named<ListBox>("favListBox");
                Assert.Equal(new[] { "Guide", "Exit" }, soft.Items.Cast<SoftRemoteButton>().Select(b => b.TextOnRemote));
                // The delete button inside the first item's container is clicked, then the confirm
                // button of the delete confirmation.
                screen.Click("SoftButtonDelete", soft.ItemContainerGenerator.ContainerFromIndex(0));
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("DeleteButtonConfirmControl"));
                // Only Exit is left, now the first item.
                Assert.Equal("Exit", screen.Text("TextOnRemote", soft));
                screen.Click("Save");
                Assert.True(BackOnTheDashboard(screen, "InlineLCDButtonCustomizationView"), "errors: " + string.Join("\n", screen.Errors));

                // Single: Exit is the only soft button on the device's saved map, and both its
                // label and its command are Exit.
                var saved = SavedMap(Tv).Buttons.OfType<Map.SoftRemoteButton>().Single();
                Assert.Equal("Exit", saved.TextOnRemote);
                Assert.Equal("Exit", ((Map.ButtonCommandAction)saved.ButtonAction).CommandName);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ACancelledMappingLeavesTheDevicesMapAsItWas()
        {
            using (var screen = ButtonsTab())
            {
                HardButtons(screen);

                screen.Drag(CommandItem(screen, "Stop"), RemoteButton(screen, "Play"));
                screen.Click("Cancel");
                // Cancel asks for confirmation. Once it is confirmed, the drag must not have
                // reached the platform, so Play still carries the Play command.
                screen.Click("PART_ConfirmButton", screen.Named<FrameworkElement>("CancelConfirmControl"));
                Assert.True(BackOnTheDashboard(screen, "HardButtonsView"), "errors: " + string.Join("\n", screen.Errors));

                Assert.Equal("Play", CommandOn(SavedMap(Tv), "Play"));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void RestoringTheDefaultsPutsBackTheButtonsOfASavedMapping()
        {
            using (var screen = ButtonsTab())
            {
                HardButtons(screen);
                screen.Drag(CommandItem(screen, "Stop"), RemoteButton(screen, "Play"));
                screen.Click("Ok");
                Assert.True(BackOnTheDashboard(screen, "HardButtonsView"));
                // The first pass saves Stop on Play, so there is a change for the restore to undo.
                Assert.Equal("Stop", CommandOn(SavedMap(Tv), "Play"));

                // The Buttons tab is picked again and the same device's hard buttons are reopened.
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
                screen.View("ButtonsControl");
                HardButtons(screen);
                screen.Click("RestoreDefaults");
                // Restore defaults is confirmed with Yes and closes the view; Play then carries
                // the Play command again.
                screen.Click("YesButton", screen.Named<FrameworkElement>("RestoreDefaultConfirmControl"));
                Assert.True(BackOnTheDashboard(screen, "HardButtonsView"), "errors: " + string.Join("\n", screen.Errors));

                Assert.Equal("Play", CommandOn(SavedMap(Tv), "Play"));
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The TV's favourite channels opened from the Favorites tab, which shows it picked: its setup link the
        /// first time, its manage link once it has some.</summary>
        internal static void FavoriteChannels(Screen screen, string link)
        {
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Favorites);
            screen.View("FavoritesControl");
            // The link that opens the channels differs with the device's state, so the caller
            // names it.
            screen.Click(link);
            screen.View("FavoriteChannelsView");
            // The half-second pause lets the page load before the caller reads or clicks on it.
            screen.Wait(0.5);
        }

        /// <summary>The favourites link beside the device selector opens the favourite channels page, whose Save keeps
        /// the channels added there and whose Cancel keeps the saved ones; the tab opens with the TV shown picked, its
        /// channels listed, and the link lists them.</summary>
        [Fact]
        public void ChannelsAddedThroughTheFavouritesLinkAreSavedAndListedOnTheFavoritesTab()
        {
            using (var screen = ScreenRemoteDashboard())
            {
                FavoriteChannels(screen, "TempletonFavoritesLink");
                AddChannels(screen);
                // 7 goes in with the add button. 9 is only typed and then OK is clicked, so OK
                // also adds a number still in the box.
                screen.Type("ChannelNumber", "7");
                screen.Click("AddButton");
                screen.Type("ChannelNumber", "9");
                screen.Click("OkButton");
                Assert.True(BackOnTheChannels(screen), "errors: " + string.Join("\n", screen.Errors));
                screen.Click("Save");
                Assert.True(BackOnTheDashboard(screen, "FavoriteChannelsView"), "errors: " + string.Join("\n", screen.Errors));
                // SavedChannels counts only favourite channel buttons with a channel action, so
                // the commands entry is not among them.
                Assert.Equal(new[] { "7", "9" }, SavedChannels());

                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Favorites);
                // The tab reopens with the device still chosen in its selector. Its list shows the
                // commands entry before the two channels.
                Assert.True(Names(screen.Named<ComboBox>("DeviceModeSelectorHarmony300", screen.View("FavoritesControl")).SelectedItem, Tv));
                var tab = screen.View("MolsonSetupNoDbFavoriteChannelUserControl");
                Assert.True(screen.Until(() => screen.Named<ListBox>("favListBox", tab).Items.Cast<SoftRemoteButton>().Select(c => c.TextOnRemote).SequenceEqual(new[] { "CommandsTextOnRemote", "7", "9" })));

                screen.Click("TempletonFavoritesLink", screen.View("FavoritesControl"));
                var channels = screen.Named<ListBox>("favListBox", screen.View("FavoriteChannelsView"));
                Assert.True(screen.Until(() => channels.Items.Cast<SoftRemoteButton>().Select(c => c.TextOnRemote).SequenceEqual(new[] { "CommandsTextOnRemote", "7", "9" })));
                // The item at index 1, channel 7, is deleted, and then the page is cancelled. Both
                // channels stay saved.
                screen.Click("DeleteChannel", channels.ItemContainerGenerator.ContainerFromIndex(1));
                screen.Click("Cancel");
                Assert.True(BackOnTheDashboard(screen, "FavoriteChannelsView"), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "7", "9" }, SavedChannels());
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>Right after signing in, the TV shown picked with no favourite channels yet, the favourites link opens
        /// the page with none listed, and its Cancel returns to the dashboard.</summary>
        [Fact]
        public void TheFavouritesLinkRightAfterSigningInOpensThePageWithNoChannels()
        {
            using (var screen = ScreenRemoteDashboard())
            {
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Favorites);
                screen.Click("TempletonFavoritesLink", screen.View("FavoritesControl"));
                screen.Wait(0.5);
                // The favourite channels view is given a longer wait. Its list must be empty,
                // since the device has no favourites yet.
                Assert.Empty(screen.Named<ListBox>("favListBox", screen.View("FavoriteChannelsView", 30)).Items);
                screen.Click("Cancel");
                Assert.True(BackOnTheDashboard(screen, "FavoriteChannelsView"), "errors: " + string.Join("\n", screen.Errors));
                Assert.Empty(screen.Errors);
            }
        }

        static string[] SavedChannels()
            => SavedMap(Tv).Buttons.OfType<Map.SoftRemoteButton>().Where(b => b.MenuItem.MenuName == "FavoriteChannels")
                .Select(b => b.ButtonAction).OfType<Map.ButtonChannelAction>().Select(a => a.ChannelNumber).ToArray();

        /// <summary>Signed in as the Harmony 650 user, whose remote has a screen: its favourite channels are the
        /// device's soft buttons.</summary>
        static Screen ScreenRemoteDashboard() => Screen.SignedInOnTheDashboard("h650user");

        internal static void AddChannels(Screen screen)
        {
            // Opens the add page from the channels list and pauses a second before the caller
            // types.
            screen.Click("AddChannels");
            screen.View("AddFavoriteChannelsView");
            screen.Wait(1);
        }

        static bool BackOnTheChannels(Screen screen)
            => screen.Until(() => screen.Shows("FavoriteChannelsView") && !screen.Shows("AddFavoriteChannelsView"));

        [Fact]
        public void TwoFavouriteChannelsAddedAndOneRemovedAreSavedOnTheDevicesMapAnEmptyNumberRefused()
        {
            using (var screen = ScreenRemoteDashboard())
            {
                FavoriteChannels(screen, "ManageFavoriteChannelTitle");
                AddChannels(screen);

                screen.Type("ChannelNumber", "12");
                screen.Click("AddButton");
                // An empty number leaves the add button disabled, so a blank channel can't be
                // added.
                screen.Type("ChannelNumber", "");
                Assert.False(screen.Named<Button>("AddButton").IsEnabled);
                screen.Type("ChannelNumber", "34");
                screen.Click("AddButton");
                screen.Click("OkButton");
                Assert.True(BackOnTheChannels(screen), "errors: " + string.Join("\n", screen.Errors));
                screen.Click("Save");
                Assert.True(BackOnTheDashboard(screen, "FavoriteChannelsView"), "errors: " + string.Join("\n", screen.Errors));
                // The test does not fix the saved order, so the numbers are sorted before
                // comparing.
                Assert.Equal(new[] { "12", "34" }, SavedChannels().OrderBy(c => c));

                FavoriteChannels(screen, "MolsonManageFavoriteChannelTitle");
                var channels = screen.Named<ListBox>("favListBox");
                // Channel 12 is found by its label, not its position, before its row's delete
                // button is clicked.
                int twelve = channels.Items.Cast<SoftRemoteButton>().ToList().FindIndex(c => c.TextOnRemote == "12");
                screen.Click("DeleteChannel", channels.ItemContainerGenerator.ContainerFromIndex(twelve));
                screen.Click("Save");
                Assert.True(BackOnTheDashboard(screen, "FavoriteChannelsView"), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "34" }, SavedChannels());
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ChannelsAddedToListedOnesFollowThemWithoutASecondCommandsEntryAndAListedLabelIsRefused()
        {
            using (var screen = ScreenRemoteDashboard())
            {
                FavoriteChannels(screen, "ManageFavoriteChannelTitle");
                AddChannels(screen);
                screen.Type("ChannelNumber", "12");
                // 12 is only typed, and OK adds it without the add button.
                screen.Click("OkButton");
                Assert.True(BackOnTheChannels(screen));

                AddChannels(screen);
                screen.Type("ChannelNumber", "12");
                // Adding 12 again on a second visit is refused: the label-exists error is shown
                // and the add button goes off.
                screen.Click("AddButton");
                Assert.Equal("ChannelNameExist", screen.Named<Library.Common.Controls.EditFavChannelControl>("editFavChannel").ChannelLabelError);
                Assert.False(screen.Named<Button>("AddButton").IsEnabled);
                screen.Type("ChannelNumber", "34");
                screen.Click("AddButton");
                screen.Click("OkButton");
                Assert.True(BackOnTheChannels(screen));

                var channels = screen.Named<ListBox>("favListBox").Items.Cast<SoftRemoteButton>().Select(c => c.TextOnRemote);
                // The commands entry appears once, ahead of both batches, even though the add page
                // was opened twice.
                Assert.Equal(new[] { "CommandsTextOnRemote", "12", "34" }, channels);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
