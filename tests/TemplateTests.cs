using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The program's templated controls in its views: each takes its default template from the program's
    /// Themes/generic.xaml, and a user's click on a template part does the control's work.</summary>
    [Collection("Start")]
    public class TemplateTests
    {
        /// <summary>From the start on the mock platform to the dashboard, then a task opened from it.</summary>
        static Screen OnTheDashboard(string outcome, params string[] keyValues)
        {
            // the blocker panel that suspends the screen is looked up once: this program's, not an earlier one's
            typeof(Library.WFM.Silverlight.Data.UIStateHelper).GetField("m_BlockerPanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            var screen = new Screen(keyValues);
            var gallery = (RemoteGalleryView)screen.View("RemoteGalleryView");
            ((RemoteGalleryViewModel)gallery.ViewModel).Remote_Selected(GlobalState.Account);
            screen.View("HomeControl");
            if (outcome != null)
                Library.Common.Messenger.Publish(new MartiniWeb.Tasks.Dashboard.Main.Messages.WFMNavigationRequest(outcome));
            return screen;
        }

        /// <summary>A view once its templates are in (they are built when it is loaded).</summary>
        static FrameworkElement Templated(Screen screen, string view, string part)
        {
            FrameworkElement v = screen.View(view);
            Assert.True(screen.Until(() => screen.Named<FrameworkElement>(part, v) != null), "no " + part + " in " + view);
            return v;
        }

        [Fact]
        public void AGuidedViewsNextPartRaisesTheStepsOutcome()
        {
            using (Screen screen = OnTheDashboard("addActivity"))
            {
                FrameworkElement intro = Templated(screen, "IntroToActivitiesView", "PART_Next");
                var guided = screen.Named<GuidedContentControl>("GuidedControl", intro);
                var outcomes = new System.Collections.Generic.List<string>();
                guided.OperationComplete += (s, e) => outcomes.Add(e.Value);
                screen.Click("PART_Next", intro);
                Assert.Equal(new[] { "Next" }, outcomes);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheCancelConfirmationsAbortPartKeepsTheTaskAndItsConfirmPartLeavesIt()
        {
            using (Screen screen = OnTheDashboard("addActivity"))
            {
                FrameworkElement intro = Templated(screen, "IntroToActivitiesView", "PART_Cancel");
                var panel = screen.Named<CancelConfirmationControl>("CancelConfirmControl", intro);
                int confirmed = 0, aborted = 0;
                panel.CancelConfirmed += (s, e) => confirmed++;
                panel.CancelAborted += (s, e) => aborted++;
                screen.Click("PART_Cancel", intro);
                Assert.Equal(Visibility.Visible, panel.Visibility);
                screen.Click("PART_AbortButton", panel);
                Assert.True(screen.Until(() => aborted == 1));
                Assert.Equal(Visibility.Collapsed, panel.Visibility);
                Assert.Equal(0, confirmed);

                screen.Click("PART_Cancel", intro);
                screen.Click("PART_ConfirmButton", panel);
                Assert.Equal(1, confirmed);
                Assert.Equal(Visibility.Collapsed, panel.Visibility);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ClosingThePopupRaisesClosedAndResumesTheScreen()
        {
            using (Screen screen = OnTheDashboard(null, "showViewLog=true"))
            {
                var popup = screen.Named<PopupConfirmationControl>("LogViewPopupControl");
                int closed = 0;
                popup.Closed += (s, e) => closed++;
                screen.Click("ShowLogLink");
                Assert.Equal(Visibility.Visible, popup.Visibility);
                screen.Click("closeClientSidePopupControl");
                var blocker = screen.Named<FrameworkElement>("BlockerPanel");
                Assert.Equal(Visibility.Visible, blocker.Visibility);
                Assert.True(screen.Until(() => closed == 1));
                Assert.Equal(Visibility.Collapsed, popup.Visibility);
                Assert.Equal(Visibility.Collapsed, blocker.Visibility);
                Assert.Empty(screen.Errors);
            }
        }
    }
}
