/*
 * A message with no payload; only its type is meaningful.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class UpdateIRActionMessage : MessageBase
    {
        
    }
}
