using System.Linq;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The dashboard's actions (part 026) on the mock platform and the mock desktop service:
    /// removing a device, the sync conflict check, resetting a link, switching to mobile setup.</summary>
    [Collection("GlobalState")]
    public class DashboardTasksTests
    {
        /// <summary>The signed-in mock program with the desktop service and the remote communicator,
        /// which the dashboard's pages have injected.</summary>
        static ServiceLocator SignIn()
        {
            var locator = MockProgram.SignIn();
            ServiceLocator.LoadModules(new MockDesktopServicesModule(), new RemoteCommunicatorModel());
            GlobalState.Product = new Product { DisplayName = "Harmony" };
            return locator;
        }

        static string Opened(ViewModel page)
        {
            string navigated = null;
            page.NavigateRequested += (s, e) => navigated = e.Condition;
            page.State = new StateList();
            new View { ViewModel = page }.Activate(true);
            return navigated;
        }

        [Fact]
        public void RemovingADeviceDeletesItFromTheAccount()
        {
            var locator = SignIn();
            var device = GlobalState.Account.Devices.First();
            int before = GlobalState.Account.Devices.Count;
            var popup = locator.Get<RemoveDevicePopupUserControlModel>();
            bool removed = false;
            popup.OnDeviceRemoved += (s, e) => removed = true;

            popup.SelectedDevice = device;
            popup.RefreshDeleteConfirmationProperties();
            popup.HandleDeleteDeviceAndActivitiesClick();
            MockProgram.Pump(() => removed);

            Assert.True(removed);
            Assert.Equal(before - 1, GlobalState.Account.Devices.Count);
            Assert.DoesNotContain(GlobalState.Account.Devices, d => d.DeviceId == device.DeviceId);
        }
    }
}
