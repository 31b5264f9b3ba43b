namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Values of <see cref="FirmwareUpdateDetail.Status"/> as the hub reports them: 2 is a
    /// firmware update waiting for the hub (the flows show the firmware upgrade screen then).
    /// </summary>
    public static class FirmwareUpdateStatus
    {
        public const int Available = 2;
    }
}
