/*
 * Event arguments that the sync and provisioning controllers hand to HttpProxy and that HttpProxy
 * passes on through Completed. They carry outcome flags, the remote's id, a progress percentage,
 * an error description and the content detail that progress reports forward.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class DSOperationCompletedEventArgs:EventArgs
    {
        public bool Success { get; set; }
        public bool AccountDetailsSuccess { get; set; }
        public bool AccountProductDetailsSucess { get; set; }
        public bool WifiConnected { get; set; }
        public RemoteId RemoteId { get; set; }
        public int ProgressPercentage { get; set; }
        public DsErrorDescription Exception { get; set; }
        public bool IsAlreadyProvisioned { get; set; }
        public bool HavingPutCommands { get; set; }
        public DownloadContentDetail DownloadContentDetail { get; set; }
    }
}
