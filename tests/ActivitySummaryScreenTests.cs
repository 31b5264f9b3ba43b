using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The activities' summary (SummaryOfActivitiesView) from the dashboard's Activity tab.</summary>
    [Collection("Start")]
    public class ActivitySummaryScreenTests
    {
        [Fact]
        public void WithNoWatchTvANewActivitysSummaryGoesOnToTheWatchTvIntroduction()
        {
            using (var screen = ActivityScreenTests.ActivitiesTab())
            {
                screen.Pick("ActivitiesListBox", a => ((Activity)a).Name == "Watch Tv");
                screen.Click("DeleteActivityButton");
                Assert.True(screen.Until(() => GlobalState.Account.Activities.Count == 0));
                // the introduction's Next: a Watch TV activity is recommended for the account's devices
                ActivityScreenTests.NewActivity(screen, ActivityType.ListenToMusic);
                screen.PickAlso("DeviceSelector", d => ActivityScreenTests.Device(d, "Sony KdL-45DC23"), picked: false);
                ActivityScreenTests.Next(screen, "AddActivtyDeviceSelectorView");
                ActivityScreenTests.Inputs(screen, "CD");
                screen.Type("ActivityNameTextBox", "Records");
                screen.Click("FinishButton");
                screen.View("IntroToWatchTvActivityView", 30);
                Assert.Equal(new[] { "Records" }, GlobalState.Account.Activities.Select(a => a.Name));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
