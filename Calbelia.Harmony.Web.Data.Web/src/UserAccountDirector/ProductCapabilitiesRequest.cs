using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    /// <summary>
    /// Asks for the capabilities of the account's product.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ProductCapabilitiesRequest
    {
        [DataMember]
        public long accountId { get; set; }
    }
}
