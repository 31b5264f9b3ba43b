/*
 * Ninject module that registers the platform service clients with the kernel. Load reads the
 * HarmonyPlatformServices singleton, so discovery results must be loaded before the module is
 * loaded. Otherwise none of the service clients are bound. Only the help-content and image-manager
 * bindings do not depend on discovery.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Module
{
    public class HarmonyPlatformModule : StandardModule
    {
        public override void Load()
        {
            // Without loaded services every client getter would throw, so in that case these
            // bindings are skipped entirely.
            if (Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance.HasServicesLoaded)
            {
                // ToConstant binds the instance returned by the getter, so every resolution gets
                // the same cached client. Reading the getters here also creates all the clients at
                // load time.
                Bind<IRemoteManagerClient>().ToConstant(HarmonyPlatformServices.Instance.RemoteManagerClient);
                Bind<IAuthenticationManagerClient>().ToConstant(HarmonyPlatformServices.Instance.AuthenticationServiceClient);
                Bind<IAccountManagerClient>().ToConstant(HarmonyPlatformServices.Instance.AccountManagerClient);
                Bind<IDeviceManagerClient>().ToConstant(HarmonyPlatformServices.Instance.DeviceManagerClient);
                Bind<ICompileManagerClient>().ToConstant(HarmonyPlatformServices.Instance.CompileManagerClient);
                Bind<IActivityManagerClient>().ToConstant(HarmonyPlatformServices.Instance.ActivityManagerClient);
                Bind<IUserFeatureManagerClient>().ToConstant(HarmonyPlatformServices.Instance.UserFeatureManagerClient);
                Bind<IGlobalDeviceManagerClient>().ToConstant(HarmonyPlatformServices.Instance.GlobalDeviceManagerClient);
                Bind<IInfraredAnalysisManagerClient>().ToConstant(HarmonyPlatformServices.Instance.InfraredAnalysisManagerClient);
                Bind<IUserButtonMappingManagerClient>().ToConstant(HarmonyPlatformServices.Instance.UserButtonMappingManagerClient);
                Bind<IDeletionManagerClient>().ToConstant(HarmonyPlatformServices.Instance.DeletionManagerClient);
                Bind<IUserAccountDirectorClient>().ToConstant(HarmonyPlatformServices.Instance.UserAccountDirectorClient);
                Bind<IProductManagerClient>().ToConstant(HarmonyPlatformServices.Instance.ProductManagerClient);
                Bind<ISecurityDirectorClient>().ToConstant(HarmonyPlatformServices.Instance.SecurityClient);
                // Reading this property builds the provider on first use, so its three REST
                // identifiers must be present in the loaded services.
                Bind<IRestApiProvider>().ToConstant(HarmonyPlatformServices.Instance.RestApiProvider);
            }
            // These two bindings map an interface to a concrete type, so the kernel constructs the
            // instances itself. They do not come from the discovery singleton and are registered
            // whether or not services are loaded.
            Bind<IHelpContentClient>().To<HelpContent.HelpContentServiceClient>();
            Bind<IAmazonS3ImageManagerClient>().To<AmazonS3ImageManager.AmazonS3Client>();
            
        }
    }
}
