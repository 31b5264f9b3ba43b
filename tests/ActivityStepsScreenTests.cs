/*
 * Drives the steps page of the Watch Tv activity on the screen and checks the result against the
 * mock platform's copy, which WatchTv reads. StepsOfWatchTv opens the page, and AddStep and
 * AddDelay append to the activity's start. Each test then saves or cancels and reads EnterActions
 * back. The assertions count on Watch Tv having no start steps when a test begins. The "Start"
 * collection keeps these screen tests from running alongside the others that drive the program.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Uad = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>An activity's steps (AddStepsToActivityView), from the dashboard's Activity tab: steps added to Watch
    /// Tv's start, saved or cancelled, read back from the mock platform.</summary>
    [Collection("Start")]
    public class ActivityStepsScreenTests
    {
        /// <summary>
        /// Looks up Watch Tv among the mock platform's activities for the signed-in account, with
        /// the account id converted to long for GetActivities. Single throws if the name is missing
        /// or appears twice.
        /// </summary>
        static Uad.Activity WatchTv()
            => ServiceLocator.GetInstance().Get<MockDataModel>().GetActivities(Convert.ToInt64(GlobalState.Account.Id.Value)).Single(a => a.Name == "Watch Tv");

        /// <summary>The Activity tab, its add steps refused until an activity is picked; Watch Tv's steps page.</summary>
        static Screen StepsOfWatchTv()
        {
            var screen = ActivityScreenTests.ActivitiesTab();
            Assert.False(screen.Named<Button>("AddActivityStepsButton").IsEnabled);
            screen.Pick("ActivitiesListBox", a => ((Activity)a).Name == "Watch Tv");
            screen.Click("AddActivityStepsButton");
            // Waits with the longer limit of 30 for the steps page before anything on it is used.
            screen.View("AddStepsToActivityView", 30);
            return screen;
        }

        /// <summary>A step added to the start: the TV picked, and its command when one is named.</summary>
        static void AddStep(Screen screen, string command)
        {
            screen.Click("AddStartStepButton");
            // The device list fills asynchronously, so the pick waits for items. On a timeout, the
            // screen's collected errors go into the failure message.
            Assert.True(screen.Until(() => screen.Named<ComboBox>("DeviceComboBox").Items.Count > 0), "errors: " + string.Join("\n", screen.Errors));
            screen.Pick("DeviceComboBox", d => ((Device)d).Name == "Sony KdL-45DC23");
            // With a null command, the step keeps its device but gets no command, which is the
            // case the last test relies on.
            if (command != null)
            {
                Assert.True(screen.Until(() => screen.Named<ComboBox>("CommandComboBox").Items.Count > 0));
                // The command list fills only after a device is picked, so it gets its own wait.
                screen.Pick("CommandComboBox", c => ((LanguageCommand)c).Name == command);
            }
        }

        static void AddDelay(Screen screen, double seconds)
        {
            screen.Click("AddStartDelayButton");
            // The delay is written straight into the numeric control's Value as seconds. The saved
            // DelayActivityAction's Duration is later compared with it as 3.
            screen.Named<RangeBase>("DelayNumericUpDown").Value = seconds;
        }

        [Fact]
        public void AStepAndADelayAddedToWatchTvsStartAreSavedOnThePlatform()
        {
            using (var screen = StepsOfWatchTv())
            {
                AddStep(screen, "CD 2");
                AddDelay(screen, 3);
                screen.Click("SaveButton");
                screen.View("SummaryOfActivitiesView", 30);

                // This is read only after the summary shows, so the save has reached the mock
                // platform. The step comes first and the delay second, in the order they were
                // added.
                var steps = WatchTv().EnterActions;
                Assert.Equal(2, steps.Count);
                var step = (Uad.CommandActivityAction)steps[0];
                Assert.Equal("CD 2", step.CommandName);
                // The step's device is the mock data model's TV user device, the one AddStep picks
                // by name.
                Assert.Equal(MockDataModel.TV_USERDEVICE_ID, Convert.ToInt64(step.DeviceId.Value));
                Assert.Equal(3, ((Uad.DelayActivityAction)steps[1]).Duration);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void StepsCancelledLeaveWatchTvAsItWas()
        {
            using (var screen = StepsOfWatchTv())
            {
                AddStep(screen, "CD 2");
                screen.Click("CancelButton");
                // Cancel returns to the dashboard, and the wait needs both the dashboard shown and
                // the steps page gone.
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("AddStepsToActivityView"), 30));
                Assert.Empty(WatchTv().EnterActions);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AStepLeftWithoutItsCommandIsNotSavedTheDelayAfterItIs()
        {
            using (var screen = StepsOfWatchTv())
            {
                AddStep(screen, null);
                // the step with no command stays in edit: no delay is added after it
                screen.Click("AddStartDelayButton");
                // FirstOrDefault returns null when no delay control exists, so this proves the
                // delay button added nothing.
                Assert.Null(screen.All().OfType<RangeBase>().FirstOrDefault(r => r.Name == "DelayNumericUpDown"));
                screen.Click("SaveButton");
                screen.View("SummaryOfActivitiesView", 30);
                // The step left in edit is dropped on save, so the platform keeps no start steps
                // at all.
                Assert.Empty(WatchTv().EnterActions);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
