using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// Looks up a remote's standing on the platform for the communicator.
    /// </summary>
    public interface IRemoteServiceHelper
    {
        void GetGlobalRemoteStatusAsync(string serialNumber, Action<GlobalRemoteStatus> getStatusCompleted);
    }
}
