using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The add-device task's delay settings (027) as the dashboard's devices control opens them
    /// for a device of the mock account, on the mock platform.</summary>
    [Collection("GlobalState")]
    public class DeviceSettingsTests : System.IDisposable
    {
        readonly SynchronizationContext m_Runner = SynchronizationContext.Current;

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(m_Runner);
        }

        /// <summary>Signs in, asks the devices control for the settings of the account's first device
        /// (a product without audio/video capability goes straight to the delays) and opens the delay
        /// settings view model with the state the dashboard's "delaySettings" navigation carries;
        /// returns the outcomes it navigates by.</summary>
        static List<string> OpenDelaySettings(out DelaySettingsViewModel delays)
        {
            var locator = MockProgram.SignIn();
            ServiceLocator.LoadModules(new MockDesktopServicesModule(), new RemoteCommunicatorModel());
            GlobalState.Product = new Product { MaxDevicesPerAccount = 15 };
            // as in the plug-in, web downloads end on the dispatcher; the page's document service, that the
            // device manager asks for a device's FAQ, is one no client here can reach (its download fails at once)
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            GlobalState.SetValue("/martiniWeb/DocumentServiceUrl", "nofaq:faq?m={0}&n={1}&p={2}");
            WFMNavigationRequest request = null;
            System.Action<WFMNavigationRequest> take = r => request = r;
            Messenger.Subscribe(take);
            var control = new DevicesControl();
            control.DevicesControlViewModel.State = new StateList { [StateType.GlobalState] = GlobalState.State };
            control.DevicesControlViewModel.SelectedDevice = control.DevicesControlViewModel.AccountDevices.First();
            control.HandleMolsonSettingsNavigationRequest(new MolsonSettingsNavigationRequest());
            MockProgram.Pump(() => request != null);
            Messenger.Unsubscribe(take);
            Assert.Equal("delaySettings", request.Condition);

            delays = locator.Get<DelaySettingsViewModel>();
            var outcomes = new List<string>();
            delays.NavigateRequested += (s, e) => outcomes.Add(e.Condition);
            var state = new StateList { [StateType.GlobalState] = GlobalState.State, [StateType.InteractionState] = request.State };
            delays.State = state;
            MockProgram.Pump(() => false);
            return outcomes;
        }

        [Fact]
        public void ADelayChangedFromTheDashboardIsSavedOnThePlatformAndTheSettingsFinish()
        {
            var outcomes = OpenDelaySettings(out var delays);
            Assert.Equal("Sony KdL-45DC23", delays.SelectedDevice.Name);

            delays.InterKeyDelay = 400;
            delays.HandleFinishAction();
            MockProgram.Pump(() => outcomes.Count > 0);

            Assert.Equal(new[] { "finish" }, outcomes);
            bool reloaded = false;
            var controller = ServiceLocator.GetInstance().Get<LoginController>();
            controller.LoginCompleted += (s, e) => reloaded = true;
            controller.UpdateAccountInfo(false);
            MockProgram.Pump(() => reloaded);
            Assert.Equal(400, GlobalState.Account.Devices.Single(d => d.Name == "Sony KdL-45DC23").InterKeyDelay);
        }

        [Fact]
        public void AKeyDelayOffTheHundredsOrOverASecondIsRefusedAndNothingIsSent()
        {
            var outcomes = OpenDelaySettings(out var delays);
            int stored = delays.SelectedDevice.InterKeyDelay;

            delays.InterKeyDelay = 1100;
            delays.HandleFinishAction();
            MockProgram.Pump(() => outcomes.Count > 0);
            Assert.True(delays.IsInterKeyErrorVisible);
            Assert.False(string.IsNullOrEmpty(delays.InterKeyDelayErrorMessage));

            delays.InterKeyDelay = 250;
            delays.HandleFinishAction();
            MockProgram.Pump(() => outcomes.Count > 0);
            Assert.Empty(outcomes);
            Assert.Equal(stored, delays.SelectedDevice.InterKeyDelay);

            delays.CancelButton_Click();
            Assert.Equal(new[] { "cancel" }, outcomes);
        }
    }
}
