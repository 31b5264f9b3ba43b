using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Published when the actions of the sequence being edited are replaced.
    /// </summary>
    public class UpdateSequenceActionsMessage : MessageBase
    {
    }
}
