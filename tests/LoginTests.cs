/*
 * Checks LoginController against the mock platform. Controller builds a Ninject kernel from the
 * mock platform, mock web and REST modules, and the mock's ExpectedLogin flag decides whether the
 * sign-in is accepted. SignIn subscribes to LoginCompleted, starts the login and runs pending
 * dispatcher work up to 100 times until a result arrives, after which the tests read the shared
 * GlobalState that the controller fills. QuestionAndPassword prepares the security question view
 * model with the interaction state the forgotten-password view would hand it, and two tests use it
 * to check the password update and the rules on its inputs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels;
using Ninject.Core;
using Xunit;
using Account = Calbelia.Harmony.Web.Data.Web.Account;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState is one per process, so these run one at a time.
    [Collection("GlobalState")]
    public class LoginTests
    {
        static LoginController Controller(bool expectedLogin)
        {
            // With ExpectedLogin false the mock refuses the sign-in, which the refused-sign-in
            // test relies on.
            var kernel = new StandardKernel(new MockHarmonyPlatformModule { ExpectedLogin = expectedLogin }, new HarmonyMockWebModule(),
                new Data.RestPlatform.RestPlatformModule());
            return kernel.Get<LoginController>();
        }

        static LoginCompletedResult SignIn(LoginController controller, string email, string password)
        {
            LoginCompletedResult result = null;
            // The handler is attached before Login so that a completion raised during the call is
            // also caught.
            controller.LoginCompleted += (s, e) => result = e.Value;
            controller.Login(email, password, false);
            // At most 100 passes over the pending dispatcher work; if the login has not completed
            // by then, null is returned and the caller's first assert fails on it.
            for (int i = 0; i < 100 && result == null; i++)
                Dispatcher.Main.RunPending();
            return result;
        }

        [Fact]
        public void SignInWithTheMockAccountLoadsItsRemotesDevicesAndActivities()
        {
            // The account is cleared first so the assertions below see only what this sign-in
            // loaded.
            GlobalState.Account = null;
            var result = SignIn(Controller(true), "Pat.Rivers@mail.example", "secret");

            Assert.True(result.Success);
            Assert.Null(result.Error);
            var account = Assert.Single(GlobalState.Accounts);
            Assert.Same(account, GlobalState.Account);
            Assert.Equal("Pat.Rivers@mail.example", account.Properties.Email);
            // The mock account has exactly one remote, and its id is 2; the conversion covers
            // whatever numeric type Value boxes.
            Assert.Equal(2L, System.Convert.ToInt64(Assert.Single(account.Remotes).Id.Value));
            Assert.NotEmpty(account.Devices);
            Assert.Contains(account.Activities, a => a.Name == "Watch Tv");
        }

        [Fact]
        public void ARefusedSignInReportsFailureAndLoadsNoAccount()
        {
            GlobalState.Account = null;
            var result = SignIn(Controller(false), "Pat.Rivers@mail.example", "wrong");

            Assert.False(result.Success);
            Assert.False(result.IsLockedOut);
            Assert.Null(GlobalState.Account);
        }

        [Fact]
        public void APasswordCheckLeavesTheLoadedAccountsAloneOnce()
        {
            var loaded = new List<Account> { new Account() };
            GlobalState.Accounts = loaded;
            var controller = Controller(true);
            // With the flag false, the sign-in only checks the password: the loaded list must stay
            // the very same instance, and the controller sets the flag back to true for the next
            // sign-in.
            controller.IsUpdateAccounts = false;

            Assert.True(SignIn(controller, "Pat.Rivers@mail.example", "secret").Success);
            Assert.Same(loaded, GlobalState.Accounts);
            Assert.True(controller.IsUpdateAccounts);
        }

        [Fact]
        public void LoadingStatusRisesThroughTheSignIn()
        {
            var controller = Controller(true);
            var levels = new List<int>();
            controller.UpdateUILoadingStatus += (s, e) => levels.Add(e.Value);
            SignIn(controller, "Pat.Rivers@mail.example", "secret");
            // Exactly four status updates, rising from 1 to 4 in order, with no repeats and no
            // other values between them.
            Assert.Equal(new[] { 1, 2, 3, 4 }, levels);
        }

        [Fact]
        public void ALockedOutAccountIsReportedAsSuch()
        {
            var controller = Controller(true);
            LoginCompletedResult result = null;
            controller.LoginCompleted += (s, e) => result = e.Value;
            // The response is fed in directly, without the platform; a locked-out response paired
            // with a failed ResponseData must report IsLockedOut and not just a plain failure.
            controller.LoginWithResponse(new Data.Web.SecurityDirector.LoginResponse { IsLockedOut = true }, new ResponseData(false, null, null));
            Assert.False(result.Success);
            Assert.True(result.IsLockedOut);
        }
        /// <summary>The security question view's model, as the forgotten-password view hands it the
        /// email and question, over the mock platform.</summary>
        static QuestionAndPasswordViewModel QuestionAndPassword(List<string> navigated)
        {
            var kernel = new StandardKernel(new MockHarmonyPlatformModule(), new HarmonyMockWebModule(), new Data.RestPlatform.RestPlatformModule());
            // no sign-in service known (an earlier start's time server): the tokens' revocation is skipped
            GlobalState.SetValue<string>("/martiniweb/TimeServerUrl", null);
            var model = kernel.Get<QuestionAndPasswordViewModel>();
            var interaction = new StateBase();
            // The model reads the email and the question from the interaction state, under the
            // keys the forgotten-password view uses.
            interaction.SetState("ForgottenPasswordEmailAddress", "Pat.Rivers@mail.example");
            interaction.SetState("ForgottenPasswordSecurityQuestion", "First pet?");
            var states = new StateList();
            states[StateType.InteractionState] = interaction;
            model.State = states;
            // Every navigation condition is recorded, so a test can check both where the model
            // went and that it went nowhere on failure.
            model.NavigateRequested += (s, e) => navigated.Add(e.Condition);
            return model;
        }

        [Fact]
        public void TheSecurityAnswerUpdatesThePasswordAndSignsInWithIt()
        {
            var navigated = new List<string>();
            var model = QuestionAndPassword(navigated);
            Assert.Equal("First pet?", model.SecurityQuestion);
            model.SecurityAnswer = "Rex";
            model.NewPassword = "newpass";
            model.NewPasswordRetyped = "newpass";
            // On the mock the update finishes before the call returns, so Status and the
            // navigation are checked straight after it.
            model.UpdatePasswordBySecurityAnswer(null);

            Assert.Equal(UpdatePasswordStatus.Success, model.Status);
            Assert.Equal(new[] { "next" }, navigated);
            string email, password;
            // The new credentials are stored in the global state's user parameters, and
            // GetCredentials reads the email and the new password back from there.
            Assert.True(Data.Web.UserAccountParameter.GetCredentials(
                model.State[StateType.GlobalState].GetState<string>("/martiniWeb/userParameters"), out email, out password));
            Assert.Equal(("Pat.Rivers@mail.example", "newpass"), (email, password));
        }

        [Fact]
        public void AnEmptyAnswerAShortPasswordAndAMismatchedRetypeAreRefused()
        {
            var navigated = new List<string>();
            var model = QuestionAndPassword(navigated);
            // The setters validate and throw: on an empty answer, on a three-character password
            // and on a retype that differs, while a four-character password is accepted.
            Assert.Throws<System.ArgumentException>(() => model.SecurityAnswer = "");
            Assert.Throws<System.ArgumentException>(() => model.NewPassword = "abc");
            model.NewPassword = "abcd";
            Assert.Throws<System.ArgumentException>(() => model.NewPasswordRetyped = "abce");

            // After the refused inputs the update neither succeeds nor navigates.
            model.UpdatePasswordBySecurityAnswer(null);
            Assert.NotEqual(UpdatePasswordStatus.Success, model.Status);
            Assert.Empty(navigated);
        }
    }
}
