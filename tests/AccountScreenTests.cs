using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's account link and the Settings' remote and hub assignments link from the start.</summary>
    [Collection("Start")]
    public class AccountScreenTests
    {
        /// <summary>The account link asks the password again: an empty one refused, the account's taken, and its
        /// outcome (myAccount) leads to no view of the program, so the error dialog opens.</summary>
        [Fact]
        public void TheAccountLinkAsksThePasswordAgainAndRefusesAnEmptyOne()
        {
            using (var screen = Screen.SignedInOnTheDashboard("Pat.Rivers@mail.example"))
            {
                screen.Click("Dashboard_Account");
                var view = screen.View("PasswordAuthView");
                screen.Click("SubmitButton", view);
                Assert.True(screen.Until(() => screen.Text("LoginFailTextBlock", view) == "PasswordErrotText", 5), "an empty password taken");
                Assert.False(screen.Shows("AppErrorDialog"));

                screen.Type("PasswordInput", "secret", view);
                screen.Click("SubmitButton", view);
                Assert.True(screen.Until(() => screen.Shows("AppErrorDialog"), 10), "the password was not taken");
                Assert.Equal("", screen.Text("LoginFailTextBlock", view));
            }
        }

        [Fact]
        public void HubusersSettingsOpenTheRemoteAndHubAssignmentsWhoseCancelReturnsToTheDashboard()
        {
            using (var screen = Screen.SignedInOnTheDashboard("hubuser"))
            {
                screen.Pick("MenuItemsListBox", i => ((DashboardMenuItem)i).Name == DashboardTabName.Settings);
                screen.Click("RemoteAndHubAssignmentsLink", screen.View("SettingsControl"));
                screen.Click("CancelButton", screen.View("RemoteAndHubAssignmentsView", 30));
                Assert.True(screen.Until(() => screen.Shows("DashBoardView") && !screen.Shows("RemoteAndHubAssignmentsView"), 20), "errors: " + string.Join("\n", screen.Errors));
                Assert.Empty(screen.Errors);
            }
        }
    }
}
