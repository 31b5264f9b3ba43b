/*
 * Ninject module that binds the web data layer's platform client interfaces to in-memory mock
 * classes, so the site can run without the real services. Set ExpectedLogin before the kernel
 * loads the module, because Load copies its current value into a constant binding.
 */
#region

using Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;

#endregion

using Ninject.Core;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module
{
    public class MockHarmonyPlatformModule : StandardModule
    {
        public MockHarmonyPlatformModule()
        {
            // Defaults to true, so the mock authentication client receives true unless a caller
            // changes the property before Load runs.
            ExpectedLogin = true;
        }

        public bool ExpectedLogin { get; set; }

        public override void Load()
        {
            Bind<IAuthenticationManagerClient>().To<MockAuthenticationManagerClient>();
            // The bool constant applies only to members of MockAuthenticationManagerClient and is
            // fixed at Load time, so changes to ExpectedLogin made afterwards are not seen.
            Bind<bool>().ToConstant(ExpectedLogin).ForMembersOf<MockAuthenticationManagerClient>();
            Bind<IAmazonS3ImageManagerClient>().To<MockAmazonS3ImageManagerClient>();
            Bind<IAccountManagerClient>().To<MockAccountManagerClient>();
            Bind<IDeviceManagerClient>().To<MockDeviceManagerClient>();
            Bind<IInfraredAnalysisManagerClient>().To<MockInfraredAnalysisManagerClient>();
            // Help content is the one binding here to a type without the Mock prefix,
            // HelpContentServiceClient.
            Bind<IHelpContentClient>().To<HelpContentServiceClient>();
            Bind<IActivityManagerClient>().To<MockActivityManager>();
            Bind<IGlobalDeviceManagerClient>().To<MockGlobalDeviceManagerCleint>();
            Bind<IUserFeatureManagerClient>().To<MockUserFeatureManagerClient>();
            Bind<IRemoteManagerClient>().To<MockRemoteManagerClient>();
            Bind<IUserButtonMappingManagerClient>().To<MockUserButtonMappingManagerClient>();
            Bind<IDeletionManagerClient>().To<MockDeletionManagerClient>();
            Bind<IUserAccountDirectorClient>().To<MockUserAccountDirectorClient>();
            Bind<ICompileManagerClient>().To<MockCompileManagerClient>();
            Bind<IProductManagerClient>().To<MockProductManagerClient>();
            Bind<IRestApiProvider>().To<MockRestApiProvider>();
            Bind<ISecurityDirectorClient>().To<MockSecurityDirectorClient>();
        }
    }
}
