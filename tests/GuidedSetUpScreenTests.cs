/*
 * Walks a new user's guided set-up through the screen harness: each test opens a Screen with the
 * host-app page parameter, drives named controls by typing, clicking and picking, and then checks
 * both the visible page and the mock platform's data model behind it. The mock services are
 * reached through ServiceLocator and shared, and xUnit never runs tests of one collection in
 * parallel, so the "Start" collection keeps these tests from overlapping on that shared state.
 * WelcomeUsersWelcome and CreateAccount give the common starting steps. Every test ends by
 * asserting that the screen recorded no errors, so an exception raised inside the app fails the
 * test even when the pages looked right.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;
using Device = Calbelia.Harmony.Web.Data.Web.Device;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>A new user's guided set-up on the screen, from the host page's sign-in: an account created on the
    /// sign-in page, the set-up of a registered remote, the first remote plugged on the welcome.</summary>
    [Collection("Start")]
    public class GuidedSetUpScreenTests
    {
        [Fact]
        public void TheNewUsersSetUpGoesOnPastItsFirstDeviceToTheActivities()
        {
            // Screen is disposable, so the using block ends the session when the test finishes or
            // an assert throws.
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Type("EmailTextBox", "newuser");
                screen.Type("PasswordTextBox", "secret");
                screen.Click("SignInButton");
                // its registered remote, never synced: the gallery offers its set-up
                FrameworkElement gallery = screen.View("RemoteGalleryView", 30);
                GalleryScreenTests.Hover(screen, gallery);
                screen.Click("ContinueRemoteSetupButton", gallery);
                // signed in again with the remembered account (remember me, ticked by default): with no device set
                // up, its overview, its texts from the overview control's resources, whose Next goes on
                var overview = screen.View("SetupOverviewView", 30);
                // The texts shown here are the resource keys themselves, so each one is asserted
                // as the overview control's prefix plus the element name plus "_String".
                foreach (var text in new[] { "WelcomeText", "EnhanceText", "IntroText", "MartiniRemoteRecognizedText", "StepsCountText" })
                    Assert.Equal("Tasks_Account_Login_SetupOverviewUserControl_" + text + "_String", screen.Text(text, overview));
                // the steps' texts with their runs and links; a left click on Step 1's link opens its learn-more popup
                var linked = screen.All().OfType<TextBlock>().Where(t => t.Inlines.OfType<Hyperlink>().Any()).ToList();
                // Flattens one inline into its runs: a hyperlink yields the runs inside it, a run
                // yields itself, and any other inline, such as a line break, yields nothing.
                System.Func<Inline, IEnumerable<Run>> runs = i => i is Hyperlink h ? h.Inlines.OfType<Run>() : new[] { i }.OfType<Run>();
                // Each linked text block becomes its non-empty run texts with the shared resource
                // prefix stripped, joined by spaces; for example, a block holding a Step2 run and
                // a link whose run is Step2_FreeLevels gives "Step2 Step2_FreeLevels". The order
                // of this list fixes linked[0] as Step 1's block.
                Assert.Equal(new[] { "Step1_FreeLevels", "Step2 Step2_FreeLevels", "Step3 Step3_FreeLevels", "Step4 Step4_FreeLevels",
                    "Step4For350 Step4_FreeLevels", "Step5For350 Step4_FreeLevels", "Manual UserManual ManualLink" }, linked.Select(t => string.Join(" ",
                    t.Inlines.SelectMany(runs).Where(r => r.Text != "").Select(r => r.Text.Replace("Tasks_Account_Login_SetupOverviewUserControl_", "")))));
                // The popup is fetched before the click so that the same element's visibility can
                // be checked both after opening and after closing.
                var popup = screen.Named<Control>("LearnMoreContentPresenter", overview);
                screen.LeftClick(linked[0]);
                Assert.Equal(Visibility.Visible, popup.Visibility);
                Assert.Equal("Step1LearnMorePopupHeaderText", screen.Text("IntroText", popup));
                screen.Click("CloseButton", popup);
                // Collapsing is awaited through Until, and its boolean result is asserted, so a
                // popup that never closes fails here.
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Collapsed));
                screen.Click("PART_Next", overview);
                screen.View("ModelSearchView", 30);
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Sony");
                screen.Type("ModelTextBox", "KLV542SG2");
                screen.Click("ButtonAdd");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                // The device's name is the manufacturer and model typed, joined by a space. The
                // failure message lists every error the screen recorded.
                Assert.True(screen.Until(() => screen.Named<ItemsControl>("AccountDevicesList").Items.Cast<Device>().Any(d => d.Name == "Sony KLV542SG2")), "errors: " + string.Join("\n", screen.Errors));
                // Reads the mock data model directly, proving the add reached the signed-in
                // account as its only device and not just the on-screen list.
                Assert.Equal(new[] { "Sony KLV542SG2" }, ServiceLocator.GetInstance().Get<MockDataModel>().SignedInAccount.Devices.Select(d => d.Name));
                screen.Click("DoneButton");
                screen.View("IntroToActivitiesView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>The mock desktop service's remote, as the sync's pages add a plugged remote by its GUID.</summary>
        const string PluggedRemote = "00000000-0000-0000-0000-000000001234";

        /// <summary>welcomeuser (a registered remote, not active) on the welcome.</summary>
        static FrameworkElement WelcomeUsersWelcome(Screen screen)
        {
            // Signs in as welcomeuser, whose remote is registered but not active, and returns the
            // welcome view so callers can scope lookups to it.
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", "welcomeuser");
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            return screen.View("WelcomeView", 30);
        }

        [Fact]
        public void TheRemotePluggedOnTheWelcomeIsTheAccountsActiveRemoteAndItsFirstDeviceIsAdded()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                var welcome = WelcomeUsersWelcome(screen);
                // Before anything is plugged, the global account has no active remote and the
                // welcome's Next is disabled.
                Assert.Null(GlobalState.Account.ActiveRemote);
                Assert.False(screen.Named<Button>("PART_Next", welcome).IsEnabled);
                Assert.Equal("Tasks_Account_Login_WelcomeUserControl_ConnectDevice_String", screen.Text("ConnectDevice"));
                // The mock remote's connection is what enables Next, so the test waits for that
                // rather than clicking at once.
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => screen.Named<Button>("PART_Next", welcome).IsEnabled), "errors: " + string.Join("\n", screen.Errors));
                screen.Click("PART_Next", welcome);
                screen.View("ModelSearchView", 30);
                screen.Wait(0.5);
                screen.Type("AutoCompleteManufacturer", "Sony");
                screen.Type("ModelTextBox", "KLV542SG2");
                screen.Click("ButtonAdd");
                screen.View("GuidedFlowDoYouWantMoreDeviceView", 30);
                Assert.True(screen.Until(() => screen.Named<ItemsControl>("AccountDevicesList").Items.Cast<Device>().Any(d => d.Name == "Sony KLV542SG2")), "errors: " + string.Join("\n", screen.Errors));
                var account = Platform.SignedInAccount;
                // Single throws unless exactly one remote is active, and that one must carry the
                // serial the mock desktop service reports.
                Assert.Equal(PluggedRemote, account.Remotes.Single(r => r.IsActiveRemote).SerialNumber);
                Assert.Equal(new[] { "Sony KLV542SG2" }, account.Devices.Select(d => d.Name));
                screen.Click("DoneButton");
                screen.View("IntroToActivitiesView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void ARemoteOfAKindNotSupportedPluggedOnTheWelcomeShowsTheDiscrepancyAndIsNotAdded()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                var welcome = WelcomeUsersWelcome(screen);
                var popup = screen.Named<FrameworkElement>("DiscrepancyDetectedPopup", welcome);
                Assert.NotEqual(Visibility.Visible, popup.Visibility);
                // Support is switched off before the plug, so the connection that follows is
                // judged against an unsupported remote.
                ServiceLocator.GetInstance().Get<MockDesktopServiceClient>().SetRemoteSupported(false);
                screen.OnTheMockRemote("Connected");
                Assert.True(screen.Until(() => popup.Visibility == Visibility.Visible), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal("NonSupportedDeviceText1", screen.Text("WrongDeviceText1", welcome));
                // After a refused plug, the account gains neither an active remote nor one with
                // the plugged serial.
                Assert.DoesNotContain(Platform.SignedInAccount.Remotes, r => r.IsActiveRemote || r.SerialNumber == PluggedRemote);
                Assert.False(screen.Named<Button>("PART_Next", welcome).IsEnabled);
                Assert.Empty(screen.Errors);
            }
        }

        /// <summary>
        /// Resolved on every read, so each test sees the model currently registered with the
        /// locator.
        /// </summary>
        static MockDataModel Platform => ServiceLocator.GetInstance().Get<MockDataModel>();

        /// <summary>LoginView's create account form filled in (a Canadian owner) and its Create clicked.</summary>
        static void CreateAccount(Screen screen, string email, string password, string confirmation)
        {
            screen.Type("FirstNameTextBox", "Robin");
            screen.Type("LastNameTextBox", "Banks");
            screen.Type("NewEmailTextBox", email);
            screen.Type("NewPasswordBox", password);
            screen.Type("ConfirmPasswordBox", confirmation);
            // The country list's items are cast to Country and the one whose code is "CA" is
            // picked.
            screen.Pick("CountryComboBox", c => ((Data.Web.Country)c).Code == "CA");
            screen.Click("TermsOfUseCheckBox");
            screen.Click("CreateAccountButton");
        }

        [Fact]
        public void AnAccountCreatedOnTheSignInPageTakesItsFirstRemoteOnTheWelcomeAConfirmationThatDiffersIsRefusedFirst()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                // The confirmation differs from the password, so the form reports a mismatch and
                // no account with that email exists yet.
                CreateAccount(screen, "robin.banks@mail.example", "longpassword", "otherpassword");
                Assert.Equal("PasswordMatchError", screen.Text("RegisterFailTextBlock"));
                Assert.DoesNotContain(Platform.Accounts, a => a.Properties.Email == "robin.banks@mail.example");

                // Only the confirmation is retyped; the other fields keep what CreateAccount
                // entered.
                screen.Type("ConfirmPasswordBox", "longpassword");
                screen.Click("CreateAccountButton");
                // an account with no remote yet: the welcome
                screen.View("WelcomeView", 30);
                var created = Platform.Accounts.Single(a => a.Properties.Email == "robin.banks@mail.example");
                // Exactly one account carries the new account's Id, so the earlier refused attempt
                // left no duplicate.
                Assert.Single(Platform.Accounts, a => a.Id != null && Equals(a.Id.Value, created.Id.Value));
                Assert.Equal(new[] { "Robin", "Banks" }, new[] { created.Properties.FirstName, created.Properties.LastName });
                Assert.Equal("robin.banks@mail.example", GlobalState.Account.Properties.Email);
                // The stored password is the one typed first, not the refused confirmation.
                Assert.True(Platform.IsPasswordOf("robin.banks@mail.example", "longpassword"));
                Assert.False(Platform.IsPasswordOf("robin.banks@mail.example", "otherpassword"));

                // its first remote plugged: the account's active remote, whose product the welcome's Next reads
                screen.OnTheMockRemote("Connected");
                // PART_Next is looked up without a scope here, unlike the tests that pass the
                // welcome view.
                Assert.True(screen.Until(() => screen.Named<Button>("PART_Next").IsEnabled), "errors: " + string.Join("\n", screen.Errors));
                Assert.Equal(PluggedRemote, created.Remotes.Single(r => r.IsActiveRemote).SerialNumber);
                screen.Click("PART_Next");
                screen.View("ModelSearchView", 30);
                Assert.Empty(screen.Errors);
            }
        }

        [Fact]
        public void AnAccountForAnEMailThatHasOneIsRefused()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                CreateAccount(screen, "Pat.Rivers@mail.example", "longpassword", "longpassword");
                // An email that already has an account is refused with the "emailexist" message,
                // the sign-in page stays, and the accounts still hold only the existing one.
                Assert.True(screen.Until(() => screen.Text("RegisterFailTextBlock") == "emailexist"), "errors: " + string.Join("\n", screen.Errors));
                Assert.True(screen.Shows("LoginView"));
                Assert.Single(Platform.Accounts, a => a.Properties.Email == "Pat.Rivers@mail.example");
                Assert.Empty(screen.Errors);
            }
        }
    }
}
