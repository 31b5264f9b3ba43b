namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the account's list of devices changes; subscribers read the list again.
    /// </summary>
    public class DeviceCollectionChangedMessage : MessageBase
    {
    }
}
