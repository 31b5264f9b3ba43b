using System;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// A remote plugged in or initialized; Error is set when its initialization failed.
    /// </summary>
    public class RemotePluggedEventArgs : EventArgs
    {
        public RemotePluggedEventArgs(IUnit unit)
            : this(unit, null)
        {
        }

        public RemotePluggedEventArgs(IUnit unit, Exception error)
        {
            this.Unit = unit;
            this.Error = error;
        }

        public IUnit Unit { get; private set; }

        public Exception Error { get; private set; }
    }
}
