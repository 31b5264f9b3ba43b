namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The base of every message sent through the Messenger.
    /// </summary>
    public class MessageBase
    {
    }
}
