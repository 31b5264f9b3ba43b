namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when a device of the account was renamed; subscribers show the new name.
    /// </summary>
    public class DeviceNameChangedMessage : MessageBase
    {
    }
}
