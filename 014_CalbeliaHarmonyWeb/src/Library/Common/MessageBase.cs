namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Base of every message sent through the Messenger; a message class carries its own data.
    /// </summary>
    public class MessageBase
    {
    }
}
