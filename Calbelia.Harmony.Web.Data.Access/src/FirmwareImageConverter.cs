using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Turns the update service's firmware image into the RemoteFirmware that the firmware
    /// retriever hands on; the caller attaches the image itself to the result.
    /// </summary>
    public static class FirmwareImageConverter
    {
        /// <summary>
        /// FirmwareImage carries no fields of the RemoteFirmware (version, skin, download
        /// addresses) in this client, so the result holds none either; it is never null, since the
        /// caller sets its image right away.
        /// </summary>
        public static RemoteFirmware ConvertToRemoteFirmware(FirmwareImage firmwareImage)
        {
            return new RemoteFirmware();
        }
    }
}
