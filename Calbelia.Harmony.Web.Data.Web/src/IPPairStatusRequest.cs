using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Status query body under the contract name 'data' that carries only the uid.
    /// </summary>
    [DataContract(Name="data")]
    public class IPPairStatusRequest
    {
        [DataMember]
        public string uid { get; set; }
    }
}
