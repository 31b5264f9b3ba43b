namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    using Ninject.Core;

    /// <summary>
    /// This will bind all the needed interface to create RestService
    /// </summary>
    public class RestPlatformModule : StandardModule
    {
        /// <summary>
        /// This assigns all interface and classes to Ninject
        /// </summary>
        public override void Load()
        {
            // Every IRestService request resolves to RestService. The service keeps no state
            // between calls, so any binding scope works.
            this.Bind<IRestService>().To<RestService>();
        }
    }
}
