using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Xunit;
using Uf = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The activity set-up's pages for devices and products that only the mock's activity accounts have
    /// (010 MockDataModel.Activities.cs): the active input page of a television switched by infrared.</summary>
    [Collection("Start")]
    public class ActivitySetupPagesScreenTests
    {
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>Signed in as the user, the Activity tab's add: the introduction's Next, the type picked, its Next.</summary>
        static Screen NewActivity(string user, ActivityType type)
        {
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
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                ActivityScreenTests.Next(screen, "IntroToInputsView");
                screen.View("SelectInputUserControl", 30);
                Assert.True(screen.Until(() => screen.Named<ListBox>("InputOptions").Items.Count > 0));
                screen.Pick("InputOptions", i => ((SelectableItem<InputWithOptionalChannel>)i).Item.Name == "HDMI 1");
                ActivityScreenTests.Next(screen, "SelectInputView");

                // unused inputs skipped: Next waits for an input kept
                var page = screen.View("ActiveInputView", 30);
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
                var inputs = Platform.UserFeatures[MockDataModel.INFRAREDTV_USERDEVICE_ID].OfType<Uf.InputFeature>().Single().Inputs;
                Assert.Equal(new[] { "HDMI 1", "HDMI 2" }, inputs.Where(i => i.IsActiveInput).Select(i => i.InputName));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
