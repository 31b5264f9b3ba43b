/*
 * Declares a message type that adds no data of its own to MessageBase.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    public class GoToDevices : MessageBase
    {
        public GoToDevices()
        {
        }
    }
}
