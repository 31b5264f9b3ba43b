/*
 * End-to-end tests that drive the dashboard through the Screen helper. Each opens the gallery
 * view, clicks the remote and waits for the home control, then switches tabs, picks list items,
 * types and clicks by element name. Changes are checked against the MockDataModel held by the
 * service locator, the platform's copy of the signed-in account, and not only against what the
 * screen shows. Every test disposes its screen with using, and most assert that the screen
 * collected no errors.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard from the start, on the mock platform: the remote chosen in the gallery, its tabs,
    /// a device renamed and removed, an activity removed, each change read back from the mock platform.</summary>
    [Collection("Start")]
    public class DashboardScreenTests
    {
        /// <summary>
        /// The property is evaluated on each access, so it always reads from the locator's current
        /// instance.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>
        /// Names in the platform's order, as an array for sequence comparison.
        /// </summary>
        static string[] PlatformDevices => Platform.SignedInAccount.Devices.Select(d => d.Name).ToArray();

        /// <summary>The gallery's remote button clicked: the dashboard on its home control.</summary>
        static Screen Dashboard()
        {
            var screen = new Screen();
            screen.View("RemoteGalleryView", 40);
            screen.Click("RemoteButton");
            // If the home control never shows, the failure message lists the errors the screen
            // collected.
            Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30), "no home control; errors: " + string.Join("\n", screen.Errors));
            return screen;
        }

        static void Tab(Screen screen, DashboardTabName tab)
        {
            // Picks the menu item whose tab name matches, then waits 0.5 before the caller looks
            // for the tab's content.
            screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == tab);
            screen.Wait(0.5);
        }

        static void PickDevice(Screen screen, string name)
        {
            Tab(screen, DashboardTabName.Device);
            // Selects the device by name in the devices tab, then requires the device user control
            // to be shown.
            screen.Pick("DevicesListBox", d => ((Data.Web.Device)d).Name == name);
            screen.View("Harmony300DevicesUserControl");
        }

        [Fact]
        public void TheRemoteChosenInTheGalleryOpensEachTabItsProductSupports()
        {
            using (var screen = Dashboard())
            {
                var tabs = screen.Named<ListBox>("MenuItemsListBox").Items.Cast<DashboardMenuItem>().ToList();
                // Seven tabs are expected in this fixed order, and each is expected to be
                // available.
                Assert.Equal(new[] { DashboardTabName.Home, DashboardTabName.Device, DashboardTabName.Activity, DashboardTabName.Buttons, DashboardTabName.Favorites, DashboardTabName.Settings, DashboardTabName.Upgrade },
                    tabs.Select(t => t.Name));
                Assert.All(tabs, t => Assert.True(t.IsAvailable));
                // Home is already open after Dashboard(), so the loop visits the rest and requires
                // each tab's view to show.
                foreach (var tab in tabs.Skip(1))
                {
                    Tab(screen, tab.Name);
                    screen.View(tab.Uri);
                }
                Assert.Equal("Harmony 300", GlobalState.Product.HarmonyModelName);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ADeviceRenamedOnTheDashboardIsRenamedOnThePlatformAfterAnEmptyAndADuplicateNameAreRefused()
        {
            using (var screen = Dashboard())
            {
                PickDevice(screen, "Sony KdL-45DC23");
                screen.Click("RenameDeviceLink");
                screen.View("RenameDeviceNameView");
                Assert.Equal("Sony KdL-45DC23", screen.Text("DeviceNameTextBox"));

                // A single space counts as empty. Next is disabled and the state text shows the
                // empty-name key.
                screen.Type("DeviceNameTextBox", " ");
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                Assert.Equal("NotEmptyText", screen.Text("NextButtonStateTextBlock"));
                screen.Type("DeviceNameTextBox", "Living Room TV");
                Assert.True(screen.Named<Button>("NextButton").IsEnabled);
                // The other device's name in lower case and with a trailing space is still refused
                // as a duplicate. Name matching therefore ignores case and surrounding spaces.
                screen.Type("DeviceNameTextBox", "sharp lcd46d64p5 ");
                Assert.False(screen.Named<Button>("NextButton").IsEnabled);
                Assert.Equal("ActivityNameShouldNotSameAsDeviceNameErrorMess", screen.Text("NextButtonStateTextBlock"));

                // A new name padded with spaces is accepted. The platform is expected to store it
                // trimmed, in the first device's position, and to mark the remote as needing a
                // sync.
                screen.Type("DeviceNameTextBox", " Living Room TV ");
                screen.Click("NextButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RenameDeviceNameView")), "not back on the dashboard");
                Assert.Equal(new[] { "Living Room TV", "Sharp LCD46D64P5" }, PlatformDevices);
                Assert.True(Platform.SignedInAccount.Remotes.Single().IsSyncRequired);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void BackOnTheDashboardAfterARenameAnOutcomeIsNavigatedOnce()
        {
            using (var screen = Dashboard())
            {
                // each dashboard view shown, the one left behind by the rename among them, tells its outcomes
                var outcomes = new System.Collections.Generic.List<string>();
                // The HashSet makes each DashBoardView instance subscribe only once, however many
                // times listen runs.
                var views = new System.Collections.Generic.HashSet<Library.WFM.Silverlight.Views.View>();
                Action listen = () =>
                {
                    foreach (var view in screen.All().OfType<Library.WFM.Silverlight.Views.View>().Where(v => v.GetType().Name == "DashBoardView" && views.Add(v)))
                        view.Navigated += (s, e) => outcomes.Add(e.Condition);
                };
                listen();
                PickDevice(screen, "Sony KdL-45DC23");
                screen.Click("RenameDeviceLink");
                screen.View("RenameDeviceNameView");
                screen.Type("DeviceNameTextBox", "Den TV");
                screen.Click("NextButton");
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RenameDeviceNameView")), "not back on the dashboard");
                // Listening again picks up any dashboard view created on the way back. Clearing
                // the list then drops the rename's own outcomes.
                listen();
                outcomes.Clear();

                Tab(screen, DashboardTabName.Activity);
                screen.Click("AddActivityButton");
                screen.View("IntroToActivitiesView");
                // Both the old and the new dashboard view are subscribed, so exactly one entry
                // here shows that the add-activity outcome was navigated once rather than once per
                // view.
                Assert.Equal(new[] { "addActivity" }, outcomes);
            }
        }

        [Fact]
        public void ADeviceRemovedOnTheDashboardIsGoneFromThePlatformAndTheListAndCancelKeepsIt()
        {
            using (var screen = Dashboard())
            {
                PickDevice(screen, "Sharp LCD46D64P5");
                // The popup is looked up before the delete link is clicked, and its Visibility is
                // then watched directly.
                var popup = screen.Named<FrameworkElement>("DeleteConfirmationPopupControl");
                screen.Click("DeleteDeviceLink");
                Assert.Equal(Visibility.Visible, popup.Visibility);
                screen.Click("CancelButton", popup);
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Collapsed), "the confirmation stays open");
                // After Cancel, both devices are still on the platform.
                Assert.Equal(new[] { "Sony KdL-45DC23", "Sharp LCD46D64P5" }, PlatformDevices);

                screen.Click("DeleteDeviceLink");
                screen.Click("DeleteButton", popup);
                // The platform losing the device and the popup closing are awaited together. The
                // list shrinking is awaited separately afterwards.
                Assert.True(screen.Until(() => PlatformDevices.Length == 1 && popup.Visibility == Visibility.Collapsed));
                Assert.Equal(new[] { "Sony KdL-45DC23" }, PlatformDevices);
                Assert.True(screen.Until(() => screen.Named<ListBox>("DevicesListBox").Items.Count == 1));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ADevicePickedInTheButtonsTabOpensItsButtonMapping()
        {
            using (var screen = Dashboard())
            {
                Tab(screen, DashboardTabName.Buttons);
                // The mode selector's items are read through dynamic and matched on Caption.
                screen.Pick("ButtonsModeSelectorHarmony300", i => ((dynamic)i).Caption == "Sharp LCD46D64P5");
                screen.Click("ChangeButtonsHarmony300");
                screen.View("HardButtonsView");
                // The selected device is expected in global state under the key exactly as written
                // here.
                Assert.Equal("Sharp LCD46D64P5", GlobalState.GetValue<Data.Web.Device>("temp/buttoncustomizationselecteditem").Name);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void EachChangeOfTheAccountsDevicesRebuildsTheButtonsTabsListsOnlyOnce()
        {
            using (var screen = Dashboard())
            {
                Tab(screen, DashboardTabName.Buttons);
                // The ButtonsControl's view model is reached through the user control and cast to
                // the base ViewModel to listen to PropertyChanged.
                var buttons = (Library.WFM.Silverlight.Views.ViewModel)((Library.WFM.Silverlight.UserControls.StatefulUserControl)screen.View("ButtonsControl")).ViewModel;
                // The wait lets the tab's first load finish before counting, so it is not counted
                // as a rebuild.
                screen.Wait(0.5);
                int rebuilds = 0;
                buttons.PropertyChanged += (s, e) => rebuilds += e.PropertyName == "ScreenOptionsChangeTargetList" ? 1 : 0;

                // the TV gone from the account and back: each change rebuilds the lists once, not once per earlier change
                var tv = GlobalState.Account.Devices.First(d => d.Name == "Sony KdL-45DC23");
                GlobalState.Account.Devices.Remove(tv);
                // One removal gives one rebuild, and the re-add brings the total to 2. Handlers
                // piling up per change would make the second count 3.
                Assert.Equal(1, rebuilds);
                GlobalState.Account.Devices.Add(tv);
                Assert.Equal(2, rebuilds);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnActivityRemovedOnTheDashboardIsGoneFromThePlatform()
        {
            using (var screen = Dashboard())
            {
                // The account id is converted to a long for the platform's queries.
                long account = Convert.ToInt64(GlobalState.Account.Id.Value);
                Tab(screen, DashboardTabName.Activity);
                screen.Pick("ActivitiesListBox", a => ((Data.Web.Activity)a).Name == "Watch Tv");
                screen.Click("DeleteActivityButton");
                // The platform's activity list is awaited until empty, and then its managed
                // activities are expected to be empty too.
                Assert.True(screen.Until(() => Platform.GetActivities(account).Count == 0), "the activity is still on the platform");
                Assert.Empty(Platform.GetManagedActivities(new Data.HarmonyPlatform.ActivityManager.AccountId { Value = account }));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
