using Ninject.Core;

using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Data.MockDesktopServices.Service;

namespace Calbelia.Harmony.Web.Data.MockDesktopServices.Module
{
    /// <summary>
    /// Module for the Services Layer when no desktop service runs on the PC (dsmock=true): binds
    /// IDesktopServiceClient to the mock client.
    /// </summary>
    public class MockDesktopServicesModule : StandardModule
    {
        /// <summary>
        /// One client serves both bindings, so the debug viewer's MockRemote, which asks for
        /// MockDesktopServiceClient, drives the same remote that the program talks to.
        /// </summary>
        public override void Load()
        {
            MockDesktopServiceClient client = new MockDesktopServiceClient();
            Bind<IDesktopServiceClient>().ToConstant(client);
            Bind<MockDesktopServiceClient>().ToConstant(client);
        }
    }
}
