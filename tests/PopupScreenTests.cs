/*
 * Drives two views through the shared Screen helper and checks their popups. Each popup starts
 * collapsed, becomes visible with its resource texts when the user's action is refused, and
 * collapses again when its button is clicked. Texts walks the popup's visual tree depth first and
 * collects each TextBlock's text in that order, so the arrays it is compared to must follow the
 * tree's order. Both tests end by checking that the screen recorded no errors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Xunit;
using LanguageCommand = Calbelia.Harmony.Web.Data.Web.LanguageCommand;
using SoftRemoteButton = Calbelia.Harmony.Web.Data.Web.SoftRemoteButton;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The views' popups opened on the screen from the start: each shows its texts, its button closes it.</summary>
    [Collection("Start")]
    public class PopupScreenTests
    {
        /// <summary>The texts that the popup shows.</summary>
        static string[] Texts(DependencyObject popup)
        {
            var texts = new List<string>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(popup); i++)
            {
                var child = VisualTreeHelper.GetChild(popup, i);
                if (child is TextBlock t) texts.Add(t.Text);
                // Every child is searched, TextBlocks included, so texts nested at any depth are
                // collected; a leaf with no children adds nothing.
                texts.AddRange(Texts(child));
            }
            return texts.ToArray();
        }

        [Fact]
        public void ACommandDroppedTwiceOnTheSoftButtonsIsRefusedByAPopupThatItsOkCloses()
        {
            using (var screen = new Screen())
            {
                screen.View("RemoteGalleryView", 40);
                screen.Click("RemoteButton");
                Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30));
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Buttons);
                screen.View("ButtonsControl");
                screen.Pick("ScreenOptionsModeSelector", i => ((ButtonCustomizationSelectionItem)i).Caption == "Sony KdL-45DC23");
                screen.Click("ChangeScreenOptions");
                screen.View("InlineLCDButtonCustomizationView");
                // The command list fills after the view shows, so the test waits for items before
                // taking one to drag.
                Assert.True(screen.Until(() => screen.Named<ListBox>("Commands").Items.Count > 0));
                screen.Wait(1);

                // The drag starts from the TextBlock bound to the LanguageCommand named Guide.
                var guide = screen.All().OfType<TextBlock>().First(t => t.DataContext is LanguageCommand && ((LanguageCommand)t.DataContext).Name == "Guide");
                screen.Drag(guide, screen.Named<FrameworkElement>("dragDropTarget"));
                var popup = screen.Named<FrameworkElement>("AlreadyExistsPopupControl");
                // The first drop adds Guide, so the popup stays collapsed; only the second drop of
                // the same command opens it.
                Assert.Equal(Visibility.Collapsed, popup.Visibility);
                screen.Drag(guide, screen.Named<FrameworkElement>("dragDropTarget"));
                Assert.Equal(Visibility.Visible, popup.Visibility);
                // The popup holds exactly the title and then the text from the view's resources.
                Assert.Equal(new[] { LCDButtonCustView.AlreadyExistsPopupCommandTitle, LCDButtonCustView.AlreadyExistsPopupCommandText }, Texts(popup));

                screen.Click("AlreadyExistOKButton", popup);
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Collapsed, 5));
                // Once the popup closes, the favourite list still holds Guide once, so the refused
                // drop added nothing.
                Assert.Equal(new[] { "Guide" }, screen.Named<ListBox>("favListBox").Items.Cast<SoftRemoteButton>().Select(b => b.TextOnRemote));
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AWrongSecurityAnswerOpensThePasswordNotUpdatedPopupThatItsOkCloses()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                // the answer that the account's user set earlier, kept by the platform
                ServiceLocator.GetInstance().Get<MockDataModel>().PasswordAnswers["Pat.Rivers@mail.example"] = "Rex";
                screen.Click("ForgotPasswordLink");
                var forgot = screen.View("ForgotPasswordView");
                screen.Type("EmailTextBox", "Pat.Rivers@mail.example", forgot);
                screen.Click("ButtonNext", forgot);

                var question = screen.View("QuestionAndPasswordView");
                var popup = screen.Named<FrameworkElement>("PopupControl", question);
                Assert.Equal(Visibility.Collapsed, popup.Visibility);
                // Both password fields agree, so the only thing wrong is the answer.
                screen.Type("securityAnswer", "Tom", question);
                screen.Type("changePassword_PasswordInput1", "newpass", question);
                screen.Type("changePassword_PasswordInput2", "newpass", question);
                screen.Click("ButtonNext", question);
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Visible, 5));
                // Only the update-failed text is shown.
                Assert.Equal(new[] { Tasks_Account_Login_QuestionAndPasswordView.UpdateFailed }, Texts(popup));

                screen.Click("PasswordUpdateFailedButton", popup);
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Collapsed, 5));
                // Closing the popup leaves the user on the question page: the password-updated
                // view is never reached.
                Assert.False(screen.Shows("PasswordUpdatedView"));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
