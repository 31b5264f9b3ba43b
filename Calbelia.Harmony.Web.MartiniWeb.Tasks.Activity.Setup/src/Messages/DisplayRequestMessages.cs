using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Messages
{
    /// <summary>
    /// Display Request Messages
    /// </summary>
    public class DisplayRequestMessages : MessageBase
    {
        /// <summary>
        /// True, if no activity is available; otherwise, false
        /// </summary>
        public bool NoActivitiyAvailable { get; set; }

        /// <summary>
        /// True, if more activities available; otherwise, false
        /// </summary>
        public bool MoreActivitiesAvailable { get; set; }
    }
}
