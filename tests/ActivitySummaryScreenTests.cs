/*
 * Exercises the activities' summary from the Activity tab. Records adds a second activity through
 * the new-activity pages, using ActivityScreenTests' helpers. The tests then delete Watch Tv
 * either before or after adding it. They check which page follows and what the program's account,
 * the summary list and the mock platform keep.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The activities' summary (SummaryOfActivitiesView) from the dashboard's Activity tab.</summary>
    [Collection("Start")]
    public class ActivitySummaryScreenTests
    {
        /// <summary>A Listen to Music activity of the receiver, "Records", set up from the Activity tab and finished.</summary>
        static void Records(Screen screen)
        {
            // the introduction's Next: a Watch TV activity is recommended for the account's devices
            ActivityScreenTests.NewActivity(screen, ActivityType.ListenToMusic);
            // picked: false clears the TV from the selector, so it does not become part of
            // Records.
            screen.PickAlso("DeviceSelector", d => ActivityScreenTests.Device(d, "Sony KdL-45DC23"), picked: false);
            ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
            // The input page is answered with CD before the name is typed.
            ActivityScreenTests.Inputs(screen, "CD");
            screen.Type("ActivityNameTextBox", "Records");
            screen.Click("FinishButton");
        }

        [Fact]
        public void WithNoWatchTvANewActivitysSummaryGoesOnToTheWatchTvIntroduction()
        {
            using (var screen = ActivityScreenTests.ActivitiesTab())
            {
                screen.Pick("ActivitiesListBox", a => ((Activity)a).Name == "Watch Tv");
                screen.Click("DeleteActivityButton");
                // Deletion is asynchronous. The wait ends once the program's account has no
                // activities, so Records will be the only one.
                Assert.True(screen.Until(() => GlobalState.Account.Activities.Count == 0));
                Records(screen);
                // With no Watch Tv left on the account, finishing leads to the Watch TV
                // introduction rather than the summary.
                screen.View("IntroToWatchTvActivityView", 30);
                Assert.Equal(new[] { "Records" }, GlobalState.Account.Activities.Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnActivityPickedOnTheSummaryAndDeletedIsGoneFromThePlatformTheOtherStays()
        {
            using (var screen = ActivityScreenTests.ActivitiesTab())
            {
                Records(screen);
                screen.View("SummaryOfActivitiesView", 30);
                // Once loaded, the summary lists both Watch Tv and Records. If the wait fails, the
                // errors go into the message.
                Assert.True(screen.Until(() => screen.Named<ListBox>("AccountActivities").Items.Count == 2), "errors: " + string.Join("\n", screen.Errors));
                screen.Pick("AccountActivities", a => ((Activity)a).Name == "Watch Tv");
                screen.Click("DeleteActivityButton");
                // The mock platform is queried by the account id as a long.
                long account = Convert.ToInt64(GlobalState.Account.Id.Value);
                Assert.True(screen.Until(() => screen.Named<ListBox>("AccountActivities").Items.Count == 1));
                // Both sides are checked: the platform keeps only Records, and so does the
                // summary's remaining list item.
                Assert.Equal(new[] { "Records" }, ServiceLocator.GetInstance().Get<MockDataModel>().GetActivities(account).Select(a => a.Name));
                Assert.Equal("Records", ((Activity)screen.Named<ListBox>("AccountActivities").Items[0]).Name);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
