/*
 * A message with one flag, CloseOnlyInfoMode, which is false unless the sender sets it.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class ClosePopup : MessageBase
    {
        public bool CloseOnlyInfoMode { get; set; }
    }
}
