/*
 * Drives remote update and sync against the mock desktop service, which stands in for a plugged
 * remote and its hub. PluggedHub builds the mock kernel, plugs a remote and waits for the
 * communicator's active unit. It then hooks each operation start to record the JSON request from
 * the unit's "property" entry and to set the next queued reply as its "Response". HubSync and
 * DesktopServiceSync wrap one request and one reply. Most tests assert both the request written
 * and how the reply's codes surface on the completion event. One test runs the live firmware
 * retriever against a local HttpListener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Module;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>Remote update and sync on the mock desktop service (dsmock=true): HBusCommunicator
    /// (and the RemoteUpdateManager over it) writes each request on the plugged unit, DSController
    /// starts the desktop service's own sync, the remote communicator sends them, and the unit's
    /// answer (put on the unit as the desktop service does) comes back through the operation's event.</summary>
    [Collection("GlobalState")]
    public class RemoteUpdateTests
    {
        /// <summary>The program's mock modules (hpmock, dsmock) with a remote plugged into the mock
        /// desktop service; the hub behind it answers the requests with the given replies in turn,
        /// and the requests sent are kept in sent.</summary>
        static StandardKernel PluggedHub(List<JObject> sent, string dsError, params string[] replies)
        {
            // No RestPlatformModule is loaded here; the firmware test that needs the update
            // service address adds it itself.
            var kernel = new StandardKernel(new MockHarmonyPlatformModule(), new MockDesktopServicesModule(), new HarmonyMockWebModule(), new RemoteCommunicatorModel());
            var remoteCommunicator = (RemoteCommunicator)kernel.Get<IRemoteCommunicator>();
            var mock = kernel.Get<MockDesktopServiceClient>();
            mock.RemoteConnected();
            // The communicator learns of the unit through the dispatcher and desktop service
            // threads, so the wait runs before the handler below dereferences ActiveUnit.
            MockProgram.WaitUntil(() => remoteCommunicator.ActiveUnit != null);
            // Replies are consumed in order, one per operation: in the firmware test the first
            // answers the check and the second answers the update. Once the queue is empty, the
            // Response is set to null.
            var answers = new Queue<string>(replies);
            mock.OperationStarted += (s, e) =>
            {
                string request;
                // An operation whose unit has no "property" entry is answered but not recorded in
                // sent.
                if (remoteCommunicator.ActiveUnit.Properties.TryGetValue("property", out request))
                    sent.Add(JObject.Parse(request));
                remoteCommunicator.ActiveUnit.Properties["Response"] = answers.Count > 0 ? answers.Dequeue() : null;
            };
            // The DS error is set after the handler is attached; an empty string is used for a
            // normal run, and "DS5003" in the disconnected test.
            mock.SelectedDsError = dsError;
            return kernel;
        }

        static JsonAbstractPostResponseEventArgs HubSync(string reply, string dsError = "")
        {
            var sent = new List<JObject>();
            var remoteCommunicator = (RemoteCommunicator)PluggedHub(sent, dsError, reply).Get<IRemoteCommunicator>();
            var hbus = new HBusCommunicator(remoteCommunicator);
            JsonAbstractPostResponseEventArgs result = null;
            hbus.OnInitiateHubSyncCompleted += (s, e) => result = e;

            hbus.InitiateHubSync();
            MockProgram.WaitUntil(() => result != null);

            // Single fails if the sync wrote anything other than exactly one request, which must
            // carry the 180000 timeout.
            Assert.Equal("hot.1.setup.sync", (string)sent.Single()["cmd"]);
            Assert.Equal(180000, (int)sent.Single()["timeout"]);
            // After completion the communicator must no longer be operating, so a following
            // request can start.
            Assert.False(remoteCommunicator.Operating);
            return result;
        }

        [Fact]
        public void UpdateManagerFindsNewHubFirmwareAndHasTheHubInstallIt()
        {
            var sent = new List<JObject>();
            var remoteCommunicator = PluggedHub(sent, "",
                "{\"id\":1,\"code\":200,\"data\":{\"currentVersion\":\"4.14.1\",\"downloadingVersion\":\"4.15.2\",\"status\":0}}",
                "{\"id\":2,\"code\":200,\"data\":{\"currentVersion\":\"4.15.2\",\"status\":1}}").Get<IRemoteCommunicator>();
            var manager = new RemoteUpdateManager(remoteCommunicator, null, null);
            // Activate sets the status to Ready with the remote already plugged.
            manager.Activate();
            Assert.Equal(RemoteStatus.Ready, manager.RemoteStatus);
            FirmwareEventArgs checkedFirmware = null, upgraded = null;
            manager.OnFirmwareVersionCheckCompleted += (s, e) => checkedFirmware = e;
            manager.OnFirmwareUpgradeCompleted += (s, e) => upgraded = e;

            manager.CheckHubFirmwareUpdate();
            MockProgram.WaitUntil(() => checkedFirmware != null);
            // The first reply reports currentVersion 4.14.1 with 4.15.2 downloading, which the
            // check reports as an update being required.
            Assert.True(checkedFirmware.FirmwareUpdateRequired);

            manager.UpgradeRemoteFirmware();
            MockProgram.WaitUntil(() => upgraded != null);
            Assert.True(upgraded.FirmwareUpdateSuccess);
            // After the upgrade the status returns to Ready.
            Assert.Equal(RemoteStatus.Ready, manager.RemoteStatus);
            // The two commands use different forms: a path-style check and a dotted update.
            Assert.Equal(new[] { "/rf/hot/1/setup.firmware?check", "hot.1.setup.firmware?update" }, sent.Select(r => (string)r["cmd"]));
        }

        [Fact]
        public void HubSyncGoesThroughTheDesktopServiceAndReportsTheHubsCode()
        {
            // A plain reply with code 200 reaches ErrorCode unchanged.
            Assert.Equal(200, HubSync("{\"id\":1,\"code\":200}").ErrorCode);
        }

        [Fact]
        public void AnErrorInsideASuccessfulReplyIsReportedWithItsOwnCodeAndText()
        {
            var result = HubSync("{\"id\":1,\"code\":200,\"data\":{\"errorCode\":20004,\"errorString\":\"hub unreachable\"}}");
            // The inner data.errorCode 20004 overrides the outer 200; the test expects
            // UNREACHABLE_HUB, with errorString as the description.
            Assert.Equal(HBusErrorCodes.UNREACHABLE_HUB, result.ErrorCode);
            Assert.Equal("hub unreachable", result.ErrorDescription);
        }

        [Fact]
        public void AFailedReplyCodeIsPassedOn()
        {
            // An outer code of 503 with no data is expected to surface as HBUS_TIMEOUT.
            Assert.Equal(HBusErrorCodes.HBUS_TIMEOUT, HubSync("{\"id\":1,\"code\":503}").ErrorCode);
        }

        [Fact]
        public void ARemoteLostOnTheWayIsReportedAsDisconnected()
        {
            // No reply is queued and the desktop service reports "DS5003"; the test expects
            // REMOTE_DISCONNECTED.
            Assert.Equal(HBusErrorCodes.REMOTE_DISCONNECTED, HubSync(null, "DS5003").ErrorCode);
        }
    
        static DSOperationCompletedEventArgs DesktopServiceSync(string reply)
        {
            var kernel = PluggedHub(new List<JObject>(), "", reply);
            var dsController = kernel.Get<DSController>();
            var remoteCommunicator = kernel.Get<IRemoteCommunicator>();
            DSOperationCompletedEventArgs result = null;
            dsController.OnDSSyncCompleted += (s, e) => result = e;

            dsController.InitiateRemoteSync();
            MockProgram.WaitUntil(() => result != null);
            // The desktop service's own sync is recognised by the sync_info property the
            // controller puts on the unit.
            Assert.Equal("vnd.calbelia.setup/vnd.calbelia.sync", remoteCommunicator.ActiveUnit.Properties["sync_info"]);
            return result;
        }

        /// <summary>The core (MartiniCoreApp asks for RemoteCommunicator itself, to cancel on exit) and
        /// the tasks (injected IRemoteCommunicator) hold the one communicator, which sees the remote.</summary>
        [Fact]
        public void TheCoreAndTheTasksHoldTheOneCommunicatorOfThePluggedRemote()
        {
            var kernel = PluggedHub(new List<JObject>(), "");
            var core = kernel.Get<RemoteCommunicator>();
            // The concrete type and the injected interface resolve to one instance, so cancelling
            // on exit also stops the tasks' operations.
            Assert.Same(core, kernel.Get<DSController>().RemoteCommunicator);
            Assert.NotNull(core.ActiveUnit);
        }

        [Fact]
        public void DSControllerSyncsTheRemoteThroughTheDesktopService()
        {
            // Here errorCode is a JSON string; "200" counts as success.
            Assert.True(DesktopServiceSync("{\"errorCode\":\"200\"}").Success);
        }

        [Fact]
        public void ARemoteSyncFailureCarriesTheRemotesCodeAndMessage()
        {
            var result = DesktopServiceSync("{\"errorCode\":\"503\",\"errorMessage\":\"busy\"}");
            Assert.False(result.Success);
            // The string "503" comes back as the integer 503, and errorMessage becomes Line1.
            Assert.Equal(503, result.Exception.ErrorCode);
            Assert.Equal("busy", result.Exception.Line1);
        }

        /// <summary>The update service's address as discovery gives it to the live program, at the given server.</summary>
        class SoftwareUpdateService : IRestApiProvider
        {
            public string Server;
            public string PushServerAddress { get { return null; } }
            public string SoftwareUpdateServiceAddress { get { return Server + "product/Latest"; } }
            public string SoftWareUpdateService_FeaturesAddress { get { return null; } }
        }

        /// <summary>The remote asks, in one batch of the sync's proxy, for the latest firmware and then for a content
        /// document; the live firmware retriever asks the update service over HTTP, whose answer comes after the batch is
        /// sent: each reply goes back to the remote under its own request's URI.</summary>
        [Fact]
        public void AFirmwareCheckAnsweredAfterALaterRequestOfItsBatchKeepsItsOwnUri()
        {
            string server = PlatformTests.FreeAddress();
            using var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            // These base paths send content requests to the listener under /Content/.
            GlobalState.SetValue("/martiniWeb/BaseURLPath", server + "Content");
            GlobalState.SetValue("/martiniWeb/ImageURLPath", server + "Images");
            var kernel = new StandardKernel(new MockHarmonyPlatformModule(), new MockDesktopServicesModule(), new HarmonyMockWebModule(), new RemoteCommunicatorModel(), new RestPlatformModule());
            var serviceController = kernel.Get<ServiceController>();
            // the live program's firmware retriever (HarmonyWebModule) and update service address (discovery)
            ((WebRemoteManager)serviceController.WebRemoteManager).FirmwareRetrieverClient = new WebFirmwareRetriever();
            ((WebRemoteManager)serviceController.WebRemoteManager).RestApiProvider = new SoftwareUpdateService { Server = server };
            // Both requests sit in one queue, so Run sends them as one batch, firmware first.
            serviceController.m_RequestQueue = new Queue<DSRequest>(new[]
            {
                new DSRequest { Verb = "GET", URI = "sus://product/Latest?skin=12" },
                new DSRequest { Verb = "GET", URI = "content://Service/7" }
            });
            // The written batch lands in this queue; it starts empty so Count shows when the batch
            // is done.
            serviceController.m_ResponseQueue = new Queue<StringBuilder>();

            serviceController.Run();
            // the update service has no newer firmware; the content service answers its document
            for (int i = 0; i < 2; i++)
            {
                // Exactly two requests are served, in arrival order; a missing one fails after ten
                // seconds.
                var asked = listener.BeginGetContext(null, null);
                Assert.True(asked.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)), "a request of the batch is not sent");
                var context = listener.EndGetContext(asked);
                bool content = context.Request.Url.AbsolutePath.StartsWith("/Content/");
                // A content path gets 200 with "{}", and the update service gets 204 with an empty
                // body, meaning no newer firmware.
                context.Response.StatusCode = content ? 200 : 204;
                byte[] body = Encoding.UTF8.GetBytes(content ? "{}" : "");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            MockProgram.WaitUntil(() => serviceController.m_ResponseQueue.Count > 0);

            string written = serviceController.m_ResponseQueue.Single().ToString();
            // The text after "&responses=" is URL-decoded and parsed, and its "responses" array
            // holds one entry per request, each with its uri and statusCode.
            var responses = JObject.Parse(WebUtility.UrlDecode(written.Substring(written.IndexOf("&responses=") + "&responses=".Length)))["responses"];
            // Each status is looked up by its request's own URI, so a 204 filed under the content
            // URI would fail here.
            Assert.Equal("204", (string)responses.Single(r => (string)r["uri"] == "sus://product/Latest?skin=12")["statusCode"]);
            Assert.Equal("200", (string)responses.Single(r => (string)r["uri"] == "content://Service/7")["statusCode"]);
        }
    
        [Fact]
        public void SavedAutomationConfigHandsTheViewTheHubsOwnResult()
        {
            var sent = new List<JObject>();
            // The hub's reply nests its own code of 204 inside an outer code of 200.
            var remoteCommunicator = (RemoteCommunicator)PluggedHub(sent, "", "{\"id\":3,\"code\":200,\"data\":{\"code\":204}}").Get<IRemoteCommunicator>();
            var hbus = new HBusCommunicator(remoteCommunicator);
            JsonPostResponseEventArgs<JObject> result = null;
            hbus.OnProxyResourcePutCompleted += (s, e) => result = e;

            hbus.PutAutomationConfig(new ProxyPutRequest { Uri = "dynamite://HomeAutomationService/Config/", Resource = new JObject() });
            MockProgram.WaitUntil(() => result != null);

            // The automation config goes out as a proxy resource put, carrying the given URI in
            // its data.
            Assert.Equal("hot.1.proxy.resource?put", (string)sent.Single()["cmd"]);
            Assert.Equal("dynamite://HomeAutomationService/Config/", (string)sent.Single()["data"]["uri"]);
            Assert.Equal(200, result.ErrorCode);
            // The outer 200 becomes ErrorCode, while the inner object, with its 204, is handed
            // over intact as Data.
            Assert.Equal(204, result.Data.Value<int>("code"));
        }
    }
}
