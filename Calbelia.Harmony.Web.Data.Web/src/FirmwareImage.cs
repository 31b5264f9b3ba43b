namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The firmware image that the firmware service offers for a remote, as it sends it.
    /// </summary>
    public class FirmwareImage
    {
    }
}
