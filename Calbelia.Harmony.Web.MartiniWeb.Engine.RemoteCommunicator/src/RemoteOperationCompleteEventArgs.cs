/*
 * Carries the result of a finished remote operation as values fixed at construction, because every
 * setter is private.
 */
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// A desktop service operation ended; Error is null on success.
    /// </summary>
    public class RemoteOperationCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Each argument goes straight into its read-only property, with no checks.
        /// </summary>
        public RemoteOperationCompleteEventArgs(int progress, string message, string learnIRData, Exception error)
        {
            this.Progress = progress;
            this.Message = message;
            this.LearnIRData = learnIRData;
            this.Error = error;
        }

        public int Progress { get; private set; }

        public string Message { get; private set; }

        public string LearnIRData { get; private set; }

        public Exception Error { get; private set; }
    }
}
