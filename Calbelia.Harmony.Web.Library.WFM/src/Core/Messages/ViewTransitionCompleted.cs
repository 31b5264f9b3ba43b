using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Messages
{
    /// <summary>
    /// Published once every transition of a view change has finished.
    /// </summary>
    public class ViewTransitionCompleted : MessageBase
    {
    }
}
