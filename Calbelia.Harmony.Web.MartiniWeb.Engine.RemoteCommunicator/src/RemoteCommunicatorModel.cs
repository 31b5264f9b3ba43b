using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// Module of the remote communicator, loaded by the core beside the platform, desktop service
    /// and web modules: the tasks get their IRemoteCommunicator from it.
    /// </summary>
    public class RemoteCommunicatorModel : StandardModule
    {
        public override void Load()
        {
            // RemoteCommunicator is marked [Singleton], so every task shares the one instance.
            Bind<IRemoteCommunicator>().To<RemoteCommunicator>();
        }
    }
}
