using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Pairing body under the contract name 'data' that puts an authUri together with a full
    /// Gateway description.
    /// </summary>
    [DataContract(Name = "data")]
    public class NestGatewayPairRequest
    {
        [DataMember]
        public string authUri { get; set; }
        [DataMember]
        public Gateway gateway { get; set; }
    }
}
