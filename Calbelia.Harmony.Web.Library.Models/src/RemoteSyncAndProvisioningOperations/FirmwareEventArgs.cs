/*
 * Event arguments reporting whether a firmware update is required, whether it succeeded, and an
 * integer error code.
 */
using System;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class FirmwareEventArgs:EventArgs
    {
        public bool FirmwareUpdateRequired { get; set; }
        public bool FirmwareUpdateSuccess { get; set; }
        public int ErrorCode { get; set; }
    }
}
