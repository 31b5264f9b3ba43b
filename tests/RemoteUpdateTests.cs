using System;
using System.Threading;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The hub bus on the mock desktop service (dsmock=true): HBusCommunicator writes each
    /// request on the plugged unit, the remote communicator sends it, and the hub's answer (put on
    /// the unit as the desktop service does) comes back to the view through the operation's event.</summary>
    public class RemoteUpdateTests
    {
        /// <summary>The platform's answer to the remote communicator's status lookup of a plugged
        /// remote (HarmonyWebModule, which binds the web remote manager for it, is not in the build
        /// yet): the remote is neither locked nor banished.</summary>
        class RemoteStatusModule : StandardModule, IRemoteServiceHelper
        {
            public override void Load()
            {
                Bind<IRemoteServiceHelper>().ToConstant(this);
            }

            public void GetGlobalRemoteStatusAsync(string serialNumber, Action<GlobalRemoteStatus> getStatusCompleted)
            {
                getStatusCompleted(GlobalRemoteStatus.None);
            }
        }

        static (MockDesktopServiceClient, RemoteCommunicator) PluggedRemote()
        {
            var kernel = new StandardKernel(new MockHarmonyPlatformModule(), new MockDesktopServicesModule(), new RemoteCommunicatorModel(), new RemoteStatusModule());
            var remoteCommunicator = (RemoteCommunicator)kernel.Get<IRemoteCommunicator>();
            var mock = kernel.Get<MockDesktopServiceClient>();
            mock.SetRemoteGUID("hub-1");
            mock.RemoteConnected();
            Pump(() => remoteCommunicator.ActiveUnit != null);
            return (mock, remoteCommunicator);
        }

        static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < until)
            {
                Dispatcher.Main.RunPending();
                Thread.Sleep(10);
            }
        }

        /// <summary>The hub answers each request with the given reply.</summary>
        static JsonAbstractPostResponseEventArgs HubSync(string reply, string dsError = "")
        {
            var (mock, remoteCommunicator) = PluggedRemote();
            var hbus = new HBusCommunicator(remoteCommunicator);
            string sent = null;
            mock.OperationStarted += (s, e) =>
            {
                sent = remoteCommunicator.ActiveUnit.Properties["property"];
                remoteCommunicator.ActiveUnit.Properties["Response"] = reply;
            };
            mock.SelectedDsError = dsError;
            JsonAbstractPostResponseEventArgs result = null;
            hbus.OnInitiateHubSyncCompleted += (s, e) => result = e;

            hbus.InitiateHubSync();
            Pump(() => result != null);

            JObject request = JObject.Parse(sent);
            Assert.Equal("hot.1.setup.sync", (string)request["cmd"]);
            Assert.Equal(180000, (int)request["timeout"]);
            Assert.False(remoteCommunicator.Operating);
            return result;
        }

        [Fact]
        public void HubSyncGoesThroughTheDesktopServiceAndReportsTheHubsCode()
        {
            Assert.Equal(200, HubSync("{\"id\":1,\"code\":200}").ErrorCode);
        }

        [Fact]
        public void AnErrorInsideASuccessfulReplyIsReportedWithItsOwnCodeAndText()
        {
            var result = HubSync("{\"id\":1,\"code\":200,\"data\":{\"errorCode\":20004,\"errorString\":\"hub unreachable\"}}");
            Assert.Equal(HBusErrorCodes.UNREACHABLE_HUB, result.ErrorCode);
            Assert.Equal("hub unreachable", result.ErrorDescription);
        }

        [Fact]
        public void AFailedReplyCodeIsPassedOn()
        {
            Assert.Equal(HBusErrorCodes.HBUS_TIMEOUT, HubSync("{\"id\":1,\"code\":503}").ErrorCode);
        }

        [Fact]
        public void ARemoteLostOnTheWayIsReportedAsDisconnected()
        {
            Assert.Equal(HBusErrorCodes.REMOTE_DISCONNECTED, HubSync(null, "DS5003").ErrorCode);
        }
    }
}
