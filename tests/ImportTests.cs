/*
 * Drives the add-device task's import confirmation on a signed-in mock session. PressYes sets the
 * shared GlobalState the confirmation page reads, builds and activates the view, presses its OK
 * button through reflection and pumps the dispatcher, and each test then inspects the page's flags
 * or reloads the account to see what was imported. The last test imports through the member web
 * devices model's email and password instead. Every test starts from the fresh locator
 * MockProgram.SignIn returns, and because GlobalState is process-wide the class sits in a
 * collection whose tests run one at a time.
 */
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Importing devices and activities: Yes on the confirmation of the account to
    /// import from, on the mock platform.</summary>
    [Collection("GlobalState")]
    public class ImportTests
    {
        /// <summary>The confirmation page of the add-device task for the account to import from, as its
        /// view manager opens it, with Yes pressed.</summary>
        static ConfirmationRemoteCarouselViewModel PressYes(ServiceLocator locator, Account source)
        {
            // Both values are global, so they are set before the view exists, and each call
            // overwrites whatever an earlier test left in them.
            GlobalState.AssistMigrationType = false;
            GlobalState.DisplayAccountInfo = source;
            var view = new ConfirmationRemoteCarouselView();
            var page = locator.Get<ConfirmationRemoteCarouselViewModel>();
            view.ViewModel = page;
            // The page is handed the global state through its StateList before Initialize and
            // Activate run, so the view starts up with it already in place.
            page.State = new StateList { [StateType.GlobalState] = GlobalState.State };
            view.Initialize();
            view.Activate(true);
            // ButtonBase.OnClick is protected, so reflection calls it on the named OK button to
            // raise Click as a real press would, without any input events.
            typeof(ButtonBase).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view.FindName("OkButton"), null);
            // The condition never turns true, so the pump runs as long as it allows, giving the
            // import's queued callbacks time to finish before the flags are read.
            MockProgram.Pump(() => false);
            return page;
        }

        [Fact]
        public void YesImportsTheOtherAccountsDevicesIntoTheSignedInOne()
        {
            var locator = MockProgram.SignIn();
            // Single throws if the mock data holds no account or several accounts with this email,
            // so a change to the fixture's list shows up here.
            var source = locator.Get<MockDataModel>().WebAccounts.Single(a => a.Email == "amr3");

            var page = PressYes(locator, source);

            Assert.True(page.IsSuccess);
            Assert.False(page.IsErrorOccuredDuringMigrate);
            Assert.True(page.HEDevicesCountVisibility);

            // the signed-in account, loaded again, has the imported devices beside its own
            bool reloaded = false;
            var controller = locator.Get<LoginController>();
            // The handler is attached before UpdateAccountInfo so that a completion raised during
            // the call is not missed; the pump then stops as soon as it fires.
            controller.LoginCompleted += (s, e) => reloaded = true;
            controller.UpdateAccountInfo(false);
            MockProgram.Pump(() => reloaded);
            // The ids are converted to Int64 and sorted, so the comparison does not depend on the
            // list order or on the numeric type that Value boxes.
            Assert.Equal(new long[] { 110, 111, 112, 120 }, GlobalState.Account.Devices.Select(d => System.Convert.ToInt64(d.Id.Value)).OrderBy(id => id));
        }

        [Fact]
        public void DevicesTheAccountAlreadyHasAreNotImportedAgain()
        {
            var locator = MockProgram.SignIn();
            var source = locator.Get<MockDataModel>().WebAccounts.Single(a => a.Email == "amr2");

            var page = PressYes(locator, source);

            Assert.True(page.IsSuccess);
            // The call succeeds, but the imported-count line stays hidden because every device of
            // this source is already on the account.
            Assert.False(page.HEDevicesCountVisibility);
        }

        [Fact]
        public void AnAccountThePlatformCannotReadIsAFailedRetrievalNotASuccess()
        {
            var locator = MockProgram.SignIn();
            var source = locator.Get<MockDataModel>().WebAccounts.Single(a => a.Email == "amr3");
            // An id the mock does not know makes the retrieval fail, and the migration flag
            // staying false shows the import never got as far as migrating.
            source.Id = new AccountId { Value = 9999L };

            var page = PressYes(locator, source);

            Assert.False(page.IsSuccess);
            Assert.True(page.IsErrorOccuredDuringGet);
            Assert.False(page.IsErrorOccuredDuringMigrate);
        }

        [Fact]
        public void ImportFromAMemberWebAccountCopiesItsDevicesAndShowsTheSummary()
        {
            var locator = MockProgram.SignIn();
            var page = locator.Get<AuthentificationMemberWebDevicesViewModel>();
            page.Email = "amr3";
            page.Password = "secret";

            // The click starts the import asynchronously; the pump waits for IsSummary, and the
            // assert after it repeats that check in case the pump stopped on its limit.
            page.HandleImportClick();
            MockProgram.Pump(() => page.IsSummary);

            Assert.True(page.IsSummary);
            // MigratedDevices is static and holds what this import copied, in the order the model
            // stored them.
            Assert.Equal(new[] { "TapeDeck-123", "Laptop-123" }, MemberWebDevices.MigratedDevices.Select(d => d.ModelName));
            Assert.Equal(new long[] { 110, 111, 112, 120 }, GlobalState.Account.Devices.Select(d => System.Convert.ToInt64(d.Id.Value)).OrderBy(id => id));
        }
    }
}
