using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Messages
{
    /// <summary>
    /// Update Activity Action Message
    /// </summary>
    public class UpdateActivityActionMessage : MessageBase
    {
    }
}
