/*
 * Checks the mock desktop service client on its own, first resolved through a Ninject kernel with
 * its module and then created directly. The first test goes through Initialize,
 * StartUnitMonitoring, setting a remote GUID and connecting the remote, and then starts a learn-IR
 * operation that completes only when IR data arrives. The second covers a sync failing with a
 * chosen error and a pending operation that a disconnect abandons.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Operation;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class DataAccessTests
    {
        /// <summary>dsmock=true: the module that MartiniCoreApp loads hands the program and the debug
        /// viewer one mock desktop service, whose remote is plugged in and learns an IR command.</summary>
        [Fact]
        public void MockDesktopServiceLearnsIrFromThePluggedRemote()
        {
            // The interface and the concrete client resolve to the same instance, so whatever the
            // debug viewer triggers is raised on the client the program holds.
            var kernel = new StandardKernel(new MockDesktopServicesModule());
            var client = kernel.Get<IDesktopServiceClient>();
            var debugViewer = kernel.Get<MockDesktopServiceClient>();
            Assert.Same(client, debugViewer);

            var events = new List<string>();
            OperationEventArgs completed = null;
            client.UnitInitialized += (s, e) => events.Add("initialized " + e.Unit.Guid);
            client.OperationCompleted += (s, e) => completed = e;
            client.Initialize();
            client.StartUnitMonitoring();
            debugViewer.SetRemoteGUID("remote-1");
            debugViewer.RemoteConnected();

            client.StartOperation(null, "learnir");
            // Starting learnir does not complete it; completion waits for IR data.
            Assert.Null(completed);
            debugViewer.IRRecieved("F8C4EP0A63");

            // Initialization is reported once, for the GUID set before connecting.
            Assert.Equal(new[] { "initialized remote-1" }, events);
            Assert.Equal("learnir", completed.Name);
            Assert.Null(completed.Error);
            Assert.Equal("F8C4EP0A63", completed.LearnIRData);
        }

        [Fact]
        public void MockDesktopServiceCarriesTheChosenDsErrorAndStopsWaitingOnUnplug()
        {
            var client = new MockDesktopServiceClient { SelectedDsError = "DS0100" };
            DesktopServiceEventArgs synced = null;
            client.SyncRemoteCompleted += (s, e) => synced = e;
            client.BeginSyncRemote(null);
            // With an error chosen, the sync completes with a DesktopServiceException that carries
            // that code.
            Assert.Equal("DS0100", Assert.IsType<DesktopServiceException>(synced.Error).Code);

            client.SelectedDsError = string.Empty;
            OperationEventArgs completed = null;
            client.OperationCompleted += (s, e) => completed = e;
            client.StartOperation(null, "learnir");
            // After the disconnect, IR received no longer completes the pending operation.
            client.RemoteDisconnected();
            client.IRRecieved("F8C4");
            Assert.Null(completed);
        }
    }
}
