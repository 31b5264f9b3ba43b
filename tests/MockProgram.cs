using System;
using System.Threading;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The program on its mock platform (hpmock=true) as the tests drive it.</summary>
    static class MockProgram
    {
        /// <summary>The modules MartiniCoreApp sets on the service locator for the mock platform, and the
        /// mock account signed in through the login controller.</summary>
        public static ServiceLocator SignIn()
        {
            ServiceLocator.SetModules(new MockHarmonyPlatformModule { ExpectedLogin = true }, new HarmonyMockWebModule(), new Data.RestPlatform.RestPlatformModule());
            GlobalState.Account = null;
            GlobalState.SetValue<Data.Web.RemotesStateInfo>("/martiniWeb/remotesStateInfo", null);
            // nor the flags of a network device that an earlier one's model search or scan added
            GlobalState.IsRokuDeviceAddedManually = GlobalState.IsRokuDeviceAddedByScanNow = false;
            Host.Plugin.ClearMessageSubscribers();
            // a new program each sign-in: the web button mapping manager attaches its handlers to the
            // platform's client once a process, and each container has a client of its own
            typeof(WebUserButtonMappingManager).GetField("loaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            var locator = ServiceLocator.GetInstance();
            var controller = locator.Get<LoginController>();
            LoginCompletedResult result = null;
            controller.LoginCompleted += (s, e) => result = e.Value;
            controller.Login("Pat.Rivers@mail.example", "secret", false);
            Pump(() => result != null);
            Assert.True(result.Success);
            return locator;
        }

        /// <summary>Runs what is queued on the dispatcher, a hundred rounds at most, until done.</summary>
        public static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Dispatcher.Main.RunPending();
        }

        /// <summary>Runs the dispatcher until done, ten seconds at most, for work that timers and the
        /// desktop service's threads hand to it.</summary>
        public static void WaitUntil(Func<bool> done)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < until)
            {
                Dispatcher.Main.RunPending();
                Thread.Sleep(10);
            }
        }
    }
}
