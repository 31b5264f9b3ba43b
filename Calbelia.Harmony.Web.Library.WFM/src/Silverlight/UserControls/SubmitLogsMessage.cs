/*
 * Empty marker message; WFMLayer publishes it through Messenger when Control is held with certain
 * keys.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls
{
    public class SubmitLogsMessage : MessageBase
    {
    }
}
