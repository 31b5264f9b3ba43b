using Ninject.Core;

using Calbelia.Harmony.Web.Data.DesktopServices.Service;

namespace Calbelia.Harmony.Web.Data.DesktopServices.Module
{
  /// <summary>
  /// Module for the Services Layer.
  /// </summary>
  public class DesktopServicesModule : StandardModule
  {
    /// <summary>
    /// Load up bindings that can be globally used.
    /// </summary>
    public override void Load()
    {
      //Map the IDesktopServiceClient interface to the DesktopServiceClient class.
      Bind<IDesktopServiceClient>().To<DesktopServiceClient>();
    }
  }
}
