using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main
{
    /// <summary>
    /// Asks the dashboard to enable or disable its sync button (while a device is being removed,
    /// for example).
    /// </summary>
    public class ChangeSyncButtonStateRequest : MessageBase
    {
        public bool IsEnabled { get; set; }
    }
}
