/*
 * Request body under the contract name 'data' that carries only a gatewayId.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Name = "data")]
    public class HCDeviceRefreshRequest
    {
        [DataMember]
        public string gatewayId { get; set; }
    }
}
