using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Request of the hub's add-device call: the devices of one gateway, keyed by house.
    /// </summary>
    [DataContract(Name = "data")]
    public class AddDeviceInfoRequest
    {
        [DataMember(Name = "deviceInfo")]
        public Dictionary<string, DeviceInfo> deviceInfo { get; set; }

        [DataMember(Name = "gatewayType")]
        public string gatewayType { get; set; }
    }
}
