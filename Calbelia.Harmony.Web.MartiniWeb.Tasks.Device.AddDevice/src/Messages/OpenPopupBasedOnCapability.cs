/*
 * A message with no fields; the type itself is the whole signal.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class OpenPopupBasedOnCapability : MessageBase
    {

    }
}
