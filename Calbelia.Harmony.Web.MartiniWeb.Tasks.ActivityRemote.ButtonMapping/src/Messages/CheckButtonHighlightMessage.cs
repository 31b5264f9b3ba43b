using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Asks each button of the remote picture to check whether it is to be highlighted.
    /// </summary>
    public class CheckButtonHighlightMessage : MessageBase
    {
    }
}
