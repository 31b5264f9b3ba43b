using System;
using System.Collections.Generic;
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
            var services = new Dictionary<string, ServiceDescription>();
            foreach (var id in identifiers)
                services[id] = new ServiceDescription { Identifier = id, Name = id, Address = "http://127.0.0.1:8080/" + id + ".svc" };
            return services;
        }

        [Fact]
        public void LiveModuleBindsEachClientOnceAtItsDiscoveredAddress()
        {
            HarmonyPlatformServices.Instance.LoadServices(Discovered(Identifiers));
            var kernel = new StandardKernel(new HarmonyPlatformModule());

            var accounts = Assert.IsType<AccountManagerClient>(kernel.Get<IAccountManagerClient>());
            Assert.Equal("http://127.0.0.1:8080/AccountManager.svc", accounts.Endpoint.Address.Uri.AbsoluteUri);
            Assert.Same(accounts, kernel.Get<IAccountManagerClient>());
            var director = Assert.IsType<UserAccountDirectorClient>(kernel.Get<IUserAccountDirectorClient>());
            Assert.Equal("http://127.0.0.1:8080/UserAccountDirector.svc", director.Endpoint.Address.Uri.AbsoluteUri);
            Assert.Equal("http://127.0.0.1:8080/WebPushService/Api.svc", kernel.Get<IRestApiProvider>().PushServerAddress);
        }

        [Fact]
        public void AServiceMissingFromDiscoveryStopsTheLiveModule()
        {
            HarmonyPlatformServices.Instance.LoadServices(Discovered(new[] { "AccountManager" }));
            var error = Record.Exception(() => new StandardKernel(new HarmonyPlatformModule()));
            while (error != null && !(error is InvalidOperationException)) error = error.InnerException;
            Assert.NotNull(error);
            Assert.Contains("RemoteManager", error.Message);
        }

        [Fact]
        public void WithoutDiscoveryOnlyTheHelpContentAndImageClientsAreBound()
        {
            HarmonyPlatformServices.Instance.LoadServices(null);
            Assert.False(HarmonyPlatformServices.Instance.HasServicesLoaded);
            var kernel = new StandardKernel(new HarmonyPlatformModule());
            Assert.ThrowsAny<Exception>(() => kernel.Get<IAccountManagerClient>());
            var images = Assert.IsType<AmazonS3Client>(kernel.Get<IAmazonS3ImageManagerClient>());
            Assert.Equal("https://s3.amazonaws.com/soap", images.Endpoint.Address.Uri.AbsoluteUri);
        }
    }
}
