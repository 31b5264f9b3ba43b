using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.DesktopServices.Module;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Module;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Ninject.Core;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // HarmonyPlatformServices is one per process, so these run in one collection, one at a time.
    [Collection("HarmonyPlatformServices")]
    public class PlatformTests
    {
        static readonly string[] Identifiers =
        {
            "AuthenticationService", "AccountManager", "DeviceManager", "RemoteManager", "InfraredAnalysisManager",
            "ActivityManager", "GlobalDeviceManager", "CompileManager", "UserFeatureManager", "UserButtonMappingManager",
            "DeletionManager", "UserAccountDirector", "ProductsManager", "Security",
            "WebPushService/Api", "SoftwareUpdateService/Latest", "SoftwareUpdateService/Features"
        };

        static Dictionary<string, ServiceDescription> Discovered(IEnumerable<string> identifiers)
        {
            // a new program: no user account director client made from an earlier start's discovery
            typeof(HarmonyPlatformServices).GetField("m_userAccountDirector", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(HarmonyPlatformServices.Instance, null);
            var services = new Dictionary<string, ServiceDescription>();
            foreach (var id in identifiers)
                services[id] = new ServiceDescription { Identifier = id, Name = id, Address = "http://127.0.0.1:8080/" + id + ".svc" };
            return services;
        }

        [Fact]
        public void LiveModuleBindsEachClientOnceAtItsDiscoveredAddress()
        {
            // The addresses go in first; in the missing-service test the kernel constructor itself
            // fails, so a module built before LoadServices would see an earlier test's map.
            HarmonyPlatformServices.Instance.LoadServices(Discovered(Identifiers));
            var kernel = new StandardKernel(new HarmonyPlatformModule());

            var accounts = Assert.IsType<AccountManagerClient>(kernel.Get<IAccountManagerClient>());
            Assert.Equal("http://127.0.0.1:8080/AccountManager.svc", accounts.Endpoint.Address.Uri.AbsoluteUri);
            // Asking twice returns the same object, so the client is bound once per kernel and not
            // made per request.
            Assert.Same(accounts, kernel.Get<IAccountManagerClient>());
            var director = Assert.IsType<UserAccountDirectorClient>(kernel.Get<IUserAccountDirectorClient>());
            Assert.Equal("http://127.0.0.1:8080/UserAccountDirector.svc", director.Endpoint.Address.Uri.AbsoluteUri);
            // The push address is the discovered WebPushService/Api entry, passed through the REST
            // provider unchanged.
            Assert.Equal("http://127.0.0.1:8080/WebPushService/Api.svc", kernel.Get<IRestApiProvider>().PushServerAddress);
        }

        [Fact]
        public void AServiceMissingFromDiscoveryStopsTheLiveModule()
        {
            // Only AccountManager is discovered, so every other identifier, RemoteManager among
            // them, has no address.
            HarmonyPlatformServices.Instance.LoadServices(Discovered(new[] { "AccountManager" }));
            // The InvalidOperationException can arrive wrapped in the kernel's own exceptions, so
            // the loop walks InnerException. If it finds none, error ends as null and the NotNull
            // check fails.
            var error = Record.Exception(() => new StandardKernel(new HarmonyPlatformModule()));
            while (error != null && !(error is InvalidOperationException)) error = error.InnerException;
            Assert.NotNull(error);
            Assert.Contains("RemoteManager", error.Message);
        }

        [Fact]
        public void WithoutDiscoveryOnlyTheHelpContentAndImageClientsAreBound()
        {
            // A null map leaves HasServicesLoaded false, the state a start without discovery has.
            HarmonyPlatformServices.Instance.LoadServices(null);
            Assert.False(HarmonyPlatformServices.Instance.HasServicesLoaded);
            var kernel = new StandardKernel(new HarmonyPlatformModule());
            // ThrowsAny accepts any exception type, since only the fact that no account client is
            // bound matters here.
            Assert.ThrowsAny<Exception>(() => kernel.Get<IAccountManagerClient>());
            var images = Assert.IsType<AmazonS3Client>(kernel.Get<IAmazonS3ImageManagerClient>());
            Assert.Equal("https://s3.amazonaws.com/soap", images.Endpoint.Address.Uri.AbsoluteUri);
        }

        // The discovery client keeps the first address it is made with, so the one server address.
        static readonly string server = FreeAddress();

        internal static string FreeAddress()
        {
            // Port 0 lets the operating system choose a free loopback port. Stopping the probe
            // frees that port again so an HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        /// <summary>Without hpmock and dsmock: the modules that MartiniCoreApp loads, once discovery has
        /// given the platform's addresses.</summary>
        static StandardKernel LiveKernel()
        {
            var services = Discovered(Identifiers);
            // Discovery sits at the listener's address, while the other services keep the
            // unreachable 8080 addresses.
            services["Discovery"] = new ServiceDescription { Identifier = "Discovery", Name = "Discovery", Address = server + "Discovery.svc" };
            HarmonyPlatformServices.Instance.LoadServices(services);
            return new StandardKernel(new HarmonyPlatformModule(), new DesktopServicesModule(), new HarmonyWebModule(), new RemoteCommunicatorModel(), new RestPlatformModule());
        }

        /// <summary>The live desktop service client goes to the page's script, which on this page has
        /// no desktop service: the communicator that the core checks at start holds that error.</summary>
        [Fact]
        public void WithoutDsMockTheCoresCommunicatorHoldsThePagesMissingDesktopService()
        {
            // The concrete RemoteCommunicator is resolved directly, as the core asks for it at
            // start.
            var communicator = LiveKernel().Get<RemoteCommunicator>();
            Assert.False(communicator.Monitoring);
            Assert.IsType<InvalidOperationException>(communicator.Exception);
        }

        /// <summary>Without hpmock: the modules MartiniCoreApp loads, with the addresses that discovery
        /// gave; the discovery service's runtime configuration is asked for over HTTP on 127.0.0.1,
        /// which answers with the given status and body.</summary>
        static (string config, Exception error, string path) RunTimeConfig(HttpStatusCode status, string body)
        {
            using var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            string path = null;
            // Only one BeginGetContext is issued, so the listener answers a single request; the
            // callback records its path and query for the caller.
            listener.BeginGetContext(r =>
            {
                var context = listener.EndGetContext(r);
                path = context.Request.Url.PathAndQuery;
                context.Response.StatusCode = (int)status;
                byte[] b = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(b, 0, b.Length);
                context.Response.Close();
            }, null);

            var kernel = LiveKernel();
            string config = null;
            Exception error = null;
            using var done = new ManualResetEventSlim();
            kernel.Get<IDiscoveryManager>().GetRunTimeConfig((c, e) => { config = c; error = e; done.Set(); });
            // If the discovery manager never calls back, the wait times out after ten seconds and
            // the test fails instead of hanging.
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            return (config, error, path);
        }

        [Fact]
        public void TheLiveModulesFetchTheRunTimeConfigFromTheDiscoveredPlatform()
        {
            var (config, error, path) = RunTimeConfig(HttpStatusCode.OK, "{\"TlsDeprecationDate\":\"2027-01-01\"}");
            Assert.Null(error);
            Assert.Equal("{\"TlsDeprecationDate\":\"2027-01-01\"}", config);
            // The guid value differs on each run, so only the fixed prefix of the path is
            // compared.
            Assert.StartsWith("/Discovery.svc/json/GetRunTimeConfig?component=HarmonyWeb&guid=", path);
        }

        [Fact]
        public void AServerErrorReachesTheCallerAsTheWebError()
        {
            var (config, error, _) = RunTimeConfig(HttpStatusCode.InternalServerError, "down");
            Assert.Null(config);
            // The 500 status reaches the caller as a WebException whose HttpWebResponse still
            // carries the server's code.
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)Assert.IsType<WebException>(error).Response).StatusCode);
        }
    }
}
