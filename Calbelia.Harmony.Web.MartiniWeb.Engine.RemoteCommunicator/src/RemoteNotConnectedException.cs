using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// An operation was asked for while no remote is connected.
    /// </summary>
    public class RemoteNotConnectedException : Exception
    {
        public RemoteNotConnectedException(string message)
            : base(message)
        {
        }
    }
}
