namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when a device has been given a new name; subscribers read the device list again.
    /// </summary>
    public class DeviceNameChangedMessage : MessageBase
    {
    }
}
