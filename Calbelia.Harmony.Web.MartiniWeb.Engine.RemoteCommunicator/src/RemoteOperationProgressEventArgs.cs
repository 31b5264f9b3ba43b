/*
 * Reports how far an operation has got as a single Progress number, set once in the constructor.
 */
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    public class RemoteOperationProgressEventArgs : EventArgs
    {
        public RemoteOperationProgressEventArgs(int progress)
        {
            this.Progress = progress;
        }

        /// <summary>
        /// Percent done.
        /// </summary>
        public int Progress { get; private set; }
    }
}
