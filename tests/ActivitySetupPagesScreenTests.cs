/*
 * Signs in as one of the mock's special users, opens the Activities tab and steps the set-up
 * wizard onto pages that only those accounts reach. It then checks what the mock platform stored.
 * NewActivity here joins Screen.SignedInOnTheDashboard with ActivityScreenTests.NewActivity, and
 * the shared Next and Inputs helpers carry each test between pages. Where a page gates its Next,
 * the test first asserts it is disabled and shows its condition text, then ticks what the page
 * needs. Results are read back from the mock data model's user features and activities, keyed by
 * the signed-in account's id.
 */
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;
using Uf = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The activity set-up's pages for devices and products that only the mock's activity accounts have
    /// (010 MockDataModel.Activities.cs): the active input page of a television switched by infrared, the speaker
    /// selector of a hub that groups its Sonos speakers and its starting channel page, the zone selector of a receiver
    /// playing in several zones.</summary>
    [Collection("Start")]
    public class ActivitySetupPagesScreenTests
    {
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>Signed in as the user, the Activity tab's add: the introduction's Next, the type picked, its Next.</summary>
        static Screen NewActivity(string user, ActivityType type)
        {
            // The user name chooses which mock account, and so which devices, the wizard offers.
            var screen = Screen.SignedInOnTheDashboard(user);
            screen.Click("ManageActivitiesHyperlinkButton");
            screen.View("ActivityControl", 30);
            ActivityScreenTests.NewActivity(screen, type);
            return screen;
        }

        [Fact]
        public void TheActiveInputsOfATelevisionSwitchedByInfraredAreKeptOnItsInputFeature()
        {
            using (var screen = NewActivity("inputuser", ActivityType.WatchTV))
            {
                // The recommended devices are kept unchanged.
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                ActivityScreenTests.Next(screen, "IntroToInputsView");
                screen.View("SelectInputUserControl", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("InputOptions").Items.Count > 0));
                screen.Pick("InputOptions", i => ((SelectableItem<InputWithOptionalChannel>)i).Item.Name == "HDMI 1");
                ActivityScreenTests.Next(screen, "SelectInputView");

                // unused inputs skipped: Next waits for an input kept
                var page = screen.View("ActiveInputView", 30);
                // Skipping unused inputs disables Next until at least one input is checked, and
                // the validation text shows meanwhile.
                screen.Click("SkipUnusedInputsRadioButton");
                Assert.False(screen.Named<Control>("PART_Next", page).IsEnabled);
                Assert.Equal("NextValidateText", screen.Text("NextValidationTextBlock"));
                foreach (string input in new[] { "HDMI 1", "HDMI 2" })
                    screen.Click(screen.All().OfType<CheckBox>().Single(c => c.Name == "ActiveInputCheckBox" && (string)c.Content == input));
                ActivityScreenTests.Next(screen, "ActiveInputView");

                screen.View("ActivitySettingsConfirmationView", 30);
                Assert.True(screen.Until(() => screen.Named<Button>("FinishButton").Command != null && !string.IsNullOrEmpty(screen.Text("ActivityNameTextBox"))));
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);
                // Active inputs are stored on the television's single InputFeature in the mock's
                // user features, not on the activity.
                var inputs = Platform.UserFeatures[MockDataModel.INFRAREDTV_USERDEVICE_ID].OfType<Uf.InputFeature>().Single().Inputs;
                Assert.Equal(new[] { "HDMI 1", "HDMI 2" }, inputs.Where(i => i.IsActiveInput).Select(i => i.InputName));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheSpeakersOfAListenToSonosActivityArePickedAndItsStartingChannelIsSavedWithIt()
        {
            using (var screen = NewActivity("sonosuser", ActivityType.ListenToSonos))
            {
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                var page = screen.View("AddActivitySpeakerSelectorView", 30);
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdSpeakerList");
                // The grid fills after the page shows; if the count never reaches two, the message
                // lists the screen's errors.
                Assert.True(screen.Until(() => grid.Rows.Count == 2), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "Sonos Kitchen", "Sonos Living Room" }, grid.Rows.Select(r => ((Speaker)r.DataItem).DeviceObj.Name));
                // none picked: Next refused, saying why
                Assert.True(screen.Until(() => screen.Named<Control>("PART_Next", page) != null));
                Assert.False(screen.Named<Control>("PART_Next", page).IsEnabled);
                Assert.Equal("NextButtonConditionTextForMissingAnySpeaker", screen.Text("NextButtonConditionTextBlock"));
                foreach (string speaker in new[] { "Sonos Kitchen", "Sonos Living Room" })
                    screen.Click(screen.All().OfType<CheckBox>().Single(c => c.Name == "ChkSpeaker" && (string)c.Content == speaker));
                screen.Click("PART_Next", page);

                // Reads the task state behind the speaker page; the selection is keyed by the
                // speaker capability the store reports as current.
                var store = ((Library.WFM.Silverlight.Views.ViewModel)((Library.WFM.Silverlight.Views.View)page).ViewModel).State.Task.GetState<ActivityStore>("temp/activityStore");
                Assert.Equal(new[] { "Sonos Kitchen", "Sonos Living Room" }, store.SelectedAllSpeakersInActivity[store.GetCurrentSpeakerDeviceCapability()].Select(sp => sp.DeviceObj.Name));

                // the starting channel page: the speaker's favourites that the household's user profile keeps
                var channelPage = screen.View("AddActivityStartingChannelSelectorView", 30);
                var channels = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdChannelList");
                Assert.True(screen.Until(() => channels.Rows.Count == 2), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(new[] { "Classical Radio", "Morning Jazz" }, channels.Rows.Select(r => ((DeviceStation)r.DataItem).name));
                // Next on the channel page stays disabled until a channel is chosen.
                Assert.False(screen.Named<Control>("PART_Next", channelPage).IsEnabled);
                screen.Click(screen.All().OfType<RadioButton>().Single(r => r.Name == "RdChannel" && (string)r.Content == "Classical Radio"));
                ActivityScreenTests.Next(screen, "AddActivityStartingChannelSelectorView");

                screen.View("ActivitySettingsConfirmationView", 30);
                Assert.True(screen.Until(() => screen.Named<Button>("FinishButton").Command != null && !string.IsNullOrEmpty(screen.Text("ActivityNameTextBox"))));
                // a speaker the hub queries over the network: the confirmation tells of its app
                Assert.Equal("SonosAppText", screen.Text("HarmonyAppInformationTextBlock"));
                Assert.Equal(System.Windows.Visibility.Visible, screen.Named<TextBlock>("HarmonyAppInformationTextBlock").Visibility);
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);
                // Single fits because this account had no activity before, so the new one is its
                // only activity.
                var saved = Platform.GetActivities(System.Convert.ToInt64(MartiniWeb.Common.State.GlobalState.Account.Id.Value)).Single();
                // The station id and its name are saved together on the activity.
                Assert.Equal(new[] { "5301", "Classical Radio" }, new[] { saved.DefaultStation, saved.DefaultStationName });
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheStartingChannelsRefreshOfAHeosSpeakerSignedOutOfItsAccountAsksForTheSpeakersLogin()
        {
            using (var screen = NewActivity("heosuser", ActivityType.ListenToMusic))
            {
                // A predicate that is always true selects every device in the list.
                screen.PickAlso("DeviceSelector", d => true);
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                var page = screen.View("AddActivitySpeakerSelectorView", 30);
                Assert.True(screen.Until(() => screen.All().OfType<CheckBox>().Any(c => c.Name == "ChkSpeaker")));
                screen.Click(screen.All().OfType<CheckBox>().Single(c => c.Name == "ChkSpeaker" && (string)c.Content == "Denon Patio"));
                screen.Click("PART_Next", page);
                var channelPage = screen.View("AddActivityStartingChannelSelectorView", 30);
                var channels = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdChannelList");
                Assert.True(screen.Until(() => channels.Rows.Count == 1), "errors: " + string.Join("\n", screen.Errors));
                // the hub plugged in
                ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteSkin(MockHub.Skin);
                screen.OnTheMockRemote("Connected");
                screen.Wait(1);
                // With the speaker's account signed out, Refresh leads to the speaker login view
                // instead of new channels.
                screen.Click("RefreshButton", channelPage);
                screen.View("LoginToSpeakerView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnActivityOfTheReceiversSecondZonePickedOnTheZoneSelectorIsSavedOnThatZone()
        {
            using (var screen = NewActivity("zoneuser", ActivityType.ListenToMusic))
            {
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                screen.View("AddActivityZoneSelectorView", 30);
                var grid = screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdZoneList");
                Assert.True(screen.Until(() => grid.Rows.Count == 3), "errors: " + string.Join("\n", screen.Errors));
                // The first row is the select-all entry, followed by the main zone and the second
                // zone.
                Assert.Equal(new[] { "SelectAllZones", "Denon AVR-X4300H", "Denon AVR-X4300H Zone 2" }, grid.Rows.Select(r => ((Zone)r.DataItem).Name));
                screen.Click(screen.All().OfType<CheckBox>().Single(c => c.Name == "ChkZone" && (string)c.Content == "Denon AVR-X4300H Zone 2"));
                ActivityScreenTests.Next(screen, "AddActivityZoneSelectorView");
                ActivityScreenTests.Inputs(screen, "Phono");
                screen.Type("ActivityNameTextBox", "Patio music");
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);

                var saved = Platform.GetActivities(System.Convert.ToInt64(MartiniWeb.Common.State.GlobalState.Account.Id.Value)).Single(a => a.Name == "Patio music");
                // Every saved role points at the second zone's device id rather than the
                // receiver's main zone.
                Assert.All(saved.Roles, r => Assert.Equal(MockDataModel.SECONDZONE_USERDEVICE_ID, System.Convert.ToInt64(r.DeviceId.Value)));
                Assert.All(saved.Roles, r => Assert.Equal("Phono", r.SelectedInput.Name));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheNoInputEntryPickedForTheReceiversSecondZoneLetsItsActivityBeSaved()
        {
            using (var screen = NewActivity("zoneuser", ActivityType.ListenToMusic))
            {
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                screen.View("AddActivityZoneSelectorView", 30);
                Assert.True(screen.Until(() => screen.Named<C1.Silverlight.DataGrid.C1DataGrid>("GrdZoneList").Rows.Count == 3));
                screen.Click(screen.All().OfType<CheckBox>().Single(c => c.Name == "ChkZone" && (string)c.Content == "Denon AVR-X4300H Zone 2"));
                ActivityScreenTests.Next(screen, "AddActivityZoneSelectorView");
                // The no input entry is picked by the resource text the input list shows for it.
                ActivityScreenTests.Inputs(screen, MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_SelectInputUserControl.NoInput);
                screen.Type("ActivityNameTextBox", "Patio radio");
                screen.Click("FinishButton");
                screen.View("SummaryOfActivitiesView", 30);

                var saved = Platform.GetActivities(System.Convert.ToInt64(MartiniWeb.Common.State.GlobalState.Account.Id.Value)).Single(a => a.Name == "Patio radio");
                // Only device ids are checked, because the roles here carry the no input choice.
                Assert.All(saved.Roles, r => Assert.Equal(MockDataModel.SECONDZONE_USERDEVICE_ID, System.Convert.ToInt64(r.DeviceId.Value)));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
