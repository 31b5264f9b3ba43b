using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Messages
{
    /// <summary>
    /// Published when a device is selected (IsDeviceSelected) or the sequences change.
    /// </summary>
    public class DeviceSelectedOrSequenceUpdatedMessage : MessageBase
    {
        public bool IsDeviceSelected { get; set; }
    }
}
