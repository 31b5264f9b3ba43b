/*
 * A message with no data; its type alone tells receivers what happened.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class CloseSignInPopup : MessageBase
    {
    }
}
