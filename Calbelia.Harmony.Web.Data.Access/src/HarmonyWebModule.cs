/*
 * Ninject module for the live web data layer: Load maps each web-facing interface to the concrete
 * class the kernel builds when that interface is requested. It binds the network-backed
 * WebCompiledConfigurationRetriever and WebFirmwareRetriever, where the mock module binds mock
 * retrievers, and it also binds DispatcherTimer.
 */
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class HarmonyWebModule : StandardModule
    {
        public override void Load()
        {
            Bind<IWebDeviceManager>().To<WebDeviceManager>();
            Bind<IWebInfraredAnalysisManager>().To<WebInfraredAnalysisManager>();
            Bind<IWebAccountManager>().To<WebAccountManager>();
            Bind<IWebAuthenticationManager>().To<WebAuthenticationManager>();
            Bind<IWebRemoteManager>().To<WebRemoteManager>();
            // The same WebRemoteManager class serves both the remote-manager interface and the
            // remote communicator's service-helper interface.
            Bind<IRemoteServiceHelper>().To<WebRemoteManager>();
            Bind<IWebActivityManager>().To<WebActivityManager>();
            // Uses the real compile retriever; swapping in HarmonyMockWebModule replaces it with
            // MockWebCompiledConfigurationRetriever, which downloads a fixed sample configuration.
            Bind<ICompiledConfigurationRetriever>().To<WebCompiledConfigurationRetriever>();
            Bind<IFirmwareRetriever>().To<WebFirmwareRetriever>();
            // Binds the concrete DispatcherTimer type to itself so that classes which take a timer
            // can have one injected.
            Bind<DispatcherTimer>().To<DispatcherTimer>();
            Bind<IWebGlobalDeviceManager>().To<WebGlobalDeviceManager>();

            Bind<IWebUserFeatureManager>().To<WebUserFeatureManager>();

            Bind<IWebCompileManager>().To<WebCompileManager>();

            Bind<IWebUserButtonMappingManager>().To<WebUserButtonMappingManager>();

            Bind<IWebFavoriteChannelImageManager>().To<WebFavoriteChannelImageManager>();

            Bind<IWebDeletionManager>().To<WebDeletionManager>();
            Bind<IWebUserAccountDirector>().To<WebUserAccountDirector>();
            Bind<IWebProductManager>().To<WebProductManager>();

            Bind<IWebSecurityDirector>().To<WebSecurityDirector>();

            Bind<Access.Interfaces.IPushServerCommunicator>().To<PushServerCommunicator>();

            Bind<IRestPlatformCommunicator>().To<RestPlatformCommunicator>();

            Bind<IWebContentManager>().To<WebContentManager>();

            Bind<IDiscoveryManager>().To<DiscoveryManager>();
        }
    }
}
