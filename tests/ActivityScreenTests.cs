/*
 * Walks the activity set-up wizard from the dashboard's Activities tab on the mock platform, then
 * checks what the mock data model holds. The static helpers are shared with the other test
 * classes. ActivitiesTab opens the tab, NewActivity reaches the device selection, Next waits for a
 * view's guided Next and clicks it, Inputs walks the input pages to the confirmation, and
 * ThroughTheSyncToTheDashboard runs a sync back to the dashboard. Saved, DeviceOf and InputOf read
 * a saved activity and its roles back from the mock, so assertions compare platform ids and input
 * names rather than screen text.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Uad = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Activities set up from the start, on the mock platform: from the dashboard's Activities tab, the
    /// activity type, its devices, the device of a role, each device's input and a name, saved and read back from
    /// the mock platform.</summary>
    [Collection("Start")]
    public class ActivityScreenTests
    {
        /// <summary>
        /// Names as the mock account lists its devices; the Device helper matches them against
        /// Device.Name.
        /// </summary>
        const string Tv = "Sony KdL-45DC23", Receiver = "Sharp LCD46D64P5";

        /// <summary>
        /// Resolved from the service locator on every use, so each read sees the model registered
        /// at that moment.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>The activity of that name as the mock platform holds it for the signed-in account.</summary>
        static Uad.Activity Saved(string name) => Platform.GetActivities(Convert.ToInt64(GlobalState.Account.Id.Value)).SingleOrDefault(a => a.Name == name);

        /// <summary>
        /// Single throws unless exactly one role has exactly that runtime type; the GetType
        /// comparison does not match subclasses.
        /// </summary>
        static long DeviceOf(Uad.Activity activity, Type role) => Convert.ToInt64(activity.Roles.Single(r => r.GetType() == role).DeviceId.Value);

        /// <summary>
        /// Same lookup as DeviceOf, returning the role's selected input name instead of its device
        /// id.
        /// </summary>
        static string InputOf(Uad.Activity activity, Type role) => activity.Roles.Single(r => r.GetType() == role).SelectedInput.Name;

        /// <summary>The dashboard's Activities tab, from the start.</summary>
        internal static Screen ActivitiesTab()
        {
            // Each View waits for the named view before the next click, so the gallery, remote,
            // home control and manage link must be taken in this order.
            var screen = new Screen();
            screen.View("RemoteGalleryView", 40);
            screen.Click("RemoteButton");
            screen.View("HomeControl", 30);
            screen.Click("ManageActivitiesHyperlinkButton");
            screen.View("ActivityControl");
            return screen;
        }

        /// <summary>The guided control's Next on the view, once its template is in.</summary>
        internal static void Next(Screen screen, string view)
        {
            var shown = screen.View(view, 30);
            // The PART_Next lookup is scoped to the shown view, because several guided views may
            // each carry a PART_Next.
            Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", shown) != null));
            screen.Click("PART_Next", shown);
        }

        /// <summary>
        /// The item is cast to Device, so this only suits lists whose items are devices.
        /// </summary>
        internal static bool Device(object item, string name) => ((Device)item).Name == name;

        /// <summary>Add activity, the intro's Next, the type picked, Next: the device selection.</summary>
        internal static void NewActivity(Screen screen, ActivityType type)
        {
            screen.Click("AddActivityButton");
            Next(screen, "IntroToActivitiesView");
            screen.View("ActivityTypeSelectorView", 30);
            // Pick needs the type list filled, otherwise it would find no matching item.
            Assert.True(screen.Until(() => screen.Named<ListBox>("AvailableActivities").Items.Count > 0));
            screen.Pick("AvailableActivities", a => ((Activity)a).Type == type);
            screen.Click("NextButton");
            screen.View("AddActivtyDeviceSelectorUserControl", 30);
            Assert.True(screen.Until(() => screen.Named<ListBox>("DeviceSelector").Items.Count > 0));
        }

        /// <summary>The input picked on each input view, then the confirmation.</summary>
        internal static void Inputs(Screen screen, params string[] inputs)
        {
            Next(screen, "IntroToInputsView");
            // Each name picks an input on one device's input page, in the order the wizard shows
            // the devices. Next on SelectInputView then leads to the following page, and after the
            // last one to the confirmation.
            foreach (string input in inputs)
            {
                screen.View("SelectInputUserControl", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("InputOptions").Items.Count > 0));
                screen.Pick("InputOptions", i => ((SelectableItem<InputWithOptionalChannel>)i).Item.Name == input);
                Next(screen, "SelectInputView");
                screen.Wait(1);
            }
            screen.View("ActivitySettingsConfirmationView", 30);
            // The Finish command and the default name arrive after the confirmation shows.
            // Clicking Finish or typing a name before both are present would act on a page that is
            // not ready.
            Assert.True(screen.Until(() => screen.Named<Button>("FinishButton").Command != null && !string.IsNullOrEmpty(screen.Text("ActivityNameTextBox"))));
        }

        [Fact]
        public void AWatchTvActivityOfTheTelevisionAndTheReceiverWithTheirInputsAndANameIsSavedOnThePlatform()
        {
            using (var screen = ActivitiesTab())
            {
                NewActivity(screen, ActivityType.WatchTV);
                screen.PickAlso("DeviceSelector", d => Device(d, Tv));
                screen.PickAlso("DeviceSelector", d => Device(d, Receiver));
                Next(screen, "AddActivtyDeviceSelectorView");

                // both can set the volume: the receiver does
                screen.View("DeviceSelectorForActivityRoleView", 30);
                // The receiver picked in the role's device list becomes the activity's volume
                // device.
                screen.Pick("DeviceList", d => Device(d, Receiver));
                screen.Click("NextButton");
                Inputs(screen, "HDMI 2", "Video 1");
                screen.Type("ActivityNameTextBox", "Movie Night");
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);

                var saved = Saved("Movie Night");
                Assert.NotNull(saved);
                Assert.Equal(Uad.ActivityType.WatchTV, saved.Type);
                // The display role holds the television's mock id and the volume role holds the
                // mock's CDCHANGER id. The inputs follow the order Inputs picked them: HDMI 2 for
                // display, Video 1 for volume.
                Assert.Equal(MockDataModel.TV_USERDEVICE_ID, DeviceOf(saved, typeof(Uad.DisplayActivityRole)));
                Assert.Equal(MockDataModel.CDCHANGER_USERDEVICE_ID, DeviceOf(saved, typeof(Uad.VolumeActivityRole)));
                Assert.Equal("HDMI 2", InputOf(saved, typeof(Uad.DisplayActivityRole)));
                Assert.Equal("Video 1", InputOf(saved, typeof(Uad.VolumeActivityRole)));
                // the account the dashboard lists holds it beside the one it had
                Assert.Equal(new[] { "Watch Tv", "Movie Night" }, GlobalState.Account.Activities.Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The summary's Next: the sync, the remote plugged in on the mock desktop service's own panel once
        /// it asks for it, the sync's Next and its completion's OK, back to the dashboard (a guided sync, as the set-up
        /// is, does not go back to the gallery); its Activity tab picked.</summary>
        static void SyncedToTheDashboard(Screen screen)
        {
            Next(screen, "SummaryOfActivitiesView");
            ThroughTheSyncToTheDashboard(screen);
            screen.Pick("MenuItemsListBox", i => ((MartiniWeb.Tasks.Dashboard.Main.Models.DashboardMenuItem)i).Name == MartiniWeb.Tasks.Dashboard.Main.Utils.DashboardTabName.Activity);
            screen.View("ActivityControl", 30);
        }

        /// <summary>The sync from its first page: the remote plugged in, the sync's Next and its completion's OK, the
        /// dashboard with its tabs.</summary>
        internal static void ThroughTheSyncToTheDashboard(Screen screen)
        {
            screen.View("RemoteReadyToSyncView", 30);
            // The MockRemote is built only to reach its Connected button; clicking it through the
            // screen reports the remote as plugged in.
            var remote = new Library.Core.Controls.UserControls.DebugViewer.MockRemote();
            screen.Click(((Panel)remote.Content).Children.OfType<Button>().First(b => (string)b.Content == "Connected"));
            var sync = screen.View("RemoteSyncView", 30);
            // The sync view's title becomes the completed text once the sync ends. Until is given
            // 30, and the message is reported if the title never changes.
            Assert.True(screen.Until(() => screen.Text("___Title", sync) == MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl.SyncCompleted, 30), "the sync does not complete");
            // PART_Next is looked up inside the sync view's GuidedControl.
            screen.Click("PART_Next", screen.Named<System.Windows.FrameworkElement>("GuidedControl", sync));
            var completed = (UserControl)screen.View("RemoteSyncCompletedView", 30);
            // The completion view's content panel must hold exactly one button, otherwise Single
            // throws.
            screen.Click(((Panel)completed.Content).Children.OfType<Button>().Single());
            screen.View("DashBoardView", 30);
            // Menu items fill after the dashboard shows, and SyncedToTheDashboard picks from that
            // menu next.
            Assert.True(screen.Until(() => screen.Named<ListBox>("MenuItemsListBox").Items.Count > 0));
        }

        [Fact]
        public void AListenToMusicActivityOfTheReceiverIsSavedOnThePlatformAndListedOnTheDashboardAfterTheSync()
        {
            using (var screen = ActivitiesTab())
            {
                NewActivity(screen, ActivityType.ListenToMusic);
                // the television recommended beside the receiver is taken out
                screen.PickAlso("DeviceSelector", d => Device(d, Tv), picked: false);
                Next(screen, "AddActivtyDeviceSelectorView");
                Inputs(screen, "CD");
                screen.Type("ActivityNameTextBox", "Records");
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);

                var saved = Saved("Records");
                Assert.NotNull(saved);
                Assert.Equal(Uad.ActivityType.ListenToMusic, saved.Type);
                // Both the play media role and the volume role land on the same mock device id.
                Assert.Equal(MockDataModel.CDCHANGER_USERDEVICE_ID, DeviceOf(saved, typeof(Uad.PlayMediaActivityRole)));
                Assert.Equal(MockDataModel.CDCHANGER_USERDEVICE_ID, DeviceOf(saved, typeof(Uad.VolumeActivityRole)));
                Assert.Equal("CD", InputOf(saved, typeof(Uad.PlayMediaActivityRole)));
                Assert.Contains("Records", GlobalState.Account.Activities.Select(a => a.Name));

                SyncedToTheDashboard(screen);
                // The dashboard list updates after the sync, so Until waits for the new name
                // before the exact order is checked.
                Assert.True(screen.Until(() => screen.Named<ListBox>("ActivitiesListBox").Items.Cast<Activity>().Any(a => a.Name == "Records")), "the dashboard does not list the new activity");
                Assert.Equal(new[] { "Watch Tv", "Records" }, screen.Named<ListBox>("ActivitiesListBox").Items.Cast<Activity>().Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void WithNoDeviceForThePictureNextIsRefusedAndSaysWhatIsMissing()
        {
            using (var screen = ActivitiesTab())
            {
                NewActivity(screen, ActivityType.WatchTV);
                var view = screen.View("AddActivtyDeviceSelectorView");
                Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", view) != null));
                // the devices recommended taken out, then the receiver alone: no device shows the picture
                foreach (var pick in new Action[] { () => { screen.PickAlso("DeviceSelector", d => Device(d, Tv), picked: false); screen.PickAlso("DeviceSelector", d => Device(d, Receiver), picked: false); },
                                                    () => screen.PickAlso("DeviceSelector", d => Device(d, Receiver)) })
                {
                    pick();
                    Assert.False(screen.Named<Control>("PART_Next", view).IsEnabled);
                    Assert.Equal("NextButtonConditionTextForMissingDisplayPicture", screen.Text("NextButtonTipText"));
                }

                // Only adding the television enables Next and empties the tip.
                screen.PickAlso("DeviceSelector", d => Device(d, Tv));
                Assert.True(screen.Named<Control>("PART_Next", view).IsEnabled);
                Assert.True(string.IsNullOrEmpty(screen.Text("NextButtonTipText")));
            }
        }

        [Fact]
        public void AnExistingActivityRenamedFromTheDashboardKeepsItsDevicesOnThePlatform()
        {
            using (var screen = ActivitiesTab())
            {
                screen.Pick("ActivitiesListBox", a => ((Activity)a).Name == "Watch Tv");
                screen.Click("ChangeActivityButton");
                screen.View("ChangeActivityNameView", 30);
                screen.Type("ActivityNameTextBox", "Evening TV");
                screen.Click("NextButton");

                // its devices chosen already
                screen.View("AddActivtyDeviceSelectorUserControl", 30);
                // The change flow preselects the activity's two existing devices.
                Assert.Equal(2, screen.Named<ListBox>("DeviceSelector").SelectedItems.Count);
                Next(screen, "AddActivtyDeviceSelectorView");
                screen.View("DeviceSelectorForActivityRoleView", 30);
                screen.Click("NextButton");
                Inputs(screen, "HDMI 1", "Video 2");
                // The name typed at the start of the change flow carries through to the
                // confirmation.
                Assert.Equal("Evening TV", screen.Text("ActivityNameTextBox"));
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);

                var saved = Saved("Evening TV");
                Assert.NotNull(saved);
                // The rename replaces the saved entry rather than adding one, so the old name no
                // longer resolves.
                Assert.Null(Saved("Watch Tv"));
                Assert.Equal(MockDataModel.TV_USERDEVICE_ID, DeviceOf(saved, typeof(Uad.DisplayActivityRole)));
                Assert.Equal(new[] { "Evening TV" }, GlobalState.Account.Activities.Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void OnAHarmony350AddActivityOpensTheWatchTvSetUpOfTheRecommendedWatchTv()
        {
            using (var screen = ActivitiesTab())
            {
                try
                {
                    // the account's remote taken for a Harmony 350, whose add activity asks the recommended types first
                    GlobalState.RecommendedProduct = new Product { ProductIdentifier = GlobalState.Product.ProductIdentifier, ProductFamily = "Harmony350" };
                    Assert.True(GlobalState.IsActiveRemoteHarmony350());
                    screen.Click("AddActivityButton");
                    var intro = (Library.WFM.Silverlight.Views.View)screen.View("IntroToWatchTvActivityView", 30);
                    // The intro view's interaction state already holds an activity store typed
                    // WatchTV, so the type page is passed over.
                    Assert.Equal(ActivityType.WatchTV, intro.ViewModel.State.Interaction.GetState<ActivityStore>("temp/activityStore").ActivityType);
                    Assert.Empty(screen.Errors);
                }
                finally
                {
                    // The reset is done in finally so that later tests in the same collection do
                    // not see the changed product, even if an assert fails.
                    GlobalState.RecommendedProduct = null;
                }
            }
        }

        [Fact]
        public void AWatchTvActivityAsThePlatformGivesItWithAGoogleTvRoleTakesTheGoogleTvImage()
        {
            // No screen is needed: signing in on the mock program fills GlobalState.Account.
            MockProgram.SignIn();
            Activity watchTv = GlobalState.Account.Activities.Single(a => a.Name == "Watch Tv");
            Assert.Equal(ActivityType.WatchTV, watchTv.Type);
            // The added role changes the account's activity in place, and both converters then see
            // it.
            watchTv.Roles.Add(new RunCalbeliaGoogleTVActivityRole());
            // The state converter builds the image name from the activity's State, while the
            // role-based converter gives the NotCurrent image.
            Assert.Equal("Act_WatchGTV_" + watchTv.State + ".png", new Library.Common.Controls.Converters.RemoteBasedActivityStateToImageConverter().Convert(new object[] { watchTv }, null, null, null));
            Assert.Equal("Act_WatchGTV_NotCurrent.png", new MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Converters.RemoteBasedActivityToImageConverter().Convert(new object[] { watchTv }, null, null, null));
        }
    }
}
