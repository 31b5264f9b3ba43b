using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    /// <summary>
    /// The account's product with its capabilities.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ProductCapabilitiesResponse
    {
        [DataMember]
        public Product Product { get; set; }
    }
}
