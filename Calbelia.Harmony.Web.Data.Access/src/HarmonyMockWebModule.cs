using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Mock composition: compile and firmware retrieval use the mock classes, while the other
    /// managers are the real ones.
    /// </summary>
    public class HarmonyMockWebModule : StandardModule
    {
        /// <summary>
        /// Fewer bindings than HarmonyWebModule; resolving an interface bound only there cannot
        /// succeed with this module alone.
        /// </summary>
        public override void Load()
        {
            Bind<IWebDeviceManager>().To<WebDeviceManager>();
            Bind<IWebInfraredAnalysisManager>().To<WebInfraredAnalysisManager>();
            Bind<IWebAccountManager>().To<WebAccountManager>();
            Bind<IWebAuthenticationManager>().To<WebAuthenticationManager>();
            Bind<IWebRemoteManager>().To<WebRemoteManager>();

            Bind<IWebCompileManager>().To<WebCompileManager>();
            Bind<IWebActivityManager>().To<WebActivityManager>();
            Bind<ICompiledConfigurationRetriever>().To<MockWebCompiledConfigurationRetriever>();
            Bind<IFirmwareRetriever>().To<MockWebFirmwareRetriever>();
            Bind<IWebGlobalDeviceManager>().To<WebGlobalDeviceManager>();

            Bind<IWebUserFeatureManager>().To<WebUserFeatureManager>();

            Bind<IWebUserButtonMappingManager>().To<WebUserButtonMappingManager>();

            Bind<IWebDeletionManager>().To<WebDeletionManager>();
            Bind<IWebUserAccountDirector>().To<WebUserAccountDirector>();
            Bind<IWebContentManager>().To<WebContentManager>();

            // The managers over the mock product and security director clients that
            // MockHarmonyPlatformModule binds.
            Bind<IWebProductManager>().To<WebProductManager>();
            Bind<IWebSecurityDirector>().To<WebSecurityDirector>();
            // the remote communicator's helper and the managers the dashboard and button mapping use, as HarmonyWebModule binds them
            Bind<IRemoteServiceHelper>().To<WebRemoteManager>();
            Bind<IDiscoveryManager>().To<DiscoveryManager>();
            Bind<IPushServerCommunicator>().To<PushServerCommunicator>();
            Bind<IWebFavoriteChannelImageManager>().To<WebFavoriteChannelImageManager>();
            // the platform's REST calls, which every task's view models make, as HarmonyWebModule
            // binds them (the core adds the REST service's module)
            Bind<IRestPlatformCommunicator>().To<RestPlatformCommunicator>();
        }
    }
}
