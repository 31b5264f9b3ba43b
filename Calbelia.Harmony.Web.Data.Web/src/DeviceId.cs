namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Identifies a device that an operation affects.
    /// </summary>
    public class DeviceId : AbstractDeviceId
    {

    }
}
