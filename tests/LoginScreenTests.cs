/*
 * Runs the whole application on a Screen and drives it as a user would. SignIn types the
 * credentials, sets the remember-me box to the wanted value and presses sign in, and each test
 * then waits for named views to appear. Screen.StartAgain starts the application a second time, so
 * what the first run kept, such as the remember-me settings in isolated storage, decides which
 * view the second start shows first. The last test leaves the screen aside and calls the mock
 * platform's account and authentication clients directly, resolved from a Ninject kernel.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Models.UserAccount;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Signing in and the account's password (024) done on the screen from the start.</summary>
    [Collection("Start")]
    public class LoginScreenTests
    {
        static void SignIn(Screen screen, string email, string password, bool rememberMe)
        {
            // Waits up to 30 for the login view, so the fields typed into below exist; the check
            // box is clicked only when its state differs, since each click toggles it.
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", email);
            screen.Type("PasswordTextBox", password);
            if (screen.Named<CheckBox>("RememberMeCheckBox").IsChecked != rememberMe)
                screen.Click("RememberMeCheckBox");
            screen.Click("SignInButton");
        }

        [Fact]
        public void WithRememberMeTheNextStartSignsInByItself()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                SignIn(screen, "Pat.Rivers@mail.example", "secret", true);
                screen.View("RemoteGalleryView", 30);
            }
            // The second start begins with what the first run stored, so reaching the gallery with
            // no login view shows that the remembered credentials signed in by themselves.
            using (var screen = Screen.StartAgain("HostAppMode=true"))
            {
                screen.View("RemoteGalleryView", 30);
                Assert.False(screen.Shows("LoginView"));
            }
        }

        [Fact]
        public void WithoutRememberMeTheNextStartAsksAgainWithTheEmailFilledIn()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                SignIn(screen, "Pat.Rivers@mail.example", "secret", false);
                screen.View("RemoteGalleryView", 30);
            }
            using (var screen = Screen.StartAgain("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                Assert.Equal("Pat.Rivers@mail.example", screen.Text("EmailTextBox"));
                // Without remember-me only the email is kept: the password box on the second start
                // is empty.
                Assert.Equal("", screen.Named<PasswordBox>("PasswordTextBox").Password);
            }
        }

        [Fact]
        public void SigningOutWithRememberMeReloadsThePageOnTheSignInWithTheEmailFilledInAndSoDoesTheNextStart()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                SignIn(screen, "Pat.Rivers@mail.example", "secret", true);
                screen.View("RemoteGalleryView", 30);
                screen.Click("RemoteButton");
                var dashboard = screen.View("DashBoardView", 30);
                // The current App instance is kept so that the reload can be detected as a new
                // instance, not just as a change of view.
                var signedIn = screen.App;
                screen.Click("Dashboard_Logout", dashboard);
                Assert.True(screen.Until(() => screen.App != signedIn), "the page did not reload");
                screen.View("LoginView", 30);
                Assert.False(screen.Shows("DashBoardView") || screen.Shows("RemoteGalleryView"));
                Assert.Equal("Pat.Rivers@mail.example", screen.Text("EmailTextBox"));
            }
            using (var screen = Screen.StartAgain("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                Assert.Equal("Pat.Rivers@mail.example", screen.Text("EmailTextBox"));
            }
        }

        [Fact]
        public void TheErrorDialogsDoneSignsOutAndReloadsThePageOnTheSignIn()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                SignIn(screen, "Pat.Rivers@mail.example", "secret", true);
                screen.View("RemoteGalleryView", 30);
                // The exception is thrown from a queued dispatcher action, outside any handler, so
                // the application's error dialog comes up, and its Done is clicked next.
                Dispatcher.Main.BeginInvoke(new Action(() => { throw new InvalidOperationException("The remote's list broke"); }));
                screen.Click("btnDone", screen.View("AppErrorDialog"));
                screen.View("LoginView", 30);
                Assert.False(screen.Shows("RemoteGalleryView") || screen.Shows("AppErrorDialog"));
            }
        }

        [Fact]
        public void TheSecurityQuestionRefusesAnEmptyAnswerThenTheNewPasswordSignsIn()
        {
            using (var screen = new Screen("HostAppMode=true"))
            {
                screen.View("LoginView", 30);
                screen.Click("ForgotPasswordLink");
                var forgot = screen.View("ForgotPasswordView");
                screen.Type("EmailTextBox", "Pat.Rivers@mail.example", forgot);
                // Next on the forgot-password page takes the email and moves on to the security
                // question page, which shows the account's question.
                screen.Click("ButtonNext", forgot);

                var question = screen.View("QuestionAndPasswordView");
                Assert.Equal("QuestionFirstPet", screen.Text("securityQuestion", question));
                screen.Type("changePassword_PasswordInput1", "newpass", question);
                screen.Type("changePassword_PasswordInput2", "newpass", question);
                screen.Click("ButtonNext", question);
                // With the answer still empty, Next does not update the password, so the
                // confirmation view is not shown within the wait of 2 and Until returns false.
                Assert.False(screen.Until(() => screen.Shows("PasswordUpdatedView"), 2));

                screen.Type("securityAnswer", "Rex", question);
                screen.Click("ButtonNext", question);
                screen.Click("ButtonOk", screen.View("PasswordUpdatedView"));
                screen.View("RemoteGalleryView", 30);
                // Errors collects what the application reported during the run; an empty list
                // means the whole flow finished without one.
                Assert.Empty(screen.Errors);
            }
            // the new password is kept as remember-me's: the next start signs in with it by itself
            using (var screen = Screen.StartAgain("HostAppMode=true"))
            {
                screen.View("RemoteGalleryView", 30);
                // The settings object saved under this isolated storage key holds the remember-me
                // password, which is now the new one.
                Assert.Equal("newpass", ((Settings)IsolatedStorageSettings.ApplicationSettings["/martiniWeb/setting"]).Password);
            }
        }

        /// <summary>The mock platform keeps what its account manager is asked to set.</summary>
        [Fact]
        public void TheMockPlatformSignsInWithTheNewPasswordOnlyAndChecksTheAnswerSet()
        {
            // The kernel holds only the mock platform module, so both clients are the mock's; the
            // asserts read the captured results right after each Async call, so those calls raise
            // their Completed events before returning.
            var kernel = new StandardKernel(new MockHarmonyPlatformModule());
            var accounts = (MockAccountManagerClient)kernel.Get<IAccountManagerClient>();
            var authentication = kernel.Get<IAuthenticationManagerClient>();
            bool? updated = null, signedIn = null;
            // Both update events write the same flag, so each assert reads the result of the call
            // made just before it.
            accounts.UpdatePasswordByPasswordAnswerCompleted += (s, e) => updated = e.Result;
            accounts.UpdatePasswordQuestionAndAnswerCompleted += (s, e) => updated = e.Result;
            authentication.LoginCompleted += (s, e) => signedIn = e.Result;

            accounts.UpdatePasswordByPasswordAnswerAsync("Pat.Rivers@mail.example", "newpass", "Rex");
            Assert.True(updated);
            // Once the answer has set a new password, the old one no longer signs in.
            authentication.LoginAsync("Pat.Rivers@mail.example", "secret", null, false);
            Assert.False(signedIn);
            authentication.LoginAsync("Pat.Rivers@mail.example", "newpass", null, false);
            Assert.True(signedIn);

            // A new question and answer are set, authorized by the current password; after that
            // the old answer no longer updates the password, and the password it tried is refused
            // at sign-in.
            accounts.UpdatePasswordQuestionAndAnswerAsync("newpass", "QuestionCar", "Beetle");
            Assert.True(updated);
            accounts.UpdatePasswordByPasswordAnswerAsync("Pat.Rivers@mail.example", "other", "Rex");
            Assert.False(updated);
            authentication.LoginAsync("Pat.Rivers@mail.example", "other", null, false);
            Assert.False(signedIn);
        }
    }
}
