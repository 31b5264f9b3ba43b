using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Request body under the contract name 'data' that carries one type string.
    /// </summary>
    [DataContract(Name = "data")]
    public class HCDeviceType
    {
        [DataMember]
        public string type { get; set; }
    }
}
