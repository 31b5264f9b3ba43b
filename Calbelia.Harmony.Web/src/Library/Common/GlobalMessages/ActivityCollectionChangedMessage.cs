namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the account's list of activities changes; subscribers read the list again.
    /// </summary>
    public class ActivityCollectionChangedMessage : MessageBase
    {
    }
}
