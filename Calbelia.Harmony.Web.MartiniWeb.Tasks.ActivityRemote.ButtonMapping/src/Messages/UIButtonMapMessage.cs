using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Published when a button of the remote picture is selected: the button and its map.
    /// </summary>
    public class UIButtonMapMessage : MessageBase
    {
        public AbstractRemoteButton UIButtonMap { get; set; }

        public UIButton uiButton { get; set; }
    }
}
