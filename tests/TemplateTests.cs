/*
 * Checks the program's templated controls once they are in a live view: that a click on a template
 * part does the control's work and that every part the code looks up exists in its template.
 * OnTheDashboard starts a Screen with optional key=value settings and selects the account's remote
 * through the gallery's view model. It waits for the home control and, when given an outcome,
 * publishes a navigation request that opens that task. Other tests add a control in code to the
 * gallery view's root panel, so the default template is applied without any task being open. The
 * Parts table lists, for each control type, the parts checked by the reflection test.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox;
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
            // The key=value strings go to the Screen; showViewLog=true is how the log popup test
            // makes the show log link available.
            var screen = new Screen(keyValues);
            var gallery = (RemoteGalleryView)screen.View("RemoteGalleryView");
            ((RemoteGalleryViewModel)gallery.ViewModel).Remote_Selected(GlobalState.Account);
            screen.View("HomeControl");
            // A null outcome leaves the screen on the home control. Any other outcome, such as
            // addActivity, is published as a navigation request that opens the matching task.
            if (outcome != null)
                Library.Common.Messenger.Publish(new MartiniWeb.Tasks.Dashboard.Main.Messages.WFMNavigationRequest(outcome));
            return screen;
        }

        [Fact]
        public void AGuidedViewsNextPartRaisesTheStepsOutcome()
        {
            using (Screen screen = OnTheDashboard("addActivity"))
            {
                FrameworkElement intro = screen.View("IntroToActivitiesView");
                var guided = screen.Named<GuidedContentControl>("GuidedControl", intro);
                var outcomes = new System.Collections.Generic.List<string>();
                guided.OperationComplete += (s, e) => outcomes.Add(e.Value);
                var next = screen.Named<Button>("PART_Next", intro);
                // Setting the state is enough to update the Next part: Unavailable disables and
                // collapses it, and Enabled makes it enabled and visible.
                guided.NextButtonState = Library.WFM.Core.Views.GuidedFlowCommandState.Unavailable;
                Assert.False(next.IsEnabled);
                Assert.Equal(Visibility.Collapsed, next.Visibility);
                guided.NextButtonState = Library.WFM.Core.Views.GuidedFlowCommandState.Enabled;
                Assert.True(next.IsEnabled);
                Assert.Equal(Visibility.Visible, next.Visibility);
                screen.Click(next);
                // One click raises OperationComplete exactly once, with the outcome Next.
                Assert.Equal(new[] { "Next" }, outcomes);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void TheCancelConfirmationsAbortPartKeepsTheTaskAndItsConfirmPartLeavesIt()
        {
            using (Screen screen = OnTheDashboard("addActivity"))
            {
                FrameworkElement intro = screen.View("IntroToActivitiesView");
                var panel = screen.Named<CancelConfirmationControl>("CancelConfirmControl", intro);
                int confirmed = 0, aborted = 0;
                panel.CancelConfirmed += (s, e) => confirmed++;
                panel.CancelAborted += (s, e) => aborted++;
                screen.Click("PART_Cancel", intro);
                // The dashboard's cancel part only shows the confirmation panel; it confirms
                // nothing by itself.
                Assert.Equal(Visibility.Visible, panel.Visibility);
                screen.Click("PART_AbortButton", panel);
                // The abort event is waited for with Until rather than checked at once. After it
                // arrives the panel is hidden and no confirmation was counted.
                Assert.True(screen.Until(() => aborted == 1));
                Assert.Equal(Visibility.Collapsed, panel.Visibility);
                Assert.Equal(0, confirmed);

                screen.Click("PART_Cancel", intro);
                screen.Click("PART_ConfirmButton", panel);
                // The confirm count is checked straight after the click, so CancelConfirmed must
                // be raised within the click.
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
                // The blocker is still visible right after the close click and collapses only when
                // Closed has been raised.
                Assert.Equal(Visibility.Visible, blocker.Visibility);
                Assert.True(screen.Until(() => closed == 1));
                Assert.Equal(Visibility.Collapsed, popup.Visibility);
                Assert.Equal(Visibility.Collapsed, blocker.Visibility);
                Assert.Empty(screen.Errors);
            }
        }
    

        [Fact]
        public void AMemberWebPopupsCloseButtonClosesIt()
        {
            using (var screen = new Screen())
            {
                var view = (UserControl)screen.View("RemoteGalleryView");
                // Built in code and added to the gallery's root panel, which must be a Panel for
                // the cast to work, so the popup takes its template from the theme.
                var popup = new MemberWebPopup();
                ((Panel)view.Content).Children.Add(popup);
                int closed = 0;
                popup.Closed += (s, e) => closed++;
                // OpenDialog shows the popup; clicking its close part hides it and raises Closed
                // once.
                popup.OpenDialog();
                Assert.Equal(Visibility.Visible, popup.Visibility);
                screen.Click("PART_CloseButton", popup);
                Assert.True(screen.Until(() => closed == 1));
                Assert.Equal(Visibility.Collapsed, popup.Visibility);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AGuidedControlsNextPartWithNoGuidedStepInsideDoesNothing()
        {
            using (var screen = new Screen())
            {
                var view = (UserControl)screen.View("RemoteGalleryView");
                // The content is a plain TextBlock with no guided step inside. ApplyTemplate is
                // forced so that PART_Next exists to be clicked, and the click must record no
                // error.
                var guided = new GuidedContentControl { Content = new TextBlock() };
                ((Panel)view.Content).Children.Add(guided);
                guided.ApplyTemplate();
                screen.Click("PART_Next", guided);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>Each templated control with the parts its code looks up, as the type it takes them as
        /// ("part/key": a resource of the part).</summary>
        static readonly object[][] Parts =
        {
            new object[] { typeof(GuidedContentControl), "PART_Content:ContentPresenter PART_Next:Button PART_Cancel:Button PART_Previous:Button" },
            new object[] { typeof(PopupConfirmationControl), "LayoutRoot:FrameworkElement" },
            new object[] { typeof(CancelConfirmationControl), "PART_ConfirmButton:Button PART_AbortButton:Button LayoutRoot:FrameworkElement" },
            new object[] { typeof(MemberWebPopup), "PART_CloseButton:Button LayoutRoot:FrameworkElement" },
            new object[] { typeof(MagicTextBlock), "PART_TextBlock:TextBlock PART_Popup:Popup PART_FullContent_TextBlock:TextBlock" },
            new object[] { typeof(FilmstripListBox), "LayoutRoot:Grid LayoutRoot/moveContainer:Storyboard ItemsPresenter:FrameworkElement ScrollViewer:ScrollViewer leftScroll:Button rightScroll:Button filmstripContainer:Border filmstripContainerOuterBorder:Border selectionPreventer:FrameworkElement" },
            new object[] { typeof(Library.Common.Controls.FavoriteChannelListBox.FavoriteChannelListBox), "PART_BackgroundPages:Canvas LayoutRoot:Grid LayoutRoot/moveContainer:Storyboard ItemsPresenter:FrameworkElement ScrollViewer:ScrollViewer leftScroll:Button rightScroll:Button filmstripContainer:Border filmstripContainerOuterBorder:Border selectionPreventer:FrameworkElement" },
            new object[] { typeof(WaterFallListBox), "LayoutRoot:Grid LayoutRoot/moveContainer:Storyboard ItemsPresenter:FrameworkElement ScrollViewer:ScrollViewer topScroll:Button bottomScroll:Button selectionPreventer:FrameworkElement" },
            new object[] { typeof(DragDropList), "ScrollViewer:ScrollViewer" },
            new object[] { typeof(FaqDocumentViewer), "PART_RichBox:HtmlRichTextBlock" },
            new object[] { typeof(WaterMarkTextBox), "Watermark:FrameworkElement" },
            new object[] { typeof(WaterMarkPasswordBox), "WatermarkPassword:FrameworkElement" },
            new object[] { typeof(SpinningControl), "SpinGrid:Grid SpinGrid/RetrievalCircleAnimation:Storyboard" },
            new object[] { typeof(AdRotator), "PART_TextBlock:TextBlock" },
            new object[] { typeof(CarouselContentControl), "PART_LeftScrollButton:Button PART_RightScrollButton:Button PART_Content:ContentPresenter PART_LayoutRoot:Grid PART_LayoutRoot/ContentAnimation:Storyboard" },
        };

        [Fact]
        public void EachTemplatedControlBuiltInAViewFindsEveryPartItLooksUp()
        {
            using (var screen = new Screen())
            {
                // The gallery view's root panel serves as a live host, so each control is loaded
                // and templated from the theme.
                var root = (Panel)((UserControl)screen.View("RemoteGalleryView")).Content;
                // One instance is made per Parts row through its parameterless constructor, so
                // index i in controls matches row i in Parts.
                var controls = Parts.Select(p => (Control)Activator.CreateInstance((Type)p[0])).ToList();
                foreach (Control c in controls)
                    root.Children.Add(c);
                // Gives the added controls time to load and apply their templates before the parts
                // are looked up.
                screen.Wait(1);
                // a control loaded collapsed (a popup) is templated as it is first shown
                foreach (Control c in controls)
                    c.ApplyTemplate();
                // GetTemplateChild is protected, so it is called through reflection on each
                // control.
                var getPart = typeof(Control).GetMethod("GetTemplateChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                for (int i = 0; i < controls.Count; i++)
                    foreach (string part in ((string)Parts[i][1]).Split(' '))
                    {
                        // Each entry is name:Type. A name with a slash is holder/key, which names
                        // a resource in the holder part's Resources. For example,
                        // SpinGrid/RetrievalCircleAnimation:Storyboard looks up the part SpinGrid
                        // and then needs its resource RetrievalCircleAnimation to be a Storyboard.
                        string[] nameType = part.Split(':');
                        string[] path = nameType[0].Split('/');
                        object found = getPart.Invoke(controls[i], new object[] { path[0] });
                        // A missing holder leaves found null, so the entry fails the check below.
                        if (path.Length > 1 && found is FrameworkElement holder)
                            found = holder.Resources[path[1]];
                        // && binds tighter than ||, so an entry passes when the found object's
                        // type name matches exactly, or when it is an instance of the named type.
                        // A null found never passes, because IsInstanceOfType returns false for
                        // null.
                        Assert.True(found != null && found.GetType().Name == nameType[1] || Type(nameType[1]).IsInstanceOfType(found),
                            Parts[i][0] + " has no " + part + " but " + found);
                    }
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>
        /// Maps a type name from the table to a type. A name not in this list makes First throw, so
        /// a new part type must be added here as well.
        /// </summary>
        static Type Type(string name) =>
            new[] { typeof(FrameworkElement), typeof(Button), typeof(Grid), typeof(ScrollViewer), typeof(Popup), typeof(TextBlock), typeof(Storyboard), typeof(ContentPresenter), typeof(Border), typeof(Canvas), typeof(HtmlRichTextBlock) }
                .First(t => t.Name == name);
    }
}
