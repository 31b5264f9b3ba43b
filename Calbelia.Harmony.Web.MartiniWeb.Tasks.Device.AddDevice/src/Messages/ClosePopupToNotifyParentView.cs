/*
 * A message with no payload; receiving this type is the whole signal.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class ClosePopupToNotifyParentView : MessageBase
    {
        
    }
}
